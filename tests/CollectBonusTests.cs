/*
 * Checks the collect bonus entrance, driven by its PlayMaker state machine. A collect moves it
 * from Ready to CountDown, credits the coins and hides the panel, and the countdown brings it back
 * to Ready. AssertSwitcher checks that exactly one of the on and off panels is active.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 9 of 11: the timed collect bonus in the machine scene.
/// </summary>
public class CollectBonusTests
{
    static PlayMakerFSM Entrance()
    {
        Play.Machine();
        PlayMakerFSM fsm = GameObject.Find("CollectBonusEntrance").GetComponent<PlayMakerFSM>();
        Play.Until(() => fsm.ActiveStateName == "Ready");
        return fsm;
    }

    static void AssertSwitcher(bool on)
    {
        SingleCollectBonusSwitcher switcher = GameObject.Find("CollectBonusEntrance").transform.Find("PanelRoot").GetComponent<SingleCollectBonusSwitcher>();
        Assert.Equal(on, switcher.CollectOnPanel.activeSelf);
        Assert.Equal(!on, switcher.CollectOffPanel.activeSelf);
    }

    [Fact]
    public void The_bonus_is_collected_then_counted_down_for_an_hour_and_shown_from_half_an_hour()
    {
        PlayMakerFSM fsm = Entrance();
        GameObject panel = GameObject.Find("PanelRoot");
        Text tip = GameObject.Find("Tips").transform.Find("Text").GetComponent<Text>();
        int succeeded = 0;
        Game.Instance.EventManager.OnCollectBonusSucceed += () => succeeded++;
        AssertSwitcher(true);

        Host.Click(GameObject.Find("Collect").GetComponent<Button>());
        Play.Until(() => fsm.ActiveStateName == "CountDown");
        Assert.Equal(1, succeeded);
        // A collect adds 1,000 coins to the starting 100,000, shown as 101,000 in the machine's
        // coins text.
        Assert.Equal(100000UL + 1000, AppData.User.coins);
        Assert.Equal("101,000", SlotMachine.Instance.UserStatusView.CoinsText.text);
        Assert.Equal("1000 Credits", tip.text);
        Assert.False(panel.activeSelf);
        AssertSwitcher(false);

        // shownAt captures the seconds left, as last reported, when the panel first reappears.
        // 1800 of the 3600 seconds is half an hour, and 3700 s leaves room for the full hour.
        int shownAt = -1;
        int lastLeft = -1;
        Game.Instance.EventManager.OnCollectBonusRemainTimeChanged += left => lastLeft = left;
        Play.Until(() =>
        {
            if (panel.activeSelf && shownAt < 0)
            {
                shownAt = lastLeft;
            }
            return fsm.ActiveStateName == "Ready";
        }, 3700f);
        Assert.Equal(1800, shownAt);
        Assert.True(panel.activeSelf);
        AssertSwitcher(true);
    }

    [Fact]
    public void Short_coins_show_the_panel_and_a_collect_is_refused_while_time_is_left()
    {
        PlayMakerFSM fsm = Entrance();
        GameObject panel = GameObject.Find("PanelRoot");
        Button collect = GameObject.Find("Collect").GetComponent<Button>();
        Host.Click(collect);
        Play.Until(() => fsm.ActiveStateName == "CountDown");

        ulong coins = AppData.User.coins;
        // With no coins, a spin press brings the panel back even during the countdown.
        AppData.User.coins = 0;
        Host.Click(GameObject.Find("SpinButton").GetComponent<Button>());
        Assert.True(panel.activeSelf);
        AppData.User.coins = coins;
        // A second collect while time is left is refused, whether from the entrance or straight to
        // the server. The state stays CountDown and only the first 1,000 was credited.
        GameObject.Find("CollectBonusEntrance").GetComponent<CollectBonusEntrance>().Collect();
        Host.Run(1f);
        bool refused = false;
        AppData.Request("collect_bonus", new Hashtable { { "device_id", DeviceHelper.GetUniqueID() } }, answer => { }, error => refused = true);
        Play.Until(() => refused);

        Assert.Equal("CountDown", fsm.ActiveStateName);
        Assert.Equal(100000UL + 1000, AppData.User.coins);
    }
}
