using UnityEngine;

namespace VectorPixelExtension
{
    /// <summary>
    /// The reels lay out their symbols in pixels; the scene is in units of PIXELS_PER_UNIT pixels.
    /// </summary>
    public static class VectorPixelEx
    {
        public const float PIXELS_PER_UNIT = 100f;

        /// <summary>
        /// The y of a position in units, in pixels.
        /// </summary>
        public static float Y(this Vector3 v)
        {
            return v.y * PIXELS_PER_UNIT;
        }

        public static Vector3 ToVectorInUnit(this Vector3 v)
        {
            return v * (1f / PIXELS_PER_UNIT);
        }

        public static float ToUnit(this float pixels)
        {
            return pixels / PIXELS_PER_UNIT;
        }

        public static void SetLocalPosition(this Transform t, Vector3 pixelPos)
        {
            t.localPosition = pixelPos.ToVectorInUnit();
        }
    }
}
