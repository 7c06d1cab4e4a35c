/*
 * Shows or hides the collect-bonus panel root in response to event manager notifications. While
 * enabled, it listens for remain-time changes, hide checks and running out of coins. A remain time
 * at or under the threshold, or a coin shortage, activates the PanelRoot child and reports the
 * change. The hide check sets the root's state from the same threshold without reporting it.
 */
using UnityEngine;
using DG.Tweening;



[RequireComponent(typeof(CollectBonusEntrance))]
public class SingleCollectBonusEntranceShower : MonoBehaviour
{
    /// <summary>
    /// Value in seconds: 30 * 60 = 1800, so a remain time of 1800 shows the panel and 1801 does
    /// not.
    /// </summary>
    const int SHOW_ENTRANCE_REMAIN_SECONDS = 30 * 60;//30 mins;

    private CollectBonusEntrance _entrance;

    private GameObject _rootObj;

    public SingleCollectBonusEntranceShower()
    {

    }

    private void ActiveEntranceRoot(bool flag)
    {
        _rootObj.SetActive(flag);
        Game.Instance.EventManager.OnCollectBonusEntranceActiveChanged(flag);
    }

    private void KeepCollectRemainOrNot(int value)
    {
        _rootObj.SetActive(value <= SHOW_ENTRANCE_REMAIN_SECONDS);
    }

    void OnColletRemainTimeChanged(int value)
    {
        // Only a hidden root is activated, so the event manager hears once per hide-to-show change
        // rather than on every remain-time update.
        if (value <= SHOW_ENTRANCE_REMAIN_SECONDS && _rootObj.activeSelf == false)
        {
            ActiveEntranceRoot(true);
        }
    }

    void OnCoinNotEnough()
    {
        ActiveEntranceRoot(true);
    }

    void Awake()
    {
        _entrance = GetComponent<CollectBonusEntrance>();
        _rootObj = transform.FindChild("PanelRoot").gameObject;
        DebugUtils.Assert(_rootObj != null, "collect bonus panel root should exist!");
    }

    void Start()
    {

    }

    void OnEnable()
    {
        Game.Instance.EventManager.OnCollectBonusRemainTimeChanged += OnColletRemainTimeChanged;
        Game.Instance.EventManager.OnCollectBonusRemainTimeHideChecked += KeepCollectRemainOrNot;
        Game.Instance.EventManager.OnCoinNotEnough += OnCoinNotEnough;
    }

    void OnDisable()
    {
        Game.Instance.EventManager.OnCollectBonusRemainTimeChanged -= OnColletRemainTimeChanged;
        Game.Instance.EventManager.OnCollectBonusRemainTimeHideChecked -= KeepCollectRemainOrNot;
        Game.Instance.EventManager.OnCoinNotEnough -= OnCoinNotEnough;
    }


    // Update is called once per frame
    void Update()
    {

    }
}
