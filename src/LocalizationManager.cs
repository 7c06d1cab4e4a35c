/*
 * Selects the SmartLocalization language from the config's culture when the component wakes, and
 * looks up localized strings by key. Init only logs, because the language is already changed in
 * Awake.
 */
using UnityEngine;
using SmartLocalization;

public class LocalizationManager : MonoBehaviour{

	public void Init() {
		Debuger.Log("LocalizationManager.Init()");
	}
	
	private string culture {
		get
		{
			return Config.Table["culture"].ToString();
		}
	}
	public string GetTextValue(string key){
		// A missing key only trips the assert. The lookup still runs, once for the log and once
		// for the return value.
		DebugUtils.Assert(LanguageManager.Instance.HasKey(key), "Localization Not has the key -> "+key);
		Debuger.Log("GetTextValue key "+key+", value "+LanguageManager.Instance.GetTextValue(key));
		return LanguageManager.Instance.GetTextValue(key);
	}
	
	void InitLanguageByConfig(){
		Debuger.Log("LocalizationManager, default culture is : "+LanguageManager.Instance.defaultLanguage);
		Debuger.Log("LocalizationManager(), init before culture is : "+LanguageManager.Instance.CurrentlyLoadedCulture);
		// Keeps the language manager alive across scene loads before the culture is switched.
		LanguageManager.SetDontDestroyOnLoad();
		LanguageManager.Instance.ChangeLanguage(culture);
		Debuger.Log("LocalizationManager(), init after culture is : "+LanguageManager.Instance.CurrentlyLoadedCulture);
	}
	
	void Awake() {
		InitLanguageByConfig();
	}
}
