using UnityEngine;

namespace TransformExtension
{
    public static class TransformEx
    {
        static readonly Vector3 FAR = new Vector3(100000f, 100000f, 0f);

        /// <summary>
        /// Out of every view, without deactivating it.
        /// </summary>
        public static void HideByMoveToFar(this Transform t)
        {
            t.localPosition = FAR;
        }

        /// <summary>
        /// Under the parent, at its origin.
        /// </summary>
        public static void ShowByMoveToOrigin(this Transform t, Transform parent)
        {
            t.SetParent(parent);
            t.localPosition = Vector3.zero;
        }
    }
}
