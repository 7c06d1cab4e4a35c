using UnityEngine;

public static class EffectManager
{
    static Transform _zeroRoot;

    /// <summary>
    /// A root object at the world origin for effects, "__EffectZeroRoot", created when missing
    /// (a scene load destroys it).
    /// </summary>
    public static Transform ZeroRoot
    {
        get
        {
            if (_zeroRoot == null)
            {
                _zeroRoot = new GameObject("__EffectZeroRoot").transform;
            }
            return _zeroRoot;
        }
    }
}
