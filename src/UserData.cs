/*
 * Wraps result Hashtables in typed read-only views. UserStatus mixes account values read from
 * AppData.User and AppData.Settings with per-result fields from its own _data. MachineFreeResult
 * reads the free-spin counts from the "free" sub-table and its flags from tags, and
 * MachineBonusResult reads the bonus tag and positions. Tags are tested with ContainsTag, and
 * numbers are converted through NumberExtension.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NumberExtension;

using BetResultParseExtension;

public class UserStatus
{
	Hashtable _data;

	/// <summary>
	/// Leaves _data null, so only the properties that read AppData work on an instance built this
	/// way.
	/// </summary>
	public UserStatus(){
	}

	public UserStatus(Hashtable data) {
		_data = data;
	}

	public ulong Coins {
		get{
			return AppData.User.coins;
		}
	}

	public int Gems {
		get{
			return AppData.User.gems;
		}
	}

	public int Level {
		get{
			return AppData.User.level;
		}
	}

	public ulong LevelUpAward {
		get{
			// Looked up from the current account level, not from any level in _data.
			return AppData.Settings.LevelUpAwardByLevel(AppData.User.level).ToUlong();
		}
	}

	public ulong Exp {
		get{
			return AppData.User.exp;
		}
	}

	public ulong MaxExp {
		get{
			return AppData.Settings.Exp(this.Level);
		}
	}

	public ulong DeltaExp {
		get {
			return _data["delta_exp"].ToUlong();
		}
	}

	public List<int> NewStageUnlockedID {
		get{
			var idAL = _data["unlock_machine_ids"] as ArrayList;
			var ids = new List<int>();
			// Each element is cast to int during the loop; a boxed element of another numeric type
			// throws InvalidCastException.
			foreach(int id in idAL){
				ids.Add(id);
			}
			return ids;
		}
	}

	public bool LevelUp {
		get {
			return _data.ContainsTag("level_up");
		}
	}
}

public class MachineFreeResult {
	protected Hashtable _data;

	public MachineFreeResult(Hashtable data) {
		_data = data;
	}

	/// <summary>
	/// Derived from "remain" alone: for example, remain 0 gives false and remain 3 gives true.
	/// </summary>
	public bool IsFree {
		get {
			return RemainTimes > 0;
		}
	}

	public bool Entered {
		get {
			return _data.ContainsTag("enter_free");
		}
	}

	public bool MoreFree {
		get {
			return _data.ContainsTag("more_free");
		}
	}

	public bool MoreFreeGot {
		get {
			return _data.ContainsTag("more_free");
		}
	}

	public int RemainTimes {
		get {
			// Both counts need a "free" sub-Hashtable.
			var statusAH = _data["free"] as Hashtable;
			return statusAH["remain"].ToInt();
		}
	}

	public int NewTimes {
		get {
			var statusAH = _data["free"] as Hashtable;
			return statusAH["new"].ToInt();
		}
	}

	public bool Exited {
		get {
			return _data.ContainsTag("exit_free");
		}
	}

	public virtual List<SymbolPos> Scatters {
		get{
			var scatters = (_data["is_scatter"] as ArrayList).ParseSymbolPoses();
			return scatters;
		}
	}
}

public class MachineBonusResult {
	protected Hashtable _data;
	public bool Checked = false;
	public int GameID = 0;

	public MachineBonusResult(Hashtable data) {
		_data = data;
	}

	public virtual bool Entered {
		get {
			return _data.ContainsTag("get_bonus");
		}
	}

	public virtual List<SymbolPos> Bonuses {
		get{
			var bonuses = (_data["bonus"] as ArrayList).ParseSymbolPoses();
			return bonuses;
		}
	}
}
