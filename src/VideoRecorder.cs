/*
 * Wraps Everyplay recording for the game. On is a preference saved in PlayerPrefs that defaults to
 * true, but it reads false on unsupported devices, and Start/Stop/PlayLastRecording all check it
 * first. _isSupported is filled only by the ReadyForRecording callback and only controls pausing
 * and resuming on focus change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

public class VideoRecorder : MonoBehaviour{
	
	bool _isSupported;
	
	private string OnKey{
		
		get{
			return "Colossal_VideoRecord";
		}
	}
	
	public bool IsSupported{
		get{
			Debuger.Log("SystemInfo.operatingSystem "+SystemInfo.operatingSystem);
			// Splitting on the substring gives more than one part only if it is present. For
			// example, "Android OS 5.0.2 / API-21" splits into 2 parts and is reported as
			// unsupported.
			string[] filterString = SystemInfo.operatingSystem.Split(new string[]{"Android OS 5.0"},StringSplitOptions.None);

			if(filterString.Length>1)
				return false;

			Debuger.Log("is supported ? Everyplay.IsRecordingSupported() "+Everyplay.IsRecordingSupported()+" is supported "+Everyplay.IsSupported() + "_isSupported "+_isSupported);
			return Everyplay.IsRecordingSupported();
		}
	}
	
	public bool On{
		get{
			if(!IsSupported){
				return false;
			}
			
			// Defaults to true when no value has been stored yet.
			return PlayerPrefsExtension.GetBool(OnKey, true);
		}
		set{
			PlayerPrefsExtension.SetBool(OnKey, value);
		}
	}
	
	public void StartRecording(){
		if(On){
			Everyplay.StartRecording();
		}
	}
	
	public void StopRecording(){
		if(On){
			Everyplay.StopRecording();
		}
	}
	
	public void StopRecording(ulong winAmount){
		if(On){
			Everyplay.StopRecording();
			Dictionary<string, System.Object> obj = new Dictionary<string, object>();
			// The win amount is attached as metadata after the recording stops.
			obj.Add("win", winAmount);
			Everyplay.SetMetadata(obj);
		}
	}
	
	public void ShowSharingModal(){
			// Unlike the recording calls, this one does not check On.
			Everyplay.ShowSharingModal();
	}
	
	public void Init(){
		Everyplay.Initialize();
	}
	
	public void PlayLastRecording(){
		if(On){
			Everyplay.PlayLastRecording();
		}
	}
	
	void OnReadyForRecording (bool enabled)
	{
		Debug.Log("OnReadyForRecording enabled "+enabled+"is support "+Everyplay.IsRecordingSupported());
		if(enabled) {
			_isSupported = Everyplay.IsRecordingSupported();
		}
	}
	
	void RecordingStarted ()
	{          
		Debuger.Log("VideoRecorder, everyplay RecordingStarted");
	}
	
	void RecordingStopped ()
	{
		Debuger.Log("VideoRecorder, everyplay RecordingStopped");
	}
	
	void Awake() {
			// Called before the callbacks are subscribed, together with the handlers attached
			// below.
			Everyplay.SetLowMemoryDevice(true);
		
		Everyplay.ReadyForRecording += OnReadyForRecording;
		Everyplay.RecordingStarted += RecordingStarted;
		Everyplay.RecordingStopped += RecordingStopped;
	}
	
	void OnDestroy ()
	{ 
		Everyplay.ReadyForRecording -= OnReadyForRecording;
		Everyplay.RecordingStarted -= RecordingStarted;
		Everyplay.RecordingStopped -= RecordingStopped;
	}
	
	
	private void OnApplicationFocus(bool focusStatus){
		// Pauses or resumes only after Everyplay has reported it is ready and that recording is
		// supported.
		if(!_isSupported){
			return;
		}
		
		if(focusStatus){
			Everyplay.ResumeRecording();
		}else{
			Everyplay.PauseRecording();
		}
	}
}
