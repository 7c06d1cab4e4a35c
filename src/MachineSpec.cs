/*
 * Describes a slot machine as a list of reel specs plus a table of paylines. Each payline is keyed
 * by an integer, and its Hashtable holds "rowPos" (one row index per reel), "posRate", "sort" and
 * "type". The parameterless constructor builds ReelCount default ReelSpec objects and a default
 * 25-line table. The Hashtable constructor reads bundleName, reelInfo, dropTables and an optional
 * lineSpecs, and builds every reel through CreateReelSpec from one shared reelInfo and that reel's
 * own drop table. SortedLineSpecs reorders LineSpecs by "sort" once and caches the result, and the
 * symbol size properties read only the first reel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using NumberExtension;

/// <summary>
/// 機台實際資料, 符號與權重
/// </summary>
public class MachineSpec {

	/// <summary>
	/// Stays "Undefined" when the parameterless constructor is used; the Hashtable constructor
	/// overwrites it from "bundleName".
	/// </summary>
	public string BundleName = "Undefined";
	/// <summary>
	/// Holds one entry per reel, filled to ReelCount by both constructors. SymbolWidth and
	/// SymbolHeight read index 0, so this list must not be empty.
	/// </summary>
	public List<ReelSpec> ReelSpecs;
	/// <summary>
	/// Payline table keyed by line index. Each "rowPos" array gives the row to read on each reel,
	/// left to right: for example, {0, 1, 2, 1, 0} steps from row 0 down to row 2 and back. "sort"
	/// orders the lines in SortedLineSpecs.
	/// </summary>
	public Dictionary<int, Hashtable> LineSpecs;

	/// <summary>
	/// Returned by Border unless a subclass overrides Border.
	/// </summary>
	public float DefaultBorder = 1;
	/// <summary>
	/// Stays null until SortedLineSpecs is first read. Nothing shown resets it, so a LineSpecs
	/// assigned after that first read does not show up in SortedLineSpecs.
	/// </summary>
	private Dictionary<int, Hashtable> _sortedlineSpecs = null;

	/// <summary>
	/// 產生預設機台規格
	/// </summary>
	public MachineSpec ()
	{
		// 預設為五輪
		ReelSpecs = new List<ReelSpec>();
		// ReelCount is virtual, and a virtual call inside a C# constructor runs the most-derived
		// override, so a subclass that changes ReelCount gets that many default reels here.
		for (int index = 0; index < ReelCount; index++) {
			var reelSpec = new ReelSpec();
			ReelSpecs.Add(reelSpec);
		}

		// 預設25線
		LineSpecs = new Dictionary<int, Hashtable>{
			{0, new Hashtable(){
					{"rowPos", new int[]{0, 0, 0, 0, 0}},
					{"posRate", 0.50f},
					{"sort", 1},
					{"type", 1},
				} },
			{1, new Hashtable(){
					{"rowPos", new int[]{1, 1, 1, 1, 1}},
					{"posRate", 0.52f},
					{"sort", 2},
					{"type", 2},
				} },
			{2, new Hashtable(){
					{"rowPos", new int[]{2, 2, 2, 2, 2}},
					{"posRate", 0.48f},
					{"sort", 3},
					{"type", 3},
				} },
			{3, new Hashtable(){
					{"rowPos", new int[]{0, 1, 2, 1, 0}},
					{"posRate", 0.54f},
					{"sort", 4},
					{"type", 3},
				} },
			{4, new Hashtable(){
					{"rowPos", new int[]{2, 1, 0, 1, 2}},
					{"posRate", 0.46f},
					{"sort", 5},
					{"type", 3},
				} },
			{5, new Hashtable(){
					{"rowPos", new int[]{1, 0, 0, 0, 1}},
					{"posRate", 0.56f},
					{"sort", 6},
					{"type", 3},
				} },
			{6, new Hashtable(){
					{"rowPos", new int[]{1, 2, 2, 2, 1}},
					{"posRate", 0.44f},
					{"sort", 7},
					{"type", 3},
				} },
			{7, new Hashtable(){
					{"rowPos", new int[]{0, 0, 1, 2, 2}},
					{"posRate", 0.58f},
					{"sort", 8},
					{"type", 3},
				} },
			{8, new Hashtable(){
					{"rowPos", new int[]{2, 2, 1, 0, 0}},
					{"posRate", 0.42f},
					{"sort", 9},
					{"type", 3},
				} },
			{9, new Hashtable(){
					{"rowPos", new int[]{1, 2, 1, 0, 1}},
					{"posRate", 0.42f},
					{"sort", 10},
					{"type", 3},
				} },
			{10, new Hashtable(){ 
					{"rowPos", new int[]{1, 0, 1, 2, 1}},
					{"posRate", 0.42f},
					{"sort", 11},
					{"type", 3},
				} },
			{11, new Hashtable(){ 
					{"rowPos", new int[]{0, 1, 1, 1, 0}},
					{"posRate", 0.42f},
					{"sort", 12},
					{"type", 3},
				} },
			{12, new Hashtable(){ 
					{"rowPos", new int[]{2, 1, 1, 1, 2}},
					{"posRate", 0.42f},
					{"sort", 13},
					{"type", 3},
				} },
			{13, new Hashtable(){ 
					{"rowPos", new int[]{2, 1, 2, 1, 2}},
					{"posRate", 0.42f},
					{"sort", 14},
					{"type", 3},
				} },
			{14, new Hashtable(){ 
					{"rowPos", new int[]{0, 1, 0, 1, 0}},
					{"posRate", 0.42f},
					{"sort", 15},
					{"type", 3},
				} },
			{15, new Hashtable(){ 
					{"rowPos", new int[]{1, 1, 0, 1, 1}},
					{"posRate", 0.42f},
					{"sort", 16},
					{"type", 3},
				} },
			{16, new Hashtable(){ 
					{"rowPos", new int[]{1, 1, 2, 1, 1}},
					{"posRate", 0.42f},
					{"sort", 17},
					{"type", 3},
				} },
			{17, new Hashtable(){ 
					{"rowPos", new int[]{0, 0, 2, 0, 0}},
					{"posRate", 0.42f},
					{"sort", 18},
					{"type", 3},
				} },
			{18, new Hashtable(){ 
					{"rowPos", new int[]{2, 2, 0, 2, 2}},
					{"posRate", 0.42f},
					{"sort", 19},
					{"type", 3},
				} },
			{19, new Hashtable(){ 
					{"rowPos", new int[]{0, 2, 2, 2, 0}},
					{"posRate", 0.42f},
					{"sort", 20},
					{"type", 3},
				} },
			{20, new Hashtable(){ 
					{"rowPos", new int[]{2, 0, 0, 0, 2}},
					{"posRate", 0.42f},
					{"sort", 21},
					{"type", 3},
				} },
			{21, new Hashtable(){ 
					{"rowPos", new int[]{1, 2, 0, 2, 1}},
					{"posRate", 0.42f},
					{"sort", 22},
					{"type", 3},
				} },
			{22, new Hashtable(){ 
					{"rowPos", new int[]{1, 0, 2, 0, 1}},
					{"posRate", 0.42f},
					{"sort", 23},
					{"type", 3},
				} },
			{23, new Hashtable(){ 
					{"rowPos", new int[]{0, 2, 0, 2, 0}},
					{"posRate", 0.42f},
					{"sort", 24},
					{"type", 3},
				} },
			{24, new Hashtable(){ 
					{"rowPos", new int[]{2, 0, 2, 0, 2}},
					{"posRate", 0.42f},
					{"sort", 25},
					{"type", 3},
				} },
		};

	}

	/// <summary>
	/// 使用 Dictionary 進行機台規格描述
	/// </summary>
	/// <param name="specInfo">
	/// 字典，格式
	/// bundleName	string
	/// reelInfo	圖表(reelInfo格式見下)
	/// dropTables	圖表的列表
	/// lineSpecs	機台線數規格描述，如果不提供則以預設25線配線
	/// </param>
	public MachineSpec(Hashtable specInfo)
	{
		// "bundleName" is required: the Hashtable indexer returns null for a missing key, and
		// ToString on null throws.
		BundleName = specInfo["bundleName"].ToString();
		ReelSpecs = new List<ReelSpec>();

		// The "as" cast gives null unless the value is exactly a List<Dictionary<string, int>>.
		// The list needs at least ReelCount entries, one drop table per reel in reel order.
		var dropTables = specInfo["dropTables"] as List<Dictionary<string, int>>;
		for (int index = 0; index < ReelCount; index++) {
			// Every reel is built from the same reelInfo table; each gets its own copy of its
			// SymbolSpecs, so a reel's drop table changes only that reel's drops.
			ReelSpecs.Add(CreateReelSpec(specInfo["reelInfo"] as Hashtable, dropTables[index]));
		}

		// A supplied "lineSpecs" is stored by reference, not copied. A value of any other type
		// than Dictionary<int, Hashtable> leaves LineSpecs null.
		if(specInfo.ContainsKey("lineSpecs")){
			LineSpecs = specInfo["lineSpecs"] as Dictionary<int, Hashtable>;
		} else {
			// 預設25線
			LineSpecs = new Dictionary<int, Hashtable>{
				{0, new Hashtable(){
						{"rowPos", new int[]{0, 0, 0, 0, 0}},
						{"posRate", 0.50f},
						{"sort", 1},
						{"type", 1},
					} },
				{1, new Hashtable(){
						{"rowPos", new int[]{1, 1, 1, 1, 1}},
						{"posRate", 0.52f},
						{"sort", 2},
						{"type", 2},
					} },
				{2, new Hashtable(){
						{"rowPos", new int[]{2, 2, 2, 2, 2}},
						{"posRate", 0.48f},
						{"sort", 3},
						{"type", 3},
					} },
				{3, new Hashtable(){
						{"rowPos", new int[]{0, 1, 2, 1, 0}},
						{"posRate", 0.54f},
						{"sort", 4},
						{"type", 3},
					} },
				{4, new Hashtable(){
						{"rowPos", new int[]{2, 1, 0, 1, 2}},
						{"posRate", 0.46f},
						{"sort", 5},
						{"type", 3},
					} },
				{5, new Hashtable(){
						{"rowPos", new int[]{1, 0, 0, 0, 1}},
						{"posRate", 0.56f},
						{"sort", 6},
						{"type", 3},
					} },
				{6, new Hashtable(){
						{"rowPos", new int[]{1, 2, 2, 2, 1}},
						{"posRate", 0.44f},
						{"sort", 7},
						{"type", 3},
					} },
				{7, new Hashtable(){
						{"rowPos", new int[]{0, 0, 1, 2, 2}},
						{"posRate", 0.58f},
						{"sort", 8},
						{"type", 3},
					} },
				{8, new Hashtable(){
						{"rowPos", new int[]{2, 2, 1, 0, 0}},
						{"posRate", 0.42f},
						{"sort", 9},
						{"type", 3},
					} },
				{9, new Hashtable(){
						{"rowPos", new int[]{1, 2, 1, 0, 1}},
						{"posRate", 0.42f},
						{"sort", 10},
						{"type", 3},
					} },
				{10, new Hashtable(){ 
						{"rowPos", new int[]{1, 0, 1, 2, 1}},
						{"posRate", 0.42f},
						{"sort", 11},
						{"type", 3},
					} },
				{11, new Hashtable(){ 
						{"rowPos", new int[]{0, 1, 1, 1, 0}},
						{"posRate", 0.42f},
						{"sort", 12},
						{"type", 3},
					} },
				{12, new Hashtable(){ 
						{"rowPos", new int[]{2, 1, 1, 1, 2}},
						{"posRate", 0.42f},
						{"sort", 13},
						{"type", 3},
					} },
				{13, new Hashtable(){ 
						{"rowPos", new int[]{2, 1, 2, 1, 2}},
						{"posRate", 0.42f},
						{"sort", 14},
						{"type", 3},
					} },
				{14, new Hashtable(){ 
						{"rowPos", new int[]{0, 1, 0, 1, 0}},
						{"posRate", 0.42f},
						{"sort", 15},
						{"type", 3},
					} },
				{15, new Hashtable(){ 
						{"rowPos", new int[]{1, 1, 0, 1, 1}},
						{"posRate", 0.42f},
						{"sort", 16},
						{"type", 3},
					} },
				{16, new Hashtable(){ 
						{"rowPos", new int[]{1, 1, 2, 1, 1}},
						{"posRate", 0.42f},
						{"sort", 17},
						{"type", 3},
					} },
				{17, new Hashtable(){ 
						{"rowPos", new int[]{0, 0, 2, 0, 0}},
						{"posRate", 0.42f},
						{"sort", 18},
						{"type", 3},
					} },
				{18, new Hashtable(){ 
						{"rowPos", new int[]{2, 2, 0, 2, 2}},
						{"posRate", 0.42f},
						{"sort", 19},
						{"type", 3},
					} },
				{19, new Hashtable(){ 
						{"rowPos", new int[]{0, 2, 2, 2, 0}},
						{"posRate", 0.42f},
						{"sort", 20},
						{"type", 3},
					} },
				{20, new Hashtable(){ 
						{"rowPos", new int[]{2, 0, 0, 0, 2}},
						{"posRate", 0.42f},
						{"sort", 21},
						{"type", 3},
					} },
				{21, new Hashtable(){ 
						{"rowPos", new int[]{1, 2, 0, 2, 1}},
						{"posRate", 0.42f},
						{"sort", 22},
						{"type", 3},
					} },
				{22, new Hashtable(){ 
						{"rowPos", new int[]{1, 0, 2, 0, 1}},
						{"posRate", 0.42f},
						{"sort", 23},
						{"type", 3},
					} },
				{23, new Hashtable(){ 
						{"rowPos", new int[]{0, 2, 0, 2, 0}},
						{"posRate", 0.42f},
						{"sort", 24},
						{"type", 3},
					} },
				{24, new Hashtable(){ 
						{"rowPos", new int[]{2, 0, 2, 0, 2}},
						{"posRate", 0.42f},
						{"sort", 25},
						{"type", 3},
					} },
			};
		}
	}

	// Derived helper
	public virtual float Border {
		// Plain pass-through of DefaultBorder, kept virtual so a subclass can compute the border
		// instead.
		get {
			return DefaultBorder;
		}
	}

	/// <summary>
	/// 符號的橫寬長度
	/// </summary>
	public float SymbolWidth {
		get {
			// Only reel 0 is consulted, so all reels are assumed to share one symbol size. The
			// value stays float.MaxValue if reelInfo never set it.
			return ReelSpecs[0].SymbolWidth;
		}
	}

	/// <summary>
	/// 符號的縱寬長度
	/// </summary>
	public float SymbolHeight {
		get {
			// Like SymbolWidth, read from reel 0 only.
			return ReelSpecs[0].SymbolHeight;
		}
	}

	/// <summary>
	/// Both constructors loop this many times, and every default "rowPos" array has five entries.
	/// An override should match the length of the line arrays it is used with.
	/// </summary>
	public virtual int ReelCount {
		get {
			return 5;
		}
	}

	/// <summary>
	/// Matches the "S" key in the default symbol table of ReelSpec.
	/// </summary>
	public virtual string ScatterName {
		get {
			return "S";
		}
	}

	public Dictionary<int, Hashtable> SortedLineSpecs {
		get {
			// Built lazily on the first read; every later read returns the same dictionary
			// instance.
			if(_sortedlineSpecs == null) {
				_sortedlineSpecs = new Dictionary<int, Hashtable>();
				var sortMap = new Dictionary<int, int>(); // sort value, spec key
				foreach(var pair in LineSpecs) {
					// Maps each sort value back to its line key. Two lines with the same "sort"
					// make Add throw an ArgumentException.
					sortMap.Add(pair.Value["sort"].ToInt(), pair.Key);
				}

				var sortList = new List<int>(sortMap.Keys);
				// Ascending order. For example, LineSpecs {0: sort 3, 1: sort 1} gives sortMap
				// {3→0, 1→1} and sortList [1, 3], so key 1 is added first and key 0 second.
				sortList.Sort();
				foreach(var sort in sortList) {
					var key = sortMap[sort];
					// The order is carried only by the insertion order of the new dictionary. Each
					// key keeps its own LineSpecs Hashtable, which is shared, not copied.
					_sortedlineSpecs.Add(key, LineSpecs[key]);
				}
			}
			return _sortedlineSpecs;
		}
	}

	/// <summary>
	/// 將資料包轉成ReelSpec
	/// </summary>
	/// <returns>The reel spec.</returns>
	/// <param name="reelInfo">Reel info.</param>
	/// <param name="dropTable">Drop table.</param>
	public static ReelSpec CreateReelSpec(Hashtable reelInfo, Dictionary<string, int> dropTable)
	{
		// Starts from the field defaults of ReelSpec, so the optional keys below fall back to
		// those defaults (0 for both boundaries).
		var reelSpec = new ReelSpec();
		// "prefabName", "wildName", "specName", "visibleRowCount", "symbolWidth" and
		// "symbolHeight" are all required; a missing one makes ToString fail on null.
		reelSpec.PrefabName = reelInfo["prefabName"].ToString();
		reelSpec.WildName = reelInfo["wildName"].ToString();
		reelSpec.SpecName = reelInfo["specName"].ToString();
		reelSpec.VisibleRowCount = reelInfo["visibleRowCount"].ToInt();
		reelSpec.SymbolWidth = reelInfo["symbolWidth"].ToFloat();
		reelSpec.SymbolHeight = reelInfo["symbolHeight"].ToFloat();
		// The boundaries change ReelSpec.TotalRowCount and TopRowPos, which ParseData uses to
		// decide how many rows a reel fills.
		if(reelInfo.ContainsKey("lowerBoundary")) {
			reelSpec.LowerBoundary = reelInfo["lowerBoundary"].ToInt();
		}
		if(reelInfo.ContainsKey("coBoundary")) {
			reelSpec.CoBoundary = reelInfo["coBoundary"].ToInt();
		}
		// The symbolSpecs are copied, so that reels built from one reelInfo keep their own drops.
		// They must be in place before UpdateDropTable, which writes into them.
		reelSpec.SymbolSpecs = new Dictionary<string, Hashtable>();
		// "symbolSpecs" must be a Dictionary<string, Hashtable>. Hashtable.Clone is shallow, so
		// each reel gets its own per-symbol table, but any reference values inside are still
		// shared.
		foreach (var pair in reelInfo["symbolSpecs"] as Dictionary<string, Hashtable>) {
			reelSpec.SymbolSpecs.Add(pair.Key, pair.Value.Clone() as Hashtable);
		}

		// Only names already present in SymbolSpecs get a new "drop"; extra names in dropTable are
		// ignored. The call also clears the cached weight tables of the reel.
		reelSpec.UpdateDropTable(dropTable);

		// The returned reel is independent of other reels built from the same reelInfo.
		return reelSpec;
	}
}
