/*
 * A plain event hub shared through Game.Instance.EventManager. Each Action field is preset with an
 * empty delegate, so publishers can invoke it without a null check and subscribers attach with +=.
 * Its login outcome methods all return to the entrance scene.
 */
using UnityEngine;
using System;

public class GameEventManager{
	
	public Action OnGameInitialized = delegate {};
	
	public Action OnSettingsLoaded = delegate {};
	
	public Action AfterSlotMachineInstanceSet = delegate {};
	
	//Purchase action
	public Action<string> OnPurchaseSucceed = delegate {};
	
	//CollectBonus action
	public Action OnCollectBonusSucceed = delegate {};
	public Action<int> OnCollectBonusResultReceived = delegate {};
	public Action<bool> OnCollectBonusEntranceActiveChanged = delegate {};
	public Action<bool> OnCollectBonusEnabled = delegate {};
	public Action<int> OnCollectBonusRemainTimeChanged = delegate {};
	public Action<int> OnCollectBonusRemainTimeHideChecked = delegate {};
	
	//GeneralCollectNotEnoughCoinsDialogView action
	public Action OnCoinNotEnough = delegate {};
	
	//Dialog action
	public Action OnDialogPopUp = delegate {};
	public Action OnAllDialogHidden = delegate {};
	
	//for video pause
	public Action OnShowAdStarted = delegate {};
	public Action OnShowAdExited = delegate {};
	
	#region scene related events
	
	/// <summary>
	/// The string arguments appear to be scene or bundle names. The float in the two downloading
	/// events is a progress value.
	/// </summary>
	public Action<string> OnSceneChangedFrom = delegate {};
	
	public Action<string> OnSceneBundlesDownloadStart = delegate {};
	
	public Action<string, float> OnSceneBundlesDownloading = delegate {};
	
	public Action<string, float> OnBundleDownloading = delegate {};
	
	public Action<string> OnSceneBundlesDownloadFinished = delegate {};
	
	#endregion
	
	#region ads related events
	
	public ChartboostHandler.RewardVideoCompletedCallback OnRewardVideoCompleted = delegate {};
	
	#endregion
	
	public void ReLogin()
	{
		// Both login outcomes reload the entrance scene through Application.LoadLevel directly,
		// while a Facebook logout goes through the game's SceneManager.
		Application.LoadLevel(Config.ENTRANCE_SCENE);
	}
	
	public void OnLoginSucceed()
	{
		ReLogin();
	}
	
	public void OnLoginFailed()
	{
		ReLogin();
	}
	
	public void OnFacebookLogOut()
	{
		Game.Instance.SceneManager.LoadScene(Config.ENTRANCE_SCENE);
	}
}
