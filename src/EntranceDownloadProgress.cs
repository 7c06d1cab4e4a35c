/*
 * Shows a slider under this object while the scene bundles named by MachineName download, driven
 * by three download events on Game.Instance.EventManager that Start subscribes to and OnDestroy
 * removes. Each handler ignores events carrying another name. Start and progress events also do
 * nothing once SceneHasDownloaded reports no bundles left to fetch. The finish event hides the
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntranceDownloadProgress : MonoBehaviour {
    public string MachineName;

    Slider _slider;

    /// <summary>
    /// Finds the first Slider on this object or its children on first use and caches it.
    /// </summary>
    Slider slider {
        get {
            if (_slider == null) {
                _slider = GetComponentInChildren<Slider>();
            }
            return _slider;
        }
    }

    void OnDownloadStart(string name) {
        Debuger.Log("name : " + name + "  machineName : " + MachineName);
        if (name != MachineName) {
            return;
        }
        Debuger.Log("OnDownloadStart");
        if (Game.Instance.SceneManager.SceneHasDownloaded(MachineName)) {
            return;
        }

        slider.gameObject.SetActive(true);
        Debuger.Log("OnDownloadStart : " + Game.Instance.SceneManager.SceneHasDownloaded(MachineName));
    }

    /// <summary>
    /// Showing the slider here too covers a progress event that arrives without a matching start
    /// event.
    /// </summary>
    void OnDownloading(string name, float percent) {
        if (name != MachineName) {
            return;
        }

        if (Game.Instance.SceneManager.SceneHasDownloaded(MachineName)) {
            return;
        }
        slider.gameObject.SetActive(true);
        // percent goes straight into slider.value, so it must already be in the slider's range.
        slider.value = percent;
    }

    void OnDownloadFinished(string name) {
        if (name != MachineName) {
            return;
        }
        slider.gameObject.SetActive(false);
    }

    void Start() {
        Debuger.Log("start : " + gameObject.name);

        // Stays hidden until a download with this name starts.
        slider.gameObject.SetActive(false);

        Game.Instance.EventManager.OnSceneBundlesDownloadStart += OnDownloadStart;
        Debuger.Log("Game.Instance.EventManager.OnSceneBundlesDownloadStart : " + Game.Instance.EventManager.OnSceneBundlesDownloadStart);
        Game.Instance.EventManager.OnSceneBundlesDownloading += OnDownloading;
        Game.Instance.EventManager.OnSceneBundlesDownloadFinished += OnDownloadFinished;
    }

    void OnDestroy() {
        Game.Instance.EventManager.OnSceneBundlesDownloadStart -= OnDownloadStart;
        Game.Instance.EventManager.OnSceneBundlesDownloading -= OnDownloading;
        Game.Instance.EventManager.OnSceneBundlesDownloadFinished -= OnDownloadFinished;
    }
}
