// Stand-in for UI Extensions' VRInputModule: tracks the hovered object and clicks buttons on submit.
namespace UnityEngine.UI.Extensions
{
    public class VRInputModule
    {
        public static Vector3 cursorPosition;
        public static GameObject hovered;

        public static void PointerEnter(GameObject obj)
        {
            hovered = obj;
        }

        public static void PointerExit(GameObject obj)
        {
            if (hovered == obj)
            {
                hovered = null;
            }
        }

        public static void PointerSubmit(GameObject obj)
        {
            if (obj == null)
            {
                return;
            }
            Button button = obj.GetComponent<Button>();
            if (button != null && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }
}
