using System.Collections;
using UnityEngine;
using NumberExtension;

/// <summary>
/// The timed collect bonus: the time left to the next collect comes from the game server and is
/// counted down here second by second. With none left the player may collect, and the server books
/// the coins. Its PlayMaker graph hears how the countdown stands.
/// </summary>
[RequireComponent(typeof(PlayMakerFSM))]
public class CollectBonusEntrance : MonoBehaviour
{
    /// <summary>
    /// Seconds left to the next collect; -1 while the server has not said.
    /// </summary>
    int _remainSeconds = -1;
    float _secondElapsed;
    PlayMakerFSM _fsm;

    PlayMakerFSM Fsm
    {
        get
        {
            if (_fsm == null)
            {
                _fsm = GetComponent<PlayMakerFSM>();
            }
            return _fsm;
        }
    }

    public void SyncTimeAndRefresh()
    {
        _remainSeconds = -1;
        AppData.Request("collect_bonus_time", DeviceParam(), answer => Refresh(answer["remain"].ToInt()), error => Debuger.LogError("collect bonus time failed: " + error));
    }

    /// <summary>
    /// The player collects; nothing is asked while time is left.
    /// </summary>
    public void Collect()
    {
        if (_remainSeconds != 0)
        {
            return;
        }
        AppData.Request("collect_bonus", DeviceParam(), OnCollected, error => Debuger.LogError("collect bonus failed: " + error));
    }

    Hashtable DeviceParam()
    {
        return new Hashtable() { { "device_id", DeviceHelper.GetUniqueID() } };
    }

    void OnCollected(Hashtable answer)
    {
        AppData.User.Fill(answer);
        Game.Instance.EventManager.OnCollectBonusResultReceived(answer["coins"].ToInt());
        Fsm.SendEvent(CollectBonusFsmEvents.COLLECT_SUCCEED);
    }

    void Refresh(int remainSeconds)
    {
        _remainSeconds = remainSeconds;
        _secondElapsed = 0;
        Game.Instance.EventManager.OnCollectBonusEnabled(remainSeconds == 0);
        Game.Instance.EventManager.OnCollectBonusRemainTimeChanged(remainSeconds);
        Game.Instance.EventManager.OnCollectBonusRemainTimeHideChecked(remainSeconds);
        Fsm.SendEvent(remainSeconds > 0 ? CollectBonusFsmEvents.TIME_LEFT : CollectBonusFsmEvents.NO_TIME_LEFT);
    }

    void Update()
    {
        if (_remainSeconds <= 0)
        {
            return;
        }
        _secondElapsed += Time.deltaTime;
        if (_secondElapsed < 1f)
        {
            return;
        }
        _secondElapsed -= 1f;
        _remainSeconds--;
        Game.Instance.EventManager.OnCollectBonusRemainTimeChanged(_remainSeconds);
        if (_remainSeconds == 0)
        {
            Game.Instance.EventManager.OnCollectBonusEnabled(true);
            Fsm.SendEvent(CollectBonusFsmEvents.COUNT_DOWN_FINISHED);
        }
    }
}
