// Stand-in for DoozyUI's UIButton: a button whose interactable flag can be read and set.
namespace DoozyUI
{
    public class UIButton : UnityEngine.MonoBehaviour
    {
        public bool Interactable { get; set; } = true;
    }
}
