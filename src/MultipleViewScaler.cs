using UnityEngine;
using DG.Tweening;

public class MultipleViewScaler : MonoBehaviour
{
    Vector3 _originScale;

    public void Scale(float scale, float duration)
    {
        transform.DOScale(new Vector3(scale, scale, scale), duration);
    }

    /// <summary>
    /// Back to the scale the object had on Awake.
    /// </summary>
    public void Reset(float duration)
    {
        transform.DOScale(_originScale, duration);
    }

    void Awake()
    {
        _originScale = transform.localScale;
    }
}
