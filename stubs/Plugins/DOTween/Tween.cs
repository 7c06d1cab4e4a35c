// Replacement for DOTween's Tween (DG.Tweening): the base of tweeners and sequences. A tween plays
// from its creation, is moved by the hidden TweenRunner (or by its sequence), puts its target on
// the end value when its time is up and then calls OnComplete once.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal Ease EaseType;
        internal TweenCallback OnCompleteCallback;
        internal bool IsInSequence;

        private float _elapsed;
        private bool _completed;

        internal abstract float Duration { get; }

        internal bool Completed
        {
            get { return _completed; }
        }

        /// <summary>
        /// Moves the tween's clock on by deltaTime; false once it has completed or its target is gone.
        /// </summary>
        internal bool Step(float deltaTime)
        {
            _elapsed += deltaTime;
            return Goto(_elapsed);
        }

        /// <summary>
        /// Puts the tween at time; false once it has completed or its target is gone.
        /// </summary>
        internal bool Goto(float time)
        {
            if (_completed)
            {
                return false;
            }

            if (time < Duration)
            {
                return Apply(time, false);
            }

            if (!Apply(Duration, true))
            {
                return false;
            }
            _completed = true;
            if (OnCompleteCallback != null)
            {
                OnCompleteCallback();
            }
            return false;
        }

        /// <summary>
        /// Shows the tween at time (the exact end value when atEnd); false when its target is gone.
        /// </summary>
        protected abstract bool Apply(float time, bool atEnd);
    }
}
