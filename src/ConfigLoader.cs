using System.Collections;
using UnityEngine;
using LitJson;
using LitJsonExtension;

public static class ConfigLoader
{
    /// <summary>
    /// Reads a JSON object from a TextAsset in Resources; the values stay JsonData.
    /// </summary>
    public static Hashtable LoadFromResource(string path)
    {
        TextAsset asset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
        DebugUtils.Assert(asset != null, string.Format("config {0} not exist!", path));

        return JsonMapper.ToObject(asset.text).ToHashtable();
    }
}
