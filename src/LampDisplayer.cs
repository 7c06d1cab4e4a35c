using UnityEngine;

/// <summary>
/// Blinks its children: at each tick the next child lights and the others go dark, so two children
/// take turns.
/// </summary>
public class LampDisplayer : MonoBehaviour
{
    int _lit;

    /// <summary>
    /// Blinks every interval seconds from now on, replacing the former interval.
    /// </summary>
    public void ChangeInterval(float interval)
    {
        CancelInvoke("LightNext");
        InvokeRepeating("LightNext", interval, interval);
    }

    void LightNext()
    {
        _lit = (_lit + 1) % transform.childCount;
        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(i == _lit);
        }
    }
}
