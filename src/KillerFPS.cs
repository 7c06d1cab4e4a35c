/*
 * Keeps this object following the gun sight on screen by mapping the sight's screen position
 * linearly into the rectangle LeftPosx..RightPosX by BottonPosY..TopPosY. Shake adds a short scale
 * pulse.
 */
using UnityEngine;
using DG.Tweening;

public class KillerFPS : BBMonoBehavior
{
    public Transform SightTrans;
    public Camera SightCam;
    public float BottonPosY;
    public float TopPosY;
    public float RightPosX;
    public float LeftPosx;

    private float _distanceX;
    private float _distanceY;
    private float _factorY = 1f;
    private float _factorX = 1f;
    private float _tweenDuration = 0.7f;

    public void Shake()
    {
        // Grows to 1.3 over 0.1 s, then BackBounce returns it to normal size.
        Trans.DOScale(Vector3.one * 1.3f, 0.1f).SetEase(Ease.Linear).OnComplete(BackBounce);
    }

    private void BackBounce()
    {
        Trans.DOScale(Vector3.one, 0.1f).SetEase(Ease.InBack);
    }

    private Vector3 GetTargetPos(Vector3 screenPos)
    {
        float factorX = _factorX * screenPos.x + LeftPosx;
        float factorY = _factorY * screenPos.y + BottonPosY;
        return new Vector3(factorX, factorY);
    }

	// Use this for initialization
	void Start () 
    {
        // Factors convert screen pixels into the rectangle. With LeftPosx -100, RightPosX 100 and
        // an 800-pixel-wide screen, the x factor is 0.25, so screen x 400 maps to 0.25*400-100 =
        // 0.
        _distanceX = TopPosY - BottonPosY;
        _distanceY = RightPosX - LeftPosx;
        _factorY = _distanceX / Screen.height;
        _factorX = _distanceY / Screen.width;
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 pos = SightCam.WorldToScreenPoint(SightTrans.localPosition);
        transform.localPosition = GetTargetPos(pos);
	}
}
