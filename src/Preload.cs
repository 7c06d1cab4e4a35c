/*
 * Drives startup from asset download to login to loading the next scene. Start runs the
 * BeforeStart hook, then asks the asset manager for the preload bundles. When the task named
 * __preload reports back, Login takes one of three paths: it initializes settings, binds a
 * Facebook session, or logs in by device. Each path updates the on-screen LoggingText. A
 * successful login loads NextScene and then invokes the static LoginObserver chain. Subclasses
 * change the flow by overriding NextScene, LoadNextLevel, BeforeStart and Login.
 */
using UnityEngine;
using System.Collections;

public class Preload : MonoBehaviour
{

    private LoggingText _loggingText;
    /// <summary>
    /// Starts as an empty delegate, so invoking it is valid before any listener is added;
    /// AddListener appends to this static chain, which every instance shares and nothing here
    /// clears.
    /// </summary>
    public static System.Action LoginObserver = ()=> {};


    public LoggingText LoggingText
    {
        get
        {
            // Found by the GameObject name LoggingText and cached, so the scene lookup runs only
            // while the cached reference is null.
            if(_loggingText == null)
            {
                GameObject obj = GameObject.Find("LoggingText");
                _loggingText = obj.GetComponent<LoggingText>();
                DebugUtils.Assert(_loggingText!=null, "LoadingText is null");
            }
            return _loggingText;
        }
    }


    public static void AddListener(System.Action observer)
    {
        LoginObserver += observer;
    }

    protected virtual string NextScene
    {
        get
        {
            return "Colossal";
        }
    }

    protected void LoadSettingSuccessCallback(object obj)
    {
        Game.Instance.EventManager.OnSettingsLoaded();
    }

    protected void LoginSuccessCallBack(object obj)
    {
        Debuger.Log("LoginSuccessCallBack ,ok");
        // The next scene is requested before observers are notified.
        LoadNextLevel();
        if(LoginObserver != null)
        {
            LoginObserver();
        }
        Debuger.Log("LoginSuccessCallBack , load");
    }

    #region user function

    protected virtual void LoadNextLevel()
    {
        Application.LoadLevel(NextScene);
    }

    protected virtual void BeforeStart() 
    {
    }

    

    protected void UserDeviceLogin()
    {
        // Device login sends the OS string, device ID, UUID and app name; the Facebook variant
        // sends the same fields plus the access token.
        Hashtable table = new Hashtable()
        {
            { "device_type" , UnityEngine.SystemInfo.operatingSystem },
            { "device_id", DeviceHelper.GetUniqueID() },
            { "uuid", Game.Instance.UUIDHelper.UUID },
            { "app", Config.APP_NAME }
        };

		Debuger.Log("Preload Awake start");
        AppData.User.Login(
            table, 
            LoginSuccessCallBack,
            null);
    }

    bool CheckAssetBundleExist(string targetKey)
    {
        int defaultValue = 0;
        // True when the stored int is 0, which PlayerPrefs.GetInt also returns for a key that was
        // never set.
        return PlayerPrefs.GetInt(targetKey) == defaultValue;
    }

    private void UserFacebookLogin()
    {
        Hashtable table = new Hashtable()
        {
            { "device_type" , UnityEngine.SystemInfo.operatingSystem },
            { "device_id", DeviceHelper.GetUniqueID() },
            { "uuid", Game.Instance.UUIDHelper.UUID },
            { "token", SA_Singleton<SPFacebook>.instance.AccessToken },
            { "app", Config.APP_NAME }
        };

        AppData.User.BindFacebook(
            table, 
            LoginSuccessCallBack,
            null);
    }

    protected virtual void Login()
    {
        Debuger.Log("Start Login, initialized " + AppData.Settings.IsInitialized);
        // On this branch only settings loading starts and the Facebook message is shown; no login
        // call is made, and the settings callback only forwards to the event manager.
        if(!AppData.Settings.IsInitialized)
        {
            Debuger.Log("AppData.Settings.IsInitialized " + AppData.Settings.IsInitialized);
            AppData.Settings.Init(LoadSettingSuccessCallback, null);
            LoggingText.State = LoggingState.TryFacebookLoggin;
        }
        else if(SA_Singleton<SPFacebook>.instance.IsLoggedIn)
        {
            Debuger.Log("Start Login, facebook login");
            LoggingText.State = LoggingState.TryFacebookLoggin;

            UserFacebookLogin();
        }
        else
        {
            Debuger.Log("Start Login, device login");
            LoggingText.State = LoggingState.DoDeviceLoggin;
            UserDeviceLogin();
        }
    }

    private void BeforeLogin()
    {
    }

    private void OnPreloadAssetDownloaded(string taskName)
    {
        // Callbacks for other download tasks are ignored, so login starts only after the preload
        // task finishes.
        if(taskName != "__preload")
        {
            return;
        }

        Login();
    }

    private void DownloadPreloadAssets()
    {
        Game.Instance.AssetManager.DownloadPreloadBundles(OnPreloadAssetDownloaded);
    }

    #endregion

    void Start()
    {
        BeforeStart();
        DownloadPreloadAssets();
    }
}
