/*
 * Moves target along local x in step with a child Slider. Start measures the start-to-end
 * distance, hooks the slider's change event and places target at startPoint.
 */
using UnityEngine;
using UnityEngine.UI;

public class RomanSliderAnim : MonoBehaviour
{
    public Transform target;
    public Transform startPoint;
    public Transform endPoint;

    private Slider _slider;
    private Slider slider
    {
        get
        {
            if (_slider == null)
            {
                _slider = GetComponentInChildren<Slider>();
            }
            return _slider;
        }
    }

    void OnChanged(float value)
    {
        // Example: with distance 200, value 0.5 puts target 100 to the right of startPoint. The
        // offset is always along x, whatever direction endPoint lies in.
        Vector3 newPos = startPoint.localPosition + DeltaPosition(value);
        target.localPosition = newPos;
    }

    private Vector3 DeltaPosition(float value)
    {
        return Vector3.right * (value * distance);
    }

    private float distance;
    private void Init()
    {
        distance = Vector2.Distance(endPoint.localPosition, startPoint.localPosition);
        slider.onValueChanged.AddListener(OnChanged);
        target.localPosition = startPoint.localPosition;
    }

    void Start()
    {
        Init();
    }
}
