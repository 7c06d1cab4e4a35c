/*
 * Gives the engine's unique identifier for the device the game runs on.
 */
using UnityEngine;

public static class DeviceHelper
{
    public static string GetUniqueID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }
}
