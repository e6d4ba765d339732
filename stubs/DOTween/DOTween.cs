// Stand-in for DOTween: the namespace only, so `using DG.Tweening;` compiles.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
