/*
 * Loads a chosen single stage after login: NextScene returns SingleStageName, loading goes through
 * the game's scene manager, and BeforeStart copies DownloadFromLocal into the static AssetManager
 * flag before preload assets are requested.
 */
using UnityEngine;

public class PreloadSingleStage : Preload
{
    public string SingleStageName;
    public bool DownloadFromLocal;

    protected override string NextScene
    {
        get
        {
            return SingleStageName;
        }
    }

    protected override void LoadNextLevel()
    {
        Game.Instance.SceneManager.LoadScene(NextScene);
    }

    protected override void BeforeStart()
    {
        AssetManager.DownloadFromLocal = DownloadFromLocal;
    }
}
