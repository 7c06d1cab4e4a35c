// Replacement for DOTween's Sequence (DG.Tweening): plays its appended tweens one after another on
// one timeline, eased as a whole by its own ease.
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Sequence : Tween
    {
        private readonly List<Tween> _tweens = new List<Tween>();

        internal Sequence()
        {
            EaseType = Ease.Linear;
        }

        /// <summary>
        /// Sum of the tweens played back to back; DOTween's sequences can also overlap tweens
        /// through Insert and Join, which this stub lacks.
        /// </summary>
        internal override float Duration
        {
            get
            {
                float duration = 0;
                foreach (var tween in _tweens)
                {
                    duration += tween.Duration;
                }
                return duration;
            }
        }

        internal void Add(Tween tween)
        {
            tween.IsInSequence = true;
            _tweens.Add(tween);
        }

        protected override bool Apply(float time, bool atEnd)
        {
            float duration = Duration;
            float position = atEnd ? duration : EaseCurve.Evaluate(EaseType, time / duration) * duration;
            float start = 0;
            foreach (var tween in _tweens)
            {
                if (position < start)
                {
                    break;
                }
                if (!tween.Goto(atEnd ? tween.Duration : position - start) && !tween.Completed)
                {
                    return false;
                }
                start += tween.Duration;
            }
            return true;
        }
    }
}
