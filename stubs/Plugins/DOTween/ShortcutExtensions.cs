// Replacement for DOTween's ShortcutExtensions (DG.Tweening): the tweens of a transform's local
// position, scale and rotation, and along a path, that the game starts and stops. Each plays from
// its creation.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Play(new Tweener(target, duration, () => target.localPosition,
                v => target.localPosition = Snap(v, snapping),
                start => Line(start, endValue)));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Play(new Tweener(target, duration, () => target.localPosition,
                v =>
                {
                    var p = target.localPosition;
                    p.x = Snap(v, snapping).x;
                    target.localPosition = p;
                },
                start => Line(start, new Vector3(endValue, start.y, start.z))));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Play(new Tweener(target, duration, () => target.localPosition,
                v =>
                {
                    var p = target.localPosition;
                    p.y = Snap(v, snapping).y;
                    target.localPosition = p;
                },
                start => Line(start, new Vector3(start.x, endValue, start.z))));
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Play(new Tweener(target, duration, () => target.localPosition,
                v =>
                {
                    var p = target.localPosition;
                    p.z = Snap(v, snapping).z;
                    target.localPosition = p;
                },
                start => Line(start, new Vector3(start.x, start.y, endValue))));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Play(new Tweener(target, duration, () => target.localScale,
                v => target.localScale = v,
                start => Line(start, endValue)));
        }

        /// <summary>
        /// Turns the angles from the current ones to endValue as given, so 1080 is three full turns.
        /// </summary>
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return Play(new Tweener(target, duration, () => target.eulerAngles,
                v => target.eulerAngles = v,
                start => Line(start, endValue)));
        }

        /// <summary>
        /// Moves the local position from where it is through the waypoints along straight lines at an
        /// even speed. resolution and gizmoColor only matter to curved paths and the editor.
        /// </summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10,
            Color? gizmoColor = null)
        {
            return Play(new Tweener(target, duration, () => target.localPosition,
                v => target.localPosition = v,
                start => Polyline(start, path)));
        }

        /// <summary>
        /// Stops the tweens of target where they are, without completing them; gives how many.
        /// </summary>
        public static int DOKill(this Transform target)
        {
            // This always kills without completing. DOTween's DOKill takes an optional complete
            // flag that first sends each tween to its end value, and this stub does not offer that
            // flag.
            return TweenRunner.Kill(target);
        }

        private static Tweener Play(Tweener tweener)
        {
            TweenRunner.Add(tweener);
            return tweener;
        }

        private static Func<float, Vector3> Line(Vector3 start, Vector3 end)
        {
            return t => t == 1f ? end : start + (end - start) * t;
        }

        private static Func<float, Vector3> Polyline(Vector3 start, Vector3[] path)
        {
            var points = new Vector3[path.Length + 1];
            points[0] = start;
            Array.Copy(path, 0, points, 1, path.Length);
            float length = 0;
            for (int i = 1; i < points.Length; i++)
            {
                length += Vector3.Distance(points[i - 1], points[i]);
            }

            return t =>
            {
                if (t >= 1f || length == 0)
                {
                    return points[points.Length - 1];
                }

                float left = Math.Max(t, 0f) * length;
                for (int i = 1; i < points.Length; i++)
                {
                    float segment = Vector3.Distance(points[i - 1], points[i]);
                    if (left <= segment && segment > 0)
                    {
                        return points[i - 1] + (points[i] - points[i - 1]) * (left / segment);
                    }
                    left -= segment;
                }
                return points[points.Length - 1];
            };
        }

        private static Vector3 Snap(Vector3 v, bool snapping)
        {
            if (!snapping)
            {
                return v;
            }
            return new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
        }
    }
}
