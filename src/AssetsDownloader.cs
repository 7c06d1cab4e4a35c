using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using LitJsonExtension;

/// <summary>
/// Loads bundles one after another in list order. It reports progress and fires
/// OnOneBundleDownloadCompleted for each bundle, then OnAllBundleDownloadCompleted once.
/// </summary>
public class AssetsDownloader : MonoBehaviour
{
    private Queue<String> _bundleRequiredToLoad;
    private String _taskName;
    private int _bundleCount;
    private int _downloadCount;
    private String _currentBundleName;

    private bool _forceLocal;

    /// <summary>
    /// bundle name, bundle
    /// </summary>
    public Action<String, AssetBundle> OnOneBundleDownloadCompleted = (a, b) => { };

    /// <summary>
    /// task name
    /// </summary>
    public Action<String> OnAllBundleDownloadCompleted = (a) => { };

    private float _totalProgress;

    public String CurrentBundleName
    {
        get { return _currentBundleName; }
    }

    public float TotalProgress
    {
        set
        {
            _totalProgress = value;
            Game.Instance.EventManager.OnSceneBundlesDownloading.Invoke(_taskName, value);
        }
    }

    public String BundleUrl(String bundleName)
    {
        Debuger.Log("BundleUrl " + AssetManager.BundleUrl(bundleName, _forceLocal));
        return AssetManager.BundleUrl(bundleName, _forceLocal);
    }

    // @param forceLocal:
    //      bundle is in _infos or not, as long as set forceLocal true
    //      it will load from localvalue
    public void DownloadSceneBundles(String sceneName, bool forceLocal = false)
    {
        DownloadBundles(sceneName, Game.Instance.SceneManager.SceneBundles(sceneName), forceLocal);
    }

    public void DownloadBundles(String taskName, List<String> bundleList, bool forceLocal = false)
    {
        _taskName = taskName;

        List<String> bundlesRequired = bundleList;

        DebugUtils.Assert(bundlesRequired != null, "bundlesRequired == null");

        // This Queue will hold all the asset bundles we need to load.

        _bundleRequiredToLoad = new Queue<String>((IEnumerable<String>)bundlesRequired);

        // Only uncached bundles are counted, so the start event is not raised when everything is
        // already in the cache.
        List<String> needDownloadBundles = bundlesRequired.FindAll(
            delegate(String bundleName)
            {
                return !Caching.IsVersionCached(AssetManager.BundleUrl(bundleName, forceLocal), Game.Instance.AssetManager.BundleVersion(bundleName));
            }
        );

        _downloadCount = needDownloadBundles.Count;
        _bundleCount = _bundleRequiredToLoad.Count;

        if (_downloadCount != 0)
        {
            Game.Instance.EventManager.OnSceneBundlesDownloadStart.Invoke(_taskName);
        }

        // This is set after the cache check, which uses the parameter directly. BundleUrl depends
        // on this field.
        _forceLocal = forceLocal;

        DownloadNextBundle();
    }

    private void AllDownloadCompleted()
    {
        Debuger.Log("load all bundle finished");

        Game.Instance.EventManager.OnSceneBundlesDownloadFinished.Invoke(_taskName);
        OnAllBundleDownloadCompleted(_taskName);
    }

    // Download the next asset bundle.
    // When there is nothing more to download it will call AllDownloadCompleted and Stop.

    private void DownloadNextBundle()
    {
        // No more bundles to load? we have finished, sweet!

        if (_bundleRequiredToLoad.Count == 0)
        {
            AllDownloadCompleted();

            return;
        }

        _currentBundleName = _bundleRequiredToLoad.Dequeue();

        StartCoroutine(DownloadBundle(_currentBundleName));
    }

    // This is our download process; all contained within a coroutine.

    IEnumerator DownloadBundle(String bundleName)
    {
        Debug.Log("DownloadBundle, version " + Game.Instance.AssetManager.BundleVersion(bundleName, _forceLocal));
        using (WWW www = WWW.LoadFromCacheOrDownload(BundleUrl(bundleName), Game.Instance.AssetManager.BundleVersion(bundleName, _forceLocal)))
        {
            while (!www.isDone)
            {
                float currentProgress = www.progress;
                Game.Instance.EventManager.OnBundleDownloading.Invoke(_currentBundleName, currentProgress);

                // Overall progress is the finished bundles plus the fraction of the current one.
                // For example, with 4 bundles, one left in the queue and the current one at 0.5:
                // 0.5/4 + 2/4 = 0.625.
                TotalProgress = currentProgress * 1f / _bundleCount + (_bundleCount - _bundleRequiredToLoad.Count - 1f) / _bundleCount;
                
                yield return null;
            }

            AssetBundle bundle = www.assetBundle;
            // A failed download has no bundle; the remaining bundles still load.
            if (bundle != null)
            {
                OnOneBundleDownloadCompleted(bundleName, bundle);

                // Unloading with false frees the bundle data but keeps the loaded assets that the
                // manager now references.
                bundle.Unload(false);
            }

            DownloadNextBundle();
        }
    }
}
