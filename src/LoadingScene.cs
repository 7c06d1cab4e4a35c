/*
 * Drives the progress bar of a loading scene while the bundles of SceneManager.NextSceneName
 * download and that scene then loads. Start asks AssetManager for the downloads, and bundle
 * progress events set the shown percentage. The finish callback starts LoadScene, which fills the
 * rest of the bar while the scene loads in the background and activates it at 100. The bar is
 * split into equal slices, one for each bundle plus one for loading the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LoadingScene : MonoBehaviour {
    public Slider ProgressBar;

    int _displayProgress;
    int _downloadCount;
    List<string> _downloadBundleList = new List<string>();
    // download bundles, only one time when enter scene
    void Awake()
    {
    }

    void Start() {
            _downloadBundleList = Game.Instance.SceneManager.SceneBundlesDownloadList(Game.Instance.SceneManager.NextSceneName);
        _downloadCount = _downloadBundleList.Count;
        Game.Instance.AssetManager.DownloadSceneBundles(Game.Instance.SceneManager.NextSceneName, OnDownloadFinished, AssetManager.DownloadFromLocal);
        // Subscribes only when something will download. OnDestroy uses the same test to
        // unsubscribe.
        if (_downloadCount != 0) {
            Game.Instance.EventManager.OnBundleDownloading += OnDownloading;
        }
    }

    private void SetLoadingPercentage(int progress) {
        if (ProgressBar != null) {
            ProgressBar.value = progress / 100f;
        }
    }

    IEnumerator LoadScene() {
        int toProgress = 0;
        AsyncOperation op = Application.LoadLevelAsync(Game.Instance.SceneManager.NextSceneName);
        op.allowSceneActivation = false;
        // Example: with 3 bundles each slice is 25, so the downloads fill 75 and the scene load
        // fills the last 25.
        int downloadedProgress = (int)(100f / (_downloadCount + 1) * _downloadCount);
        _displayProgress = downloadedProgress;
        // Loading stalls at 0.9 while activation is held back, so the exit at 89 is still reached.
        // With no bundles, 0.9 gives 90; with 3 bundles it gives 75 + 22 = 97.
        while (toProgress < 89) {
            // progress add to target, no more than 90
            int sceneProgress = (int)(op.progress * 100f * (1.0f / (_downloadCount + 1)));
            toProgress = downloadedProgress + sceneProgress;
            while (_displayProgress < toProgress) {
                // Random steps of 0 to 6 per frame make the bar creep rather than jump, and can
                // overshoot toProgress by a few points.
                _displayProgress += Random.Range(0, 7);
                yield return new WaitForEndOfFrame();
            }

            yield return new WaitForEndOfFrame();
        }

        toProgress = 100;
        while (_displayProgress < toProgress) {
            _displayProgress++;
            yield return new WaitForEndOfFrame();
        }

        // Activation waits until the bar has visibly reached 100.
        op.allowSceneActivation = true;
    }

    void OnDownloadFinished(string sceneName) {
        if (sceneName != Game.Instance.SceneManager.NextSceneName) {
            return;
        }
        StartCoroutine(LoadScene());
    }

    void OnDownloading(string name, float rate) {
        int p = _downloadBundleList.IndexOf(name);
        if (p < 0) {
            return;
        }

        // Example: with 3 bundles, the third in the list (p = 2) at rate 0.5 gives 50 + 12.5,
        // shown as 62.
        float downloadedPercentage = p * (100f / (_downloadCount + 1));
        _displayProgress = (int)(downloadedPercentage + (100f / (_downloadCount + 1)) * rate);
    }

    void Update() {
        SetLoadingPercentage(_displayProgress);
    }

    void OnDestroy() {
        if (_downloadCount != 0) {
            Game.Instance.EventManager.OnBundleDownloading -= OnDownloading;
        }
    }
}
