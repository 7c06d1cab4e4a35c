/*
 * On click, logs out of Facebook through FacebookManager, plays the click_base sound and makes the
 * button non-interactable. Nothing here enables it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogOutFacebookButton : MonoBehaviour {

    Button _button;

    void Start() {
        _button = GetComponent<Button>();
        DebugUtils.Assert(_button != null, "button no null");
        _button.onClick.AddListener(OnClick);
        _button.onClick.AddListener(Game.Instance.SFXController.PlayEvent("click_base"));
    }

    void OnClick() {
        Singleton<FacebookManager>.Instance.LogOut();
        _button.interactable = false;
    }
}
