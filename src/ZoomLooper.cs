/*
 * Pulses scale without end by chaining tweens, each completion starting the next: up to BigFactor
 * over 0.6 of LoopTime, then back to NormalFactor over 0.4, so one cycle takes LoopTime.
 */
using UnityEngine;
using DG.Tweening;

public class ZoomLooper : BBMonoBehavior
{
    public float LoopTime = 1;
    public float BigFactor = 1.2f;
    public float NormalFactor = 1.0f;

    private bool _turnBig = true;

	// Use this for initialization
	void Start () 
    {
        TurnBigOrNormal();
	}

    void TurnBigOrNormal()
    {
        var big = _turnBig? BigFactor: NormalFactor;
        var time = _turnBig? 0.6f: 0.4f;
        _turnBig = !_turnBig;
        this.Trans.DOScale(new Vector3(big, big), LoopTime * time).OnComplete(TurnBigOrNormal);
    }

}
