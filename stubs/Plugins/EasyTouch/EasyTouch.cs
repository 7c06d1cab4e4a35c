// Replacement for EasyTouch's EasyTouch component: while the mouse button or a touch is held and
// moves, raises On_Swipe every frame with the drag since the last frame.
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public delegate void SwipeHandler(Gesture gesture);

    public static event SwipeHandler On_Swipe;

    private bool _held;
    private Vector2 _lastPosition;

    void Update()
    {
        Vector2 position;
        if (Input.touchCount > 0)
        {
            position = Input.GetTouch(0).position;
        }
        else if (Input.GetMouseButton(0))
        {
            position = Input.mousePosition;
        }
        else
        {
            _held = false;
            return;
        }

        if (_held && position != _lastPosition && On_Swipe != null)
        {
            On_Swipe(new Gesture { deltaPosition = position - _lastPosition });
        }
        _held = true;
        _lastPosition = position;
    }
}
