/*
 * Checks the Alice bonus game through simulated input. Every fact enters it from the Roman
 * machine's bonus window. The facts then launch hedgehogs, feed collisions or let time run, and
 * read the scorer, the score texts and the spawned objects. The helpers find objects by their
 * spawned names, so they rely on those names and on parents such as Track1, BonusTextRoot and
 * HedgehogGenerator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 7 of 11: the Alice bonus game, entered through the Roman machine's bonus trigger.
/// </summary>
public class AliceTests
{
    /// <summary>
    /// The bonus window is opened by a queued GUI click and then its button is clicked. The extra
    /// frame lets AliceBonusGameRoot spawn before it is looked up.
    /// </summary>
    static AliceBonusGameController EnterBonusGame()
    {
        Play.Machine();
        Host.QueueGUIClick("Bonus Trigger");
        Play.Until(() => GameObject.Find("RomanGetBonusWindow(Clone)") != null);
        Host.Click(GameObject.Find("RomanGetBonusWindow(Clone)").GetComponentInChildren<Button>());
        Host.Frame();
        return GameObject.Find("AliceBonusGameRoot(Clone)").GetComponent<AliceBonusGameController>();
    }

    /// <summary>
    /// The hedgehog waiting, once it has come in.
    /// </summary>
    static AliceHedgehog WaitingHedgehog()
    {
        Play.Until(() => GameObject.Find("AliceHedgehog(Clone)") != null);
        // The 0.4 s lets the new hedgehog finish coming in, so a launch right after acts on it.
        Host.Run(0.4f);
        return GameObject.Find("AliceHedgehog(Clone)").GetComponent<AliceHedgehog>();
    }

    static void Launch()
    {
        Host.QueueTouch(new Vector2(700, 400), TouchPhase.Began);
        Host.Frame();
    }

    static List<AliceCardSoldier> Soldiers(int track)
    {
        return new List<AliceCardSoldier>(GameObject.Find("Track" + track).GetComponentsInChildren<AliceCardSoldier>());
    }

    static List<Text> Scores()
    {
        return new List<Text>(GameObject.Find("BonusTextRoot").GetComponentsInChildren<Text>());
    }

    static int Level(AliceCardSoldier soldier)
    {
        // Reads the level from the object name: "AliceCardSoldier7(Clone)" loses both parts and
        // parses as 7.
        return int.Parse(soldier.name.Replace("AliceCardSoldier", "").Replace("(Clone)", ""));
    }

    [Fact]
    public void A_launched_hedgehog_scores_on_a_soldier_and_the_queen()
    {
        AliceBonusGameController controller = EnterBonusGame();
        AliceHedgehog hedgehog = WaitingHedgehog();
        Launch();
        Assert.NotEqual(Vector3.zero, hedgehog.GetComponent<Rigidbody>().Force);
        Play.Until(() => Soldiers(1).Count > 0, 5f);
        AliceCardSoldier soldier = Soldiers(1)[0];

        Host.Collide(hedgehog.gameObject, soldier.gameObject, "Enter");
        // A soldier hit adds the bonus table entry for its level and shows it as the first, yellow
        // score text.
        int soldierScore = ConfigAliceBonusGame.BonusTable[Level(soldier)];
        Assert.Equal(soldierScore, controller.Scorer.CurrentScore);
        Assert.Equal("<color=yellow>" + soldierScore + "</color>", Scores()[0].text);

        GameObject queen = Object.Instantiate(Resources.Load("AliceQueen")) as GameObject;
        queen.transform.SetParent(controller.transform);
        queen.GetComponent<AliceQueen>().Config(0, 2f, controller.Scorer.AddScore);
        Host.Collide(hedgehog.gameObject, queen, "Enter");
        // Touching the queen alone adds nothing. After both exits, the next soldier hit adds 500
        // more and shows it in red.
        Assert.Equal(soldierScore, controller.Scorer.CurrentScore);
        Host.Collide(hedgehog.gameObject, queen, "Exit");
        Host.Collide(soldier.gameObject, queen, "Exit");
        Host.Collide(hedgehog.gameObject, soldier.gameObject, "Enter");

        Assert.Equal(soldierScore + 500, controller.Scorer.CurrentScore);
        Assert.Contains(Scores(), text => text.text == "<color=red>500</color>");
        Host.Run(0.6f);
        Assert.True(queen == null);
        Host.Collide(GameObject.Find("Border"), hedgehog.gameObject, "Stay");
        Host.Frame();
        Assert.True(hedgehog == null);
        Play.NoExceptions();
    }

    [Fact]
    public void Each_track_sends_soldiers_of_its_levels()
    {
        EnterBonusGame();
        Host.Run(40f);
        for (int track = 1; track <= 12; track++)
        {
            // Tracks 1-4 send levels 5 to 9, tracks 5-8 send 1 to 8, and tracks 9-12 send 1 to 4.
            // Track 6, for instance, gives min 1 and max 8.
            int min = track <= 4 ? 5 : 1;
            int max = track <= 4 ? 9 : track <= 8 ? 8 : 4;
            Assert.True(Soldiers(track).Count >= 6);
            Assert.All(Soldiers(track), soldier => Assert.InRange(Level(soldier), min, max));
        }
    }

    [Fact]
    public void The_next_hedgehog_comes_half_a_second_after_a_launch_and_game_over_clears_them()
    {
        AliceBonusGameController controller = EnterBonusGame();
        AliceHedgehog first = WaitingHedgehog();
        Launch();
        // One hedgehog at 0.4 s after the launch and two at 0.6 s place the next arrival between
        // them, at half a second.
        Host.Run(0.4f);
        Assert.Single(GameObject.Find("HedgehogGenerator").GetComponentsInChildren<AliceHedgehog>());
        Host.Run(0.2f);
        Assert.Equal(2, GameObject.Find("HedgehogGenerator").GetComponentsInChildren<AliceHedgehog>().Length);

        // Toggling the controller off and on triggers the game-over reset. Soldiers are counted
        // while it is off, inactive ones included.
        controller.gameObject.SetActive(false);
        Host.Frame();
        int soldiers = controller.GetComponentsInChildren<AliceCardSoldier>(true).Length;
        controller.gameObject.SetActive(true);
        Host.Frame();

        // No hedgehog survives the reset, even an inactive one, and six more seconds spawn no
        // soldiers beyond the count.
        Assert.Empty(GameObject.Find("HedgehogGenerator").GetComponentsInChildren<AliceHedgehog>(true));
        Host.Run(6f);
        Assert.Equal(soldiers, controller.GetComponentsInChildren<AliceCardSoldier>(true).Length);
    }
}
