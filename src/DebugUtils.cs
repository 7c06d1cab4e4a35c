using UnityEngine;

public static class DebugUtils
{
    /// <summary>
    /// A failed check is logged as an error; the caller goes on.
    /// </summary>
    public static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            Debug.LogError("Assert failed: " + message);
        }
    }
}
