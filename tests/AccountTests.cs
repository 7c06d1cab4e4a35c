using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using CameraExtension;

/// <summary>
/// 10 of 11: account and Facebook, purchase, video, mail, the quit dialog, touch blockers and the
/// small views, in the machine scene.
/// </summary>
public class AccountTests
{
    static void Press(string name)
    {
        Host.Click(GameObject.Find(name).GetComponent<Button>());
    }

    [Fact]
    public void Facebook_buttons_log_in_and_out_through_the_entrance_and_invite_friends()
    {
        Play.Machine();
        Assert.True(GameObject.Find("NotLogged").activeSelf);
        Assert.Contains("Log: OnSyncInfo, EnableButton ", Host.Logs);
        Assert.Equal(AppData.User.player_id, GameObject.Find("UserID").GetComponent<Text>().text);
        Play.Until(() => GameObject.Find("Avatar").GetComponent<Image>().sprite != null);
        Assert.Equal(64, GameObject.Find("Avatar").GetComponent<Image>().sprite.texture.width);

        Press("InviteFriends");
        Assert.Contains(Game.Instance.TextCenter.GetText("InviteMessage"), SA_Singleton<SPFacebook>.instance.AppRequests);
        Button login = GameObject.Find("LogInFacebook").GetComponent<Button>();
        Host.Click(login);
        Assert.False(login.interactable);
        Assert.Equal("click_base", Game.Instance.SFXController.GetComponent<AudioSource>().clip.name);
        Play.Until(() => Application.loadedLevelName == Config.ENTRANCE_SCENE);
        Play.Until(() => Application.loadedLevelName == "Colossal" && GameObject.Find("Logged") != null);
        Assert.True(AppData.User.IsAuthLoginIn);

        Host.Frame();
        Press("LogOutFacebook");
        Play.Until(() => Application.loadedLevelName == Config.ENTRANCE_SCENE);
        Play.Until(() => Application.loadedLevelName == "Colossal" && GameObject.Find("NotLogged") != null);
        Singleton<FacebookManager>.Instance.PostWithAuthCheck();
        Assert.Single(SA_Singleton<SPFacebook>.instance.Posts);
    }

    [Fact]
    public void Products_come_from_the_config_and_a_purchase_credits_nothing()
    {
        Play.Machine();
        int succeeded = 0;
        Game.Instance.EventManager.OnPurchaseSucceed += sku => succeeded++;
        Assert.Equal("0.99", Game.Instance.PurchaseManager.GetProductInfo("coins_pack_1")["price"].ToString());
        Assert.Null(Game.Instance.PurchaseManager.GetProductInfo("no_such_pack"));

        Game.Instance.PurchaseManager.Purchase("coins_pack_2");
        Host.Run(1f);

        Assert.Contains("coins_pack_2", AndroidGamePaymentManager.Requests);
        Assert.Empty(AndroidGamePaymentManager.Bought);
        Assert.Equal(0, succeeded);
        Assert.Equal(100000UL, AppData.User.coins);
    }

    [Fact]
    public void The_video_switch_sets_the_preference_and_a_recorded_round_is_recorded()
    {
        SlotMachine machine = Play.Machine();
        SwithButtonView videoSwitch = GameObject.Find("Switch").GetComponent<SwithButtonView>();
        Assert.True(videoSwitch.OnFace.activeSelf);

        machine.DebugSpin(new Hashtable { { "record", true }, { "win_lines", new Hashtable { { "main", new Hashtable { { "5", 3 } } }, { "extra", new Hashtable() } } }, { "win_amount", 500 } });
        Play.Until(() => Everyplay.Metadata.Count > 0);
        Assert.Equal(new[] { "Initialize", "StartRecording", "StopRecording", "SetMetadata" }, Everyplay.Calls.ToArray());
        Assert.Equal(500UL, System.Convert.ToUInt64(Everyplay.Metadata[0]["win"]));
        Host.Focus(false);
        Assert.Contains("PauseRecording", Everyplay.Calls);

        Host.Click(videoSwitch.GetComponent<Button>());
        Assert.False(Singleton<VideoRecorder>.Instance.On);
        Assert.True(videoSwitch.OffFace.activeSelf);
    }

    [Fact]
    public void Where_recording_is_unsupported_the_switch_is_off_and_disabled()
    {
        Play.Boot();
        Everyplay.RecordingSupported = false;
        Play.Until(() => SlotMachine.Instance != null && SlotMachine.Instance.Fsm.ActiveStateName == "Idle");
        SwithButtonView videoSwitch = GameObject.Find("Switch").GetComponent<SwithButtonView>();
        Assert.True(videoSwitch.OffFace.activeSelf);
        Assert.False(videoSwitch.GetComponent<Button>().interactable);
        Assert.False(Singleton<VideoRecorder>.Instance.On);
    }

    [Fact]
    public void Feedback_opens_a_mail_to_support_and_a_mail_without_address_fails()
    {
        Play.Boot();
        new EmailSender().SendFeedBack();
        Assert.StartsWith("mailto:support@slots-studio.example?subject=Need Help For " + Config.APP_DISPLAY_NAME, Host.OpenedUrls[0]);

        Assert.Throws<System.NullReferenceException>(() => new EmailSender().SendMail(new Hashtable { { "subject", "x" } }));
        Assert.Contains(Host.Logs, line => line.StartsWith("Error: Assert failed"));
    }

    [Fact]
    public void The_back_key_opens_the_quit_dialog_once_outside_the_entrance()
    {
        Play.Boot();
        Host.QueueKeyUp(KeyCode.Escape);
        Host.Frame();
        Host.Frame();
        Assert.Null(GameObject.Find("QuitDialog(Clone)"));
        Play.Until(() => SlotMachine.Instance != null && SlotMachine.Instance.Fsm.ActiveStateName == "Idle");

        Host.QueueKeyUp(KeyCode.Escape);
        Host.Run(0.1f);
        Host.QueueKeyUp(KeyCode.Escape);
        Host.Run(0.1f);
        Assert.Equal(1, GameObject.Find("DialogCanvas").GetComponentsInChildren<Button>().Length / 2);
        Assert.True(GameObject.Find("DialogCanvas").GetComponent<Canvas>().enabled);
        Press("Cancel");
        Host.Run(0.1f);
        Assert.Null(GameObject.Find("QuitDialog(Clone)"));
        Assert.False(GameObject.Find("DialogCanvas").GetComponent<Canvas>().enabled);

        Host.QueueKeyUp(KeyCode.Escape);
        Host.Run(0.1f);
        Press("OK");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void Masks_stack_and_all_hidden_comes_only_when_the_last_goes()
    {
        Play.Machine();
        int popUps = 0, hidden = 0;
        Game.Instance.EventManager.OnDialogPopUp += () => popUps++;
        Game.Instance.EventManager.OnAllDialogHidden += () => hidden++;
        TouchBlockerController blocker = Game.Instance.DialogTouchBlocker;

        blocker.SetBlocker(true);
        blocker.SetBlocker(true);
        Assert.Equal(2, GameObject.Find("DialogCanvas").transform.childCount - 3);
        blocker.SetBlocker(false);
        Host.Frame();
        Assert.Equal(0, hidden);
        blocker.SetBlocker(false);
        Host.Frame();

        Assert.Equal(2, popUps);
        Assert.Equal(1, hidden);
        Assert.Equal(0, GameObject.Find("DialogCanvas").transform.childCount - 3);

        GameObject target = GameObject.Find("SpinButton");
        TouchBlockerButton touch = TouchBlockerButton.Create(TouchBlockerRootType.Dialog, () => { });
        touch.Activate(true, target.transform);
        Assert.Equal(touch.transform.parent, target.transform.parent);
        Assert.Equal(target.transform.GetSiblingIndex() - 1, touch.transform.GetSiblingIndex());
    }

    [Fact]
    public void The_small_views_turn_scale_follow_play_and_emit()
    {
        Play.Machine();
        Transform slider = GameObject.Find("RomanSlider").transform;
        slider.GetComponentInChildren<Slider>().value = 0.5f;
        Assert.Equal(150f, slider.Find("Target").localPosition.x, 3);

        Transform face = GameObject.Find("SpinButton/Spin").transform;
        float biggest = 0;
        for (int frame = 0; frame < 24; frame++)
        {
            Host.Frame();
            biggest = Mathf.Max(biggest, face.localScale.x);
        }
        Assert.Equal(1.2f, biggest, 2);
        float smallest = biggest;
        for (int frame = 0; frame < 15; frame++)
        {
            Host.Frame();
            smallest = Mathf.Min(smallest, face.localScale.x);
        }
        Assert.Equal(1f, smallest, 2);

        BezierCircleMover coins = GameObject.Find("CoinsFlyer").GetComponent<BezierCircleMover>();
        coins.Play(Vector3.zero, Vector3.one, new[] { Vector3.up }, 1f);
        Host.Run(2f);
        Assert.Equal(0, coins.transform.childCount);
        coins.Play(Vector3.zero, Vector3.one, new[] { Vector3.up, Vector3.right }, 1f);
        Host.Run(0.5f);
        Assert.InRange(coins.transform.childCount, 2, 3);
        Host.Run(2f);
        Assert.Equal(coins.TargetCount, coins.transform.childCount);

        ParticleSystem coin = coins.transform.GetChild(0).GetComponent<ParticleSystem>();
        coin.Play();
        Host.Frame();
        coin.Stop();
        Host.Frame();
        Assert.Equal(1, coin.GetComponent<AudioSource>().PlayCount);

        GameObject panel = Object.Instantiate(Resources.Load("BigWinPanel")) as GameObject;
        Host.Run(1f);
        Assert.Equal(0f, panel.transform.Find("Ambience").GetComponent<AudioSource>().volume);
        float clockwise = panel.transform.Find("BrilliantRays/Clockwise").rotation.eulerAngles.z;
        float anticlockwise = panel.transform.Find("BrilliantRays/Anti_Clockwise").rotation.eulerAngles.z;
        Assert.NotEqual(0f, clockwise);
        Assert.Equal(0f, (clockwise + anticlockwise) % 360f, 2);

        Camera camera = new GameObject("Fit").AddComponent<Camera>();
        camera.FitResolution();
        Assert.Equal(2.81f, camera.orthographicSize, 2);
    }
}
