/*
 * Reads the preload bundle list from the same config path that AssetManager uses and asserts that
 * it is not empty. It also exposes a read-only Loaded flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using LitJsonExtension;


public class PreloadAssetLoader : MonoBehaviour
{
    bool _loaded = false;
    
    public bool Loaded
    {
        get
        {
            return _loaded;
        }
    }

    private string CONF_FILE = "Configs/preload_assetbundles";
    List<String> _preloadBundles = null;

    /// <summary>
    /// The config is read on first access rather than at construction, and the list is reused
    /// afterwards.
    /// </summary>
    List<String> PreloadBundles
    {
        get
        {
            // avoid loading preload config too early
            if (_preloadBundles == null)
            {
                _preloadBundles = ConfigLoader.LoadFromResource(CONF_FILE)["preload"].ToStringList();
                DebugUtils.Assert(_preloadBundles.Count != 0, "at least one bundle for load");
            }
            return _preloadBundles;
        }
    }

	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
