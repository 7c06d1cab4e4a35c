/*
 * Swaps between two panels whenever the event manager reports whether collect bonus is enabled.
 * True shows CollectOnPanel and hides CollectOffPanel, false does the reverse, so exactly one of
 * them is active after each event.
 */
using UnityEngine;
using DG.Tweening;

public class SingleCollectBonusSwitcher : MonoBehaviour
{
    public GameObject CollectOnPanel;
    public GameObject CollectOffPanel;

    public SingleCollectBonusSwitcher()
    {

    }  

    void OnCollectBonusEnabled(bool flag)
    {

        if (flag)
        {
            CollectOnPanel.SetActive(true);
            CollectOffPanel.SetActive(false);
        }
        else
        {
            CollectOnPanel.SetActive(false);
            CollectOffPanel.SetActive(true);
        }

    }

    void Awake() 
    {
        DebugUtils.Assert(CollectOnPanel != null, "should have on panel!");
        DebugUtils.Assert(CollectOffPanel != null, "should have off panel!");
    }

    /// <summary>
    /// Subscribed only while enabled, so changes reported while this object is inactive are not
    /// reflected until a later event.
    /// </summary>
    void OnEnable()
    {
        Game.Instance.EventManager.OnCollectBonusEnabled += OnCollectBonusEnabled;
    }

    void OnDisable()
    {
        Game.Instance.EventManager.OnCollectBonusEnabled -= OnCollectBonusEnabled;
    }
}
