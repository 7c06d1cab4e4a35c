/*
 * Answers questions about scenes from the scene_conf config, which is loaded on first use, and
 * loads scenes. SceneConf converts a scene's entry to a Hashtable on every lookup. Missing keys
 * end in one of three ways, depending on the method: an empty string, a fallback to the
 * DefaultSceneConfig or DefaultMachineConfig entries, or an assertion. LoadScene records
 * NextSceneName and opens the scene's loading scene first when one is named, so LoadingScene can
 * download bundles before loading the target. Download status compares each bundle against the
 * Unity cache at AssetManager's version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using LitJsonExtension;
using CollectionExtension;

public class SceneManager : MonoBehaviour {

    private Hashtable _info;

    /// <summary>
    /// Loaded from Resources on first access and kept for the life of the component.
    /// </summary>
    private Hashtable Info {
        get {
            if (_info == null) {
                _info = ConfigLoader.LoadFromResource("Configs/scene_conf");
            }
            return _info;
        }
    }
    /// <summary>
    /// Returns an empty string when the scene or the key is missing, so callers cannot tell a
    /// missing key from an empty value.
    /// </summary>
    public string SceneValue(string sceneName, string key) {
        if (!ContainsSceneConf(sceneName)) {
            return string.Empty;
        }

        if (!this.SceneConf(sceneName).ContainsKey(key)) {
            return string.Empty;
        }

        return SceneConf(sceneName)[key].ToString();
    }

    public List<string> SceneBundles(string sceneName){
        DebugUtils.Assert(Info.ContainsKey(sceneName), string.Format("scene {0} not exist in conf", sceneName));

        // A scene without a bundles key has nothing to download.
        if(!SceneConf(sceneName).ContainsKey("bundles")){
            return new List<string>();
        }

        return (SceneConf(sceneName)["bundles"] as JsonData).ToStringList();
    }

    /// <summary>
    /// only machine return value
    /// </summary>
    public List<string> MachinePaytablePrefabs(string sceneName){
        // Expects the entry to have a paytables key. Unlike SceneBundles, there is no empty
        // fallback.
        DebugUtils.Assert(Info.ContainsKey(sceneName), string.Format("scene {0} not exist in conf", sceneName));

        return (SceneConf(sceneName)["paytables"] as JsonData).ToStringList();
    }

    /// <summary>
    /// only machine return value
    /// </summary>
    public string MachineBonusGameRootName(string sceneName){
        DebugUtils.Assert(Info.ContainsKey(sceneName), string.Format("scene {0} not exist in conf", sceneName));

        return (SceneConf(sceneName)["bonusRoot"] as JsonData).ToString();
    }

    public string MachineFreeMusic(string sceneName)
    {
        DebugUtils.Assert(Info.ContainsKey(sceneName), string.Format("scene {0} not exist in conf", sceneName));

        Debuger.Log("machine free music " + (Info[sceneName] as JsonData).ToHashtable()["free_music"]);
        return (SceneConf(sceneName)["free_music"] as JsonData).ToString();
    }

    /// <summary>
    /// Returns the local bundles need to download or update.
    /// These bundles are the full resolutions if forceLocal set true.
    /// </summary>
    public List<string> SceneBundlesDownloadList(string sceneName){
        // Keeps each bundle that the cache does not hold at the version AssetManager reports, with
        // the URL built using the full_res flag. An empty result means the scene is ready.
        List<string> l = SceneBundles(sceneName);
        // Version check
        bool forceLocal = Config.Table["full_res"].ToBool();
        List<string> all = l.FindAll((bundleName) => {
            return !Caching.IsVersionCached(AssetManager.BundleUrl(bundleName, forceLocal), Game.Instance.AssetManager.BundleVersion(bundleName, false));
        });

        return all;
    }

    public int SceneBundlesDownloadCount(string sceneName){
        return SceneBundlesDownloadList(sceneName).Count;
    }

    /// <summary>
    /// Rebuilds the download list on every call, so each call checks the cache again.
    /// </summary>
    public bool SceneHasDownloaded(string sceneName){
        return SceneBundlesDownloadCount(sceneName) == 0;
    }

	public bool MachineHasUnlocked(string machineName)
	{
		return AppData.Machines.FindByName(machineName).Unlocked;
	}

    /// <summary>
    /// Use to load scene
    /// </summary>
    public string NextSceneName { get; set; }
	
	public bool SceneAlwaysKeepMusic(string sceneName){
		Hashtable sceneConf = this.SceneConf(sceneName);
		// A missing scene or key counts as false.
		if(sceneConf != null && sceneConf.ContainsKey("alwaysKeepMusic")){
			return (sceneConf["alwaysKeepMusic"]).ToBool();
		}
		
		return false;
	}
	
	public string SceneMusicName(string sceneName){
		Hashtable sceneConf = this.SceneConf(sceneName);
		if(sceneConf != null && sceneConf.ContainsKey("music")){
			return sceneConf["music"].ToString();
		}
		
		return string.Empty;
	}

    public string ClickSpinMusicName(string sceneName)
    {
        DebugUtils.Assert(sceneName != string.Empty, "scene name is empty!");
		
		string click_spin_music_key = "click_spin_musics";
        Hashtable conf = this.SceneConf(sceneName);
        // Scenes without their own click_spin_musics use the list from DefaultSceneConfig.
        if(!conf.ContainsKey(click_spin_music_key)){
            conf = this.DefaultSceneConf();
        }

        List<string> lstMusic = (conf[click_spin_music_key] as JsonData).ToStringList();
        DebugUtils.Assert(lstMusic.Count > 0, "at least one music!");
        // Picks one entry at random by shuffling the list and taking the first.
        string musicName = lstMusic.RandomSort()[0];
        
		return musicName;
    }

    /// <summary>
    /// Loads a scene with specific scene name.
    /// </summary>
    /// <param name="sceneName">Scene name.</param>
    public void LoadScene(string sceneName){
        DebugUtils.Assert(sceneName != string.Empty, "scene name is empty!");
		
        NextSceneName = sceneName;
        string loadingSceneName = LoadingSceneName(sceneName);
        // If the entry names a loading scene, that scene opens first and loads this one through
        // NextSceneName. Otherwise this scene loads directly.
        string nextSceneName = loadingSceneName == string.Empty ? sceneName : loadingSceneName;

        Application.LoadLevel(nextSceneName);
    }

    public bool ContainsSceneConf(string sceneName) {
        // Null or empty names count as missing without touching the config.
        if (sceneName == null || sceneName == string.Empty) {
            return false;
        }

        return this.SceneConf(sceneName) != null;
    }

    /// <summary>
    /// Converts the entry on each call, and returns null when the scene has no entry.
    /// </summary>
    private Hashtable SceneConf(string sceneName) {
        if (Info.ContainsKey(sceneName)) {
            return (Info[sceneName] as JsonData).ToHashtable();
        } else {
            return null;
        }
    }

    public string SceneSpecialValue(string sceneName, string key) {
        // A value that is missing or empty in the scene's entry falls back to DefaultSceneConfig.
        if (SceneValue(sceneName, key) == string.Empty) {
            return SceneValue("DefaultSceneConfig", key);
        }
        return SceneValue(sceneName, key);
    }

    public string MachineSceneSpecialValue(string key) {
        // Uses the current slot machine's name as the scene key. It falls back to
        // DefaultMachineConfig when there is no machine or no value for the key.
        if (Game.Instance.SlotMachine == null || SceneValue(Game.Instance.SlotMachine.Name, key) == string.Empty) {
            Debuger.Log("MachineSceneSpecialValue, key " + key + " value, " + SceneValue("DefaultMachineConfig", key));
            return SceneValue("DefaultMachineConfig", key);
        }
        return SceneValue(Game.Instance.SlotMachine.Name, key);
    }

    private Hashtable DefaultSceneConf() {
        return SceneConf("DefaultSceneConfig");
    }

    // The loading scene name defined in scene config file, if not exists, returns empty string.
    private string LoadingSceneName(string sceneName)
    {
		Hashtable sceneConf = this.SceneConf(sceneName); 
        // A missing scene entry or a missing key gives an empty string, which LoadScene reads as
        // no loading scene.
        if (sceneConf == null || !sceneConf.ContainsKey("LoadingSceneName"))
		{
 			return string.Empty;
		}

        string name = (sceneConf["LoadingSceneName"] as JsonData).ToString();
        Debuger.Log("loadingSceneName : " + name);
        return name;
    }

    string _currentScene;

    /// <summary>
    /// Raises OnSceneChangedFrom with the previous scene name only when the loaded scene differs.
    /// Dialogs are cleared on every load. The first event carries null, since _currentScene starts
    /// unset.
    /// </summary>
    void OnLevelWasLoaded(int level){
        if(Application.loadedLevelName != _currentScene){
            Game.Instance.EventManager.OnSceneChangedFrom.Invoke(_currentScene);
            _currentScene = Application.loadedLevelName;
        }

        DialogBaseTemplate.Clear();
    }

    /// <summary>
    /// Gets the name of the machine by scene.
    /// </summary>
    /// <returns>The machine name by scene.</returns>
    /// <param name="sceneName">Scene name.</param>
    public string GetMachineNameByScene(string sceneName){
        // Expects the scene to have an entry with a MachineName key.
        return  (SceneConf(sceneName)["MachineName"] as JsonData).ToString();
    }
}
