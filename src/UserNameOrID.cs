/*
 * Shows AppData.User.Name in the Text on this object, set once at Start and not updated
 * afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserNameOrID : MonoBehaviour {

	Text _text;

	// Use this for initialization
	void Start () {
        _text = GetComponent<Text>();
        DebugUtils.Assert(_text != null, "UserNameOrID text is null!");

		_text.text = AppData.User.Name;
	}
}
