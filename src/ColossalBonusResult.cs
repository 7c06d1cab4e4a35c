/*
 * Collects bonus symbol positions for the colossal machine from the "bonus" data. Main-board
 * positions come first, then extra-board positions converted with ToExtraSymbolPos using
 * MainReelCount. Returns an empty list when there is no bonus data.
 */
using BetResultParseExtension;
using ColossalBetResultParseExtension;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ColossalBonusResult : MachineBonusResult
{
    public ColossalBonusResult(Hashtable data) : base(data)
    { }

    public override List<SymbolPos> Bonuses
    {
        get
        {
            List<SymbolPos> bps = new List<SymbolPos>();

            if (!_data.Contains("bonus")) return bps;

            List<SymbolPos> mains = ((_data["bonus"] as Hashtable)["main"] as ArrayList).ParseSymbolPoses();
            List<SymbolPos> extras = ((_data["bonus"] as Hashtable)["extra"] as ArrayList).ParseSymbolPoses();

            bps.AddRange(mains);
            bps.AddRange((from s in extras select s.ToExtraSymbolPos(ColossalMachineSpec.MainReelCount)));

            return bps;
        }
    }
}
