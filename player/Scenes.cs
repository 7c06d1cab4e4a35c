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
