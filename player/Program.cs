using System;
using UnityEngine;

/// <summary>
/// Plays the part of the Unity player: starts the game server stand-in, loads the entrance scene
/// and runs frames while the game goes its way, printing its log. In the machine scene it presses
/// spin, once or as many times as the first argument says, and prints each round.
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
        Host.RunUntil(() => SlotMachine.Instance != null && SlotMachine.Instance.Fsm.ActiveStateName == "Idle", 10f);

        Console.WriteLine("player: scene " + Application.loadedLevelName + ", user " + AppData.User.Name + ", coins " + AppData.User.coins);
        int spins = args.Length > 0 ? int.Parse(args[0]) : 1;
        for (int i = 0; i < spins; i++)
        {
            Spin();
        }
        server.Stop();
    }

    /// <summary>
    /// Presses spin and runs the round until the machine waits again, then prints it as shown.
    /// </summary>
    static void Spin()
    {
        SlotMachine machine = SlotMachine.Instance;
        Host.Click(GameObject.Find("SpinButton").GetComponent<UnityEngine.UI.Button>());
        Host.RunUntil(() => machine.Fsm.ActiveStateName != "Idle", 1f);
        Host.RunUntil(() => machine.Fsm.ActiveStateName == "Idle" && machine.UserStatusView.Fsm.ActiveStateName == "Idle", 60f);

        Console.WriteLine("player: spin, bet " + machine.BetAmount);
        for (int reel = 0; reel < machine.Board.ReelDatas.Count; reel++)
        {
            Console.WriteLine("player:   reel " + reel + ": " + string.Join(" ", machine.Board.ReelDatas[reel]));
        }
        foreach (var line in machine.BaseResult.WinLines)
        {
            Console.WriteLine("player:   line " + line.Key + " wins on " + line.Value + " reels");
        }
        Console.WriteLine("player:   win " + machine.BaseResult.WinAmount + ", coins " + machine.UserStatusView.CoinsText.text + ", exp " + AppData.User.exp + " (" + Mathf.RoundToInt(machine.UserStatusView.ExpBar.value * 100f) + "% of the level), level " + machine.UserStatusView.LevelText.text);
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
