// Stand-in for DoozyUI's UIElement: a panel that can be shown or hidden; only the visible state is kept.
namespace DoozyUI
{
    public class UIElement : UnityEngine.MonoBehaviour
    {
        public bool isVisible;

        public void Show(bool instantAction)
        {
            isVisible = true;
        }

        public void Hide(bool instantAction)
        {
            isVisible = false;
        }
    }
}
