using System.Collections;

/// <summary>
/// A machine of a main board and an extra board: its results read both boards, and its free
/// multiple shows while free spins are played.
/// </summary>
public class ColossalSlotMachine : SlotMachine
{
    ColossalResultView ColossalResultView
    {
        get { return ResultView as ColossalResultView; }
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
