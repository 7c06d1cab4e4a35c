/*
 * Checks spin rounds on the Roman machine that Play.Machine returns. Spins start from the spin
 * button, or from DebugSpin with a forced result. Play.FinishRound is called before the board,
 * coins, experience and reel states are read. Progress is read through each PlayMaker state name,
 * and the last fact switches to the line test scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 4 of 11: a spin round on the Roman machine, the player's stop, the debug spins and the line
/// test screen.
/// </summary>
public class MachineTests
{
    static void Press(string buttonName)
    {
        Host.Click(GameObject.Find(buttonName).GetComponent<Button>());
    }

    static List<Reel> Reels()
    {
        return new List<Reel>(GameObject.Find("ReelBoard").GetComponentsInChildren<Reel>());
    }

    /// <summary>
    /// A forced win of 500 on main line 5 (3 reels) and extra line 2 (4 reels).
    /// </summary>
    static Hashtable Win()
    {
        return new Hashtable
        {
            { "win_lines", new Hashtable { { "main", new Hashtable { { "5", 3 } } }, { "extra", new Hashtable { { "2", 4 } } } } },
            { "win_amount", 500 },
            { "last_win", 500 },
            { "win_ratio", 5 }
        };
    }

    [Fact]
    public void Spin_bets_on_the_server_stops_the_reels_on_its_view_and_shows_the_booking()
    {
        SlotMachine machine = Play.Machine();
        Assert.Same(machine, Game.Instance.SlotMachine);
        // The board holds 10 reels, which the stop-order and line facts below rely on.
        Assert.Equal(10, Reels().Count);
        GameObject stopFace = GameObject.Find("SpinButton").GetComponent<SpinButton>().StopFace;

        Press("SpinButton");
        Play.Until(() => machine.Fsm.ActiveStateName == "Stop");
        // While the reels spin, the spin button shows its stop face; the face is hidden again once
        // the round ends.
        Assert.True(stopFace.activeSelf);
        Play.FinishRound(machine);

        Assert.IsType<RomanBaseResult>(machine.BaseResult);
        Assert.IsType<ColossalFreeResult>(machine.FreeResult);
        Assert.Equal(machine.BaseResult.ReelDatas, machine.Board.ReelDatas);
        Assert.All(Reels(), reel => Assert.Equal("Idle", reel.FsmStateName));
        // The bet is taken from 100,000, and 99,900 in the coins text implies a bet of 100. One
        // round fills a tenth of the exp bar.
        Assert.Equal(100000UL - machine.BetAmount, AppData.User.coins);
        Assert.Equal("99,900", machine.UserStatusView.CoinsText.text);
        Assert.Equal(0.1f, machine.UserStatusView.ExpBar.value, 3);
        Assert.False(stopFace.activeSelf);
        Assert.Equal("0", GameObject.Find("LastWin").GetComponentInChildren<Text>().text);
        Play.NoExceptions();
    }

    [Fact]
    public void Reels_stop_one_by_one_and_wait_longer_from_the_alarming_column()
    {
        SlotMachine machine = Play.Machine();
        var stoppedAt = new Dictionary<int, float>();
        float time = 0;
        // alarming_col 7 marks the column from which the stops slow down.
        machine.DebugSpin(new Hashtable { { "alarming_col", 7 } });
        // Time is summed from the frame deltas, and each reel's time is taken on the first frame
        // it shows Stopping.
        Play.Until(() =>
        {
            time += Time.deltaTime;
            foreach (Reel reel in Reels())
            {
                if (reel.FsmStateName == "Stopping" && !stoppedAt.ContainsKey(reel.ID))
                {
                    stoppedAt[reel.ID] = time;
                }
            }
            return stoppedAt.Count == 10;
        });

        for (int i = 1; i < 10; i++)
        {
            float gap = stoppedAt[i] - stoppedAt[i - 1];
            // Reels 1 to 6 stop 0.1-0.25 s after the previous one; from reel 7 on, each gap
            // exceeds a second.
            if (i < 7)
            {
                Assert.InRange(gap, 0.1f, 0.25f);
            }
            else
            {
                Assert.True(gap > 1f, "reel " + i + " waits for the scatter");
            }
        }
    }

    [Fact]
    public void The_player_stops_every_reel_at_once()
    {
        SlotMachine machine = Play.Machine();
        Press("SpinButton");
        Play.Until(() => machine.Fsm.ActiveStateName == "Stop");
        Host.Frame();

        Press("StopButton");
        Host.Frame();

        // A user stop leaves no reel spinning, yet the board still ends on the result's reel data.
        Assert.Equal("StopByUser", machine.Fsm.ActiveStateName);
        Assert.DoesNotContain(Reels(), reel => reel.FsmStateName == "Spinning");
        Play.FinishRound(machine);
        Assert.Equal(machine.BaseResult.ReelDatas, machine.Board.ReelDatas);
    }

    [Fact]
    public void Debug_buttons_force_the_view_and_toggle_the_interface()
    {
        SlotMachine machine = Play.Machine();
        Camera uiCamera = GameObject.Find("UI Camera").GetComponent<Camera>();
        GameObject special1 = GameObject.Find("SpecialUI1");
        GameObject special2 = GameObject.Find("SpecialUI2");
        // SpecialUI2 is hidden first, so seeing both active shows the toggle brought them back.
        special2.SetActive(false);

        Host.QueueGUIClick("test view");
        Play.FinishRound(machine);
        // The test view forces every symbol on every reel to a name ending in -W.
        Assert.All(machine.Board.ReelDatas, reel => Assert.All(reel, name => Assert.EndsWith("-W", name)));

        Host.QueueGUIClick("Toggle UI");
        Host.Frame();
        Host.Frame();
        Assert.False(uiCamera.enabled);

        Host.QueueGUIClick("Toggle special UIs");
        Host.Frame();
        Host.Frame();
        Assert.True(special1.activeSelf && special2.activeSelf);

        // With the test button hidden, a test view click starts nothing and the machine stays
        // Idle.
        Host.QueueGUIClick("Hide Test button");
        Host.Frame();
        Host.QueueGUIClick("test view");
        Host.Frame();
        Host.Frame();
        Assert.Equal("Idle", machine.Fsm.ActiveStateName);
    }

    [Fact]
    public void A_win_draws_its_lines_through_the_rows_of_each_reel_and_the_coins_rise_with_it()
    {
        SlotMachine machine = Play.Machine();
        Text coins = machine.UserStatusView.CoinsText;
        LastWinAmount lastWin = GameObject.Find("LastWin").GetComponent<LastWinAmount>();
        bool inStep = true;
        bool rose = false;
        ulong shown = 0;

        machine.DebugSpin(Win());
        Play.Until(() => machine.ResultView.Fsm.ActiveStateName == "WinAmount");
        // The coins are credited in full, 100,000 - 100 + 500, as soon as the win amount state
        // starts.
        Assert.Equal(100000UL - 100 + 500, AppData.User.coins);
        // While the last win counts up, each check compares the coins text with 99,900 plus the
        // value read on the previous check. The displayed coins must rise in step with it.
        Play.Until(() =>
        {
            if (lastWin.Value > 0 && lastWin.Value < 500)
            {
                rose = true;
                inStep &= coins.text == (99900UL + shown).ToString("N0", System.Globalization.CultureInfo.InvariantCulture);
            }
            shown = lastWin.Value;
            return shown == 500;
        });
        Assert.True(rose && inStep);

        Transform lines = GameObject.Find("__LinesView").transform;
        LineRenderer main = lines.Find("Line5").GetComponent<LineRenderer>();
        int[] rows = machine.Spec.LineSpecs[5]["rowPos"] as int[];
        // Point 0 of a line is its start point, so reel r's symbol centre sits at index r + 1, on
        // the row the line spec gives.
        for (int reel = 0; reel < 5; reel++)
        {
            Assert.Equal((Vector3)machine.Board.WorldPointBySymbolPos(reel, rows[reel], 0.5f), main.Positions[reel + 1]);
        }
        // Extra line ids follow the main lines. The extra line begins on reel 5, the first after
        // the five main reels, and its point 6 is the extra end marker.
        int extraID = ColossalMachineSpec.MainLineCount + 2;
        LineRenderer extra = lines.Find("Line" + extraID).GetComponent<LineRenderer>();
        rows = machine.Spec.LineSpecs[extraID]["rowPos"] as int[];
        Assert.Equal((Vector3)machine.Board.WorldPointBySymbolPos(5, rows[0], 0.5f), extra.Positions[1]);
        Assert.Equal(GameObject.Find("LineEndPoint Extra").transform.position, extra.Positions[6]);

        Play.FinishRound(machine);
        // 100,400 is 99,900 plus the 500 win once the round ends.
        Assert.Equal("100,400", coins.text);
        bool mainShown = false, extraShown = false, together = false;
        for (int frame = 0; frame < 30; frame++)
        {
            Host.Frame();
            mainShown |= main.gameObject.activeSelf;
            extraShown |= extra.gameObject.activeSelf;
            together |= main.gameObject.activeSelf && extra.gameObject.activeSelf;
        }
        Assert.True(mainShown && extraShown && !together, "the lines repeat one by one");
        Play.NoExceptions();
    }

    [Fact]
    public void A_round_over_the_level_exp_shows_the_level_up()
    {
        SlotMachine machine = Play.Machine();
        // A bet unit of 10 makes a bet of 1,000, enough exp to reach level 2. The coins then read
        // 100,000 - 1,000 + 5,000.
        machine.BetUnit = 10;

        Press("SpinButton");
        Play.Until(() => machine.UserStatusView.Fsm.ActiveStateName == "LevelUp");
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle" && machine.UserStatusView.Fsm.ActiveStateName == "Idle");

        Assert.Equal(2, AppData.User.level);
        Assert.Equal("2", machine.UserStatusView.LevelText.text);
        Assert.Equal((100000UL - 1000 + 5000).ToString("N0", System.Globalization.CultureInfo.InvariantCulture), machine.UserStatusView.CoinsText.text);
    }

    [Fact]
    public void With_fewer_coins_than_the_bet_nothing_is_bet_and_the_player_is_told()
    {
        SlotMachine machine = Play.Machine();
        int told = 0;
        Game.Instance.EventManager.OnCoinNotEnough += () => told++;
        // One coin short of the bet, a spin press fires OnCoinNotEnough once and leaves the state,
        // coins and reels untouched.
        AppData.User.coins = machine.BetAmount - 1;

        Press("SpinButton");
        Host.Run(2f);

        Assert.Equal(1, told);
        Assert.Equal("Idle", machine.Fsm.ActiveStateName);
        Assert.Equal(machine.BetAmount - 1, AppData.User.coins);
        Assert.All(Reels(), reel => Assert.Equal("Idle", reel.FsmStateName));
    }

    [Fact]
    public void The_line_test_screen_draws_the_lines_one_at_a_time()
    {
        Play.Machine();
        Game.Instance.SceneManager.LoadScene("ColossalSlotMachineExample");
        Play.Until(() => Application.loadedLevelName == "ColossalSlotMachineExample" && SlotMachine.Instance != null && SlotMachine.Instance.Fsm.ActiveStateName == "Idle");
        ColossalSlotMachineExample example = GameObject.Find("ColossalSlotMachineExample").GetComponent<ColossalSlotMachineExample>();
        // The example holds 10 preset reel data cases. Each TestLine press draws one more line, so
        // two presses give only Line0 and Line1.
        Assert.Equal(10, example.InitialReelDataCases.Count);

        Press("TestLine");
        Press("TestLine");

        Assert.NotNull(GameObject.Find("__LinesView/Line0"));
        Assert.NotNull(GameObject.Find("__LinesView/Line1"));
        Assert.Null(GameObject.Find("__LinesView/Line2"));
    }
}
