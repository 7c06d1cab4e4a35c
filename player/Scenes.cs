using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the Unity editor would have saved: the scenes and prefabs of the game, with only the
/// objects, components and field values that the scripts look up.
/// </summary>
public static class Scenes
{
    static bool _registered;

    public static void Register()
    {
        if (_registered)
        {
            return;
        }
        _registered = true;

        Host.RegisterScene(Config.ENTRANCE_SCENE, Entrance);
        Host.RegisterScene("Loading", Loading);
        Host.RegisterScene("Colossal", () => Colossal(true));
        Host.RegisterScene("ColossalFlyingWilds", () => Colossal(false));
        Host.RegisterScene("SceneLoadExample", SceneLoadExample);
        Host.RegisterScene("BuildAppDemoTest", BuildAppDemoTest);
        Host.RegisterScene("ReelExampleNew", ReelExampleNew);
        Host.RegisterScene("ColossalReelExample", ColossalReelExample);
        Host.RegisterScene("SymbolExample", SymbolExample);
        Host.RegisterScene("ColossalSlotMachineExample", ColossalSlotMachineExample);
        Host.RegisterScene("KillerBonusGame", KillerBonusGame);
        Host.RegisterScene("DrawLineExample", DrawLineExample);
        Host.RegisterScene("DemoIntegration", DemoIntegration);
        Host.RegisterScene("CustomTimerTest", () => new GameObject("CustomTimerTest").AddComponent<CustomTimerTest>());

        Host.RegisterPrefab("Prefab/ScreenMask", ScreenMask);
        Host.RegisterPrefab("Prefab/QuitDialog", QuitDialog);
        Host.RegisterPrefab("symbol", Symbol);
        Host.RegisterPrefab("reel_main", Reel);
        Host.RegisterPrefab("reel_extra", Reel);
        foreach (string window in new[] { "GetFreeSpinWindow", "GetMoreFreeSpinWindow", "RomanGetBonusWindow" })
        {
            string name = window;
            Host.RegisterPrefab(name, () => Window(name));
        }
        Host.RegisterPrefab("Prefab/FreeSpinResultWindow", () => Prefab<FreeSpinResultWindow, Text>("FreeSpinResultWindow", "Text"));
        Host.RegisterPrefab("Prefab/light_wintable", () => new GameObject("light_wintable"));
        Host.RegisterPrefab("BigWinPanel", BigWinPanel);
        foreach (string fall in new[] { "Prefab/fall_coin", "Prefab/fall_stars", "Prefab/fall_diamond" })
        {
            Host.RegisterPrefab(fall, () => Particle().AddComponent<ParticleSFXTrigger>().gameObject);
        }
        Host.RegisterPrefab("AliceBonusGameRoot", AliceBonusGameRoot);
        Host.RegisterPrefab("AliceHedgehog", () => Role<AliceHedgehog>("AliceHedgehog", "bonus_game_hedgehog").AddComponent<Rigidbody>().gameObject);
        Host.RegisterPrefab("AliceQueen", () => Role<AliceQueen>("AliceQueen", "bonus_game_queen"));
        foreach (var level in ConfigAliceBonusGame.CardSoldierPrefabTable)
        {
            string name = level.Value;
            Host.RegisterPrefab(name, () => Role<AliceCardSoldier>(name, "bonus_game_soldier"));
        }
        foreach (string effect in new[] { "KillerScoreEffect_Add", "KillerScoreEffect_Minus", "KillerScoreEffect_Multiple" })
        {
            string name = effect;
            Host.RegisterPrefab(name, () => Label("Text", new GameObject(name)).transform.parent.gameObject);
        }
        Host.RegisterPrefab("AliceBonusText", () => Prefab<AliceBonusTextEffect, Text>("AliceBonusText", "Text"));
        Host.RegisterPrefab("roman_wild_reel_mask_main", () => WildReelMask(4, 0.7f));
        Host.RegisterPrefab("roman_wild_reel_mask_extra", () => WildReelMask(12, 0.46f));
        Host.RegisterPrefab("wild_mask", WildMask);
        Host.RegisterPrefab("wild_light", () => new GameObject("wild_light").AddComponent<Renderer>().gameObject);
        Host.RegisterPrefab("roman_wild_particle", Particle);
        Host.RegisterPrefab("colossal_wild_trigger", Particle);
        Host.RegisterPrefab("anim_camera_man", () => Prefab<RomanCameraMan, Animator>("CameraMan", "Body"));
        Host.RegisterPrefab("anim_wild_photo_move_main", Projector);
        Host.RegisterPrefab("anim_wild_photo_move_extra", Projector);
        Host.RegisterPrefab("colossal_npc", Npc);
    }

    /// <summary>
    /// The entrance: Game with the two audio controllers under it (kept with it), the preload that
    /// logs in and goes on to Colossal, and the login text.
    /// </summary>
    static void Entrance()
    {
        GameObject game = new GameObject("Game");
        game.AddComponent<Game>();
        Child("__SFXController", game).AddComponent<SFXController>();
        Child("__MusicController", game).AddComponent<MusicController>();

        PreloadSingleStage preload = new GameObject("PreloadSingleStage").AddComponent<PreloadSingleStage>();
        preload.SingleStageName = "Colossal";

        GameObject logging = new GameObject("LoggingText");
        Child("Text", logging).AddComponent<Text>();
        logging.AddComponent<LoggingText>();
    }

    /// <summary>
    /// The loading scene: its bar follows the downloads of the next scene's bundles, then the load.
    /// </summary>
    static void Loading()
    {
        GameObject o = new GameObject("LoadingScene");
        o.AddComponent<LoadingScene>().ProgressBar = Child("Slider", o).AddComponent<Slider>();
    }

    /// <summary>
    /// The Colossal machine scene: the cameras and canvases, the Roman machine on its board with
    /// its graph, the result, win, user status and wild bonus views with theirs, and the buttons.
    /// The wild bonus is the Roman one (cameraman and projectors) or the Colossal one (an NPC and
    /// flying wilds).
    /// </summary>
    static void Colossal(bool romanWildBonus)
    {
        Camera gameCamera = new GameObject("GameCamera").AddComponent<Camera>();
        new GameObject("UI Camera").AddComponent<Camera>();
        new GameObject("Line Camera").AddComponent<Camera>();
        GameObject ui = new GameObject("UICanvas");
        ui.AddComponent<Canvas>();
        new GameObject("DialogCanvas").AddComponent<CanvasActivator>();
        new GameObject("AlertCanvas").AddComponent<Canvas>();

        GameObject scaler = new GameObject("__multiViewScaler");
        scaler.AddComponent<MultipleViewScaler>();
        GameObject root = Child("Machine Root", scaler);
        Child("ReelBoard", root);
        foreach (string point in new[] { "LineStartPoint Main", "LineStartPoint Extra", "LineEndPoint Main", "LineEndPoint Extra" })
        {
            Child(point, root);
        }

        GameObject machineObj = new GameObject("RomanMachine");
        RomanMachine machine = machineObj.AddComponent<RomanMachine>();
        machineObj.AddComponent<ReelBoard>();
        machine.MachineName = "Colossal";
        machine.GameCamera = gameCamera;
        MachineGraph(machine.Fsm.Fsm);

        GameObject resultObj = new GameObject("ResultView");
        machine.ResultView = resultObj.AddComponent<ColossalResultView>();
        ResultGraph(machine.ResultView.Fsm.Fsm);

        GameObject showWinObj = new GameObject("__ShowWinView");
        ShowWinGraph(showWinObj.AddComponent<PlayMakerFSM>().Fsm);
        showWinObj.AddComponent<ShowWinView>();

        GameObject userObj = Child("UserStatusView", ui);
        UserStatusView user = userObj.AddComponent<UserStatusView>();
        user.CoinsText = Child("Coins", userObj).AddComponent<Text>();
        user.LevelText = Child("Level", userObj).AddComponent<Text>();
        user.ExpBar = Child("Exp", userObj).AddComponent<Slider>();
        UserGraph(user.Fsm.Fsm);
        machine.UserStatusView = user;

        GameObject spinObj = Child("SpinButton", ui);
        SpinButton spin = spinObj.AddComponent<SpinButton>();
        spin.SpinFace = Child("Spin", spinObj);
        spin.StopFace = Child("Stop", spinObj);
        PlayMakerFSM spinFsm = spinObj.GetComponent<PlayMakerFSM>();
        spinFsm.Fsm.AddState("Spin", new SwitchToSpinButton()).AddTransition("SPIN_STARTED", "Stop");
        spinFsm.Fsm.AddState("Stop", new SwitchToStopButton()).AddTransition("STOP_FINISHED", "Spin");
        Child("StopButton", ui).AddComponent<SingleStopButton>();

        Display<WinAmountProgressBar>("WinAmountProgressBar", ui);
        Display<FreeSpinTimeBar>("FreeSpinBalanceBar", ui);
        Display<LastWinAmount>("LastWin", ui);
        Display<FreeMultipleView>("FreeMultiView", ui);

        CollectBonus(ui);
        AccountWindow(ui);
        spin.SpinFace.AddComponent<ZoomLooper>();
        RomanSliderAnim slider = Child("RomanSlider", ui).AddComponent<RomanSliderAnim>();
        Child("Slider", slider.gameObject).AddComponent<Slider>();
        slider.target = Child("Target", slider.gameObject).transform;
        slider.startPoint = Child("Start", slider.gameObject).transform;
        slider.endPoint = Child("End", slider.gameObject).transform;
        slider.endPoint.localPosition = new Vector3(300, 0, 0);
        BezierCircleMover coins = Child("CoinsFlyer", ui).AddComponent<BezierCircleMover>();
        coins.targetPrefab = Resources.Load("Prefab/fall_coin") as GameObject;

        MachineBetTest test = new GameObject("MachineBetTest").AddComponent<MachineBetTest>();
        test.Toggles = new[] { Child("SpecialUI1", ui), Child("SpecialUI2", ui) };

        new GameObject("__WildMasksView").AddComponent<WildReelView>();
        GameObject background = new GameObject("__WildBackgroundView");
        background.AddComponent<WildBackgroundView>().Backgrounds = new[] { Child("Main", background), Child("Extra", background) };
        GameObject aniRoot = new GameObject("WildBonusAniRoot");
        GameObject npcRoot = Child("NpcRoot", aniRoot);
        GameObject triggerRoot = Child("TriggerRoot", aniRoot);
        triggerRoot.AddComponent<FlyingWildTriggers>();
        Child("StartPos", triggerRoot).transform.localPosition = new Vector3(-6, 3, 0);
        Child("CornerPos", triggerRoot).transform.localPosition = new Vector3(-3, 4, 0);
        GameObject wildObj = new GameObject("WildBonusView");
        PlayMakerFSM wildFsm = wildObj.AddComponent<PlayMakerFSM>();
        if (romanWildBonus)
        {
            wildObj.AddComponent<RomanWildBonusView>().NpcRoot = npcRoot.transform;
            wildFsm.Fsm.AddState("Idle").AddTransition("FEATURE_TRIGGERED", "CameraMan");
            wildFsm.Fsm.AddState("CameraMan", new ShowCameraMan()).AddTransition("SHOW_NPC_FINISHED", "ReelAnim");
            wildFsm.Fsm.AddState("ReelAnim", new ShowRomanWildReelAnim()).AddTransition("SHOW_REEL_ANIM_FINISHED", "Idle");
        }
        else
        {
            ColossalWildBonusView flying = wildObj.AddComponent<ColossalWildBonusView>();
            flying.NpcName = "colossal_npc";
            flying.WildTriggerName = "colossal_wild_trigger";
            wildFsm.Fsm.AddState("Idle").AddTransition("FEATURE_TRIGGERED", "Npc");
            wildFsm.Fsm.AddState("Npc", new ShowWildBonusNpc()).AddTransition("SHOW_NPC_FINISHED", "Masks");
            wildFsm.Fsm.AddState("Masks", new ShowWildBonusMasksAnimation()).AddTransition("SHOW_WILD_FINISHED", "HideNpc");
            wildFsm.Fsm.AddState("HideNpc", new HideWildBonusNpc()).AddTransition("HIDE_NPC_FINISHED", "Idle");
        }
        machine.WildBonusView = wildObj.GetComponent<ColossalWildBonusView>();
    }

    /// <summary>
    /// Test screen: the Colossal machine with a button that draws its lines one at a time.
    /// </summary>
    static void ColossalSlotMachineExample()
    {
        Colossal(true);
        SlotMachine machine = GameObject.Find("RomanMachine").GetComponent<SlotMachine>();
        ColossalSlotMachineExample example = new GameObject("ColossalSlotMachineExample").AddComponent<ColossalSlotMachineExample>();
        example.Machine = machine;
        example.Board = machine.Board;
        example.Panel = machine.UserStatusView;
        example.ButtonSpin = GameObject.Find("SpinButton").GetComponent<SpinButton>();
        Button testLine = Child("TestLine", GameObject.Find("UICanvas")).AddComponent<Button>();
        testLine.onClick.AddListener(() => example.OnClickTestLine(testLine.gameObject));
    }

    /// <summary>
    /// The Killer shooting scene: the sight's camera and the one behind, the sight and the gun
    /// that follows it, the range, three targets (one to shoot, one not to, one multiplier), the
    /// effects, the judgement with its score, and EasyTouch for the swipes.
    /// </summary>
    static void KillerBonusGame()
    {
        Camera sightCamera = new GameObject("3DCamera").AddComponent<Camera>();
        Camera bgCamera = new GameObject("BgCamera").AddComponent<Camera>();
        foreach (Camera camera in new[] { sightCamera, bgCamera })
        {
            camera.orthographicSize = 5;
            camera.transform.position = new Vector3(0, 0, -10);
        }
        KillerGunSight sight = new GameObject("GunSight").AddComponent<KillerGunSight>();
        sight.SightCamera = sightCamera;
        sight.GunSightZ = 5;
        KillerFPS gun = new GameObject("FPS").AddComponent<KillerFPS>();
        gun.SightTrans = sight.transform;
        gun.SightCam = sightCamera;
        gun.LeftPosx = -3;
        gun.RightPosX = 3;
        gun.BottonPosY = -4;
        gun.TopPosY = -2;

        GameObject range = new GameObject("ShootRange");
        range.AddComponent<KillerShootRange>();
        Surface("Floor", range, new Vector3(0, -4, 60), new Vector3(20, 2, 1), string.Empty);
        Surface("Wall", range, new Vector3(0, 1, 60), new Vector3(20, 8, 1), string.Empty);
        Surface("Forward", Child("TargetForward", range), new Vector3(0, 0, 20), new Vector3(2.56f, 3.6f, 0.1f), "bonus_game_target");
        Surface("Backward", Child("TargetBackward", range), new Vector3(-4, 0, 20), new Vector3(2.56f, 3.6f, 0.1f), "bonus_game_target");
        Surface("Multiple", Child("TargetMultiple", range), new Vector3(4, 0, 20), new Vector3(2.56f, 3.6f, 0.1f), "bonus_game_target").AddComponent<KillerTargetMultiple>().Multiplier = 3;

        GameObject canvas = new GameObject("BonusUICanvas");
        canvas.AddComponent<Canvas>();
        Child("BonusTextRoot", canvas);
        Text multiplier = Label("TextMultiplier", canvas);
        Text score = Label("Score", canvas);
        new GameObject("BonusUICamera").AddComponent<Camera>();

        KillerEffectDisplayer effector = new GameObject("Effector").AddComponent<KillerEffectDisplayer>();
        effector.Spark = Child("Spark", effector.gameObject);
        effector.SparkBg = Child("SparkBg", effector.gameObject);
        effector.Spark.SetActive(false);
        effector.SparkBg.SetActive(false);
        KillerBulletHoleGenerator holes = new GameObject("HoleGenerator").AddComponent<KillerBulletHoleGenerator>();
        holes.BgCamera = bgCamera;
        holes.SceneCamera = sightCamera;
        holes.Effector = effector;
        KillerShootJudgement judgement = new GameObject("Judgement").AddComponent<KillerShootJudgement>();
        judgement.HoleGenerator = holes;
        judgement.Effector = effector;
        judgement.Scorer = judgement.gameObject.AddComponent<ScoringSystem>();
        judgement.ScoreText = score;
        new GameObject("EasyTouch").AddComponent<EasyTouch>();
    }

    /// <summary>
    /// A surface of the range the shots hit: its box, its picture (a grey target, or the range's
    /// own, which the range puts on it) and its tag.
    /// </summary>
    static GameObject Surface(string name, GameObject parent, Vector3 position, Vector3 size, string tag)
    {
        GameObject surface = Child(name, parent);
        surface.transform.position = position;
        surface.AddComponent<Collider>().size = size;
        Renderer renderer = surface.AddComponent<Renderer>();
        if (tag != string.Empty)
        {
            surface.tag = tag;
            Texture2D picture = new Texture2D(256, 360);
            picture.SetPixels(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat(new Color(0.5f, 0.5f, 0.5f, 1f), 256 * 360)));
            renderer.material.mainTexture = picture;
        }
        return surface;
    }

    static Text Label(string name, GameObject parent)
    {
        return Child(name, parent).AddComponent<Text>();
    }

    /// <summary>
    /// The account window: the Facebook buttons, avatar and panel, the player's id and name, and
    /// the video recording switch.
    /// </summary>
    static void AccountWindow(GameObject ui)
    {
        GameObject window = Child("AccountWindow", ui);
        UIContainerTemplate container = window.AddComponent<UIContainerTemplate>();
        Child("LogInFacebook", window).AddComponent<Button>().gameObject.AddComponent<LogInFacebookButton>().ParentWindow = container;
        Child("LogOutFacebook", window).AddComponent<Button>().gameObject.AddComponent<LogOutFacebookButton>();
        Child("InviteFriends", window).AddComponent<Button>().gameObject.AddComponent<InviteFacebookFriendsButton>();
        Child("Avatar", window).AddComponent<Image>().gameObject.AddComponent<FacebookAvatar>();
        FacebookPanel facebook = Child("FacebookPanel", window).AddComponent<FacebookPanel>();
        facebook.LoggedPanel = Child("Logged", facebook.gameObject);
        facebook.NotLoggedPanel = Child("NotLogged", facebook.gameObject);
        Label("UserID", window).gameObject.AddComponent<UserIDText>();
        Label("UserName", window).gameObject.AddComponent<UserNameOrID>();
        GameObject video = Child("VideoRecord", window);
        video.AddComponent<VideoRecordView>();
        SwithButtonView videoSwitch = Child("Switch", video).AddComponent<SwithButtonView>();
        videoSwitch.OnFace = Child("On", videoSwitch.gameObject);
        videoSwitch.OffFace = Child("Off", videoSwitch.gameObject);
    }

    /// <summary>
    /// The collect bonus entrance: its graph syncs the time left, counts down, waits for the
    /// collect and starts again; its panel has the on and off panels (the collect button on the
    /// on one) and the tip of the coins collected.
    /// </summary>
    static void CollectBonus(GameObject ui)
    {
        GameObject entranceObj = Child("CollectBonusEntrance", ui);
        CollectBonusEntrance entrance = entranceObj.AddComponent<CollectBonusEntrance>();
        entranceObj.AddComponent<SingleCollectBonusEntranceShower>();
        GameObject panel = Child("PanelRoot", entranceObj);
        SingleCollectBonusSwitcher switcher = panel.AddComponent<SingleCollectBonusSwitcher>();
        switcher.CollectOnPanel = Child("On", panel);
        switcher.CollectOffPanel = Child("Off", panel);
        Child("Collect", switcher.CollectOnPanel).AddComponent<Button>().onClick.AddListener(entrance.Collect);
        Label("Text", Child("Tips", panel)).transform.parent.gameObject.AddComponent<SingleCollectBonusTips>();

        HutongGames.PlayMaker.Fsm fsm = entranceObj.GetComponent<PlayMakerFSM>().Fsm;
        fsm.AddState("Sync", new SingleCollectBonusResetTime()).AddTransition("TIME_LEFT", "CountDown").AddTransition("NO_TIME_LEFT", "Ready");
        fsm.AddState("CountDown").AddTransition("COUNT_DOWN_FINISHED", "Ready");
        fsm.AddState("Ready").AddTransition("COLLECT_SUCCEED", "Succeed");
        fsm.AddState("Succeed", new SingleCollectBonusSucceed()).AddTransition("FINISHED", "Sync");
    }

    /// <summary>
    /// The machine: set up once its scene is in, then bet, stop (all at once when the player asks),
    /// show the wild bonus if the result has one, show the result and wait for the next spin.
    /// </summary>
    static void MachineGraph(HutongGames.PlayMaker.Fsm fsm)
    {
        fsm.AddState("Init", new InitMachine()).AddTransition("LOAD_FINISHED", "FreeOnStart");
        fsm.AddState("FreeOnStart", new SetRemainFreeOnStart()).AddTransition("FINISHED", "Idle").AddTransition("FREE_REMAINS_ON_START", "InitialFree");
        fsm.AddState("InitialFree").AddTransition("SHOW_RESULT_FINISHED", "Idle");
        fsm.AddState("Idle").AddTransition("SPIN_STARTED", "Spin");
        fsm.AddState("Spin", new SpinMachine()).AddTransition("RESULT_RECEIVED", "Stop").AddTransition("FINISHED", "Idle");
        fsm.AddState("Stop", new StopMachine()).AddTransition("STOP_FINISHED", "Features").AddTransition("STOPPED_BY_USER", "StopByUser");
        fsm.AddState("StopByUser", new StopMachineByUser()).AddTransition("STOP_FINISHED", "Features");
        fsm.AddState("Features", new CheckColossalFeatures()).AddTransition("NO_FEATURE_TRIGGERED", "ShowResult").AddTransition("FEATURE_TRIGGERED", "WildBonus");
        fsm.AddState("WildBonus", new ShowWildBonusFeature()).AddTransition("SHOW_FEATURE_FINISHED", "ShowResult");
        fsm.AddState("ShowResult", new StartShowResult()).AddTransition("SHOW_RESULT_FINISHED", "Prepare");
        fsm.AddState("Prepare", new PrepareNextSpin()).AddTransition("FINISHED", "Idle");
    }

    /// <summary>
    /// The result: the bonus if one was got, then the win lines and the win amount, or the lose;
    /// then the free spins won, or the end of the free spins with the rise of their total. The
    /// free spins left on start are shown from Idle.
    /// </summary>
    static void ResultGraph(HutongGames.PlayMaker.Fsm fsm)
    {
        fsm.AddState("Idle").AddTransition("STARTED", "Bonus").AddTransition("FREE_REMAINS_ON_START", "InitialFree");
        fsm.AddState("InitialFree", new ShowInitialFreeSpins()).AddTransition("SHOW_RESULT_FINISHED", "Idle");
        fsm.AddState("Bonus", new GetBonusOrNot()).AddTransition("NO_BONUS_GOT", "WinOrLose").AddTransition("BONUS_GOT", "ShowBonus");
        fsm.AddState("ShowBonus", new StartShowBonus()).AddTransition("SHOW_BONUS_FINISHED", "WinOrLose");
        fsm.AddState("WinOrLose", new StartShowWinOrLose()).AddTransition("WIN", "Lines").AddTransition("LOSE", "Lose");
        fsm.AddState("Lines", new ShowWinLines()).AddTransition("SHOW_LINES_FINISHED", "WinAmount");
        fsm.AddState("WinAmount", new ShowWinAmount()).AddTransition("SHOW_RESULT_FINISHED", "Idle").AddTransition("FREE_GOT", "GetFree").AddTransition("FREE_EXIT", "ExitFree");
        fsm.AddState("Lose", new ShowLose()).AddTransition("SHOW_RESULT_FINISHED", "Idle").AddTransition("FREE_GOT", "GetFree").AddTransition("FREE_EXIT", "ExitFree");
        fsm.AddState("GetFree", new ShowGetFreeSpin()).AddTransition("SHOW_RESULT_FINISHED", "Idle");
        fsm.AddState("ExitFree", new ExitFree()).AddTransition("SHOW_RESULT_FINISHED", "FreeWinRise");
        fsm.AddState("FreeWinRise", new StartFreeWinRise()).AddTransition("FINISHED", "Idle");
    }

    /// <summary>
    /// The last win's rise, stage by stage, then its stay.
    /// </summary>
    static void ShowWinGraph(HutongGames.PlayMaker.Fsm fsm)
    {
        fsm.AddState("Idle").AddTransition("STARTED", "General").AddTransition("STARTED_IN_FREE_END", "FreeEnd");
        fsm.AddState("General", new ShowGeneralWinRise()).AddTransition("FINISHED", "Finish").AddTransition("BIGWIN_GOT", "Big");
        fsm.AddState("Big", new ShowBigWinRise()).AddTransition("FINISHED", "Finish").AddTransition("MEGAWIN_GOT", "Mega");
        fsm.AddState("Mega", new ShowMegaWinRise()).AddTransition("FINISHED", "Finish").AddTransition("SUPER_MEGAWIN_GOT", "SuperMega");
        fsm.AddState("SuperMega", new ShowSuperMegaWinRise()).AddTransition("FINISHED", "Finish");
        fsm.AddState("FreeEnd", new ShowWinRiseInFree()).AddTransition("FINISHED", "Finish");
        fsm.AddState("Finish", new FinishShowWinAmont()).AddTransition("FINISHED", "Idle");
    }

    /// <summary>
    /// The user's change after a round: exp or level up, then, once the win is shown, the values.
    /// </summary>
    static void UserGraph(HutongGames.PlayMaker.Fsm fsm)
    {
        fsm.AddState("Idle").AddTransition("STATE_CHANGED", "Change");
        fsm.AddState("Change", new InitUserStatusChange()).AddTransition("FINISHED", "Exp");
        fsm.AddState("Exp", new RiseExpOrLevelUp()).AddTransition("EXP_RISE_FINISHED", "Wait").AddTransition("LEVEL_UP", "LevelUp");
        fsm.AddState("LevelUp", new ShowLevelUp()).AddTransition("FINISHED", "Wait");
        fsm.AddState("Wait", new WaitLastWinFinish()).AddTransition("FINISHED", "Reset");
        fsm.AddState("Reset", new ResetUserViewState()).AddTransition("FINISHED", "Idle");
    }

    /// <summary>
    /// A display of the machine scene found by name, with the text it writes in.
    /// </summary>
    static void Display<T>(string name, GameObject parent) where T : Component
    {
        GameObject o = Child(name, parent);
        o.AddComponent<T>();
        Child("Text", o).AddComponent<Text>();
    }

    /// <summary>
    /// Test screen: clears the bundle cache, shows Colossal's download on an entrance, and its GUI
    /// button turns to the next test screen.
    /// </summary>
    static void SceneLoadExample()
    {
        new GameObject("SceneLoadExample").AddComponent<SceneLoadExample>();

        GameObject entrance = new GameObject("ColossalEntrance");
        entrance.AddComponent<EntranceDownloadProgress>().MachineName = "Colossal";
        Child("DownloadSlider", entrance).AddComponent<Slider>();

        new GameObject("OtherSceneTest").AddComponent<OtherSceneTest>().NextScene = "BuildAppDemoTest";
        foreach (string handler in new[] { "OnClickColossal", "OnClickSparta", "OnClickEnterColossal" })
        {
            MessageButton(handler, GameObject.Find("SceneLoadExample"));
        }
    }

    /// <summary>
    /// Test screen: a button that draws a line through six points.
    /// </summary>
    static void DrawLineExample()
    {
        GameObject o = new GameObject("DrawLineExample");
        o.AddComponent<DrawLineExample>().TestAnimation = Child("Line", o).AddComponent<LineAnimation>();
        MessageButton("PlayLineAnimation", o);
    }

    /// <summary>
    /// Test screen: a button that draws a red line and three rectangles.
    /// </summary>
    static void DemoIntegration()
    {
        GameObject o = new GameObject("DemoIntegration");
        DemoIntegration demo = o.AddComponent<DemoIntegration>();
        demo.TargetLineAnimation = Child("Line", o).AddComponent<LineAnimation>();
        demo.TargetRectAnimation = Child("Rects", o).AddComponent<DrawRectangleMachine>();
        demo.TestMaterial = Child("LineLook", o).AddComponent<Renderer>().material;
        MessageButton("Show", o);
    }

    /// <summary>
    /// A button named after the message it sends to the target, with itself as the argument.
    /// </summary>
    static void MessageButton(string message, GameObject target)
    {
        Button button = new GameObject(message).AddComponent<Button>();
        button.onClick.AddListener(() => target.SendMessage(message, button.gameObject));
    }

    /// <summary>
    /// Test screen: two images take their sprites from Resources.
    /// </summary>
    static void BuildAppDemoTest()
    {
        BuildAppDemoTest demo = new GameObject("BuildAppDemoTest").AddComponent<BuildAppDemoTest>();
        demo.ShareImage = Child("ShareImage", demo.gameObject).AddComponent<Image>();
        demo.SpecImage = Child("SpecImage", demo.gameObject).AddComponent<Image>();
        demo.SpecImagePath = "Sprite/spec_image";

        new GameObject("IAPProductsLoader").AddComponent<IAPProductsLoader>();
    }

    /// <summary>
    /// Test screen: three reels on a canvas driven by GUI buttons, with default reel specs.
    /// </summary>
    static void ReelExampleNew()
    {
        GameObject o = new GameObject("ReelExampleNew");
        o.AddComponent<PreloadAnyScene>().NextSceneName = string.Empty;
        o.AddComponent<ReelExampleNew>().canvas = ReelCanvas(3);
        GameCamera();
    }

    /// <summary>
    /// Test screen: a main and an extra reel, with specs of the symbols its data names.
    /// </summary>
    static void ColossalReelExample()
    {
        GameObject o = new GameObject("ColossalReelExample");
        o.AddComponent<PreloadAnyScene>().NextSceneName = string.Empty;
        ColossalReelExample example = o.AddComponent<ColossalReelExample>();
        example.canvas = ReelCanvas(2);
        Reel[] reels = example.canvas.GetComponentsInChildren<Reel>();
        reels[0].Spec = ColoReelSpec("colo-main", 4, new[] { "a1", "a2" }, new[] { "c1", "c2", "d1", "d2", "W" });
        reels[1].Spec = ColoReelSpec("colo-extra", 12, new[] { "S" }, new[] { "b1", "b2", "d2", "W" });
        GameCamera();
    }

    /// <summary>
    /// Test screen: one symbol whose picture the GUI buttons change.
    /// </summary>
    static void SymbolExample()
    {
        GameObject content = new GameObject("Content");
        Child("Image", content).AddComponent<Image>();

        GameObject o = new GameObject("SymbolExample");
        o.AddComponent<PreloadAnyScene>().NextSceneName = string.Empty;
        GameObject symbol = Object.Instantiate(Resources.Load("symbol")) as GameObject;
        symbol.transform.SetParent(content.transform);
        o.AddComponent<SymbolExample>().Symbol = symbol.GetComponent<Symbol>();
    }

    static GameObject ReelCanvas(int reelCount)
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        for (int i = 0; i < reelCount; i++)
        {
            GameObject reel = Object.Instantiate(Resources.Load("reel_main")) as GameObject;
            reel.name = "Reel" + i;
            reel.transform.SetParent(canvas.transform);
        }
        return canvas;
    }

    static void GameCamera()
    {
        GameObject camera = new GameObject("GameCamera");
        new GameObject("SlotMachine").AddComponent<SlotMachine>().GameCamera = camera.AddComponent<Camera>();
    }

    /// <summary>
    /// A test screen's reel spec: two-row big symbols and one-row small ones, all of weight 1.
    /// </summary>
    static ReelSpec ColoReelSpec(string prefix, int visibleRowCount, string[] bigSymbols, string[] smallSymbols)
    {
        var symbolSpecs = new Dictionary<string, Hashtable>();
        var drops = new Dictionary<string, int>();
        foreach (string name in bigSymbols)
        {
            symbolSpecs.Add(prefix + "-" + name, new Hashtable { { "rowSpan", 2 }, { "drop", 1 } });
        }
        foreach (string name in smallSymbols)
        {
            symbolSpecs.Add(prefix + "-" + name, new Hashtable { { "rowSpan", 1 }, { "drop", 1 } });
        }
        return MachineSpec.CreateReelSpec(new Hashtable
        {
            { "prefabName", "reel_main" },
            { "wildName", prefix + "-W" },
            { "specName", prefix },
            { "visibleRowCount", visibleRowCount },
            { "symbolWidth", 100f },
            { "symbolHeight", 60f },
            { "symbolSpecs", symbolSpecs }
        }, drops);
    }

    /// <summary>
    /// A reel: the symbols move with ReelTrans, StayReelTrans marks the window, and its FSM runs
    /// Init (InitReel), Idle, Spinning (SpinReel) and Stopping (StopReel).
    /// </summary>
    static GameObject Reel()
    {
        GameObject o = new GameObject("Reel");
        Reel reel = o.AddComponent<Reel>();
        reel.ReelTrans = Child("ReelTrans", o).transform;
        reel.StayReelTrans = Child("StayReelTrans", o).transform;
        reel.SymbolPrefab = Resources.Load("symbol") as GameObject;

        PlayMakerFSM fsm = o.GetComponent<PlayMakerFSM>();
        fsm.Fsm.AddState("Init", new InitReel()).AddTransition("INIT_FINISHED", "Idle");
        fsm.Fsm.AddState("Idle").AddTransition("SET_TO_SPIN", "Spinning");
        fsm.Fsm.AddState("Spinning", new SpinReel()).AddTransition("SET_TO_STOP", "Stopping");
        fsm.Fsm.AddState("Stopping", new StopReel()).AddTransition("STOP_FINISHED", "Idle");
        return o;
    }

    static GameObject Symbol()
    {
        GameObject o = new GameObject("Symbol");
        o.AddComponent<Symbol>();
        o.AddComponent<Animator>();
        Child("Image", o).AddComponent<Image>();
        return o;
    }

    /// <summary>
    /// A window of the dialog canvas, closed by its OK button.
    /// </summary>
    static GameObject Window(string name)
    {
        GameObject window = new GameObject(name);
        window.AddComponent<WindowBaseTemplate>();
        Child("OK", window).AddComponent<Button>();
        return window;
    }

    /// <summary>
    /// The big win panel: the number, the titles, lamps and spot light that move in, the shelf,
    /// the falling particles of each period and the replay button.
    /// </summary>
    static GameObject BigWinPanel()
    {
        GameObject panel = new GameObject("BigWinPanel", typeof(RectTransform));
        ShowBigWinPanel view = panel.AddComponent<ShowBigWinPanel>();
        view.NumText = Child("Num", panel).AddComponent<Text>();
        view.NumberSetting = panel.AddComponent<NumberSetting>();
        view.FallCoin = Resources.Load("Prefab/fall_coin") as GameObject;
        view.FallStars = Resources.Load("Prefab/fall_stars") as GameObject;
        view.FallDiamond = Resources.Load("Prefab/fall_diamond") as GameObject;
        view.Shelf = Child("Shelf", panel).transform;
        view.BigWinTitle = Mover("BigWinTitle", panel, new Vector3(0, 160, 0));
        view.MegaWinTitle = Mover("MegaWinTitle", panel, new Vector3(0, 160, 0));
        view.SuperMegaWinTitle = Mover("SuperMegaWinTitle", panel, new Vector3(0, 160, 0));
        view.WinAmountBoard = Mover("WinAmountBoard", panel, new Vector3(0, 0, 0));
        view.LeftLamp = Mover("LeftLamp", panel, new Vector3(-400, 0, 0));
        view.RightLamp = Mover("RightLamp", panel, new Vector3(400, 0, 0));
        view.SpotLight = Mover("SpotLight", panel, new Vector3(0, 300, 0));
        foreach (MoveDirector lamp in new[] { view.LeftLamp, view.RightLamp })
        {
            lamp.gameObject.AddComponent<LampDisplayer>();
            Child("On", lamp.gameObject);
            Child("Off", lamp.gameObject);
        }
        view.ReplayButton = Child("Replay", panel).AddComponent<Button>();
        GameObject rays = Child("BrilliantRays", panel);
        Child("Clockwise", rays).AddComponent<Image>();
        Child("Anti_Clockwise", rays).AddComponent<Image>();
        rays.AddComponent<BrilliantRays>();
        Child("Ambience", panel).AddComponent<AudioSource>();
        panel.AddComponent<SFXAvoider>();
        return panel;
    }

    static MoveDirector Mover(string name, GameObject parent, Vector3 moveTo)
    {
        MoveDirector mover = Child(name, parent).AddComponent<MoveDirector>();
        mover.transform.localPosition = moveTo + new Vector3(0, 600, 0);
        mover.MoveTo = moveTo;
        mover.Duration = 0.3f;
        return mover;
    }

    /// <summary>
    /// The Alice bonus game: the controller and its score, a soldier generator a track, the
    /// hedgehog generator, the ground the touches aim at, the border, the scene camera, and the
    /// canvas and camera of the floating scores.
    /// </summary>
    static GameObject AliceBonusGameRoot()
    {
        GameObject root = new GameObject("AliceBonusGameRoot");
        root.AddComponent<AliceBonusGameController>().Scorer = root.AddComponent<ScoringSystem>();
        for (int track = 1; track <= 12; track++)
        {
            Child("Track" + track, root).AddComponent<AliceCardSoldierGenerator>().TrackID = track;
        }
        Child("HedgehogGenerator", root).AddComponent<AliceHedgedogGenerator>();
        Collider ground = Child("Ground", root).AddComponent<Collider>();
        ground.size = new Vector3(2000, 2000, 10);
        Child("Border", root).AddComponent<AliceOuterSpace>().gameObject.AddComponent<Collider>();
        Child("SceneCamera", root).AddComponent<Camera>().transform.localPosition = new Vector3(0, 0, -1000);
        GameObject canvas = Child("BonusUICanvas", root);
        canvas.AddComponent<Canvas>();
        Child("BonusTextRoot", canvas);
        Child("BonusUICamera", root).AddComponent<Camera>();
        return root;
    }

    /// <summary>
    /// A role of the Alice bonus game, with its collider and tag.
    /// </summary>
    static GameObject Role<T>(string name, string tag) where T : Component
    {
        GameObject role = new GameObject(name);
        role.AddComponent<T>();
        role.AddComponent<Collider>();
        role.tag = tag;
        return role;
    }

    /// <summary>
    /// A reel of wild masks: one place a row, bottom to top.
    /// </summary>
    static GameObject WildReelMask(int rows, float rowHeight)
    {
        GameObject reel = new GameObject("WildReelMask");
        reel.AddComponent<WildReel>().MaskPrefab = Resources.Load("wild_mask") as GameObject;
        GameObject places = Child("Masks", reel);
        for (int row = rows - 1; row >= 0; row--)
        {
            Child("Row" + row, places).transform.localPosition = new Vector3(0, row * rowHeight, 0);
        }
        return reel;
    }

    static GameObject WildMask()
    {
        GameObject mask = new GameObject("WildMask");
        WildMask wild = mask.AddComponent<WildMask>();
        wild.LightPrefab = Resources.Load("wild_light") as GameObject;
        wild.ParticleName = "roman_wild_particle";
        Child("Mask", mask).AddComponent<SpriteRenderer>();
        return mask;
    }

    /// <summary>
    /// A reel's film: the title comes down, then the photos roll up.
    /// </summary>
    static GameObject Projector()
    {
        GameObject projector = new GameObject("Projector");
        RomanMovieProjector movie = projector.AddComponent<RomanMovieProjector>();
        movie.TitleFromPosY = 4;
        movie.TitleToPosY = 2;
        movie.RollFilmFromPosY = -4;
        movie.RollFilmToPosY = 4;
        Child("title", projector).transform.localPosition = new Vector3(0, 4, 0);
        Child("photos", projector).transform.localPosition = new Vector3(0, -4, 0);
        return projector;
    }

    static GameObject Npc()
    {
        GameObject npc = new GameObject("Npc");
        OneAnimationWildBonusNpc one = npc.AddComponent<OneAnimationWildBonusNpc>();
        one.HiddenPos = new Vector3(-8, 0, 0);
        one.StayPos = new Vector3(-5, 0, 0);
        one.AnimationName = "wave";
        Child("Body", npc).AddComponent<Animator>();
        return npc;
    }

    static GameObject Particle()
    {
        GameObject particle = new GameObject("Particle");
        particle.AddComponent<ParticleSystem>();
        particle.AddComponent<Renderer>();
        return particle;
    }

    /// <summary>
    /// A prefab of one script, with a child holding what the script looks for.
    /// </summary>
    static GameObject Prefab<T, TChild>(string name, string childName) where T : Component where TChild : Component
    {
        GameObject o = new GameObject(name);
        o.AddComponent<T>();
        Child(childName, o).AddComponent<TChild>();
        return o;
    }

    static GameObject ScreenMask()
    {
        GameObject mask = new GameObject("ScreenMask");
        mask.AddComponent<Image>();
        return mask;
    }

    static GameObject QuitDialog()
    {
        GameObject dialog = new GameObject("QuitDialog");
        Child("OK", dialog).AddComponent<Button>();
        Child("Cancel", dialog).AddComponent<Button>();
        return dialog;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }
}
