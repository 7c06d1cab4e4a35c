using UnityEngine;
using DG.Tweening;

/// <summary>
/// Moves its object between the local position it had on Awake and MoveTo.
/// </summary>
public class MoveDirector : MonoBehaviour
{
    public Vector3 MoveTo;
    public float Duration;

    Vector3 _originPosition;

    public void Move()
    {
        transform.DOLocalMove(MoveTo, Duration);
    }

    public void Reset()
    {
        transform.localPosition = _originPosition;
    }

    public void ResetInDuration(float duration)
    {
        transform.DOLocalMove(_originPosition, duration);
    }

    void Awake()
    {
        _originPosition = transform.localPosition;
    }
}
