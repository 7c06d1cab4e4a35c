using System;
using UnityEngine;

/// <summary>
/// A window whose parts show the player's info: when it comes up it tells them to sync.
/// </summary>
public class UIContainerTemplate : MonoBehaviour
{
    public Action OnSyncInfo = delegate {};

    void Start()
    {
        OnSyncInfo();
    }
}
