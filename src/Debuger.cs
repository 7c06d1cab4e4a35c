using UnityEngine;

/// <summary>
/// The game's log switch: Log is printed only while EnableLog is on (Game sets it from
/// Config.LOGGING); errors are always printed.
/// </summary>
public static class Debuger
{
    public static bool EnableLog = true;

    public static void Log(object message)
    {
        if (EnableLog)
        {
            Debug.Log(message);
        }
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void Assert(bool condition, string message)
    {
        DebugUtils.Assert(condition, message);
    }
}
