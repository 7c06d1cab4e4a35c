using UnityEngine;

/// <summary>
/// Added once by Game; the scripts read Input themselves.
/// </summary>
public class InputTouchHandler : MonoBehaviour
{
}
