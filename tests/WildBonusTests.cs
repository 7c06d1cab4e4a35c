/*
 * Tests for the wild bonus feature. A debug spin asks for chosen reels to turn wild. `RunFeature`
 * follows the machine's state machine through WildBonus, noting the time each mask turns wild. In
 * the Roman machine the reels turn one at a time, a second apart. On the Colossal flying-wilds
 * scene, each reel's masks spread out row by row from where the wild lands. The tests also check
 * that the next spin clears the masks and that a spin without a wild bonus skips the feature.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// 6 of 11: the wild bonus feature, Roman (cameraman and projectors) and Colossal (flying wilds).
/// </summary>
public class WildBonusTests
{
    static List<WildReel> MaskReels()
    {
        return new List<WildReel>(GameObject.Find("ReelBoard").GetComponentsInChildren<WildReel>());
    }

    static bool Shown(WildMask mask)
    {
        return mask.transform.Find("Mask").gameObject.activeSelf;
    }

    static List<int> WildReels()
    {
        // A reel counts as wild only when all of its masks are shown. The result lists those reels
        // by index in board order, so it comes out ascending.
        return MaskReels().FindAll(reel => reel.Masks.TrueForAll(Shown)).ConvertAll(reel => MaskReels().IndexOf(reel));
    }

    /// <summary>
    /// Runs the feature of a spin with these wild reels until the machine shows the result, noting
    /// when each mask turned wild (seconds from the spin).
    /// </summary>
    static Dictionary<WildMask, float> RunFeature(SlotMachine machine, params int[] reels)
    {
        var shownAt = new Dictionary<WildMask, float>();
        float time = 0;
        // The debug result lists, under wild_bonus, the reel indices to turn wild.
        machine.DebugSpin(new Hashtable { { "wild_bonus", new ArrayList(reels) } });
        Play.Until(() => machine.Fsm.ActiveStateName == "WildBonus");
        Assert.True(GameObject.Find("__WildBackgroundView").transform.GetChild(0).gameObject.activeSelf);
        Play.Until(() =>
        {
            // Time is summed from the frames' delta times, starting when WildBonus is reached.
            time += Time.deltaTime;
            foreach (WildReel reel in MaskReels())
            {
                foreach (WildMask mask in reel.Masks)
                {
                    if (Shown(mask) && !shownAt.ContainsKey(mask))
                    {
                        shownAt[mask] = time;
                    }
                }
            }
            return machine.Fsm.ActiveStateName != "WildBonus";
        }, 60f);
        Assert.False(GameObject.Find("__WildBackgroundView").transform.GetChild(0).gameObject.activeSelf);
        return shownAt;
    }

    [Fact]
    public void The_cameraman_then_a_projector_a_second_apart_turn_each_wild_reel_wild()
    {
        SlotMachine machine = Play.Machine();
        // The reels are requested out of order (7 before 6), yet `WildReels` reports them in board
        // order.
        Dictionary<WildMask, float> shownAt = RunFeature(machine, 0, 1, 3, 7, 6, 9);

        Assert.Equal(new List<int> { 0, 1, 3, 6, 7, 9 }, WildReels());
        var reelTimes = new List<float>();
        foreach (int reel in new[] { 0, 1, 3, 6, 7, 9 })
        {
            reelTimes.Add(shownAt[MaskReels()[reel].Masks[0]]);
        }
        reelTimes.Sort();
        for (int i = 1; i < reelTimes.Count; i++)
        {
            // Sorted by when they turned wild, consecutive reels must be 1 s apart, give or take
            // 0.05 s.
            Assert.InRange(reelTimes[i] - reelTimes[i - 1], 0.95f, 1.05f);
        }
        Assert.Null(GameObject.Find("Projector(Clone)"));
        Assert.Equal("Rect", MaskReels()[0].Masks[0].transform.Find("wild_light(Clone)").GetComponent<Renderer>().sortingLayerName);
        Play.NoExceptions();
    }

    [Fact]
    public void The_next_spin_clears_the_masks_and_a_result_with_no_wild_bonus_skips_the_feature()
    {
        SlotMachine machine = Play.Machine();
        RunFeature(machine, 2);
        Play.Until(() => machine.Fsm.ActiveStateName == "Idle");
        bool featureShown = false;

        // An empty result has no wild_bonus key, so the machine must go from spin back to Idle
        // without entering WildBonus.
        machine.DebugSpin(new Hashtable());
        Play.Until(() => machine.Fsm.ActiveStateName != "Idle");
        Play.Until(() =>
        {
            featureShown |= machine.Fsm.ActiveStateName == "WildBonus";
            return machine.Fsm.ActiveStateName == "Idle";
        });

        Assert.False(featureShown);
        Assert.Empty(WildReels());
    }

    [Fact]
    public void Flying_wilds_land_on_each_reel_and_its_masks_spread_from_there()
    {
        Play.Machine();
        Game.Instance.SceneManager.LoadScene("ColossalFlyingWilds");
        Play.Until(() => Application.loadedLevelName == "ColossalFlyingWilds" && SlotMachine.Instance.Fsm.ActiveStateName == "Idle");
        SlotMachine machine = SlotMachine.Instance;

        Dictionary<WildMask, float> shownAt = RunFeature(machine, 2, 8);

        Assert.Equal(new List<int> { 2, 8 }, WildReels());
        List<WildMask> masks = MaskReels()[8].Masks;
        float start = float.MaxValue;
        foreach (WildMask mask in masks)
        {
            start = Mathf.Min(start, shownAt[mask]);
        }
        // The landing row is the mask that turned wild first.
        int landing = masks.FindIndex(mask => shownAt[mask] == start);
        for (int row = 0; row < masks.Count; row++)
        {
            // Each row turns 0.2 s per row of distance from the landing row, give or take 0.05 s.
            // For example, with a landing row of 1, row 3 turns at about 0.4 s.
            Assert.InRange(shownAt[masks[row]] - start, System.Math.Abs(row - landing) * 0.2f - 0.05f, System.Math.Abs(row - landing) * 0.2f + 0.05f);
        }
        GameObject npc = GameObject.Find("NpcRoot").transform.GetChild(0).gameObject;
        Assert.False(npc.activeSelf);
        Assert.Equal("wave", npc.transform.Find("Body").GetComponent<Animator>().LastPlayedState);
        Play.NoExceptions();
    }
}
