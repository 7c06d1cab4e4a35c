using System.Collections;

/// <summary>
/// A machine of a main board and an extra board: its results read both boards, its free multiple
/// shows while free spins are played, and a result's wild bonus reels are shown by its wild bonus
/// view before the result.
/// </summary>
public class ColossalSlotMachine : SlotMachine
{
    public ColossalWildBonusView WildBonusView;

    bool _wildBonusViewInited;

    ColossalResultView ColossalResultView
    {
        get { return ResultView as ColossalResultView; }
    }

    public void CheckFeatures()
    {
        bool triggered = (BaseResult as ColossalBaseResult).HasWildBonus;
        Fsm.SendEvent(triggered ? MachineFSMEvents.FEATURE_TRIGGERED : MachineFSMEvents.NO_FEATURE_TRIGGERED);
    }

    /// <summary>
    /// The view's masks and projectors stand where the reels do, under the board.
    /// </summary>
    public void ShowWildBonus()
    {
        if (!_wildBonusViewInited)
        {
            _wildBonusViewInited = true;
            WildBonusView.Init(this, new Hashtable()
            {
                { "spec", Spec },
                { "mainParent", Board.Trans },
                { "extraParent", Board.Trans },
                { "positions", Board.ReelLocalPositions() }
            });
        }
        WildBonusView.StartShow((BaseResult as ColossalBaseResult).WildBonus);
    }

    public override void ExitFree()
    {
        base.ExitFree();
        ColossalResultView.HideFreeMulti();
    }

    protected override MachineBaseResult BaseResultByData(Hashtable data)
    {
        return new ColossalBaseResult(data, Spec);
    }

    protected override void ParseResult(Hashtable data)
    {
        base.ParseResult(data);
        ResultView.FreeResult = new ColossalFreeResult(data);
        ResultView.BonusResult = new ColossalBonusResult(data);
    }

    void ShowFreeMulti()
    {
        ColossalResultView.ShowFreeMulti();
    }

    void OnEnable()
    {
        OnFreeSpinStarted += ShowFreeMulti;
    }

    void OnDisable()
    {
        OnFreeSpinStarted -= ShowFreeMulti;
    }
}
