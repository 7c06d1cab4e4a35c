using System;
using UnityEngine;

/// <summary>
/// The slot machine of a machine scene.
/// </summary>
public class SlotMachine : MonoBehaviour
{
    public static SlotMachine Instance;

    public static Action OnBonusGameStarted = delegate {};
    public static Action OnBonusGameExited = delegate {};

    /// <summary>
    /// The machine's name, as the scene config names it.
    /// </summary>
    public string MachineName;

    /// <summary>
    /// The camera that shows the reels.
    /// </summary>
    public Camera GameCamera;

    public string Name
    {
        get { return MachineName; }
    }

    void Awake()
    {
        Instance = this;
    }
}
