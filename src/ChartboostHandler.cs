using UnityEngine;

/// <summary>
/// The ads service's handler. Stand-in: ads are not rebuilt, no ad is shown.
/// </summary>
public class ChartboostHandler : MonoBehaviour
{
    public delegate void RewardVideoCompletedCallback();
}
