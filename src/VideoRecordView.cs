/*
 * Binds a child switch to the recorder's persisted On flag, and greys out the button on devices
 * that cannot record.
 */
using UnityEngine;
using UnityEngine.UI;

public class VideoRecordView : MonoBehaviour{
	
	private SwithButtonView _switchButton;

	private void Awake(){
		_switchButton = GetComponentInChildren<SwithButtonView>();
		DebugUtils.Assert(_switchButton != null, "switch button should not be null!");
	}
	
	private void Start(){
		if (!Singleton<VideoRecorder>.Instance.IsSupported) {
			_switchButton.IsOn = false;
			Button btn = GetComponentInChildren<Button>();
			btn.interactable = false;
		}
		
		// When recording is unsupported, On returns false, so this agrees with the forced-off
		// state set above.
		_switchButton.IsOn = Singleton<VideoRecorder>.Instance.On;
		_switchButton.SwitchOnCallback = delegate {Singleton<VideoRecorder>.Instance.On = true;};
		_switchButton.SwitchOffCallback = delegate {Singleton<VideoRecorder>.Instance.On = false;};
	}
}
