using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blood over the camera when a target that must not be hit is shot: it shows at once and fades.
/// </summary>
public class KillerBloodCameraEffect : MonoBehaviour
{
    public const float FADE_TIME = 0.8f;

    Image _blood;

    public void Show()
    {
        if (_blood == null)
        {
            _blood = gameObject.AddComponent<Image>();
            _blood.color = Color.red;
        }
        _blood.CrossFadeAlpha(1f, 0f, true);
        _blood.CrossFadeAlpha(0f, FADE_TIME, true);
    }
}
