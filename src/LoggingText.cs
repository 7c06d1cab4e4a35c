/*
 * Shows a status message followed by a cycling trail of dots. Setting State picks one of four
 * fixed messages, with Loading for any other value. UpdateText runs every half second from Start
 * and redraws the message with 0 to 3 dots. Awake finds the child Text and sets the Loading
 * message first, so the first tick already has text to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoggingText : MonoBehaviour 
{
    public const string DO_DEVICE_LOGGING = "Logging In";
    public const string TRY_FACEBOOK_LOGGING = "Try Logging in by facebook";
    public const string DO_FACEBOOK_LOGGING = "Logging in by Facebook";
    public const string LOADING = "Loading";

    protected Text _text;
    protected string _currentText;

    private int _dotCount = 0; //control the "."
    private int _maxDotCount = 4;//control the max size of "."

    public virtual LoggingState State 
    {
        set
        {
            switch(value)
            {
                case LoggingState.DoDeviceLoggin:
                    _currentText = DO_DEVICE_LOGGING;
                    break;
                case LoggingState.DoFacebookLoggin:
                    _currentText = DO_FACEBOOK_LOGGING;
                    break;
                case LoggingState.TryFacebookLoggin:
                    _currentText = TRY_FACEBOOK_LOGGING;
                    break;
                default:
                    _currentText = LOADING;
                    break;
            }
        }
    }

    void UpdateText()
    {
        _dotCount++;
        // The count wraps modulo _maxDotCount, so with 4 it runs 1, 2, 3, 0: one, two, then three
        // dots, then the bare message.
        _dotCount = _dotCount % _maxDotCount;
        _text.text = _currentText + new string('.', _dotCount);
    }

    void Awake() 
    {
        _text = GetComponentInChildren<Text>();
        DebugUtils.Assert(_text != null, "text is not exist");
        State = LoggingState.Loading;
    }

    void Start () 
    {
        InvokeRepeating("UpdateText", 0, 0.5f);
	}

}
