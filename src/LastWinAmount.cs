using System;
using UnityEngine;
using UnityEngine.UI;
using NumberExtension;

/// <summary>
/// The last win, shown in the Text of its children. A rise climbs the shown value linearly,
/// frame by frame, to a target.
/// </summary>
public class LastWinAmount : MonoBehaviour
{
    Text _valueText;
    ulong _value;

    bool _rising;
    float _riseDuration;
    float _riseElapsed;
    ulong _riseFrom;
    ulong _riseTarget;
    Action _onRiseCompleted;

    /// <summary>
    /// The value when the first rise after the last set or Reset began.
    /// </summary>
    bool _deltaStarted;
    ulong _deltaFrom;

    /// <summary>
    /// Setting shows the value at once and ends any rise, without calling its callback.
    /// </summary>
    public ulong Value
    {
        get { return _value; }
        set
        {
            _rising = false;
            _onRiseCompleted = null;
            _deltaStarted = false;
            Show(value);
        }
    }

    /// <summary>
    /// How much the value has risen since the first rise after the last set or Reset, so across
    /// a chain of rises it is the whole rise of the round.
    /// </summary>
    public ulong DeltaValue
    {
        get { return _deltaStarted ? _value - _deltaFrom : 0; }
    }

    Text ValueText
    {
        get
        {
            if (_valueText == null)
            {
                _valueText = GetComponentInChildren<Text>();
                DebugUtils.Assert(_valueText != null, "LastWinAmount has no Text");
            }
            return _valueText;
        }
    }

    /// <summary>
    /// Climbs from the current value to target over duration seconds, then calls onCompleted once,
    /// a frame after the target is shown.
    /// A rise still running is replaced. Example: from 0 to 400 over 2 s shows 200 after 1 s.
    /// </summary>
    public void Rise(float duration, ulong target, Action onCompleted)
    {
        if (!_deltaStarted)
        {
            _deltaStarted = true;
            _deltaFrom = _value;
        }
        _riseFrom = _value;
        _riseTarget = target;
        _riseDuration = duration;
        _riseElapsed = 0f;
        _onRiseCompleted = onCompleted;
        _rising = true;
    }

    public void Reset()
    {
        Value = 0;
    }

    void Show(ulong value)
    {
        _value = value;
        ValueText.text = value.ToThousandFormatString();
    }

    void Update()
    {
        if (!_rising)
        {
            return;
        }

        _riseElapsed += Time.deltaTime;
        if (_riseElapsed < _riseDuration)
        {
            // The last frame before the rise completes shows the target, so that what follows the
            // rise each frame sees it before the callback moves on.
            double progress = _riseElapsed + Time.deltaTime < _riseDuration ? _riseElapsed / _riseDuration : 1;
            Show((ulong)(_riseFrom + ((double)_riseTarget - _riseFrom) * progress));
            return;
        }

        // The state is cleared before the callback, which may start the next rise of the chain.
        _rising = false;
        Show(_riseTarget);
        Action onCompleted = _onRiseCompleted;
        _onRiseCompleted = null;
        if (onCompleted != null)
        {
            onCompleted();
        }
    }
}
