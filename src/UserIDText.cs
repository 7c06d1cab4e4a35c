/*
 * Fills the Text on this object with AppData.User.player_id, once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserIDText : MonoBehaviour {

	Text _text;
	
	// Use this for initialization
	void Start () {
        _text = GetComponent<Text>();
		DebugUtils.Assert(_text != null, "UserID text is null!");

        _text.text = AppData.User.player_id;
	}
}
