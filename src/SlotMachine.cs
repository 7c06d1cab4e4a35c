using System;
using UnityEngine;

/// <summary>
/// The slot machine of a machine scene.
/// </summary>
public class SlotMachine : MonoBehaviour
{
    public static Action OnBonusGameStarted = delegate {};
    public static Action OnBonusGameExited = delegate {};

    /// <summary>
    /// The machine's name, as the scene config names it.
    /// </summary>
    public string MachineName;

    public string Name
    {
        get { return MachineName; }
    }
}
