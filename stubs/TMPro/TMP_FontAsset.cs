// Stand-in for TextMesh Pro's TMP_FontAsset: a font asset, type only.
namespace TMPro
{
    public class TMP_FontAsset : UnityEngine.ScriptableObject
    {
    }
}
