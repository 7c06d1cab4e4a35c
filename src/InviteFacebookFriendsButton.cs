/*
 * On click, sends a Facebook app request through FacebookManager, using the text stored under the
 * InviteMessage key in TextCenter.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Invite facebook friends button.
/// </summary>
public class InviteFacebookFriendsButton : MonoBehaviour {

	const string INVITE_MESSAGE_KEY = "InviteMessage";
	private Button _button;

	void Start(){
        // button
		_button = GetComponent<Button>();
		_button.onClick.AddListener(OnClick);
	}

    void OnClick()
    {
		Singleton<FacebookManager>.Instance.AppRequest(Game.Instance.TextCenter.GetText(INVITE_MESSAGE_KEY));
    }
}
