using System;
using System.Collections;
using NumberExtension;

/// <summary>
/// The game's settings from the server: exp and award per level, and the bundles it serves.
/// </summary>
public class AppSettings
{
    Hashtable _data;

    public bool IsInitialized
    {
        get { return _data != null; }
    }

    public void Init(Action<object> onSuccess, Action<object> onFail)
    {
        AppData.Request("settings", new Hashtable(), answer => { _data = answer; onSuccess(answer); }, onFail);
    }

    public int LevelUpAwardByLevel(int level)
    {
        return (_data["level_up_award"] as Hashtable)[level.ToString()].ToInt();
    }

    /// <summary>
    /// The exp that fills the bar of this level.
    /// </summary>
    public ulong Exp(int level)
    {
        return (_data["exp"] as Hashtable)[level.ToString()].ToUlong();
    }

    /// <summary>
    /// False until the settings are loaded.
    /// </summary>
    public bool ContainsAssetBundle(string bundleName)
    {
        return IsInitialized && (_data["bundles"] as Hashtable).ContainsKey(bundleName);
    }

    public string BundleUrl(string bundleName)
    {
        return (_data["bundles"] as Hashtable)[bundleName].ToString();
    }
}
