/*
 * Wraps one spin result, a Hashtable from the server, together with the machine's MachineSpec, and
 * exposes typed views of it. Each property reads `_data` again on every access, and nothing is
 * cached. ReelDatas turns the "view" entry into per-column symbol name lists through ParseView and
 * puts Prefix in front of every name. The win properties build on each other: IsWin follows from
 * WinAmount, and IsBiggerWin follows from WinType.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using LitJsonExtension;
using BetResultParseExtension;

using NumberExtension;

//机器结果规范，与specs配合，使用结果中的机器信息反向解析结果，以及与特定机器相关的一些额外操作
public class MachineBaseResult {

    /// <summary>
    /// Stores both references as given and does no checking; every property below reads from them
    /// later.
    /// </summary>
    public MachineBaseResult(Hashtable data, MachineSpec spec) {
        _data = data;
        _spec = spec;
    }


    protected Hashtable _data;
    //机器留有一份spec，便于操作
    protected MachineSpec _spec;



    //----------------结果数据解析------------------------


    //高低压机器类型	前面加下划线
    public virtual string Prefix {
        // In the base class this is empty, so ReelDatas keeps the names unchanged; a subclass that
        // overrides it changes every symbol name that ReelDatas returns.
        get {
            return string.Empty;
        }
    }

    //	检查是否有新机器可解锁
    public bool ExistNewUnlock {
        get {
            return _data.ContainsTag("unlock_machine");
        }
    }

    //从返回的数据生成symbol二维数组数据，用于Reel初始化以及生成结果
    public virtual List<List<string>> ReelDatas {

        get {
            if (!_data.ContainsKey("view")) {
                return new List<List<string>>();
            }

            var reelDatas = new List<List<string>>();
            if (!_data.ContainsKey("view")) {
                return reelDatas;
            }

            var tempResult = (_data["view"] as ArrayList).ParseView();
            // Each inner list is rebuilt with the prefix applied, so a view symbol "A" with Prefix
            // "_" comes out as "_A".
            reelDatas.AddRange(tempResult.Select(l => new List<string>(l.Select(s => Prefix + s))));

            return reelDatas;
        }
    }

    //	检查结果是否需要进行记录
    public bool ShouldRecord {
        get {
            if (_data.Contains("record")) {
                return _data["record"].ToBool();
            }

            return false;
        }
    }

    //	本次赢的line信息，即应该显示的线及其上的symbol个数
    public virtual Dictionary<int, int> WinLines {
        get {
            return (_data["win_lines"] as Hashtable).ParseWinLines(_spec.SortedLineSpecs);
        }
    }

    //	大奖类型
    public WinAmountType WinType {
        get {
            // The tags are tested in this order, so when several are present the first match wins
            // and Big is reported.
            if (_data.ContainsTag("big_win")) {
                return WinAmountType.Big;
            }

            if (_data.ContainsTag("mega_win")) {
                return WinAmountType.Mega;
            }

            if (_data.ContainsTag("super_mega_win")) {
                return WinAmountType.SuperMega;
            }

            return WinAmountType.General;
        }
    }
    public ulong WinAmount {
        get {
            return _data["win_amount"].ToUlong();
        }
    }

    public bool ShowAdNext {
        get {
            if (!_data.ContainsKey("show_ad")) {
                return false;
            }
            return _data["show_ad"].ToBool();
        }
    }

    public ulong LastWin {
        get {
            return _data["last_win"].ToUlong();
        }
    }

    public float WinRatio {
        get {
            return _data["win_ratio"].ToFloat();
        }
    }

    public float FreeWinRatio {
        get {
            return _data["free_total_win_ratio"].ToFloat();
        }
    }

    public bool IsWin {
        get {
            // A zero WinAmount counts as no win, even if WinType carries a tag.
            return WinAmount != 0;
        }
    }

    public bool IsBiggerWin {
        get {
            return WinType == WinAmountType.Big || WinType == WinAmountType.Mega || WinType == WinAmountType.SuperMega;
        }
    }

    public int FirstPendReelID {
        get {
            // Hashtable gives null for a missing key, so -1 is returned both when "alarming_col"
            // is absent and when it is stored as null. ReelBoard.DelayReelForWaitScatter treats
            // any negative FirstPendReelID as "no reel to hold back".
            if (_data["alarming_col"] == null) return -1;
            return _data["alarming_col"].ToInt();
        }
    }


}
