/*
 * Looks up display text by key in the Configs/text resource, which is loaded on the first lookup
 * and then kept. A key that is not in it trips an assertion.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class TextCenter{
    private const string TEXT_FILE_PATH = "Configs/text";

    Hashtable _allTexts;

    Hashtable AllTexts {
        get {
            if (_allTexts == null) {
                _allTexts = ConfigLoader.LoadFromResource(TEXT_FILE_PATH);
            }

            return _allTexts;
        }
    }

    public string GetText(string key) {
        DebugUtils.Assert(AllTexts.ContainsKey(key), string.Format("text key {0} not exist!", key));

        return AllTexts[key].ToString();
    }
}
