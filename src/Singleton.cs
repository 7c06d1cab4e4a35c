using UnityEngine;

/// <summary>
/// One component of type T, created on first use on its own object that is kept across scene
/// loads.
/// </summary>
public class Singleton<T> where T : MonoBehaviour
{
    static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject o = new GameObject("__" + typeof(T).Name);
                Object.DontDestroyOnLoad(o);
                _instance = o.AddComponent<T>();
            }
            return _instance;
        }
    }
}
