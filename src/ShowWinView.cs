/*
 * Runs the win-amount count-up after a spin as a series of tiers, with a PlayMaker state machine
 * on the same GameObject choosing each next step. StartRise records the starting amount and sends
 * STARTED, or STARTED_IN_FREE_END, which leads to RiseWinOnExitFree. Each Rise method animates
 * LastWinAmount to a target capped at the next bet-multiple threshold above that start, and its
 * completion callback sends either the next tier's event or FINISHED. Rise times grow with
 * Result.WinRatio. FinishWinAmontRise then holds the final amount for three seconds, closes the
 * big-win panel or free-spin window, and reports back to the slot machine and ResultView.
 */
using UnityEngine;
using NumberExtension;

public class ShowWinView : MonoBehaviour
{
    /// <summary>
    /// Seconds the final amount stays on screen after FinishWinAmontRise before
    /// OnShowLastWinStayCompleted runs.
    /// </summary>
    public const float SHOW_LAST_WIN_FINISH_STAY = 3f;
    public const float BASE_SHOW_WIN_TIME = 0.8f;
    public const float BASE_BIG_WIN_TIME = 2f;
    public const float BASE_MEGA_WIN_TIME = 2f;
    public const float BASE_SUPER_MEGA_WIN_TIME = 2f;
    public const float BASE_FREE_WIN_TIME = 2f;
    /// <summary>
    /// Tier thresholds as multiples of the bet. With a bet of 100, big starts at 400, mega at 2,000
    /// and super mega at 6,000. TotalLastWinRiseTime compares Result.WinRatio with these same
    /// numbers, and they cap the rise times.
    /// </summary>
    public const int BIG_WIN_RATIO = 4;
    public const int MEGA_WIN_RATIO = 20;
    public const int SUPER_MEGA_WIN_RATIO = 60;

    MultipleViewScaler _scaler;
    VecCameraFov _lineCamFovChanger;
    GameObject _winAmountParticle;
    PlayMakerFSM _fsm;
    LastWinAmount _lastWinAmount;
    ShowBigWinPanel _bigWinPanel;
    FreeSpinResultWindow _freeSpinResultWindow;
    WinAmountProgressBar _winAmountProgress;
    ResultView _resultView;

    /// <summary>
    /// Counter value when StartRise ran. Each tier's target is this plus a threshold, so an amount
    /// already on the counter, such as wins kept during free spins, does not count toward a tier.
    /// </summary>
    ulong _lastWinOnRiseStart;

    #region properties

    /// <summary>
    /// Found once by object name and then cached. The big-win panel shrinks and restores the
    /// machine through it.
    /// </summary>
    public MultipleViewScaler Scaler
    {
        get
        {
            if (_scaler == null)
            {
                GameObject multiViewObj = GameObject.Find("__multiViewScaler");
                DebugUtils.Assert(multiViewObj != null, "multiViewObj should exist");
                _scaler = multiViewObj.GetComponent<MultipleViewScaler>();
                DebugUtils.Assert(_scaler != null, "multiView should exist");
            }
            return _scaler;
        }
    }

    /// <summary>
    /// On first use this creates a new child GameObject carrying a VecCameraFov, instead of looking
    /// one up in the scene.
    /// </summary>
    public VecCameraFov LineFovChanger
    {
        get
        {
            if (_lineCamFovChanger == null)
            {
                GameObject lineCamObj = new GameObject("__lineCamFovChanger");
                lineCamObj.transform.SetParent(transform);
                _lineCamFovChanger = lineCamObj.AddComponent<VecCameraFov>();
                DebugUtils.Assert(_lineCamFovChanger != null, "multiView should exist");
            }
            return _lineCamFovChanger;
        }
    }

    /// <summary>
    /// Instantiated on first use under the LastWin object. Later code only toggles whether it is
    /// active.
    /// </summary>
    public GameObject WinAmountParticle
    {
        get
        {
            if (_winAmountParticle == null)
            {
                _winAmountParticle = Instantiate(Game.Instance.AssetManager.LoadPrefab("Prefab/light_wintable")) as GameObject;
                _winAmountParticle.transform.SetParent(LastWinAmount.transform);
                _winAmountParticle.transform.localScale = Vector3.one;
                _winAmountParticle.transform.localPosition = Vector3.zero;
            }
            return _winAmountParticle;
        }
    }

    /// <summary>
    /// Every tier transition is an event sent to this cached PlayMakerFSM.
    /// </summary>
    public PlayMakerFSM Fsm
    {
        get
        {
            if (_fsm == null)
            {
                _fsm = GetComponent<PlayMakerFSM>();
            }
            DebugUtils.Assert(_fsm != null, string.Empty);
            return _fsm;
        }
    }

    /// <summary>
    /// Result of the current spin. Targets, win type and rise times all read from it, so it must be
    /// set before any Rise method runs.
    /// </summary>
    public MachineBaseResult Result
    {
        get;
        set;
    }

    public ulong LastWin
    {
        get { return LastWinAmount.Value; }
        set { LastWinAmount.Value = value; }
    }

    public LastWinAmount LastWinAmount
    {
        get
        {
            if (_lastWinAmount == null)
            {
                GameObject _lastWinRiseObj = GameObject.Find("LastWin");
                DebugUtils.Assert(_lastWinRiseObj != null, "_lastWinRiseObj != null");
                _lastWinAmount = _lastWinRiseObj.GetComponent<LastWinAmount>();
                DebugUtils.Assert(_lastWinAmount != null, "_lastWinRise != null");
            }
            return _lastWinAmount;
        }
    }

    /// <summary>
    /// Built on first use from a prefab name taken from the machine scene's special values, placed
    /// under the dialog UI root and given this view as controller. The first RiseBigWin therefore
    /// creates it.
    /// </summary>
    public ShowBigWinPanel BigWinPanel
    {
        get
        {
            if (_bigWinPanel == null)
            {
                string prefabName = Game.Instance.SceneManager.MachineSceneSpecialValue("BigWinPanel");
                _bigWinPanel = ShowBigWinPanel.Create(prefabName, SceneHelper.DialogUIRoot);
                _bigWinPanel.Init(this);
                DebugUtils.Assert(_bigWinPanel != null, "_bigWinPanel == null");
            }
            return _bigWinPanel;
        }
    }

    FreeSpinResultWindow FreeSpinResultWindow
    {
        get
        {
            if (_freeSpinResultWindow == null)
            {
                _freeSpinResultWindow = FreeSpinResultWindow.Create();
                DebugUtils.Assert(_freeSpinResultWindow != null, "_freeSpinResultWindow == null");
            }
            return _freeSpinResultWindow;
        }
    }

    /// <summary>
    /// Thresholds in coins for the current bet, computed as BetAmount times the ratio, e.g. 100 ×
    /// 20 = 2,000 for mega.
    /// </summary>
    ulong BigWinAmount { get { return SlotMachine.Instance.BetAmount * BIG_WIN_RATIO.ToUlong(); } }
    ulong MegaWinAmount { get { return SlotMachine.Instance.BetAmount * MEGA_WIN_RATIO.ToUlong(); } }
    ulong SuperMegaWinAmount { get { return SlotMachine.Instance.BetAmount * SUPER_MEGA_WIN_RATIO.ToUlong(); } }

    WinAmountProgressBar WinAmountProgress
    {
        get
        {
            if (_winAmountProgress == null)
            {
                GameObject winAmountProgressBarObj = GameObject.Find("WinAmountProgressBar");
                DebugUtils.Assert(winAmountProgressBarObj != null, "WinAmountProgressBarObj != null");
                _winAmountProgress = winAmountProgressBarObj.GetComponent<WinAmountProgressBar>();
                DebugUtils.Assert(_winAmountProgress != null, "WinAmountProgressBar != null");
            }
            return _winAmountProgress;
        }
    }
    #endregion

    #region Unity

    #endregion

    #region Init

    /// <summary>
    /// The ResultView stored here has its state machine sent FINISHED when the whole sequence ends.
    /// </summary>
    public void Init(ResultView ResultView)
    {
        _resultView = ResultView;
    }

    #endregion

    #region show win step 1 

    /// <summary>
    /// Must run before the tier rises so that every target is measured from the right starting
    /// value.
    /// </summary>
    public void StartRise(bool inFree = false)
    {
        _lastWinOnRiseStart = LastWinAmount.Value;
        string eventName = inFree ? "STARTED_IN_FREE_END" : "STARTED";
        Fsm.SendEvent(eventName);
    }

    /// <summary>
    /// First tier: counts up to at most the big threshold above the start. With start 0, bet 100
    /// and LastWin 1,500, the target is min(1,500, 400) = 400 over NormalWinRiseTime.
    /// OnShowGeneralWinCompleted then decides whether the big tier follows.
    /// </summary>
    public void RiseGeneralWin()
    {
        SFXPlayLooper.Play(CurrentDigitUpdateSFX(), NormalWinRiseTime(), "digit_update_end");
        ulong target = MathHelper.Min(Result.LastWin, _lastWinOnRiseStart + BigWinAmount);
        LastWinAmount.Rise(NormalWinRiseTime(), target, OnShowGeneralWinCompleted);
        RiseWinAmountProgress(TotalLastWinRiseTime());
    }

    /// <summary>
    /// Path for leaving free spins: counts straight to Result.LastWin with no tier caps, stops the
    /// music and opens the free-spin result window. Its completion always sends FINISHED.
    /// </summary>
    public void RiseWinOnExitFree()
    {
        SFXPlayLooper.Play(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_free_end"), FreeWinAmountRiseTime(), "digit_update_end");
        WinAmountParticle.SetActive(true);
        LastWinAmount.Rise(FreeWinAmountRiseTime(), Result.LastWin, OnShowWinInFreeCompleted);
        Game.Instance.MusicController.Stop();
        FreeSpinResultWindow.Open();
        RiseWinAmountProgress(FreeWinAmountRiseTime());
    }
    #endregion

    #region show big win step 2

    /// <summary>
    /// Second tier: mutes the music, which OnShowLastWinStayCompleted restores, opens the panel and
    /// counts up to at most the mega threshold.
    /// </summary>
    public void RiseBigWin()
    {
        Game.Instance.MusicController.VolumeScale = 0f;
        Game.Instance.SFXController.PlayByName(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_bomb"));
        Game.Instance.SFXController.PlayByName("cheer");
        WinAmountParticle.SetActive(true);
        string postfix = string.Empty;
        // If the win goes beyond big, the fire sound is scheduled 2 s before this tier ends so it
        // leads into the next one. Only a win that stops at big gets the closing bigwin_end sound.
        // With WinRatio 20, BigWinRiseTime is 6.4 s, so the fire sound plays at 4.4 s.
        if (Result.WinType != WinAmountType.Big)
        {
            Invoke("PlayWinFireSFX", BigWinRiseTime() - 2f);
        }
        else
        {
            postfix = "bigwin_end";
        }
        SFXPlayLooper.Play(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_bigwin"), BigWinRiseTime(), postfix);
        // With start 0, bet 100 and LastWin 1,500, min(1,500, 2,000) gives the full 1,500 at this
        // tier.
        ulong target = MathHelper.Min(Result.LastWin, _lastWinOnRiseStart + MegaWinAmount);
        LastWinAmount.Rise(BigWinRiseTime(), target, OnShowBigWinCompleted);
        BigWinPanel.Open();
        BigWinPanel.ShowBigWin();
    }
    #endregion

    #region show mega win step 3

    /// <summary>
    /// Third tier: follows RiseBigWin's pattern with the super-mega threshold as the cap. The panel
    /// is already open, so only ShowMegaWin is called.
    /// </summary>
    public void RiseMegaWin()
    {
        Game.Instance.SFXController.PlayByName(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_bomb"));
        Game.Instance.SFXController.PlayByName("cheer");
        string postfix = string.Empty;
        if (Result.WinType != WinAmountType.Mega)
        {
            Invoke("PlayWinFireSFX", MegaWinRiseTime() - 2f);
        }
        else
        {
            postfix = "superbigwin_end";
        }
        SFXPlayLooper.Play(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_megawin"), MegaWinRiseTime(), postfix);
        ulong target = MathHelper.Min(Result.LastWin, _lastWinOnRiseStart + SuperMegaWinAmount);
        LastWinAmount.Rise(MegaWinRiseTime(), target, OnShowMegaWinCompleted);
        BigWinPanel.ShowMegaWin();
    }

    #endregion

    #region show super mega win step 4

    /// <summary>
    /// Last tier, with no cap: counts to Result.LastWin and ends on the supermegawin_end sound.
    /// </summary>
    public void RiseSuperMegaWin()
    {
        Game.Instance.SFXController.PlayByName(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_bomb"));
        Game.Instance.SFXController.PlayByName("cheer");
        SFXPlayLooper.Play(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_supermegawin"), SuperMegaWinRiseTime(), "supermegawin_end");
        LastWinAmount.Rise(SuperMegaWinRiseTime(), Result.LastWin, OnShowSuperMegaWinCompleted);
        BigWinPanel.ShowSuperMegaWin();
    }

    #endregion

    #region Reset

    /// <summary>
    /// Outside free spins the counter is cleared for the new spin. During free spins it is kept so
    /// the wins add up.
    /// </summary>
    public void ResetLastWin()
    {
        if (SlotMachine.Instance.IsInFree(null) == false)
        {
            LastWinAmount.Reset();
        }
    }
    #endregion

    #region After Show win

    /// <summary>
    /// Snaps the counter to the exact final win in case the animation stopped short, and offers the
    /// share button if the spin was recorded. The wrap-up is scheduled by method name after
    /// SHOW_LAST_WIN_FINISH_STAY seconds.
    /// </summary>
    public void FinishWinAmontRise()
    {
        LastWinAmount.Value = Result.LastWin;
        Debuger.Log("SlotMachine.Instance.Recorded " + SlotMachine.Instance.Recorded + " on FinishWinAmontRise");
        if (SlotMachine.Instance.Recorded)
        {
            BigWinPanel.ShowShareButton(true);
        }
        Invoke("OnShowLastWinStayCompleted", SHOW_LAST_WIN_FINISH_STAY);
    }
    #endregion

    #region win amount progress bar

    public void RiseWinAmountProgress(float time)
    {
    }

    public void StopWinAmountProgress()
    {
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Reached only through Invoke by its name string.
    /// </summary>
    void PlayWinFireSFX()
    {
        Game.Instance.SFXController.PlayByName(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_win_fire"));
    }
    /// <summary>
    /// Completion of RiseWinOnExitFree. Leaving free spins has no further tiers, so this always
    /// sends FINISHED.
    /// </summary>
    void OnShowWinInFreeCompleted()
    {
        SFXPlayLooper.Stop(CurrentDigitUpdateSFX());
        Fsm.SendEvent("FINISHED");
    }

    /// <summary>
    /// Result.IsBiggerWin alone decides whether the big tier follows or the sequence finishes.
    /// </summary>
    void OnShowGeneralWinCompleted()
    {
        string eventName = string.Empty;

        Debuger.Log("OnShowGeneralWinCompleted " + Result.WinType);

        // if is free result or just normal base result, transit directly
        // otherwise, it's base win result, we will show big win panel to congra the player
        if (Result.IsBiggerWin)
        {
            eventName = "BIGWIN_GOT";
        }
        else
        {
            eventName = "FINISHED";
        }
        Fsm.SendEvent(eventName);
        SFXPlayLooper.Stop(CurrentDigitUpdateSFX());
    }

    /// <summary>
    /// Both mega and super mega pass through the mega tier, so either one sends MEGAWIN_GOT. A win
    /// that stops at big finishes here.
    /// </summary>
    void OnShowBigWinCompleted()
    {
        string eventName = string.Empty;

        if (Result.WinType == WinAmountType.Mega || Result.WinType == WinAmountType.SuperMega)
        {
            eventName = "MEGAWIN_GOT";
        }
        else
        {
            eventName = "FINISHED";
        }
        Fsm.SendEvent(eventName);
        SFXPlayLooper.Stop(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_bigwin"));
    }

    /// <summary>
    /// Only a super mega win goes on to the last tier.
    /// </summary>
    void OnShowMegaWinCompleted()
    {
        string eventName = string.Empty;

        if (Result.WinType == WinAmountType.SuperMega)
        {
            eventName = "SUPER_MEGAWIN_GOT";
        }
        else
        {
            eventName = "FINISHED";
        }
        Fsm.SendEvent(eventName);
        SFXPlayLooper.Stop(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_megawin"));

    }

    void OnShowSuperMegaWinCompleted()
    {
        Fsm.SendEvent("FINISHED");
        SFXPlayLooper.Stop(Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_supermegawin"));
    }

    /// <summary>
    /// Wrap-up: finishes both state machines, restores the music volume, hides the win particle,
    /// closes whichever panel or window applies, then notifies the slot machine. BigWinPanel.Close
    /// returns early if the panel was never opened.
    /// </summary>
    void OnShowLastWinStayCompleted()
    {
        Fsm.SendEvent("FINISHED");
        _resultView.Fsm.SendEvent("FINISHED");
        Game.Instance.MusicController.VolumeScale = 1f;
        WinAmountParticle.SetActive(false);

        if (SlotMachine.Instance.BaseResult.IsBiggerWin)
        {
            BigWinPanel.Close();
        }
        if (SlotMachine.Instance.FreeResult.Exited)
        {
            FreeSpinResultWindow.Close();
        }
        Game.Instance.SlotMachine.ShowWinAmountRiseFinished();
    }

    /// <summary>
    /// Adds up the time of each tier this WinRatio reaches. For WinRatio 25: 2.8 + 6.4 + 3.0 = 12.2
    /// s.
    /// </summary>
    float TotalLastWinRiseTime()
    {
        float totalTime = NormalWinRiseTime();
        if (Result.WinRatio >= BIG_WIN_RATIO)
        {
            totalTime += BigWinRiseTime();
        }
        if (Result.WinRatio >= MEGA_WIN_RATIO)
        {
            totalTime += MegaWinRiseTime();
        }
        if (Result.WinRatio >= SUPER_MEGA_WIN_RATIO)
        {
            totalTime += SuperMegaWinRiseTime();
        }
        return totalTime;
    }


    /// <summary>
    /// 0.8 s plus 0.5 s per bet multiple, with the ratio capped at 4. WinRatio 2 gives 1.8 s, and
    /// any ratio of 4 or more gives 2.8 s.
    /// </summary>
    float NormalWinRiseTime()
    {
        float val = Mathf.Min(Result.WinRatio, BIG_WIN_RATIO);
        return BASE_SHOW_WIN_TIME + val * 0.5f;
    }

    /// <summary>
    /// 0.8 s plus 0.35 s per multiple above 4, with the ratio capped at 20. WinRatio 10 gives 2.9
    /// s, and 20 or more gives 6.4 s.
    /// </summary>
    float BigWinRiseTime()
    {
        float val = Mathf.Min(Result.WinRatio, MEGA_WIN_RATIO);
        return BASE_SHOW_WIN_TIME + (val - BIG_WIN_RATIO) * 0.35f;
    }

    /// <summary>
    /// 2 s plus 0.2 s per multiple above 20, with the ratio capped at 60. WinRatio 40 gives 6 s,
    /// and 60 or more gives 10 s.
    /// </summary>
    float MegaWinRiseTime()
    {
        float val = Mathf.Min(Result.WinRatio, SUPER_MEGA_WIN_RATIO);
        return BASE_MEGA_WIN_TIME + (val - MEGA_WIN_RATIO) * 0.2f;
    }

    /// <summary>
    /// Not capped: 2 s plus the excess over 60 raised to 0.45, so growth slows for huge wins.
    /// WinRatio 60 gives 2 s, and WinRatio 92 gives about 6.76 s.
    /// </summary>
    float SuperMegaWinRiseTime()
    {
        return BASE_SUPER_MEGA_WIN_TIME + Mathf.Pow(Result.WinRatio - SUPER_MEGA_WIN_RATIO, .45f);
    }

    /// <summary>
    /// 2 s plus WinRatio raised to 0.3. Ratio 0 gives 2 s, and ratio 100 gives about 5.98 s, since
    /// 100^0.3 ≈ 3.98.
    /// </summary>
    float FreeWinAmountRiseTime()
    {
        return BASE_FREE_WIN_TIME + Mathf.Pow(Result.WinRatio, 0.3f);
    }

    bool UseFreeSFX() { return Game.Instance.SlotMachine.IsInFreeAndNotEntered(); }

    /// <summary>
    /// Returns the free-spin digit sound while IsInFreeAndNotEntered holds, otherwise the normal
    /// one. Both names come from the machine scene's special values.
    /// </summary>
    string CurrentDigitUpdateSFX()
    {
        if (UseFreeSFX())
            return Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_free_digit_update");
        return Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_digit_update");
    }

    string CurrentDigitUpdateEndSFX()
    {
        if (UseFreeSFX())
            return "free_digit_update_end";
        return "digit_update_end";
    }
    #endregion
}
