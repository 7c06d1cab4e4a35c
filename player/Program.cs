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
        Host.RunUntil(() => Application.loadedLevelName == "Colossal", 60f);
        Host.Run(2f);

        Console.WriteLine("player: scene " + Application.loadedLevelName + ", user " + AppData.User.Name + ", coins " + AppData.User.coins);
        server.Stop();
    }
}
