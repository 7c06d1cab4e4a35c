// Replacement for SmartLocalization's LanguageManager: loads a language file, a flat JSON object of
// key to text at Resources/Localization/Language.<code>, and answers its texts.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        private const string LanguageFilePath = "Localization/Language.";

        private static LanguageManager _instance;

        public string defaultLanguage = "en";

        private SmartCultureInfo _culture;
        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        /// <summary>
        /// Made on first use, on its own GameObject, with the default language loaded.
        /// </summary>
        public static LanguageManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("LanguageManager");
                    _instance = go.AddComponent<LanguageManager>();
                    _instance.ChangeLanguage(_instance.defaultLanguage);
                }
                return _instance;
            }
        }

        public static void SetDontDestroyOnLoad()
        {
            DontDestroyOnLoad(Instance.gameObject);
        }

        public SmartCultureInfo CurrentlyLoadedCulture
        {
            get { return _culture; }
        }

        public bool HasKey(string key)
        {
            return _texts.ContainsKey(key);
        }

        /// <summary>
        /// The text of key in the loaded language, or null when it has none.
        /// </summary>
        public string GetTextValue(string key)
        {
            string text;
            return _texts.TryGetValue(key, out text) ? text : null;
        }

        /// <summary>
        /// Loads the language file of languageCode; without one the current language stays.
        /// </summary>
        public void ChangeLanguage(string languageCode)
        {
            var file = Resources.Load<TextAsset>(LanguageFilePath + languageCode);
            if (file == null)
            {
                Debug.LogError("LanguageManager: no language file for " + languageCode);
                return;
            }

            _texts = JsonSerializer.Deserialize<Dictionary<string, string>>(file.text);
            _culture = new SmartCultureInfo(languageCode);
        }
    }
}
