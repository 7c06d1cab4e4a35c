/*
 * Lets swipes move the gun sight in front of SightCamera while keeping it on screen. A swipe
 * translates the sight only while its projected point lies inside the camera's pixel rectangle. If
 * the point is found outside, that swipe instead pulls the sight back one pixel inside the crossed
 * edge. The swipe handler is attached in OnEnable and detached on disable and destroy. Shake plays
 * a positional jitter together with a scale pulse.
 */
using UnityEngine;
using DG.Tweening;

public class KillerGunSight : BBMonoBehavior 
{

    public Camera SightCamera;
    public float GunSightZ;

    /// <summary>
    /// World units per swipe pixel: a 50-pixel swipe moves the sight 5 units along its local axes.
    /// </summary>
    private float swipe_sensitivity_x = 0.1f;
    private float swipe_sensitivity_y = 0.1f;
    private float _pixel_to_offset = 1.0f;

    public void Shake()
    {
        float offsetX = Random.Range(-1.0f, 1.0f);
        float offsetY = Random.Range(-1.0f, 1.0f);
        // Random offset of up to one unit on each axis, tweened over 0.15 s.
        Vector3 targetPos = transform.localPosition + new Vector3(offsetX, offsetY);
        Trans.DOLocalMove(targetPos, 0.15f, false).SetEase(Ease.InOutBack);

        // Scales to 2 on x and y and back within 0.2 s in total; z stays at 1.
        Sequence scaleSeq = DOTween.Sequence();
        var scaleBegin = Trans.DOScale(new Vector3(2, 2, 1), 0.1f).SetEase(Ease.Linear);
        var scaleEnd = Trans.DOScale(Vector3.one, 0.1f).SetEase(Ease.InBack);
        scaleSeq.Append(scaleBegin);
        scaleSeq.Append(scaleEnd);
        scaleSeq.Play();
    }

    private void UnsubscribeEvent()
    {
        // Removing a handler that is not attached does nothing, so calling this from both
        // OnDisable and OnDestroy is harmless.
        EasyTouch.On_Swipe -= On_Swipe;
    }

    private void On_Swipe(Gesture gesture)
    {
        Vector3 screenPos = SightCamera.WorldToScreenPoint(this.transform.position);
        // The test uses the position before this swipe is applied, so a swipe can carry the sight
        // past the edge; the next swipe then corrects it.
        if (SightCamera.pixelRect.Contains(screenPos))
        {
            this.transform.Translate(new Vector3(gesture.deltaPosition.x * swipe_sensitivity_x,
                gesture.deltaPosition.y * swipe_sensitivity_y, 0));
        }
        else
        {
            CorrectPosition(screenPos);
        }
    }

    private void InitPositionZ()
    {
        // Places the sight at world (0, 0, GunSightZ), so it starts centred on x and y.
        transform.position = Vector3.forward * GunSightZ;
    }

    private void CorrectPosition(Vector3 screenPos)
    {
        float posX = transform.localPosition.x;
        float posY = transform.localPosition.y;

        // Each axis is checked separately, so a corner overshoot corrects both x and y. The
        // replacement point is one pixel inside the rectangle and is converted back to world space
        // at the sight's current depth.
        if (screenPos.x >= SightCamera.pixelRect.xMax)
        {
            Vector3 correntScreenPos = new Vector3(SightCamera.pixelRect.xMax - _pixel_to_offset, screenPos.y, screenPos.z);
            Vector3 correctWorldPos = SightCamera.ScreenToWorldPoint(correntScreenPos);
            posX = correctWorldPos.x;
        }
        if (screenPos.x <= SightCamera.pixelRect.xMin)
        {
            Vector3 correntScreenPos = new Vector3(SightCamera.pixelRect.xMin + _pixel_to_offset, screenPos.y, screenPos.z);
            Vector3 correctWorldPos = SightCamera.ScreenToWorldPoint(correntScreenPos);
            posX = correctWorldPos.x;
        }
        if (screenPos.y >= SightCamera.pixelRect.yMax)
        {
            Vector3 correntScreenPos = new Vector3(screenPos.x, SightCamera.pixelRect.yMax - _pixel_to_offset, screenPos.z);
            Vector3 correctWorldPos = SightCamera.ScreenToWorldPoint(correntScreenPos);
            posY = correctWorldPos.y;
        }
        if (screenPos.y <= SightCamera.pixelRect.yMin)
        {
            Vector3 correntScreenPos = new Vector3(screenPos.x, SightCamera.pixelRect.yMin + _pixel_to_offset, screenPos.z);
            Vector3 correctWorldPos = SightCamera.ScreenToWorldPoint(correntScreenPos);
            posY = correctWorldPos.y;
        }
        // z is reset to GunSightZ even when no edge was crossed.
        transform.localPosition = new Vector3(posX, posY, GunSightZ);
    }

    private void OnEnable()
    {
        EasyTouch.On_Swipe += On_Swipe;
    }

    private void OnDisable()
    {
        UnsubscribeEvent();
    }

    private void OnDestroy()
    {
        UnsubscribeEvent();
    }

    void Start()
    {
        InitPositionZ();
    }
}
