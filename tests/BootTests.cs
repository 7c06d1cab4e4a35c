/*
 * Checks the boot path. After Play.Boot, facts wait on the login chain: settings first, then
 * device login, then a request for the Colossal scene. Along the way they check the Game services,
 * focus handling, localized texts and the asset lookup order. Two facts use Play.Fresh and build
 * the login text or a bare preload by hand instead of booting.
 */
using System.Collections;
using SmartLocalization;
using UnityEngine;
using Xunit;

/// <summary>
/// 1 of 11: the entrance scene boots the game, preloads its bundles and logs in.
/// </summary>
public class BootTests
{
    [Fact]
    public void Boot_builds_every_service_once_and_follows_focus()
    {
        // Every service hangs off the single Game instance. The two touch blockers differ by root
        // type, and the sound controllers are the components on the named children.
        Play.Boot();

        Game game = Game.Instance;
        Assert.NotNull(game.SceneManager);
        Assert.NotNull(game.AssetManager);
        Assert.Equal(TouchBlockerRootType.Dialog, game.DialogTouchBlocker.RootType);
        Assert.Equal(TouchBlockerRootType.UI, game.UITouchBlocker.RootType);
        Assert.NotNull(game.GameQuitChecker);
        Assert.NotNull(game.ChartboostHandler);
        Assert.NotNull(game.UmengHandler);
        Assert.NotNull(game.InputTouchHandler);
        Assert.Same(GameObject.Find("__SFXController").GetComponent<SFXController>(), game.SFXController);
        Assert.Same(GameObject.Find("__MusicController").GetComponent<MusicController>(), game.MusicController);
        Assert.True(AndroidGamePaymentManager.isInited);

        bool observed = false;
        game.AddAppFocusListener(() => observed = true);
        // Losing focus drops the frame rate to 1 without notifying listeners; regaining it
        // restores 30 and notifies them.
        Host.Focus(false);
        Assert.Equal(1, Application.targetFrameRate);
        Assert.False(observed);
        Host.Focus(true);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.True(observed);
    }

    [Fact]
    public void The_login_text_cycles_its_dots_on_the_state_it_was_given()
    {
        Play.Fresh();
        GameObject o = new GameObject("LoggingText");
        var text = new GameObject("Text").AddComponent<UnityEngine.UI.Text>();
        text.transform.SetParent(o.transform);
        LoggingText logging = o.AddComponent<LoggingText>();
        logging.State = LoggingState.DoDeviceLoggin;

        var shown = new System.Collections.Generic.List<string>();
        // Each half second adds a dot. After three dots the text returns to none, so four steps
        // wrap once.
        for (int i = 0; i < 4; i++)
        {
            Host.Run(0.5f);
            shown.Add(text.text);
        }

        Assert.Equal(new[] { "Logging In.", "Logging In..", "Logging In...", "Logging In" }, shown);
    }

    [Fact]
    public void A_second_game_destroys_itself()
    {
        Play.Boot();
        Game first = Game.Instance;

        // Reloading the entrance scene builds a second Game. Only one Game and one AssetManager
        // may survive, and Instance still points to the first.
        Application.LoadLevel(Config.ENTRANCE_SCENE);
        Host.Frame();
        Host.Frame();

        Assert.Same(first, Game.Instance);
        Assert.Single(Object.FindObjectsOfType(typeof(Game)));
        Assert.Single(Object.FindObjectsOfType(typeof(AssetManager)));
    }

    [Fact]
    public void Device_login_fills_the_user_and_asks_for_the_next_stage()
    {
        Play.Boot();
        bool synced = false;
        Preload.AddListener(() => synced = true);

        // Reaching the Colossal request means the preload listener fired and the guest user was
        // filled in: 100,000 coins, level 1, and the name Guest plus the player id.
        Play.Until(() => Game.Instance.SceneManager.NextSceneName == "Colossal");

        Assert.True(synced);
        Assert.Equal("Guest" + AppData.User.player_id, AppData.User.Name);
        Assert.Equal(100000UL, AppData.User.coins);
        Assert.Equal(1, AppData.User.level);
        Assert.False(AppData.User.IsAuthLoginIn);
        Assert.True(AppData.Machines.FindByName("Colossal").Unlocked);
        var status = new UserStatus();
        Assert.Equal(AppData.User.coins, status.Coins);
        Assert.Equal(AppData.Settings.Exp(1), status.MaxExp);
        Assert.True(status.LevelUpAward > 0);
    }

    [Fact]
    public void Settings_load_before_the_login_and_no_remembered_facebook_reloads_the_entrance()
    {
        Play.Boot();
        Object firstPreload = Object.FindObjectsOfType(typeof(PreloadSingleStage))[0];

        // Settings initialize while player_id is still null, so they come before the login. Once
        // it is set, the first preload stage has been destroyed.
        Play.Until(() => AppData.Settings.IsInitialized);
        Assert.Null(AppData.User.player_id);

        Play.Until(() => AppData.User.player_id != null);
        Assert.True(firstPreload == null);
    }

    [Fact]
    public void Facebook_login_binds_the_user_through_a_second_login()
    {
        Play.Boot();
        Play.Until(() => Game.Instance.SceneManager.NextSceneName == "Colossal");

        Singleton<FacebookManager>.Instance.Connect();
        Play.Until(() => AppData.User.IsAuthLoginIn);

        Assert.True(AppData.User.HasLoggedFacebook);
        // After a logout, a second Connect reports logged in at once, with no frame in between.
        SA_Singleton<SPFacebook>.instance.Logout();
        Host.Frame();
        Singleton<FacebookManager>.Instance.Connect();
        Assert.True(SA_Singleton<SPFacebook>.instance.IsLoggedIn);
    }

    [Fact]
    public void A_refused_login_calls_only_the_failure()
    {
        Play.Boot();
        Play.Until(() => AppData.Settings.IsInitialized);
        bool succeeded = false;
        object failure = null;

        // An empty device id gets the login refused, and only the failure callback may run.
        AppData.User.Login(new Hashtable { { "device_id", "" } }, o => succeeded = true, o => failure = o);
        Play.Until(() => failure != null);

        Assert.False(succeeded);
    }

    [Fact]
    public void Texts_and_language_answer_from_resources()
    {
        Play.Boot();

        // These strings come from the text center, the localization manager and the culture named
        // in Config.Table.
        Assert.Equal("Come and spin Colossal Slots with me!", Game.Instance.TextCenter.GetText("InviteMessage"));
        Assert.Equal("Credits", Singleton<LocalizationManager>.Instance.GetTextValue("Text.Credit"));
        Assert.Equal(Config.Table["culture"].ToString(), LanguageManager.Instance.CurrentlyLoadedCulture.languageCode);
    }

    [Fact]
    public void Assets_come_from_bundles_first_bundle_wins_then_resources()
    {
        Play.Boot();
        AssetManager assets = Game.Instance.AssetManager;
        Play.Until(() => assets.GetSprite("ui_frame") != null);

        Sprite first = assets.GetSprite("common_coin");
        WWW www = WWW.LoadFromCacheOrDownload(AssetManager.BundleUrl("PreloadUI", true), 1);
        Play.Until(() => www.isDone);
        // Keeping the refs of a second copy of PreloadUI leaves the first sprite in place, so the
        // first bundle to register a name wins.
        assets.KeepBundleAssetRefs("PreloadUI", www.assetBundle);
        Assert.Same(first, assets.GetSprite("common_coin"));

        Assert.NotNull(assets.GetPrefab("ScreenMask"));
        // GetPrefab misses the Resources path that LoadPrefab finds, and an unknown sprite loads
        // as null.
        Assert.Null(assets.GetPrefab("Prefab/QuitDialog"));
        Assert.Equal("QuitDialog", assets.LoadPrefab("Prefab/QuitDialog").name);
        Assert.Null(assets.LoadSprite("no_such_sprite"));
    }

    [Fact]
    public void The_plain_preload_logs_in_and_loads_Colossal_directly()
    {
        Play.Fresh();
        // A bare Game with its two sound controllers, a login text and initialized settings are
        // built by hand before the preload component starts.
        GameObject game = new GameObject("Game");
        new GameObject("__SFXController").AddComponent<SFXController>().transform.SetParent(game.transform);
        new GameObject("__MusicController").AddComponent<MusicController>().transform.SetParent(game.transform);
        game.AddComponent<Game>();
        GameObject logging = new GameObject("LoggingText");
        new GameObject("Text").AddComponent<UnityEngine.UI.Text>().transform.SetParent(logging.transform);
        logging.AddComponent<LoggingText>();
        AppData.Settings.Init(o => { }, null);
        Play.Until(() => AppData.Settings.IsInitialized);
        var scenes = new System.Collections.Generic.List<string>();
        new GameObject("Preload").AddComponent<PreloadAssetManagerExample>();

        // The loaded scene name is recorded on every step, so a pass through the Loading scene on
        // the way to Colossal would show.
        Play.Until(() =>
        {
            scenes.Add(Application.loadedLevelName);
            return Application.loadedLevelName == "Colossal";
        });

        Assert.DoesNotContain("Loading", scenes);
        Assert.NotNull(AppData.User.player_id);
    }
}
