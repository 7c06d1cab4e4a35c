using UnityEngine;

/// <summary>
/// A behaviour that keeps its transform at hand.
/// </summary>
public class BBMonoBehavior : MonoBehaviour
{
    Transform _trans;

    public Transform Trans
    {
        get
        {
            if (_trans == null)
            {
                _trans = transform;
            }
            return _trans;
        }
    }
}
