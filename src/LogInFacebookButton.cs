/*
 * On click, starts a Facebook login through FacebookManager, plays the click_base sound and makes
 * the button non-interactable. When ParentWindow is set, its OnSyncInfo event is hooked to
 * EnableButton and unhooked again in OnDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogInFacebookButton : MonoBehaviour {

    Button _button;
    
    public UIContainerTemplate ParentWindow;

    void EnableButton() {
        Debuger.Log("OnSyncInfo, EnableButton ");
    }

    void Awake() {
        _button = GetComponent<Button>();
        DebugUtils.Assert(_button != null, "button no null");
        _button.onClick.AddListener(OnClick);
        // The value returned by PlayEvent is added as a second click listener.
        _button.onClick.AddListener(Game.Instance.SFXController.PlayEvent("click_base"));

        if (ParentWindow != null) {
            ParentWindow.OnSyncInfo += EnableButton;
            Debuger.Log("Add OnSync " + ParentWindow.OnSyncInfo);
        }
    }

    void OnClick() {
        Singleton<FacebookManager>.Instance.Connect();
        _button.interactable = false;
    }

    void OnDestroy() {
        if (ParentWindow != null) {
            ParentWindow.OnSyncInfo -= EnableButton;
        }
    }
}
