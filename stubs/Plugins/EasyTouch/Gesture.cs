// Replacement for EasyTouch's Gesture: what a swipe gives its handlers.
using UnityEngine;

public class Gesture
{
    /// <summary>
    /// The drag in screen pixels since the last frame.
    /// </summary>
    public Vector2 deltaPosition;
}
