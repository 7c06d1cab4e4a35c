/*
 * Wraps the SPFacebook singleton for login, logout, app requests and posting, and turns its login
 * state into game events. Init hooks the SDK's completion callbacks, and OnEnable listens for
 * settings loading, where the SDK is initialised. For a user who logged in before, a delayed check
 * then reports failure if the SDK is still not logged in. Update polls the SDK's IsLoggedIn every
 * frame and, on a change, runs the logged-in or logged-out path, which sets the static
 * IsAuntifivated flag that Connect checks.
 */
using UnityEngine;
using LitJson;

public class FacebookManager : MonoBehaviour {
    /// <summary>
    /// Delay in seconds before CheckFacebookLogin runs through Invoke.
    /// </summary>
    const float CHECK_FACEBOOK_LOGIN_TIME = 10f;

    /// <summary>
    /// Static, so it is shared by every instance. OnLoggedIn sets it, and LogOut and OnLoggedOut
    /// clear it.
    /// </summary>
    static bool IsAuntifivated = false;
    public bool IsLoggedIn;
	
    public void Connect() {
        Debuger.Log("Facebook log in");

        // Login is skipped while the flag is set; a logout clears it.
        if (!IsAuntifivated)
        {
            // Asks for the email and publish_actions permissions.
            SA_Singleton<SPFacebook>.instance.Login("email,publish_actions");
            Debug.Log("Log in...");
        }
    }

	public void AppRequest(string requestMsg){
		SA_Singleton<SPFacebook>.instance.AppRequest(requestMsg);
	}

    public void PostWithAuthCheck() {
        // open post if ready
        SA_Singleton<SPFacebook>.instance.Post(string.Empty, "http://www.slots-studio.example", "Colossal Slots",
            "nice game!", "Slots game is no longer the same! Play Colossal Casino to see why.",
            "https://fbcdn-sphotos-g-a.akamaihd.net/hphotos-ak-xfp1/v/t1.0-9/s526x296/10450131_510927712376406_5976058180622738367_n.jpg?oh=f9fb528257cc72d7fa1ed1e72c2e7e6f&oe=54AB3CD7&__gda__=1421060071_f0f10b82f72291d67949baffe7cc179e");
    }

    public void Init() {
        // api complete events
        SA_Singleton<SPFacebook>.instance.OnInitCompleteAction += OnInit;
        SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += OnAuth;
        SA_Singleton<SPFacebook>.instance.OnPostingCompleteAction += OnPost;
    }

    public void LogOut() {
        Debuger.Log("facebook logout");
        IsAuntifivated = false;
        SA_Singleton<SPFacebook>.instance.Logout();
    }

    private void OnAuth(FBResult result) {
    }

    private void OnInit() {
        // get facebook status
        var s = SA_Singleton<SPFacebook>.instance.IsLoggedIn;
    }

    bool _settingLoaded;
    /// <summary>
    /// The SDK Init runs on every settings load, but the login check and the failure event run only
    /// on the first.
    /// </summary>
    private void OnSettingsLoaded() {
        SA_Singleton<SPFacebook>.instance.Init();
        if (_settingLoaded) {
            return;
        }

        _settingLoaded = true;
        if (AppData.User.HasLoggedFacebook) {
            // Invoke finds the method by its string name, so renaming CheckFacebookLogin stops
            // this call without any error.
            Invoke("CheckFacebookLogin", CHECK_FACEBOOK_LOGIN_TIME);
            // Update reacts only to a change, so a session that is already logged in at this point
            // does not pass through OnLoggedIn.
            IsLoggedIn = SA_Singleton<SPFacebook>.instance.IsLoggedIn;
            Debuger.Log("OnSettingsLoaded, IsLoggedIn " + IsLoggedIn + ", manager logged ");
        } else {
            Game.Instance.EventManager.OnLoginFailed();
        }
    }

    private void OnPost(FBResult res) {
        Debug.Log("Posting complete");
    }

    private void OnPostFailed() {
        Debug.Log("Opps, post failed, something was wrong");
    }

    private void OnLoggedIn() {
        Debuger.Log("OnAuth, logged in");
        IsAuntifivated = true;
        // Records that this user has logged in. OnSettingsLoaded reads this to choose between
        // waiting for a login and reporting failure at once.
        AppData.User.HasLoggedFacebook = true;
		
        Game.Instance.EventManager.OnLoginSucceed();
    }

    private void OnLoggedOut() {
        IsAuntifivated = false;
        Game.Instance.EventManager.OnFacebookLogOut();
    }

    private void CheckFacebookLogin() {
        Debuger.Log("CheckFacebookLogin ");
        if (!SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            Debuger.Log("CheckFacebookLogin in preload ");
            Game.Instance.EventManager.OnLoginFailed();
        }
    }

    void OnFBAuthFailed() {
        Game.Instance.EventManager.OnLoginFailed();
    }

    void OnEnable() {
        Game.Instance.EventManager.OnSettingsLoaded += OnSettingsLoaded;
    }

    void OnDisable() {
        Game.Instance.EventManager.OnSettingsLoaded -= OnSettingsLoaded;
    }

    /// <summary>
    /// Only a difference between the cached flag and the SDK reaches OnLoggedIn or OnLoggedOut, so
    /// each runs once per transition.
    /// </summary>
    void Update() {
        if (IsLoggedIn == SA_Singleton<SPFacebook>.instance.IsLoggedIn) {
            return;
        }

        IsLoggedIn = SA_Singleton<SPFacebook>.instance.IsLoggedIn;
        if (IsLoggedIn) {
            OnLoggedIn();
        } else {
            OnLoggedOut();
        }
    }
}
