using UnityEngine;

/// <summary>
/// The analytics service's handler. Stand-in: analytics is not rebuilt, nothing is reported.
/// </summary>
public class UmengHandler : MonoBehaviour
{
}
