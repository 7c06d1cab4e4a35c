/*
 * Pops up a floating credit amount each time a collect-bonus result arrives. The child Text shows
 * the amount plus the localized credit word and starts at y 17. It then moves to y 42 over 2
 * seconds and fades in over 0.2 seconds. After 1.5 seconds it fades out over 0.5, so the fade ends
 * when the move does, and the move's completion hides the tip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SingleCollectBonusTips : MonoBehaviour
{
    private Text _tip;

    private float _startY = 17;
    private float _endY = 42;

    public SingleCollectBonusTips()
    {

    }    

    void OnCollectBonusResultReceived(int result)
    {
		Debuger.Log("OnCollectBonusResultReceived");
        _tip.text = string.Format("{0} {1}", result, Singleton<LocalizationManager>.Instance.GetTextValue("Text.Credit"));
        _tip.gameObject.SetActive(true);
        Vector3 pos = _tip.gameObject.transform.localPosition;

        _tip.transform.localPosition = new Vector3(pos.x, _startY, pos.z);
        // A new result takes over the tip from the one before, with its move and its fade-out.
        _tip.transform.DOKill();
        CancelInvoke("StartFadeOut");
        _tip.transform.DOLocalMoveY(_endY, 2).SetEase(Ease.InOutSine).OnComplete(OnShowCollectBonusResultFinished);
        _tip.CrossFadeAlpha(1, 0.2f, false);

        Invoke("StartFadeOut", 1.5f);
    }

    void StartFadeOut()
    {
        _tip.CrossFadeAlpha(0, 0.5f, false);
    }

    void OnShowCollectBonusResultFinished()
    {
        _tip.gameObject.SetActive(false);
    }

    void Start()
    {
        _tip = GetComponentInChildren<Text>();
        DebugUtils.Assert(_tip != null, "collect bonus tip should exist!");
        // The tip starts hidden and appears only when a result event arrives.
        _tip.gameObject.SetActive(false);
    }

    void OnEnable()
    {
        Game.Instance.EventManager.OnCollectBonusResultReceived += OnCollectBonusResultReceived;
    }

    void OnDisable()
    {
        Game.Instance.EventManager.OnCollectBonusResultReceived -= OnCollectBonusResultReceived;
    }

}
