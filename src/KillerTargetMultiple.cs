using UnityEngine;

/// <summary>
/// A multiplier on the shooting range, taken by the shot that hits it.
/// </summary>
public class KillerTargetMultiple : MonoBehaviour
{
    public int Multiplier = 2;
}
