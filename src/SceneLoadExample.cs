/*
 * Button handlers for scene bundles. Start empties Unity's asset-bundle cache, two handlers
 * download the Colossal or the Sparta bundles, and one loads the Colossal scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoadExample : MonoBehaviour
{
    void Start()
    {
        Caching.CleanCache();
    }

    private void OnClickColossal()
    {
        Game.Instance.AssetManager.DownloadSceneBundles("Colossal", null);
    }

    private void OnClickSparta()
    {
        Game.Instance.AssetManager.DownloadSceneBundles("Sparta", null);
    }

    private void OnClickEnterColossal()
    {
        Game.Instance.SceneManager.LoadScene("Colossal");
    }
}
