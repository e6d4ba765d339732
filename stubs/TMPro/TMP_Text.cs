// Stand-in for TextMesh Pro's TMP_Text: a UI graphic holding a text string.
namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
