using UnityEngine;
using UnityEngine.UI;
using NumberExtension;

/// <summary>
/// The player's coins, level and exp bar in the machine scene. PlayMaker drives it after each
/// round: the change is shown (the exp rises or the level goes up), then it waits for the last win
/// to finish and shows the user's values again.
/// </summary>
[RequireComponent(typeof(PlayMakerFSM))]
public class UserStatusView : MonoBehaviour
{
    public const float EXP_RISE_TIME = 0.5f;
    public const float LEVEL_UP_STAY = 1.5f;

    public Text CoinsText;
    public Text LevelText;
    public Slider ExpBar;

    UserStatus _status = new UserStatus();
    PlayMakerFSM _fsm;
    int _levelShown;
    float _expFrom;
    float _expTo;
    float _expRiseTime = -1f;
    bool _lastWinFinished;
    bool _waitingLastWin;

    public PlayMakerFSM Fsm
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

    public ulong Coins
    {
        set { CoinsText.text = value.ToThousandFormatString(); }
    }

    #region interface for PlayMaker

    /// <summary>
    /// The round's answer is in: the coins shown are the balance before its win.
    /// </summary>
    public void StartShowUserChange()
    {
        _lastWinFinished = false;
        Coins = _status.Coins - SlotMachine.Instance.BaseResult.WinAmount;
        Fsm.SendEvent(MachineFSMEvents.FINISHED);
    }

    public void RiseExpOrLevelUp()
    {
        if (_status.Level > _levelShown)
        {
            Fsm.SendEvent("LEVEL_UP");
            return;
        }
        _expFrom = ExpBar.value;
        _expTo = ExpRate();
        _expRiseTime = 0;
    }

    public void ShowLevelUp()
    {
        ShowLevel();
        Game.Instance.SFXController.PlayByName("level_up");
        Invoke("FinishLevelUp", LEVEL_UP_STAY);
    }

    public void WaitLastWinFinish()
    {
        _waitingLastWin = true;
        if (_lastWinFinished)
        {
            FinishWaiting();
        }
    }

    public void ResetState()
    {
        Coins = _status.Coins;
        ShowLevel();
        Fsm.SendEvent(MachineFSMEvents.FINISHED);
    }

    #endregion

    /// <summary>
    /// The machine has shown the round's win or lose.
    /// </summary>
    public void LastWinFinished()
    {
        _lastWinFinished = true;
        if (_waitingLastWin)
        {
            FinishWaiting();
        }
    }

    float ExpRate()
    {
        return (float)_status.Exp / _status.MaxExp;
    }

    void ShowLevel()
    {
        _levelShown = _status.Level;
        LevelText.text = _levelShown.ToString();
        ExpBar.value = ExpRate();
    }

    void FinishLevelUp()
    {
        Fsm.SendEvent(MachineFSMEvents.FINISHED);
    }

    void FinishWaiting()
    {
        _waitingLastWin = false;
        Fsm.SendEvent(MachineFSMEvents.FINISHED);
    }

    void Update()
    {
        if (_expRiseTime < 0)
        {
            return;
        }
        _expRiseTime += Time.deltaTime;
        ExpBar.value = Mathf.Lerp(_expFrom, _expTo, _expRiseTime / EXP_RISE_TIME);
        if (_expRiseTime >= EXP_RISE_TIME)
        {
            _expRiseTime = -1f;
            Fsm.SendEvent(MachineFSMEvents.EXP_RISE_FINISHED);
        }
    }

    /// <summary>
    /// A collected bonus is booked at once: the coins shown are the user's again.
    /// </summary>
    void OnCollectBonusSucceed()
    {
        Coins = _status.Coins;
    }

    void OnEnable()
    {
        Game.Instance.EventManager.OnCollectBonusSucceed += OnCollectBonusSucceed;
    }

    void OnDisable()
    {
        Game.Instance.EventManager.OnCollectBonusSucceed -= OnCollectBonusSucceed;
    }

    void Start()
    {
        Coins = _status.Coins;
        ShowLevel();
    }
}
