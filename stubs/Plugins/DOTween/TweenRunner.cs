// Part of the DOTween replacement (DG.Tweening): the hidden component, on a kept GameObject, that
// moves every playing tween on by Time.deltaTime each frame, as DOTween's own component does.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner _instance;

        private readonly List<Tween> _tweens = new List<Tween>();

        /// <summary>
        /// Starts playing tween. The runner is made again when its object is gone (after a host
        /// reset), and the tweens of the old one are dropped with it.
        /// </summary>
        public static void Add(Tween tween)
        {
            if (_instance == null)
            {
                var go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<TweenRunner>();
            }
            _instance._tweens.Add(tween);
        }

        /// <summary>
        /// Drops the playing tweens of target.
        /// </summary>
        public static int Kill(Transform target)
        {
            return _instance == null ? 0 : _instance._tweens.RemoveAll(t => t is Tweener && ((Tweener)t).Target == target);
        }

        void Update()
        {
            foreach (var tween in _tweens.ToArray())
            {
                if (tween.IsInSequence || !tween.Step(Time.deltaTime))
                {
                    _tweens.Remove(tween);
                }
            }
        }
    }
}
