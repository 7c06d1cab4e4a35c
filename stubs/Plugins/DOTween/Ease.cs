// Replacement for DOTween's Ease enum (DG.Tweening): the eases the game names, and OutQuad, the
// default of a tweener.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InCirc,
        InBack,
        InOutBack,
        OutQuad
    }
}
