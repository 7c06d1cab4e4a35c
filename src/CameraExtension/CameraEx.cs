/*
 * Sets an orthographic camera's size so that its visible width stays the same on any screen aspect
 * ratio.
 */
using UnityEngine;

namespace CameraExtension
{
    public static class CameraEx
    {
        public const double SLOTS_CAMERA_SIZE = 2.81;
        public const double SLOTS_CAMERA_BASE_RATIO = 1280.0 / 720.0;


        public static void FitResolution(this Camera camera)
        {
            // At 16:9 this gives 2.81; at 2:1 it gives 2.81 × 1.778 / 2 ≈ 2.50.
            camera.orthographicSize = (float)(SLOTS_CAMERA_SIZE * SLOTS_CAMERA_BASE_RATIO / ((double)UnityEngine.Screen.width / UnityEngine.Screen.height));
        }

    }
}
