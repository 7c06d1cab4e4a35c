/*
 * Caches sprites, textures, prefabs and text assets by name from downloaded asset bundles, and
 * falls back to Resources when a name is not cached. Each download task, whether a scene name or
 * the preload task, gets its own AssetsDownloader child object, held in _downloaders until that
 * downloader's all-done event destroys it and passes the task name on to registered listeners. As
 * each bundle arrives, its entry in the bundle config read in Awake supplies the name lists
 * ("sprites", "textures", "prefabs", "sfxs", "musics", "textassets"). Those lists decide what is
 * cached here and which audio clips go to the audio controllers. Leaving a configured scene
 * removes the same names for that scene's bundles.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;
using LitJsonExtension;
using NumberExtension;

public class AssetManager : MonoBehaviour
{
    /// <summary>
    /// BundleVersion returns this for every bundle that is not forced local, so those bundles are
    /// cache-checked against version 1.
    /// </summary>
    public const int VERSION = 1;
    /// <summary>
    /// Key for the preload downloader in _downloaders, and the task name passed to completion
    /// listeners for it. A scene with this name would share its slot.
    /// </summary>
    public const string PRELOAD_ASSET_TASK = "__preload";

    private const string CONF_FILE = "Configs/assetbundle_conf";
    private const string PRELOAD_ASSET_CONF_FILE = "Configs/preload_assetbundles";

    /// <summary>
    /// Local bundle URLs are this prefix plus the bundle name, read from an Android folder inside
    /// the application's jar URL.
    /// </summary>
    public static readonly String LocalPath = "jar:file://" + Application.dataPath + "!/assets/" + "Android" + "/";

    public static bool DownloadFromLocal = false;

    /// <summary>
    /// Keyed by task name. An entry exists only from the start of a task until
    /// RemoveDownloaderOnCompleted removes it.
    /// </summary>
    public Dictionary<String, AssetsDownloader> _downloaders;

    /// <summary>
    /// Reads the config on first access and asserts that the list is not empty. Later reads return
    /// the same list.
    /// </summary>
    List<String> PreloadBundles
    {
        get
        {
            // avoid loading preload config too early
            if (_preloadBundles == null)
            {
                _preloadBundles = ConfigLoader.LoadFromResource(PRELOAD_ASSET_CONF_FILE)["preload"].ToStringList();
                DebugUtils.Assert(_preloadBundles.Count != 0, "at least one bundle for load");
            }
            return _preloadBundles;
        }
    }

    /// <summary>
    /// Bundle config keyed by bundle name. Each value is JsonData holding an optional "version" and
    /// the asset name lists that the Keep and Clean methods read.
    /// </summary>
    Hashtable _infos;
    /// <summary>
    /// Asset caches keyed by asset name. The Keep methods skip names already present, so the first
    /// bundle that supplies a name keeps its object until a Clean method removes that name.
    /// </summary>
    Dictionary<String, Sprite> _sprites;
    Dictionary<String, Texture2D> _textures;
    Dictionary<String, GameObject> _prefabs;
    Dictionary<String, TextAsset> _textAssets;

    /// <summary>
    /// Multicast listeners called with the task name after every downloader finishes, scene or
    /// preload.
    /// </summary>
    Action<String> _onBundlesDownloadCompleted;
    List<String> _preloadBundles = null;

    public delegate void KeepAssetRefCallback(String bundleName, AssetBundle bundle);

    /// <summary>
    /// Returns the cached object for the name; otherwise Resources.Load. Returns null when neither
    /// has it. The other Load methods follow the same order.
    /// </summary>
    public GameObject LoadPrefab(String path)
    {
        GameObject obj = GetPrefab(path);
        if (obj != null)
        {
            return obj;
        }

        return Resources.Load(path) as GameObject;
    }

    public Sprite LoadSprite(String path)
    {
        Sprite sprite = GetSprite(path);
        if (sprite != null)
        {
            return sprite;
        }

        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }

    public Texture2D LoadTexture2D(String path)
    {
        Texture2D texture = GetTexture2D(path);
        if (texture != null)
        {
            return texture;
        }

        return Resources.Load(path, typeof(Texture2D)) as Texture2D;
    }

    public TextAsset LoadTextAsset(String path)
    {
        TextAsset asset = GetTextAssets(path);
        if (asset != null)
        {
            return asset;
        }

        return Resources.Load(path, typeof(TextAsset)) as TextAsset;
    }

    /// <summary>
    /// forceLocal takes priority. Otherwise a bundle uses its server URL only if AppData.Settings
    /// lists it, and every other bundle falls back to LocalPath plus its name.
    /// </summary>
    public static String BundleUrl(String bundleName, bool forceLocal = false)
    {
        if (forceLocal)
        {
            return LocalBundleURL(bundleName);
        }

        if (AppData.Settings.ContainsAssetBundle(bundleName))
        {
            return ServerBundleURL(bundleName);
        }
        else
        {
            return LocalBundleURL(bundleName);
        }
    }

    /// <summary>
    /// Asserts the bundle is in the config. A forced-local load must carry a "version" key and
    /// returns it as an int; any other load returns VERSION.
    /// </summary>
    public int BundleVersion(String bundleName, bool forceLocal = false)
    {
        DebugUtils.Assert(
                _infos.ContainsKey(bundleName),
                String.Format("bundle {0} not exist!", bundleName)
        );

        Hashtable infos = _infos[bundleName].ToHashtable();
        if (forceLocal)
        {
            DebugUtils.Assert(infos.ContainsKey("version"), bundleName + " load from local, should have local version!");
            return infos["version"].ToInt();
        }
        else
        {
            return VERSION;
        }
    }

    /// <summary>
    /// the first parameter returning is the task name
    /// </summary>
    /// <param name="listener"></param>
    public void AddTaskDownloadCompletedListener(Action<String> listener)
    {
        _onBundlesDownloadCompleted += listener;
    }

    public void RemoveTaskDownloadCompletedListener(Action<String> listener)
    {
        _onBundlesDownloadCompleted -= listener;
    }

    /// <summary>
    /// True only while that scene's downloader is registered. It is false both before the download
    /// starts and after it completes.
    /// </summary>
    public bool SceneIsDownloading(String sceneName)
    {
        return GetDownloader(sceneName) != null;
    }

    public bool PreloadAssetsDownloaded()
    {
        return false;
    }

    /// <summary>
    /// Returns null for unknown names instead of throwing, which lets the Load methods fall back to
    /// Resources.
    /// </summary>
    public Sprite GetSprite(String name)
    {
        if (_sprites.ContainsKey(name) == false)
        {
            return null;
        }
        return _sprites[name];
    }

    public Texture2D GetTexture2D(String name)
    {
        if (_textures.ContainsKey(name) == false)
        {
            return null;
        }
        return _textures[name];
    }

    public TextAsset GetTextAssets(String name)
    {
        if (_textAssets.ContainsKey(name) == false)
        {
            return null;
        }
        return _textAssets[name];
    }

    public GameObject GetPrefab(String name)
    {
        if (_prefabs.ContainsKey(name) == false)
        {
            return null;
        }
        return _prefabs[name];
    }

    public AssetsDownloader GetDownloader(String sceneName)
    {
        if (_downloaders.ContainsKey(sceneName) == false)
        {
            return null;
        }

        return _downloaders[sceneName];
    }

    /// <summary>
    /// A repeat call while the scene's downloader exists returns early and does not register its
    /// callback. Per-bundle caching is subscribed first. The removal handler comes before the
    /// caller's callback, so global listeners run first and the downloader is already unregistered
    /// when the caller is told.
    /// </summary>
    public void DownloadSceneBundles(String sceneName, Action<String> onSceneAssetsDownloaded, bool forceLocal = false)
    {
        if (_downloaders.ContainsKey(sceneName))
        {
            // if we already have a downloader, we don't download again.
            return;
        }

        GameObject go = new GameObject("__downloader__" + sceneName);
        AssetsDownloader downloader = go.AddComponent<AssetsDownloader>();
        downloader.transform.SetParent(transform);

        downloader.OnOneBundleDownloadCompleted += KeepBundleAssetRefs;
        downloader.OnAllBundleDownloadCompleted += RemoveDownloaderOnCompleted;
        downloader.OnAllBundleDownloadCompleted += onSceneAssetsDownloaded;

        // The "full_res" config flag forces every scene download to local URLs.
        forceLocal = forceLocal || Config.Table["full_res"].ToBool();
        downloader.DownloadSceneBundles(sceneName, forceLocal);
        _downloaders.Add(sceneName, downloader);
    }

    /// <summary>
    /// Detaches a caller's completion callback, for example when that caller is destroyed before
    /// the scene finishes. This does nothing if no downloader is registered.
    /// </summary>
    public void RemoveDownloaderCallbackOnDestroy(String sceneName, Action<String> onSceneAssetsDownloaded)
    {
        if (_downloaders.ContainsKey(sceneName) == false)
        {
            return;
        }

        AssetsDownloader downloader = _downloaders[sceneName];
        downloader.OnAllBundleDownloadCompleted -= onSceneAssetsDownloaded;
    }


    /// <summary>
    /// Preload bundles always load with forceLocal true. They use LocalPath URLs, and each needs a
    /// "version" in the config.
    /// </summary>
    public void DownloadPreloadBundles(Action<String> onPreloadAssetsDownloaded)
    {
        if (_downloaders.ContainsKey(PRELOAD_ASSET_TASK))
        {
            return;
        }

        GameObject go = new GameObject("__downloader___preload");
        AssetsDownloader downloader = go.AddComponent<AssetsDownloader>();
        downloader.transform.parent = transform;

        downloader.OnOneBundleDownloadCompleted += KeepBundleAssetRefs;
        downloader.OnAllBundleDownloadCompleted += RemoveDownloaderOnCompleted;
        downloader.OnAllBundleDownloadCompleted += onPreloadAssetsDownloaded;

        downloader.DownloadBundles(PRELOAD_ASSET_TASK, PreloadBundles, true);
        _downloaders.Add(PRELOAD_ASSET_TASK, downloader);
    }

    /// <summary>
    /// Asks SceneManager for the scene's bundle list and removes every asset named in each bundle's
    /// config entry from the caches and audio controllers. It asserts that each bundle is
    /// configured.
    /// </summary>
    public void CleanSceneAssetRefs(String sceneName)
    {
        List<String> bundleList = Game.Instance.SceneManager.SceneBundles(sceneName);
        foreach (String bundleName in bundleList)
        {
            DebugUtils.Assert(
                _infos.ContainsKey(bundleName),
                string.Format("bundle {0} not exist!", bundleName)
            );

            Hashtable bundleAssets = (_infos[bundleName] as JsonData).ToHashtable();
            CleanSpriteRefs(bundleAssets);
            CleanPrefabRefs(bundleAssets);
            CleanSoundClipRefs(bundleAssets);
            CleanMusicClipRefs(bundleAssets);
            CleanTextureRefs(bundleAssets);
            CleanTextAssetRefs(bundleAssets);
        }
    }

    /// <summary>
    /// Called by the downloader for each bundle before it calls bundle.Unload(false). Assets must
    /// be loaded here while the bundle is open, and objects loaded this way stay usable after that
    /// unload.
    /// </summary>
    public void KeepBundleAssetRefs(String bundleName, AssetBundle bundle)
    {
        DebugUtils.Assert(
            _infos.ContainsKey(bundleName),
            string.Format("bundle {0} not exist!", bundleName)
        );

        Hashtable bundleAssets = (_infos[bundleName] as JsonData).ToHashtable();
        KeepSpriteRefs(bundleAssets, bundle);
        KeepTextureRefs(bundleAssets, bundle);
        KeepPrefabRefs(bundleAssets, bundle);
        KeepSoundClipRefs(bundleAssets, bundle);
        KeepMusicClipRefs(bundleAssets, bundle);
        KeepTextAssetRefs(bundleAssets, bundle);
    }

    /// <summary>
    /// Destroys the finished downloader's GameObject and drops its entry before notifying global
    /// listeners. A later DownloadSceneBundles for the same task can then start a new download.
    /// </summary>
    void RemoveDownloaderOnCompleted(String taskName)
    {
        if (_downloaders.ContainsKey(taskName))
        {
            Destroy(_downloaders[taskName].gameObject);
            _downloaders.Remove(taskName);
        }

        if (_onBundlesDownloadCompleted != null)
        {
            _onBundlesDownloadCompleted(taskName);
        }
    }

    static String ServerBundleURL(String name)
    {
		Debuger.Log("ServerBundleURL " + AppData.Settings.BundleUrl(name));
        return AppData.Settings.BundleUrl(name);
    }

    static String LocalBundleURL(String name)
    {
        return LocalPath + name;
    }

    /// <summary>
    /// Loads each listed sprite that is not cached yet. If a name is missing from the bundle, the
    /// "as" cast yields null and null is stored. GetSprite then returns null, so LoadSprite falls
    /// back to Resources.
    /// </summary>
    void KeepSpriteRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (bundleAssets.ContainsKey("sprites") == false)
        {
            // there is no sprite in the bundle
            return;
        }

        List<String> spriteList = (bundleAssets["sprites"] as JsonData).ToStringList();
        foreach (String spriteName in spriteList)
        {
            if (_sprites.ContainsKey(spriteName))
            {
                continue;
            }
            _sprites.Add(spriteName, bundle.Load(spriteName, typeof(Sprite)) as Sprite);
        }
    }

    /// <summary>
    /// Same as KeepSpriteRefs for the "textassets" list.
    /// </summary>
    void KeepTextAssetRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (!bundleAssets.ContainsKey("textassets"))
        {
            // there is no textasset in the bundle
            return;
        }
        
        List<String> textassetList = (bundleAssets["textassets"] as JsonData).ToStringList();
        foreach (String textassetName in textassetList)
        {
            if (_textAssets.ContainsKey(textassetName))
            {
                continue;
            }
            _textAssets.Add(textassetName, bundle.Load(textassetName, typeof(TextAsset)) as TextAsset);
        }
    }

    void KeepTextureRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (bundleAssets.ContainsKey("textures") == false)
        {
            // there is no texture in the bundle
            return;
        }

        List<String> textureList = (bundleAssets["textures"] as JsonData).ToStringList();
        foreach (String textureName in textureList)
        {
            if (_textures.ContainsKey(textureName))
            {
                continue;
            }
            _textures.Add(textureName, bundle.Load(textureName, typeof(Texture2D)) as Texture2D);
        }
    }

    /// <summary>
    /// Same as KeepSpriteRefs for the "prefabs" list, and logs each loaded prefab.
    /// </summary>
    void KeepPrefabRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (bundleAssets.ContainsKey("prefabs") == false)
        {
            // there is no prefab in the bundle
            return;
        }
        
        List<String> prefabList = (bundleAssets["prefabs"] as JsonData).ToStringList();
        foreach (String prefabName in prefabList)
        {
            if (_prefabs.ContainsKey(prefabName))
            {
                continue;
            }
            _prefabs.Add(prefabName, bundle.Load(prefabName, typeof(GameObject)) as GameObject);

            Debuger.Log("prefab " + prefabName + " asset " + _prefabs[prefabName]);
        }
    }

    /// <summary>
    /// Clips are not cached here. They are loaded in list order and handed to the SFX controller as
    /// one array, with no duplicate check in this method.
    /// </summary>
    void KeepSoundClipRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (bundleAssets.ContainsKey("sfxs") == false)
        {
            // there is no sound in the bundle
            return;
        }

        List<String> keyList = (bundleAssets["sfxs"] as JsonData).ToStringList();
        List<AudioClip> clipList = new List<AudioClip>();

        foreach (String key in keyList)
        {
            clipList.Add(bundle.Load(key, typeof(AudioClip)) as AudioClip);
        }

        Game.Instance.SFXController.AddClips(clipList.ToArray());
    }

    /// <summary>
    /// Same as KeepSoundClipRefs, sending the "musics" list to the music controller.
    /// </summary>
    void KeepMusicClipRefs(Hashtable bundleAssets, AssetBundle bundle)
    {
        if (bundleAssets.ContainsKey("musics") == false)
        {
            return;
        }

        List<String> keyList = (bundleAssets["musics"] as JsonData).ToStringList();
        List<AudioClip> clipList = new List<AudioClip>();

        foreach (String key in keyList)
        {
            clipList.Add(bundle.Load(key, typeof(AudioClip)) as AudioClip);
        }

        Game.Instance.MusicController.AddClips(clipList.ToArray());
    }

    /// <summary>
    /// Removes names listed in this bundle's config, whichever bundle originally supplied the
    /// cached object.
    /// </summary>
    void CleanSpriteRefs(Hashtable bundleAssets)
    {
        if (bundleAssets.ContainsKey("sprites") == false)
        {
            // there is no sprite in the bundle
            return;
        }

        List<String> spriteList = (bundleAssets["sprites"] as JsonData).ToStringList();
        foreach (String spriteName in spriteList)
        {
            if (_sprites.ContainsKey(spriteName))
            {
                _sprites.Remove(spriteName);
            }
        }
    }

    /// <summary>
    /// Prefabs also named in the bundle's "not_clear" list stay cached after the scene is left. For
    /// example, with prefabs [a, b] and not_clear [b], only a is removed.
    /// </summary>
    void CleanPrefabRefs(Hashtable bundleAssets)
    {
        if (bundleAssets.ContainsKey("prefabs") == false)
        {
            // there is no prefab in the bundle
            return;
        }

        List<String> prefabList = (bundleAssets["prefabs"] as JsonData).ToStringList();
        List<String> prefabNotClearList = new List<String>();
        if (bundleAssets.ContainsKey("not_clear"))
        {
            prefabNotClearList = (bundleAssets["not_clear"] as JsonData).ToStringList();
        }

        foreach (String prefabName in prefabList)
        {
            if (_prefabs.ContainsKey(prefabName))
            {
                if (prefabNotClearList.Contains(prefabName))
                {
                    continue;
                }
                _prefabs.Remove(prefabName);
            }
        }
    }

    /// <summary>
    /// Passes only the listed key names; the controller decides how to match and remove them.
    /// </summary>
    void CleanSoundClipRefs(Hashtable bundleAssets)
    {
        if (bundleAssets.ContainsKey("sfxs") == false)
        {
            // there is no sound in the bundle
            return;
        }

        List<String> keyList = (bundleAssets["sfxs"] as JsonData).ToStringList();

        Game.Instance.SFXController.RemoveClips(keyList.ToArray());
    }

    void CleanMusicClipRefs(Hashtable bundleAssets)
    {
        if (bundleAssets.ContainsKey("musics") == false)
        {
            return;
        }

        List<String> keyList = (bundleAssets["musics"] as JsonData).ToStringList();

        Game.Instance.MusicController.RemoveClips(keyList.ToArray());
    }

    void CleanTextureRefs(Hashtable bundleAssets)
    {
        if (bundleAssets.ContainsKey("textures") == false)
        {
            // there is no texture in the bundle
            return;
        }

        List<String> textureList = (bundleAssets["textures"] as JsonData).ToStringList();
        foreach (String textureName in textureList)
        {
            if (_textures.ContainsKey(textureName))
            {
                _textures.Remove(textureName);
            }
        }
    }

    void CleanTextAssetRefs(Hashtable bundleAssets)
    {
        if (!bundleAssets.ContainsKey("textassets"))
        {
            // there is no textasset in the bundle
            return;
        }

        List<String> textureList = (bundleAssets["textassets"] as JsonData).ToStringList();
        foreach (String textureName in textureList)
        {
            if (_textAssets.ContainsKey(textureName))
            {
                _textAssets.Remove(textureName);
            }
        }
    }

    /// <summary>
    /// Runs on every scene change, but only scenes that SceneManager has configuration for clean
    /// their bundle assets.
    /// </summary>
    void OnSceneChangedFrom(String sceneName)
    {
        if (!Game.Instance.SceneManager.ContainsSceneConf(sceneName))
        {
            // not the scene for configurations, do nothing
            return;
        }

        // if we don't keep assetbundles for shareing, we clean all bundle references
        // if we keep assetbundles for shareing, we need count the references relative to bundles.
        CleanSceneAssetRefs(sceneName);
    }

    void OnLevelWasLoaded(int levelID)
    {
    }

    /// <summary>
    /// Unsubscribes so the event does not keep calling a destroyed manager.
    /// </summary>
    void OnDestroy()
    {
        Game.Instance.EventManager.OnSceneChangedFrom -= OnSceneChangedFrom;
    }

    /// <summary>
    /// Must run before any Get, Load or Keep call, because it loads _infos and creates the
    /// dictionaries those methods use.
    /// </summary>
    void Awake()
    {
        Debuger.Log("AssetManager.Awake()");
        Game.Instance.EventManager.OnSceneChangedFrom += OnSceneChangedFrom;

        _infos = ConfigLoader.LoadFromResource(CONF_FILE);
        _sprites = new Dictionary<String, Sprite>();
        _textures = new Dictionary<String, Texture2D>();
        _prefabs = new Dictionary<String, GameObject>();
        _downloaders = new Dictionary<String, AssetsDownloader>();
        _textAssets = new Dictionary<String, TextAsset>();
    }
}
