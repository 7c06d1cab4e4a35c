// Part of the engine stand-in: stands in for Unity's Input and immediate-mode GUI. The host
// queues input for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        TouchPhase _phase;
        Vector2 _position;
        Vector2 _deltaPosition;

        internal Touch(TouchPhase phase, Vector2 position, Vector2 deltaPosition)
        {
            _phase = phase;
            _position = position;
            _deltaPosition = deltaPosition;
        }

        public TouchPhase phase { get { return _phase; } }
        public Vector2 position { get { return _position; } }
        public Vector2 deltaPosition { get { return _deltaPosition; } }
    }

    public static class Input
    {
        class FrameInput
        {
            public bool HasTouch;
            public Touch Touch;
            public bool HasMouse;
            public Vector3 Mouse;
            public bool Down;
            public bool Held;
            public bool Up;
            public List<KeyCode> KeysUp = new List<KeyCode>();
            public List<string> GUIClicks = new List<string>();
        }

        static FrameInput _queued = new FrameInput();
        static FrameInput _current = new FrameInput();
        static Vector3 _mousePosition;
        static Vector2 _lastTouch;

        public static int touchCount
        {
            // At most one touch exists here, where Unity reports every finger on the screen.
            get { return _current.HasTouch ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            // The index is ignored and the frame's only touch is returned even when there is none,
            // where Unity throws for an index out of range.
            return _current.Touch;
        }

        public static Vector3 mousePosition
        {
            get { return _mousePosition; }
        }

        public static bool GetMouseButton(int button)
        {
            // Only the left button (0) is simulated; every other button always reads false here.
            return button == 0 && _current.Held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && _current.Down;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && _current.Up;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return _current.KeysUp.Contains(key);
        }

        internal static void QueueTouch(Vector2 position, TouchPhase phase)
        {
            Vector2 delta = phase == TouchPhase.Began ? Vector2.zero : position - _lastTouch;
            _lastTouch = position;
            _queued.HasTouch = true;
            _queued.Touch = new Touch(phase, position, delta);
            _queued.HasMouse = true;
            _queued.Mouse = position;
            _queued.Down = phase == TouchPhase.Began;
            _queued.Held = phase == TouchPhase.Began || phase == TouchPhase.Moved || phase == TouchPhase.Stationary;
            _queued.Up = phase == TouchPhase.Ended;
        }

        internal static void QueueMouseUp(Vector3 position)
        {
            _queued.HasMouse = true;
            _queued.Mouse = position;
            _queued.Up = true;
        }

        internal static void QueueKeyUp(KeyCode key)
        {
            _queued.KeysUp.Add(key);
        }

        internal static void QueueGUIClick(string label)
        {
            _queued.GUIClicks.Add(label);
        }

        /// <summary>
        /// The queued input becomes this frame's.
        /// </summary>
        internal static void NextFrame()
        {
            _current = _queued;
            _queued = new FrameInput();
            if (_current.HasMouse)
            {
                _mousePosition = _current.Mouse;
            }
        }

        /// <summary>
        /// A queued click for that label, used up by the first button that asks.
        /// </summary>
        internal static bool TakeGUIClick(string label)
        {
            return _current.GUIClicks.Remove(label);
        }

        internal static void Clear()
        {
            _queued = new FrameInput();
            _current = new FrameInput();
            _mousePosition = Vector3.zero;
            _lastTouch = Vector2.zero;
        }
    }

    public class GUI
    {
        /// <summary>
        /// True during OnGUI of the frame the host queued a click on this label for.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            // The rectangle is ignored, so a click is matched by its label alone, where Unity
            // tests the pointer position against the rectangle.
            return Host.InGUI && Input.TakeGUIClick(text);
        }
    }
}
