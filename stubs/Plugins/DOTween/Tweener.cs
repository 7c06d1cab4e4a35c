// Replacement for DOTween's Tweener (DG.Tweening): a tween of one Vector3 value of a transform,
// whose start value is read when it starts playing.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        private readonly Transform _target;
        private readonly float _duration;
        private readonly Func<Vector3> _getter;
        private readonly Action<Vector3> _setter;
        private readonly Func<Vector3, Func<float, Vector3>> _curveFrom;
        private Func<float, Vector3> _curve;

        /// <summary>
        /// curveFrom gives, for the start value, the value at each eased progress (the end value at 1).
        /// </summary>
        internal Tweener(Transform target, float duration, Func<Vector3> getter, Action<Vector3> setter,
            Func<Vector3, Func<float, Vector3>> curveFrom)
        {
            _target = target;
            _duration = duration;
            _getter = getter;
            _setter = setter;
            _curveFrom = curveFrom;
            EaseType = Ease.OutQuad;
        }

        internal Transform Target
        {
            get { return _target; }
        }

        internal override float Duration
        {
            get { return _duration; }
        }

        protected override bool Apply(float time, bool atEnd)
        {
            if (_target == null)
            {
                return false;
            }

            if (_curve == null)
            {
                _curve = _curveFrom(_getter());
            }
            _setter(_curve(atEnd ? 1f : EaseCurve.Evaluate(EaseType, time / _duration)));
            return true;
        }
    }
}
