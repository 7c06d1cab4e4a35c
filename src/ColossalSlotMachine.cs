using System.Collections;

/// <summary>
/// A machine of a main board and an extra board: its results read both boards.
/// </summary>
public class ColossalSlotMachine : SlotMachine
{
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
}
