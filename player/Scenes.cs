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

        Host.RegisterPrefab("Prefab/ScreenMask", ScreenMask);
        Host.RegisterPrefab("Prefab/QuitDialog", QuitDialog);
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
