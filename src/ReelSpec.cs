using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NumberExtension;

/// <summary>
/// 機台轉輪物件測試資料
/// </summary>
public class ReelSpec {
	// 三規格: 直立, 富翁, 聚寶盆

	// 轉輪資訊
	/// <summary>
	/// 轉輪使用Prefab的名稱. 不包含副檔名
	/// 使用的Prefab必須放置在一個名稱為 {ReelPrefabPath} 的AssetBundle內
	/// </summary>
	public string PrefabName = "BaseReel";
	/// <summary>
	/// 轉輪Wild符號的名稱, 見規則書4.2內容
	/// 可以放置符號名稱或是Result返回時所代表的名稱
	/// </summary>
	public string WildName = "W";
	/// <summary>
	/// 轉輪規格的名稱. 轉輪底下Image的名稱由 轉輪名稱_符號名稱 串接出來, 底下套用此符號AssetBundle中, 找尋名稱對應的Sprite
	/// 例如這裡規格名稱為 Mario2, 符號名稱為a1,
	/// 則該轉輪Image會預設叫做 Mario2_a1
	/// </summary>
	public string SpecName = "Reel";
	/// <summary>
	/// 玩家配注未達金額時, 顯示的轉輪高度
	/// </summary>
	public int VisibleRowCount = 3;
	public int LowerBoundary = 0;
	public int CoBoundary = 0;

	public float SymbolWidth = float.MaxValue;
	public float SymbolHeight = float.MaxValue;

	// 動畫相關
	/// <summary>
	/// 機台符號移動間格速度。符號的數量會因為轉輪寬度不同自動修正。
	/// </summary>
	public float SymbolMoveDuration = 0.08f;
	/// <summary>
	/// 直接響應點以後符號移動多久會變快
	/// </summary>
	public float EndMoveTimeScale = 1;
	/// <summary>
	/// 預設為0表示不重複
	/// </summary>
	public int DefaultSymbolMaxFakeLength = 1;
	/// <summary>
	/// 紀錄符號是否為大圖的表
	/// </summary>
	public Dictionary<string,Hashtable> SymbolSpecs = new Dictionary<string,Hashtable>{
		{"a1", new Hashtable(){
				{"rowSpan", 2}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"a2", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"a3", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"a4", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"b1", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"b2", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"b3", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"b4", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 2}, // 符號掉落權重
			}},
		{"S", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"W", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"B", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
		{"X", new Hashtable(){
				{"rowSpan", 1}, // 符號佔據畫面內的高度
				{"drop", 1}, // 符號掉落權重
			}},
	};

	/// <summary>
	/// 為了減少符號物件的產生造成效能低落，轉輪會將符號物件回收再利用.
	/// 此清單指出旋轉停止後, 快要回收的符號名稱.
	/// </summary>
	protected Dictionary<SymbolFilter, FakeSymbolRecord> _fakeRecords = new Dictionary<SymbolFilter, FakeSymbolRecord>{
		{SymbolFilter.All, new FakeSymbolRecord()},
		{SymbolFilter.Big, new FakeSymbolRecord()},
		{SymbolFilter.Small, new FakeSymbolRecord()},
	};

	// 轉輪高度其他延伸資訊
	// 轉輪底下最上方的符號位置為表格真實畫面顯示的最底下, 提供上半部出現的符號數量
	public int TotalRowCount { 
		get {
			// Example: VisibleRowCount 3, LowerBoundary 1, CoBoundary 0 gives 5 rows. The extra 1
			// is the row just above the visible area.
			return VisibleRowCount + 1 + LowerBoundary + CoBoundary;
		}
	}

	public int TopRowPos { 
		get {
			// This is the exclusive upper bound for ParseData's row loop. Rows from -LowerBoundary
			// up to TopRowPos-1 are filled. With 3 visible rows and CoBoundary 0 that means up to
			// row 3.
			return VisibleRowCount + 1 + CoBoundary;
		}
	}

	// Optimize
	/// <summary>
	/// 紀錄佔據最高列數的跨列Symbol的跨列數, 不包含大WILD
	/// </summary>
	private int _maxRowSpan = 0;
	public int MaxRowSpan{
		get{
			// Zero means the value has not been computed yet. It is computed once and never
			// refreshed, so adding a bigger symbol to SymbolSpecs afterwards is not seen. A spec
			// table whose spans are all 0 is rescanned on every read.
			if(_maxRowSpan == 0){
				foreach(var pair in SymbolSpecs){
					// Every SymbolSpecs entry must carry an int "rowSpan". A missing key throws on
					// the cast.
					var rowSpan = (int)pair.Value["rowSpan"];
					_maxRowSpan = Mathf.Max(_maxRowSpan, rowSpan);
				}
			}
			return _maxRowSpan;
		}
	}

	private Hashtable _symbolDropTable = null; // all
	private Hashtable SymbolDropTable { // Cache
		get {
			// Built once from the "drop" values. UpdateDropTable clears this cache and the two
			// filtered tables built from it.
			if(_symbolDropTable == null){
				_symbolDropTable = new Hashtable();
				foreach(var pair in SymbolSpecs){
					// Parsing the drop value as text accepts both the int literals above and the
					// ints written by UpdateDropTable.
					_symbolDropTable.Add(pair.Key, float.Parse(pair.Value["drop"].ToString()));
				}
			}
			return _symbolDropTable;
		}
	}

	private Hashtable _symbolDropTableExcludeBig = null;
	private Hashtable SymbolDropTableExcludeBig { // Cache
		get {
			if(_symbolDropTableExcludeBig == null){
				_symbolDropTableExcludeBig = new Hashtable();

				foreach(DictionaryEntry dropPair in SymbolDropTable){
					// The symbol is left out here, so the Small filter never draws a big symbol.
					if(IsBigSymbol(dropPair.Key.ToString())){ // 不包含大Symbol
					} else {
						_symbolDropTableExcludeBig.Add(dropPair.Key, dropPair.Value);
					}
				}
			}
			return _symbolDropTableExcludeBig;
		}
	}

	private Hashtable _symbolDropTableOnlyBig = null;
	private Hashtable SymbolDropTableOnlyBig { // Cache
		get {
			if(_symbolDropTableOnlyBig == null){
				_symbolDropTableOnlyBig = new Hashtable();

				foreach(DictionaryEntry dropPair in SymbolDropTable){
					if(IsBigSymbol(dropPair.Key.ToString())){ // 只包含大Symbol
						_symbolDropTableOnlyBig.Add(dropPair.Key, dropPair.Value);
					} else {
					}
				}
			}
			return _symbolDropTableOnlyBig;
		}
	}

	/// <summary>
	/// 解析跑分資料
	/// </summary>
	/// <param name="data">
	/// 尚須解析多行多列封包的一個字串列表, 每個元素包含該轉輪的分行配置
	/// </param>
	/// <returns>
	/// 解析好的資料, 包含 被解析的 rowPos, name. 
	/// name 是 解包時檯面符號的名稱, 例如 a1_2, 返回時會被解析成 a1
	/// </returns>
	public List<Hashtable> ParseData(List<string> data)
	{
		var resultSymbolNames = ParseDataToSymbols(data);
		// A first entry of "a1_2" gives head row -1: the big symbol started one row below the
		// parsed window. This throws if data is empty.
		var firstSymbolRowPos = HeadSymbolRowPos(resultSymbolNames[0]);
		var reelDataList = new List<Hashtable>();

		// Filling starts at whichever is lower, the cut symbol's head or the lower boundary, so
		// that rows below the window are also occupied.
		var beginRowPos = Mathf.Min(firstSymbolRowPos, -LowerBoundary);
		var symbolsIndex = 0;
		// The loop advances by each symbol's span, so a big symbol can step past TopRowPos.
		// Results left over once the top is reached are dropped.
		for(; beginRowPos < TopRowPos; )
		{
			string name = string.Empty;
			if(beginRowPos >= firstSymbolRowPos 
				&& symbolsIndex < resultSymbolNames.Count)
			{
				name = ParseSymbolName(resultSymbolNames[symbolsIndex]);
				symbolsIndex++;
			} else {
				// Rows before the real head, and rows after the results run out, get filler
				// symbols.
				name = FakeSymbolName(SymbolFilter.Small); // 保留空間的假Symbol怕展開後變成大Symbol, 所以用小的
			}

			reelDataList.Add(new Hashtable(){
				{"rowPos", beginRowPos},
				{"name", name},
			});
			beginRowPos += SymbolRowSpan(name);
		}

		return reelDataList;
	}

	/// <summary>
	/// 更新派彩表數值
	/// </summary>
	/// <param name="newDropTable">表符號名稱對應出現機率值的表</param>
	public void UpdateDropTable(Dictionary<string, int> newDropTable)
	{
		foreach(var newDrop in newDropTable){
			// Names not present in SymbolSpecs are ignored.
			if(SymbolSpecs.ContainsKey(newDrop.Key)){
				SymbolSpecs[newDrop.Key]["drop"] = newDrop.Value;
			} else {
			}
		}
		_symbolDropTable = _symbolDropTableExcludeBig = _symbolDropTableOnlyBig = null;
	}

	// ======================= Helper =======================
	/// <summary>
	/// 轉輪格式化資料時所使用
	/// </summary>
	/// <param name="symbolName">轉輪符號名稱</param>
	/// <returns>該符號佔據的列數, 大符號回傳 > 1</returns>
	public int SymbolRowSpan(string symbolName)
	{
		// This throws KeyNotFoundException for a name missing from SymbolSpecs.
		return (int)SymbolSpecs[symbolName]["rowSpan"];
	}

	/// <summary>
	/// 轉輪打亂會影響符號的大小, 依照此函數回傳的值做滾動, 可避免轉輪瞬間跳起來的問題
	/// </summary>
	/// <param name="symbolName">符號名稱</param>
	/// <returns>true則該符號名稱為一個大符號</returns>
	public bool IsBigSymbol(string symbolName)
	{
		return SymbolRowSpan(symbolName) > 1;
	}

	/// <summary>
	/// 找下一個假Symbol. 假Symbol相同的長度可以設定.
	/// 此動作會暫存當前查找的結果到回收表裡來異動回收次數
	/// 注意：Big假Symbol不應該要有重複
	/// </summary>
	/// <param name="filter">名稱過濾器</param>
	/// <returns>假Symbol的名稱</returns>
	public string FakeSymbolName(SymbolFilter filter = SymbolFilter.All) {
		return NextFakeSymbol(filter);
	}

	private string NextFakeSymbol(SymbolFilter filter = SymbolFilter.All)
	{
		// Each filter keeps its own repeat run, so a Small draw does not break an All run.
		var reference = _fakeRecords[filter];

		// A new symbol is drawn once the current run is used up. Length can come out as 0, and
		// even then the new symbol is still returned once.
		if(reference.Cursor >= reference.Length){ // 需要重骰
			reference.Current = GenerateNewFakeSymbol(filter); // 取出？個相同的fake
			// The run length is random in [0, maxFake], because the upper bound of
			// Random.Range(int, int) is exclusive. Example: with the default of 1, a symbol
			// repeats at most twice in a row.
			reference.Length = Random.Range(0, SymbolMaxFakeLength(reference.Current)+1);
			reference.Cursor = 0;
		}
		reference.Cursor++;

		// The record is written back. This is required if FakeSymbolRecord is a struct, where the
		// local is only a copy.
		_fakeRecords[filter] = reference;
		return reference.Current;
	}

	private string GenerateNewFakeSymbol(SymbolFilter filter = SymbolFilter.All) {
		switch(filter) {
		case SymbolFilter.Big:
			// This needs at least one symbol with a span above 1, otherwise the weight table is
			// empty.
			return MathHelper.RandomResultByWeightTable(SymbolDropTableOnlyBig).ToString();
		case SymbolFilter.Small:
			return MathHelper.RandomResultByWeightTable(SymbolDropTableExcludeBig).ToString();
		default:
			return MathHelper.RandomResultByWeightTable(SymbolDropTable).ToString();
		}
	}

	private int SymbolMaxFakeLength(string symbolName) {
		if(SymbolSpecs[symbolName].ContainsKey("maxFake")){
			// An optional per-symbol "maxFake" overrides DefaultSymbolMaxFakeLength.
			return SymbolSpecs[symbolName]["maxFake"].ToInt();
		} else {
			return DefaultSymbolMaxFakeLength;
		}
	}

	/// <summary>
	/// 檢查有跨列Symbol且被切割時, 確認是否該此Symbol應被放入Result列表
	/// </summary>
	/// <returns>The symbol in result.</returns>
	/// <param name="name">原始結果符號名稱, 例如 a1_2</param>
	/// <param name="index">resultSymbolNames的索引</param>
	private bool CheckSymbolInResult(string name, int index)
	{
		// Only a slice's first index is parsed. With a name such as "a1_2_x", the part after the
		// second '_' is ignored.
		return (!name.Contains('_')) // 沒有被切割 或是
			|| index == 0 // 是第一個切片 
			|| name.Split('_')[1].ToInt() == 1; // 是被跨列切斷的第一個切片
	}

	// 請假符號數量足以填到畫面最上方後, 再進行打亂
	public List<string> FakeSymbolNamesInCertainRowCount(int rowCount, bool sorted = false)
	{
		var reel = new List<string>();
		var bigRowCount = 0;

		// There is a 50% chance the list includes big symbols at all.
		var includeBig = Random.Range(0, 100) < 50;
		if(includeBig) {
			// Example: rowCount 7 with MaxRowSpan 2 allows 0 to 3 big symbols. If MaxRowSpan is 0
			// this divides by zero.
			var totalBigCount = rowCount/MaxRowSpan;
			var bigCount = Random.Range(0, totalBigCount+1);
			for(int index = 0; index < bigCount; index++) {
				var bigSymblName = FakeSymbolName(SymbolFilter.Big);
				bigRowCount += SymbolRowSpan(bigSymblName);
				reel.Add(bigSymblName);
			}
		}

		// Small symbols fill the rows the big ones did not take, so the total span equals rowCount
		// when every big symbol has span MaxRowSpan.
		for(int index = 0; 
			index < rowCount - bigRowCount; 
			index++)
		{
			reel.Add(FakeSymbolName(SymbolFilter.Small));
		} 

		if(sorted){
			// Sorting is ordinal by name, which groups identical names next to each other.
			reel.Sort();
		}
		return reel; 
	}

	#region Override
	/// <summary>
	/// 解析符號名稱, 如果有 _ 則代表被跨列Symbol的切片, 例如 a1_2 等同於 a1 被切割的第二個切片
	/// 負責解析符號緒實字串, 建構出被解析的List.
	/// 這邊需要被覆蓋! 因為不同遊戲格式不一
	/// </summary>
	/// <returns>被解析過，頭、身、尾 一致的符號表</returns>
	/// <param name="input">待解析字串</param>
	List<string> ParseDataToSymbols(List<string> input)
	{
		var results = new List<string>();
		for(int index = 0; index < input.Count; index++)
		{
			string resultName = input[index];
			// Keeps the first entry, and any slice whose index is 1. For example
			// ["a1_2","b1","a1_1","a1_2"] keeps a1_2, b1 and a1_1.
			if(CheckSymbolInResult(resultName, index)) // 解包出來的頭需要，後面就會自動調整為大符號的一致頭
			{
				results.Add(resultName);
			} else {
			}
		}
		return results;
	}

	int HeadSymbolRowPos (string symbolName)
	{
		// "a1_2" gives -1 and "a1_3" gives -2, which is how far below row 0 the symbol's head
		// lies. Names without '_' give 0.
		return symbolName.Contains('_') ? 1 - symbolName.Split('_')[1].ToInt() : 0;
	}

	string ParseSymbolName(string resultSymbolName)
	{
		return resultSymbolName.Contains('_') 
			? resultSymbolName.Split('_')[0]
			: resultSymbolName;
	}

	// 把符號的名稱 mapping 成轉輪數值內容
	List<Hashtable> MappingSymbolRowPos(List<string> symbolNames)
	{
		var result = new List<Hashtable>();
		var rowPosRef = HeadSymbolRowPos(symbolNames[0]);
		foreach(var symbolName in symbolNames){
			var parsedSymbol = ParseSymbolName(symbolName);
			// Each row is the previous row plus this symbol's span, so the first entry is recorded
			// one span above its head.
			var rowPos = rowPosRef+SymbolRowSpan(parsedSymbol);
			rowPosRef = rowPos;
			result.Add(new Hashtable(){
				{"rowPos", rowPosRef},
				{"name", parsedSymbol},
			});
		}
		return result;
	}
	#endregion
}
