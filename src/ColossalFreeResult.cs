/*
 * Collects scatter symbol positions for the colossal machine from the "is_scatter" data.
 * Main-board positions come first, then extra-board positions converted with ToExtraSymbolPos
 * using MainReelCount. Returns an empty list when the key is absent.
 */
using BetResultParseExtension;
using ColossalBetResultParseExtension;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ColossalFreeResult : MachineFreeResult
{
    public ColossalFreeResult(Hashtable data)
        : base(data)
    { }

    public override List<SymbolPos> Scatters
    {
        get
        {
            List<SymbolPos> sss = new List<SymbolPos>();
            if (!_data.Contains("is_scatter")) return sss;

            List<SymbolPos> mains = ((_data["is_scatter"] as Hashtable)["main"] as ArrayList).ParseSymbolPoses();
            List<SymbolPos> extras = ((_data["is_scatter"] as Hashtable)["extra"] as ArrayList).ParseSymbolPoses();

            sss.AddRange(mains);
            sss.AddRange((from s in extras select s.ToExtraSymbolPos(ColossalMachineSpec.MainReelCount)));

            return sss;
        }
    }
}
