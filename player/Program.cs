using System;
using UnityEngine;

/// <summary>
/// Plays the part of the Unity player: starts the game server stand-in, loads the entrance scene
/// and runs frames while the game goes its way, printing its log.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        var server = new GameServer.GameServer(new Uri(Config.Table["server_url"].ToString()).Port);
        server.Start();
        Scenes.Register();

        Application.LoadLevel(Config.ENTRANCE_SCENE);
        Host.RunUntil(() => Application.loadedLevelName == "Loading", 60f);
        PrintLoadingProgress();
        Host.Run(2f);

        Console.WriteLine("player: scene " + Application.loadedLevelName + ", user " + AppData.User.Name + ", coins " + AppData.User.coins);
        server.Stop();
    }

    /// <summary>
    /// Runs the loading scene until the next scene is in, printing each value its bar showed.
    /// </summary>
    static void PrintLoadingProgress()
    {
        UnityEngine.UI.Slider bar = GameObject.Find("LoadingScene/Slider").GetComponent<UnityEngine.UI.Slider>();
        float shown = -1f;
        Host.RunUntil(() =>
        {
            if (bar.value != shown)
            {
                shown = bar.value;
                Console.WriteLine("player: loading " + Mathf.RoundToInt(shown * 100f) + "%");
            }
            return Application.loadedLevelName != "Loading";
        }, 60f);
    }
}
