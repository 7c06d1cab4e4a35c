using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The slot machine of a machine scene. Its PlayMaker graph calls the public methods below; it
/// bets through the game server, hands the answer to the board and the result view, and keeps the
/// user status view in step with the win shown.
/// </summary>
[RequireComponent(typeof(PlayMakerFSM))]
public class SlotMachine : MonoBehaviour
{
    public static SlotMachine Instance;

    public static Action OnSpinStarted = delegate {};
    public static Action OnShowResultStarted = delegate {};
    public static Action OnFreeSpinStarted = delegate {};
    public static Action OnMoreFreeSpinStarted = delegate {};
    public static Action OnBonusGameStarted = delegate {};
    public static Action OnBonusGameExited = delegate {};
    public static Action<ulong> OnLastWinRising = delegate {};

    /// <summary>
    /// The machine's name, as the scene config names it.
    /// </summary>
    public string MachineName;

    /// <summary>
    /// The camera that shows the reels.
    /// </summary>
    public Camera GameCamera;

    /// <summary>
    /// The bet of one line; a spin bets it on every line of the spec.
    /// </summary>
    public ulong BetUnit = 1;

    public ResultView ResultView;
    public UserStatusView UserStatusView;

    ReelBoard _board;
    PlayMakerFSM _fsm;
    Hashtable _debugTable;
    bool _freeExited;

    public string Name
    {
        get { return MachineName; }
    }

    public MachineSpec Spec { get; protected set; }

    public ReelBoard Board
    {
        get
        {
            if (_board == null)
            {
                _board = GetComponent<ReelBoard>();
            }
            return _board;
        }
    }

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

    public MachineBaseResult BaseResult
    {
        get { return ResultView.BaseResult; }
    }

    public MachineFreeResult FreeResult
    {
        get { return ResultView.FreeResult; }
    }

    public ulong BetAmount
    {
        get { return BetUnit * (ulong)Spec.LineSpecs.Count; }
    }

    /// <summary>
    /// The round is being recorded: the server asked for it and the recorder is on.
    /// </summary>
    public bool Recorded { get; private set; }

    #region interface for PlayMaker

    public void Initialize()
    {
        SetSpec();
        Board.ReelDatas = DefaultReelData;
        Board.Init(this);
        Instance = this;
        Game.Instance.SlotMachine = this;
        ResultView.Init(this);
        Game.Instance.EventManager.AfterSlotMachineInstanceSet();
    }

    /// <summary>
    /// Bets and spins; with fewer coins than the bet (and no free spin) nothing is bet and the
    /// graph goes back to wait.
    /// </summary>
    public void Spin()
    {
        if (!IsInFree(null) && AppData.User.coins < BetAmount)
        {
            _debugTable = null;
            Game.Instance.EventManager.OnCoinNotEnough();
            Fsm.SendEvent(MachineFSMEvents.FINISHED);
            return;
        }

        ResultView.StopShowPerLineAndWinSymbol();
        ResultView.ResetLastWin();
        OnSpinStarted();
        Board.Spin();

        Hashtable param = new Hashtable()
        {
            { "device_id", DeviceHelper.GetUniqueID() },
            { "machine", Name },
            { "bet", BetAmount }
        };
        if (_debugTable != null)
        {
            param["debug"] = _debugTable;
            _debugTable = null;
        }
        AppData.Request("spin", param, OnSpinAnswered, error => Debuger.LogError("spin failed: " + error));
    }

    public void Stop()
    {
        Board.Stop();
    }

    public void StopDirectly()
    {
        Board.StopDirectly();
    }

    public void AutoFinishStopState()
    {
        if (Board.HasReelsAllStopped())
        {
            Fsm.SendEvent(MachineFSMEvents.STOP_FINISHED);
        }
    }

    public void PrepareNextSpin()
    {
        Fsm.SendEvent(MachineFSMEvents.FINISHED);
    }

    /// <summary>
    /// Free spins the server kept for this machine are carried into play: the result view shows
    /// them, and the next spins are free.
    /// </summary>
    public void SetRemainFreeSpinOnStart()
    {
        int remain = AppData.Machines.FindByName(Name).FreeSpins;
        ResultView.FreeSpinsOnStart = remain;
        if (remain == 0)
        {
            Fsm.SendEvent(MachineFSMEvents.FINISHED);
            return;
        }
        ResultView.FreeResult = new MachineFreeResult(new Hashtable()
        {
            { "free", new Hashtable() { { "remain", remain }, { "new", remain } } },
            { "tags", new ArrayList() }
        });
        ResultView.SendEventToFsm(MachineFSMEvents.FREE_REMAINS_ON_START);
        Fsm.SendEvent(MachineFSMEvents.FREE_REMAINS_ON_START);
    }

    #endregion

    #region interface for the board and the views

    /// <summary>
    /// A reel has stopped: its waiting frame goes, and the next reel's shows when it waits for a
    /// scatter.
    /// </summary>
    public void ReelSpinFinished(int reelID)
    {
        ResultView.StopReelRect(reelID);
        if (reelID + 1 < Spec.ReelCount && Board.DelayReelForWaitScatter(reelID + 1))
        {
            ResultView.PlayReelRectParticle(reelID + 1);
        }
    }

    public bool HasScatterInReel(int reelID)
    {
        return FreeResult.Scatters.Exists(pos => pos.Reel == reelID);
    }

    public bool IsInFree(MachineFreeResult freeResult)
    {
        if (freeResult == null)
        {
            freeResult = FreeResult;
        }
        return freeResult != null && freeResult.IsFree;
    }

    /// <summary>
    /// A free spin, not the spin that won the free spins.
    /// </summary>
    public bool IsInFreeAndNotEntered()
    {
        return IsInFree(null) && !FreeResult.Entered;
    }

    public void SendFinishShowResultEvent()
    {
        Fsm.SendEvent(MachineFSMEvents.SHOW_RESULT_FINISHED);
    }

    public void ShowLoseStarted()
    {
        FinishShowWinOrLose();
    }

    public void ShowWinAmountRiseFinished()
    {
        AfterShowLastWinFinished();
        FinishShowWinOrLose();
    }

    /// <summary>
    /// The last free spin's win has been shown: the total won in the free spins rises next, or,
    /// with nothing won, the round ends.
    /// </summary>
    public virtual void ExitFree()
    {
        _freeExited = true;
        if (BaseResult.LastWin == 0)
        {
            SendFinishShowResultEvent();
        }
    }

    /// <summary>
    /// The big win panel shows the last win as it rises.
    /// </summary>
    public void SyncLastWinAndBigLastWin()
    {
        OnLastWinRising(ResultView.LastWin);
    }

    /// <summary>
    /// The coins shown rise with the last win, from the balance before this round's win.
    /// </summary>
    public void SyncLastWinAndUserCoins()
    {
        UserStatusView.Coins = AppData.User.coins - BaseResult.WinAmount + MathHelper.Min(ResultView.LastWinRised, BaseResult.WinAmount);
    }

    /// <summary>
    /// Spins with the given entries merged over the server's answer.
    /// </summary>
    public void DebugSpin(Hashtable additional)
    {
        _debugTable = additional;
        Fsm.SendEvent(MachineFSMEvents.SPIN_STARTED);
    }

    public virtual void OnLineStartShow()
    {
    }

    #endregion

    #region for machines to override

    protected virtual MachineBaseResult BaseResultByData(Hashtable data)
    {
        return new MachineBaseResult(data, Spec);
    }

    protected virtual void ParseResult(Hashtable data)
    {
        ResultView.BaseResult = BaseResultByData(data);
        ResultView.FreeResult = new MachineFreeResult(data);
        ResultView.BonusResult = new MachineBonusResult(data);
    }

    protected virtual List<List<string>> DefaultReelData
    {
        get { return new List<List<string>>(); }
    }

    protected virtual void SetSpec()
    {
        Spec = new MachineSpec();
    }

    protected virtual void AfterShowLastWinFinished()
    {
    }

    #endregion

    void OnSpinAnswered(Hashtable data)
    {
        _freeExited = false;
        ParseResult(data);
        AppData.User.Fill(data);
        Recorded = BaseResult.ShouldRecord && Singleton<VideoRecorder>.Instance.On;
        if (Recorded)
        {
            Singleton<VideoRecorder>.Instance.StartRecording();
        }
        Board.ReelDatas = BaseResult.ReelDatas;
        Board.FirstPendReelID = BaseResult.FirstPendReelID;
        Fsm.SendEvent(MachineFSMEvents.RESULT_RECEIVED);
    }

    /// <summary>
    /// The win or the lose of the round has been shown: free spins won are shown next, or the
    /// free spins end, or the round does.
    /// </summary>
    void FinishShowWinOrLose()
    {
        UserStatusView.LastWinFinished();
        if (FreeResult.Entered || FreeResult.MoreFree)
        {
            ResultView.SendEventToFsm(MachineFSMEvents.FREE_GOT);
            return;
        }
        if (FreeResult.Exited && !_freeExited)
        {
            ResultView.SendEventToFsm(MachineFSMEvents.FREE_EXIT);
            return;
        }
        ResultView.SendEventToFsm(MachineFSMEvents.SHOW_RESULT_FINISHED);
        SendFinishShowResultEvent();
    }

    void StartResultView()
    {
        ResultView.SendEventToFsm(MachineFSMEvents.STARTED);
    }

    void Awake()
    {
        Instance = this;
        OnShowResultStarted += StartResultView;
    }

    /// <summary>
    /// The machine's scene is in, with its bundles loaded by the loading scene.
    /// </summary>
    void Start()
    {
        Fsm.SendEvent(MachineFSMEvents.LOAD_FINISHED);
    }

    void OnDestroy()
    {
        OnShowResultStarted -= StartResultView;
    }
}
