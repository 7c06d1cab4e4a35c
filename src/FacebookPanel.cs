/*
 * Shows LoggedPanel or NotLoggedPanel, never both, according to AppData.User.IsAuthLoginIn read
 * once at Start.
 */
using UnityEngine;

public class FacebookPanel : MonoBehaviour {
    public GameObject LoggedPanel;
    public GameObject NotLoggedPanel;

    public bool Logged {
        set {
            LoggedPanel.SetActive(value);
            NotLoggedPanel.SetActive(!value);
        }
    }

    void Start() {
        Logged = AppData.User.IsAuthLoginIn;
    }
}
