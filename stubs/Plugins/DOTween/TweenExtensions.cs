// Replacement for DOTween's TweenExtensions (DG.Tweening): control calls on a tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Tweens play from their creation and are never paused here, so there is nothing to do.
        /// </summary>
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
    }
}
