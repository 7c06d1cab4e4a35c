/*
 * Extension helpers for a spin result decoded into Hashtable and ArrayList values. They check tags
 * against the result's "tags" list, turn a nested symbol view into rows of strings, keep only the
 * win lines named in a line spec, and turn [reel, row] pairs into SymbolPos values. Each method
 * works only on its arguments and shares no state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NumberExtension;

namespace BetResultParseExtension
{
    public static class ResultExtension
    {
        public static bool ContainsTag(this Hashtable result, string tag)
        {
            // Needs a "tags" entry holding an ArrayList; otherwise the cast yields null and
            // Contains throws.
            var list = result["tags"] as ArrayList;
            return list.Contains(tag);
        }

        public static bool ContainsAnyTags(this Hashtable result, List<string> tagList)
        {
            var list = result["tags"] as ArrayList;
            // Returns true on the first tag found, so an empty tagList gives false.
            foreach (var tag in tagList)
            {
                if (list.Contains(tag)) return true;
            }

            return false;
        }

        public static bool ContainsAllTags(this Hashtable result, List<string> tagList)
        {
            var list = result["tags"] as ArrayList;
            foreach (var tag in tagList)
            {
                // Fails on the first missing tag, so an empty tagList gives true.
                if (!list.Contains(tag)) return false;
            }

            return true;
        }

        public static List<List<string>> ParseView(this ArrayList view)
        {
            var ret = new List<List<string>>();

            foreach (var reelItem in view)
            {
                var row = new List<string>();
                var list = reelItem as ArrayList;
                // Each outer item must be an ArrayList, and the foreach casts every element to
                // string, throwing on any other type.
                foreach (string symbol in list)
                {
                    row.Add(symbol);
                }
                ret.Add(row);
            }
            
            return ret;
        }

        /// <summary>
        /// 计算中奖线
        /// </summary>
        /// <param name="lines">中奖线</param>
        /// <param name="lineSpec">类似 line:0 此种结果 </param>
        public static Dictionary<int, int> ParseWinLines(this Hashtable lines, Dictionary<int, Hashtable> lineSpec)
        {
            var ret = new Dictionary<int, int>();
            var winLines = new Dictionary <int, int>();
            foreach (DictionaryEntry item in lines)
            {
                // Keys and counts are converted with ToInt, so two keys that map to the same int
                // make Add throw.
                ret.Add(item.Key.ToInt(), item.Value.ToInt());
            }
            foreach(var spec in lineSpec)
            {
                // Only lines whose id is also a key of lineSpec are kept, in lineSpec order: lines
                // {0:50, 3:20} with spec keys {0, 1, 2} give {0:50}.
                if (ret.ContainsKey(spec.Key))
                {
                    winLines.Add(spec.Key, ret[spec.Key]);
                }
            }
            
            return winLines;
        }

        public static List<SymbolPos> ParseSymbolPoses(this ArrayList symbolPosData)
        {
            var ret = new List<SymbolPos>();
            foreach (var symbolPos in symbolPosData)
            {
                // Element 0 of each pair is the reel and element 1 the row.
                int reel = (symbolPos as ArrayList)[0].ToInt();
                int row = (symbolPos as ArrayList)[1].ToInt();
                ret.Add(new SymbolPos(reel, row));
            }
            return ret;
        }
    }
}
