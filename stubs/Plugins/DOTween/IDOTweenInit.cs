// Replacement for DOTween's IDOTweenInit (DG.Tweening): what DOTween.Init returns, to size its pools.
namespace DG.Tweening
{
    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }
}
