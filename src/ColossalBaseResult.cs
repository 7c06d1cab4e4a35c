/*
 * Parses one spin's server data for the colossal machine, which has a main board and an extra
 * board. Reel views and win lines are read from the "main" and "extra" parts of the data and
 * merged into single collections, with extra entries placed after main ones. Reel symbol names get
 * a board tag, and extra line IDs are shifted past the main lines. It also exposes the extra bonus
 * multiplier and the wild bonus values as integers.
 */
using BetResultParseExtension;
using NumberExtension;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ColossalBaseResult : MachineBaseResult
{
    public ColossalBaseResult(Hashtable data, MachineSpec spec) : base(data, spec)
    { }

    public override string Prefix
    {
        get { return "colo"; }
    }

    public override List<List<string>> ReelDatas
    {
        get
        {
            List<List<string>> datas = new List<List<string>>();

            // With no "view" key the result is an empty list, not an exception.
            if (!_data.ContainsKey("view")) return datas;

            List<List<string>> mains = ((_data["view"] as Hashtable)["main"] as ArrayList).ParseView();
            List<List<string>> extras = ((_data["view"] as Hashtable)["extra"] as ArrayList).ParseView();
            
            // Each symbol becomes prefix, board and name, so "a1_1" on the main board becomes
            // "colo-main-a1_1". Main reels are added first, so extra reels follow them in the
            // combined list.
            datas.AddRange(from l in mains select new List<string>(from s in l select (Prefix + "-main-" + s)));
            datas.AddRange(from l in extras select new List<string>(from s in l select (Prefix + "-extra-" + s)));
            
            return datas;
        }
    }

    public override Dictionary<int, int> WinLines
    {
        get
        {
            Dictionary<int, int> wins = new Dictionary<int,int>();

            Dictionary<int, int> mains = ((_data["win_lines"] as Hashtable)["main"] as Hashtable).
                              ParseWinLines(_spec.SortedLineSpecs);

            // fill extra in json data
            Hashtable extraTable = (_data["win_lines"] as Hashtable)["extra"] as Hashtable;
            Hashtable extraData = new Hashtable();
            foreach (DictionaryEntry d in extraTable)
            {
                extraData.Add(d.Key.ToInt() + ColossalMachineSpec.MainLineCount, d.Value);
            }
            Dictionary<int, int> extras = extraData.
                              ParseWinLines(_spec.SortedLineSpecs);

            foreach (KeyValuePair<int, int> kvp in mains)
            {
                wins.Add(kvp.Key, kvp.Value);
            }

            foreach (KeyValuePair<int, int> kvp in extras)
            {
                wins.Add(kvp.Key, kvp.Value);
            }
            return wins;
        }
    }

    public int ExtraBonus
    {
        get
        {
            // Defaults to 1 when the key is missing or its value is null, since a Hashtable
            // indexer returns null for a missing key.
            return (_data["extra_bonus"] == null) ? 1 : int.Parse(_data["extra_bonus"].ToString());
        }
    }

    public bool HasWildBonus
    {
        get { return WildBonus.Count > 0; }
    }

    public List<int> WildBonus
    {
        get
        {
            List<int> wbs = new List<int>();
            // Returns an empty list when the key is absent, which makes HasWildBonus false.
            if (!_data.Contains("wild_bonus")) return wbs;
            ArrayList wb = _data["wild_bonus"] as ArrayList;

            foreach(object v in wb)
            {
                wbs.Add(v.ToInt());
            }
            return wbs;
        }
    }
}
