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
        Host.RegisterScene("Colossal", Colossal);
        Host.RegisterScene("SceneLoadExample", SceneLoadExample);
        Host.RegisterScene("BuildAppDemoTest", BuildAppDemoTest);
        Host.RegisterScene("ReelExampleNew", ReelExampleNew);
        Host.RegisterScene("ColossalReelExample", ColossalReelExample);
        Host.RegisterScene("SymbolExample", SymbolExample);

        Host.RegisterPrefab("Prefab/ScreenMask", ScreenMask);
        Host.RegisterPrefab("Prefab/QuitDialog", QuitDialog);
        Host.RegisterPrefab("symbol", Symbol);
        Host.RegisterPrefab("reel_main", Reel);
        Host.RegisterPrefab("reel_extra", Reel);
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
    /// The Colossal machine scene: its canvases.
    /// </summary>
    static void Colossal()
    {
        new GameObject("UICanvas").AddComponent<Canvas>();
        new GameObject("DialogCanvas").AddComponent<Canvas>();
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
