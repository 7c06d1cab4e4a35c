using UnityEngine;
using UnityEngine.UI;

public class SceneLoadExample : MonoBehaviour
{
    void Start()
    {
        // Clears Unity's download cache on every start, so bundles load fresh.
        Caching.CleanCache();
    }

    private void OnClickColossal()
    {
    }

    private void OnClickSparta()
    {
    }

    private void OnClickEnterColossal()
    {
    }
}
