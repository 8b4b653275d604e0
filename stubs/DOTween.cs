// Stand-in for the DOTween tweening library (DG.Tweening): the scripts import its namespace but call
// nothing in it.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
