// Replacement for DOTween's DOTween class (DG.Tweening): setup and sequence creation. Tweens are
// not pooled here, so the setup settings change nothing.
namespace DG.Tweening
{
    public static class DOTween
    {
        private class Settings : IDOTweenInit
        {
            public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
            {
                return this;
            }
        }

        public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            return new Settings();
        }

        /// <summary>
        /// A new empty sequence, already playing; tweens appended to it play one after another.
        /// </summary>
        public static Sequence Sequence()
        {
            var sequence = new Sequence();
            TweenRunner.Add(sequence);
            return sequence;
        }
    }
}
