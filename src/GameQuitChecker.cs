/*
 * Polls each frame for the Escape key, which is the Android back button, and opens a quit
 * confirmation dialog when that is allowed. _available turns quitting off during bonus games,
 * during ads and on the entrance scene. _keepWindow stops further polling while the dialog is open
 * until OK or Cancel is pressed. Event subscriptions are made in Start and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using LitJsonExtension;

public class GameQuitChecker : MonoBehaviour{
	
	private bool _keepWindow;
	
	private bool _available;
	
	private string dialogSourcePath {
		
		get{
			return Config.ResourcesConf["quit_dialog"].ToString();
		}
	}
	
	private void CheckAndDealQuitOperation(){
		Check ();
	}
	
	private void Check(){
		
		if(!_available){
			return;
		}
		
		// Even when available, the dialog only appears if the config table enables it.
		if(!Config.Table["has_quit_dialog"].ToBool()){
			return;
		}
		// Android Back Button
		if(Input.GetKeyUp(KeyCode.Escape)) {
			// Set before opening the dialog, so Update skips Check and one key press cannot stack
			// several dialogs.
			_keepWindow = true;
			DialogBaseTemplate.Open(dialogSourcePath, 
				new Hashtable { {"OnClickOK",new Action(ClickQuitEnsureBtn)},{"OnClickCancel",new Action(ClickQuitCancelBtn)}},false);
		}
	}
	
	private void ClickQuitEnsureBtn(){
		Debug.Log("Click Quit Ensure Btn");
		_keepWindow = false;
		// OK clears the flag and then quits.
		Application.Quit();
	}
	
	private void ClickQuitCancelBtn(){
		_keepWindow = false;
	}
	
	
	private void DeActivate(){
		_available = false;
	}
	
	private void Activate(){
		_available = true;
	}
	
	void Start(){
		SlotMachine.OnBonusGameStarted += DeActivate;
		SlotMachine.OnBonusGameExited += Activate;
		Game.Instance.EventManager.OnShowAdStarted += DeActivate;
		Game.Instance.EventManager.OnShowAdExited += Activate;
	}
	
	void OnDestroy() {
		SlotMachine.OnBonusGameStarted -= DeActivate;
		SlotMachine.OnBonusGameExited -= Activate;
		Game.Instance.EventManager.OnShowAdStarted -= DeActivate;
		Game.Instance.EventManager.OnShowAdExited -= Activate;
	}
	
	void Update(){
		if(_keepWindow){
			return;
		}
		CheckAndDealQuitOperation();
	}
	
	void OnLevelWasLoaded (int level) {
		// Re-evaluated on every scene load, and a leftover open-dialog flag is reset. Until the
		// first load or an Activate call, _available is false.
		_available = (Application.loadedLevelName != Config.ENTRANCE_SCENE);
		_keepWindow = false;
	}
}
