// Stand-in for TextMesh Pro's TextMeshProUGUI: the UI text component, nothing beyond TMP_Text.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
