// Part of the engine stand-in: stands in for Unity's uGUI components (UnityEngine.UI). Nothing is
// drawn; the values the scripts set are kept.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        Color _color = Color.white;
        [NonSerialized] int _fade;

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        /// <summary>
        /// Moves color.a to alpha over duration seconds through the frame loop; a new fade
        /// replaces the one running.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            int fade = ++_fade;
            float from = _color.a;
            float elapsed = 0f;
            if (duration <= 0f)
            {
                _color.a = alpha;
                return;
            }
            Host.AddTicker(() =>
            {
                if (fade != _fade || _destroyed)
                {
                    return false;
                }
                elapsed += Time.deltaTime;
                _color.a = Mathf.Lerp(from, alpha, elapsed / duration);
                return elapsed < duration;
            });
        }
    }

    public class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic
    {
        string _text = "";

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class Image : MaskableGraphic
    {
        Sprite _sprite;

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }
    }

    public class Selectable : Behaviour
    {
        bool _interactable = true;

        public bool interactable
        {
            get { return _interactable; }
            set { _interactable = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return _onClick; }
        }
    }

    /// <summary>
    /// value stays within minValue..maxValue; a change invokes onValueChanged.
    /// </summary>
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float _minValue;
        float _maxValue = 1f;
        float _value;
        SliderEvent _onValueChanged = new SliderEvent();

        public float minValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }

        public float maxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, _minValue, _maxValue);
                if (v == _value)
                {
                    return;
                }
                _value = v;
                _onValueChanged.Invoke(v);
            }
        }

        public SliderEvent onValueChanged
        {
            get { return _onValueChanged; }
        }
    }
}
