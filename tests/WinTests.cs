/*
 * Drives the slot machine with debug spins built from hand-made result tables, then polls scene
 * objects, state machine names and coin totals until the machine's state machine is back in Idle.
 * The static helpers build win tables, read the last win and find dialogs, and `Stages` records
 * every state the win view passes through. The tests cover the big-win panel with its muted music,
 * the staged rise of wins, the timing of a general win, entering, playing and leaving free spins,
 * extra free spins, free spins resumed after a relogin, and the bonus game with its Escape
 * handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 5 of 11: big wins, free spins and the bonus trigger on the Roman machine.
/// </summary>
public class WinTests
{
    static void Round(SlotMachine machine, Hashtable debug)
    {
        // Nothing in this helper checks the result, so callers read `LastWin` or coins only after
        // `Play.FinishRound` has returned.
        machine.DebugSpin(debug);
        Play.FinishRound(machine);
    }

    static Hashtable Win(ulong amount, params string[] tags)
    {
        // Every call uses the same main line entry and an empty extra table, so only the amount
        // and the tags differ between wins; a call with no tags gives a plain general win.
        return new Hashtable
        {
            { "win_lines", new Hashtable { { "main", new Hashtable { { "5", 3 } } }, { "extra", new Hashtable() } } },
            { "win_amount", amount },
            { "tags", new ArrayList(tags) }
        };
    }

    static ulong LastWin()
    {
        // `GameObject.Find` returns null when no object is called LastWin, so this throws rather
        // than returning 0.
        return GameObject.Find("LastWin").GetComponent<LastWinAmount>().Value;
    }

    static GameObject Dialog(string name)
    {
        // Instantiated prefabs get the "(Clone)" suffix. `Transform.Find` also matches inactive
        // children, so callers check `activeSelf` and not just for null.
        Transform dialog = GameObject.Find("DialogCanvas").transform.Find(name + "(Clone)");
        return dialog == null ? null : dialog.gameObject;
    }

    /// <summary>
    /// Each rise stage of the win view the round went through, with the last win when it ended.
    /// </summary>
    static List<string> Stages(SlotMachine machine, Hashtable debug)
    {
        PlayMakerFSM view = GameObject.Find("__ShowWinView").GetComponent<PlayMakerFSM>();
        var stages = new List<string>();
        // The starting state is taken before the spin, so the first change after it counts as a
        // stage boundary.
        string state = view.ActiveStateName;
        machine.DebugSpin(debug);
        // Without this wait the next loop could end at once, because the machine is still Idle
        // just after `DebugSpin`.
        Play.Until(() => machine.Fsm.ActiveStateName != "Idle");
        Play.Until(() =>
        {
            if (view.ActiveStateName != state)
            {
                // A stage is stored when the view leaves it, together with the last win at that
                // moment, so each entry shows where that stage's rise stopped. Idle is skipped,
                // and a state still active when the machine reaches Idle is not stored.
                if (state != "Idle")
                {
                    stages.Add(state + " " + LastWin());
                }
                state = view.ActiveStateName;
            }
            return machine.Fsm.ActiveStateName == "Idle";
        }, 60f);
        return stages;
    }

    [Fact]
    public void A_big_win_rises_in_two_stages_with_the_big_win_panel()
    {
        SlotMachine machine = Play.Machine();
        ulong shownOnPanel = 0;

        machine.DebugSpin(Win(1000, "big_win"));
        Play.Until(() => Dialog("BigWinPanel") != null && Dialog("BigWinPanel").activeSelf);
        ShowBigWinPanel panel = Dialog("BigWinPanel").GetComponent<ShowBigWinPanel>();
        Assert.Equal("Big", GameObject.Find("__ShowWinView").GetComponent<PlayMakerFSM>().ActiveStateName);
        // Music volume is 0 while the panel is up, and the check at the end expects it back at 1.
        Assert.Equal(0f, Game.Instance.MusicController.GetComponent<AudioSource>().volume);
        string coinsAtTop = null;
        Play.Until(() =>
        {
            // Thousands separators are stripped before parsing, and empty text counts as 0.
            ulong onPanel = panel.NumText.text.Length > 0 ? ulong.Parse(panel.NumText.text.Replace(",", "")) : 0;
            // Only larger readings are kept, so `shownOnPanel` ends at the peak value and
            // `coinsAtTop` is the coin text seen at that peak.
            if (onPanel > shownOnPanel)
            {
                shownOnPanel = onPanel;
                coinsAtTop = machine.UserStatusView.CoinsText.text;
            }
            return machine.Fsm.ActiveStateName == "Idle";
        });

        Assert.Equal(1000UL, shownOnPanel);
        // 100000 - 100 + 1000 = 100900, so the coin display already includes the win when the
        // panel peaks.
        Assert.Equal("100,900", coinsAtTop);
        // The panel is still open when the machine reaches Idle, so one more second passes before
        // checking that it has closed.
        Host.Run(1f);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal(1000UL, LastWin());
        Assert.Equal(100000UL - 100 + 1000, AppData.User.coins);
        Assert.Equal(1f, Game.Instance.MusicController.GetComponent<AudioSource>().volume);
        Play.NoExceptions();
    }

    [Fact]
    public void Each_stage_rises_to_its_multiple_of_the_bet_and_the_win_type_ends_the_rise()
    {
        SlotMachine machine = Play.Machine();
        // The caps are 400 for General, 2000 for Big and 6000 for Mega. A 7000 super mega win
        // passes all three and ends at 7000. A 3000 mega win stops Mega at 3000 and never reaches
        // SuperMega. An untagged 250 win goes straight from General to Finish.
        Assert.Equal(new List<string> { "General 400", "Big 2000", "Mega 6000", "SuperMega 7000", "Finish 7000" }, Stages(machine, Win(7000, "super_mega_win")));
        Assert.Equal(new List<string> { "General 400", "Big 2000", "Mega 3000", "Finish 3000" }, Stages(machine, Win(3000, "mega_win")));
        Assert.Equal(new List<string> { "General 250", "Finish 250" }, Stages(machine, Win(250)));
    }

    [Fact]
    public void A_general_win_rises_in_the_time_its_ratio_gives()
    {
        SlotMachine machine = Play.Machine();
        PlayMakerFSM view = GameObject.Find("__ShowWinView").GetComponent<PlayMakerFSM>();
        machine.DebugSpin(Win(200));
        Play.Until(() => view.ActiveStateName == "General");
        float time = 0;
        Play.Until(() =>
        {
            // `Time.deltaTime` is added on every check of the condition, so `time` approximates
            // how long the view stayed in General.
            time += Time.deltaTime;
            return view.ActiveStateName != "General";
        });
        Assert.InRange(time, 1.8f - 0.05f, 1.8f + 0.05f);

        // Stopping the progress early jumps the bar to the full amount of 200.
        machine.ResultView.StopWinAmountProgress();
        Assert.Equal("200", GameObject.Find("WinAmountProgressBar").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void Free_spins_are_shown_played_for_nothing_and_their_total_rises_at_the_end()
    {
        SlotMachine machine = Play.Machine();
        int started = 0;
        // The event is static, so this counter counts every free-spin start raised while the test
        // runs.
        SlotMachine.OnFreeSpinStarted += () => started++;
        GameObject multi = GameObject.Find("FreeMultiView").transform.GetChild(0).gameObject;
        Hashtable enter = new Hashtable
        {
            { "free", new Hashtable { { "remain", 2 }, { "new", 2 } } },
            { "is_scatter", new Hashtable { { "main", new ArrayList { new ArrayList { 2, 0 } } }, { "extra", new ArrayList { new ArrayList { 2, 0 } } } } }
        };

        machine.DebugSpin(enter);
        Play.Until(() => Dialog("GetFreeSpinWindow") != null && Dialog("GetFreeSpinWindow").activeSelf);
        Assert.Equal(2, machine.ResultView.FreeResult.Scatters.Count);
        // Both scatter entries are [2, 0], yet the one from the extra list is reported on reel 7.
        Assert.Equal(7, machine.ResultView.FreeResult.Scatters[1].Reel);
        Host.Click(Dialog("GetFreeSpinWindow").GetComponentInChildren<Button>());
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle");
        Assert.Equal(1, started);
        Assert.Equal("2", GameObject.Find("FreeSpinBalanceBar").GetComponentInChildren<Text>().text);
        Assert.True(multi.activeSelf);
        // The balance is taken after free spins have started, so the later check measures only
        // what the two free spins added.
        ulong coins = AppData.User.coins;

        Round(machine, Win(300));
        Assert.Equal(300UL, LastWin());
        GameObject result = null;
        machine.DebugSpin(Win(200));
        Play.Until(() => (result = Dialog("FreeSpinResultWindow")) != null && result.activeSelf);
        // Waiting for the user status view as well lets the coin display finish updating before
        // the totals are read.
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle" && machine.UserStatusView.Fsm.ActiveStateName == "Idle");

        Assert.True(machine.BaseResult.IsWin && machine.FreeResult.Exited);
        // 300 + 200 = 500: when free spins end, the last win shows their total, and the coins grow
        // by exactly that with nothing deducted.
        Assert.Equal(500UL, LastWin());
        Assert.False(result.activeSelf);
        Assert.False(multi.activeSelf);
        Assert.Equal(coins + 500, AppData.User.coins);
        // An empty table is a losing spin, which resets the last win to 0.
        Round(machine, new Hashtable());
        Assert.Equal(0UL, LastWin());
        Play.NoExceptions();
    }

    [Fact]
    public void More_free_spins_show_a_window_that_hides_itself()
    {
        SlotMachine machine = Play.Machine();
        int more = 0;
        SlotMachine.OnMoreFreeSpinStarted += () => more++;
        machine.DebugSpin(new Hashtable { { "free", new Hashtable { { "remain", 2 }, { "new", 2 } } } });
        Play.Until(() => Dialog("GetFreeSpinWindow") != null && Dialog("GetFreeSpinWindow").activeSelf);
        Host.Click(Dialog("GetFreeSpinWindow").GetComponentInChildren<Button>());
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle");

        machine.DebugSpin(new Hashtable { { "free", new Hashtable { { "remain", 4 }, { "new", 3 } } } });
        Play.Until(() => Dialog("GetMoreFreeSpinWindow") != null && Dialog("GetMoreFreeSpinWindow").activeSelf);
        // The window is still open at 2.9 s and closed at 3.1 s, so it hides itself after about
        // three seconds without a click.
        Host.Run(2.9f);
        Assert.True(Dialog("GetMoreFreeSpinWindow").activeSelf);
        Host.Run(0.2f);

        Assert.False(Dialog("GetMoreFreeSpinWindow").activeSelf);
        Assert.Equal(1, more);
        // The balance shows "remain" (4), not "new" (3).
        Assert.Equal("4", GameObject.Find("FreeSpinBalanceBar").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void Free_spins_left_on_the_server_are_shown_when_the_machine_starts()
    {
        SlotMachine machine = Play.Machine();
        machine.DebugSpin(new Hashtable { { "free", new Hashtable { { "remain", 3 }, { "new", 3 } } } });
        Play.Until(() => Dialog("GetFreeSpinWindow") != null && Dialog("GetFreeSpinWindow").activeSelf);

        Game.Instance.EventManager.ReLogin();
        Play.Until(() => Application.loadedLevelName == "Colossal" && Dialog("GetFreeSpinWindow") != null && Dialog("GetFreeSpinWindow").activeSelf);
        // The relogin reloads the scene, so the machine is fetched again instead of using the
        // object from before the reload.
        machine = SlotMachine.Instance;
        // Free spins still open at login put the machine into `InitialFree` with the free-spin
        // window showing.
        Assert.Equal("InitialFree", machine.Fsm.ActiveStateName);
        Host.Click(Dialog("GetFreeSpinWindow").GetComponentInChildren<Button>());
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle");

        Assert.Equal("3", GameObject.Find("FreeSpinBalanceBar").GetComponentInChildren<Text>().text);
        Assert.True(machine.IsInFree(null));
    }

    [Fact]
    public void The_bonus_trigger_enters_the_bonus_game_and_its_exit_ends_the_round()
    {
        SlotMachine machine = Play.Machine();
        Host.QueueGUIClick("Bonus Trigger");
        Play.Until(() => Dialog("RomanGetBonusWindow") != null && Dialog("RomanGetBonusWindow").activeSelf);
        Assert.Equal("ShowBonus", machine.ResultView.Fsm.ActiveStateName);

        Host.Click(Dialog("RomanGetBonusWindow").GetComponentInChildren<Button>());
        // A single frame is enough for the bonus game root to be created after the click.
        Host.Frame();
        Assert.NotNull(GameObject.Find("AliceBonusGameRoot(Clone)"));
        Host.QueueKeyUp(KeyCode.Escape);
        Host.Run(0.2f);
        // Escape does not open the quit dialog while the bonus game is running.
        Assert.Null(GameObject.Find("QuitDialog(Clone)"));

        BonusGameController.ExitBonusGame();
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle");
        Assert.Null(GameObject.Find("AliceBonusGameRoot(Clone)"));
        Host.QueueKeyUp(KeyCode.Escape);
        Host.Run(0.2f);
        // Once the bonus has exited and the machine is Idle again, Escape opens the quit dialog.
        Assert.NotNull(GameObject.Find("QuitDialog(Clone)"));
    }

}
