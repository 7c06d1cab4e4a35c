/*
 * Builds the configuration for one reel machine stage in two independent ways, and shares no state
 * between them. CreateSpec packs drop tables, reel settings and line entries into nested
 * Hashtables and hands that single bag to the MachineSpec constructor. CreateFortuneMachineSpec
 * instead creates an empty MachineSpec, assigns its typed properties directly, and fills one
 * ReelSpec per reel by calling CreateFortuneReelSpec in a loop. Both paths produce 243 line
 * entries keyed 0 to 242 and a DefaultBorder of 11, but their per-symbol numbers differ. Every
 * call allocates fresh collections, so callers may change a returned spec without affecting later
 * calls.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Has only static factory members and no fields, so nothing is kept between calls. A caller never
/// needs an instance to get a spec. The class therefore has no initialization order to respect: any
/// factory can be called first, any number of times, from any caller. Because each factory builds
/// its tables inside the call, two results never share a dictionary, Hashtable or array, and
/// editing one returned spec cannot leak into another.
/// </summary>
public class FortuneMachineSpecHelper
{
    /// <summary>
    /// Empty public constructor. No static member touches instance state, so an instance created
    /// here holds nothing and changes nothing. Calling the factories through the type name gives
    /// the same result as creating an instance first. Removing this constructor would not change
    /// the factories.
    /// </summary>
    public FortuneMachineSpecHelper()
    {
    }

    /// <summary>
    /// Returns a MachineSpec built from a single Hashtable. The order of work is fixed: the drop
    /// table, the reel settings and the line entries are built first as locals, then placed under
    /// string keys in machineInfo, and only then given to the constructor. The constructor sees
    /// only what sits under those keys, so a misspelled key or a value of an unexpected type
    /// reaches MachineSpec unchanged. The object initializer sets DefaultBorder after the
    /// constructor returns, so it overrides any border the constructor may derive.
    /// </summary>
    public static MachineSpec CreateSpec()
    {
        // A list of five dictionaries. Each maps a symbol key to an int, and its place in the list
        // is its only identity, because there is no explicit index. Reordering the entries changes
        // which position each one lands at. Worked totals: the first entry sums to 4+4+3+3+4 = 18,
        // the second to 5+5+10 = 20 with colo-main-W holding half, the third and fourth to 2 each,
        // and the fifth to 1+1+5 = 7. Adding the same key twice inside one dictionary initializer
        // throws ArgumentException while the table is being built.
        var dropTable = new List<Dictionary<string, int>>
        {
            new Dictionary<string, int> { {"colo-main-a1", 4}, {"colo-main-a2", 4}, {"colo-main-b1", 3}, {"colo-main-b2", 3}, {"colo-main-W", 4} },
            new Dictionary<string, int> { {"colo-main-a1", 5}, {"colo-main-a2", 5}, {"colo-main-W", 10} },
            new Dictionary<string, int> { {"colo-main-a1", 1}, {"colo-main-a2", 1} },
            new Dictionary<string, int> { {"colo-main-a1", 1}, {"colo-main-a2", 1} },
            new Dictionary<string, int> { {"colo-main-a1", 1}, {"colo-main-a2", 1}, {"colo-main-W", 5} },
        };

        // Settings shared by every reel in this path, held in an untyped Hashtable. Values are
        // boxed, so a reader must unbox them to the exact stored type. visibleRowCount is an int,
        // while symbolWidth and symbolHeight are float literals (120.0F), and unboxing one of
        // those as a double throws InvalidCastException. These values match the ones
        // CreateFortuneReelSpec assigns to typed properties, except that this table also carries a
        // specName key, which the typed path does not set. Duplicate keys in this initializer
        // throw ArgumentException.
        var reelInfo = new Hashtable
        {
            { "prefabName", "Fortune_Reel" },
            { "wildName", "fortune-W" },
            { "specName", string.Empty },
			{ "visibleRowCount", 3 },
			{ "symbolWidth", 120.0F },
			{ "symbolHeight", 120.0F },
			{ 
				"symbolSpecs", 
				new Dictionary<string, Hashtable>
				{
					{ "fortune-a1", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 3} } },
					{ "fortune-a2", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 3} } },
					{ "fortune-b1", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 2} } },
					{ "fortune-b2", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 2} } },
					{ "fortune-c1", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} } },
					{ "fortune-c2", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} } },
					{ "fortune-d1", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} } },
					{ "fortune-d2", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 2} } },
					{ "fortune-e", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f1", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f2", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f3", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f4", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f5", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-f6", new Hashtable { {"rowSpan", 1}, {"maxFake", 4}, {"drop", 1} } },
					{ "fortune-S", new Hashtable { {"rowSpan", 1}, {"maxFake", 3}, {"drop", 1} } },
					{ "fortune-W", new Hashtable { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 4} } }
				}
			},
        };

        // Maps line ids 0 to 242 to a Hashtable with rowPos, posRate, type and sort. The key
        // encodes rowPos in base 3: key = 81*r0 + 27*r1 + 9*r2 + 3*r3 + r4. For example, 121 gives
        // 1,1,1,1,1 and 242 gives 2,2,2,2,2, so the 243 keys list every five-digit choice of 0 to
        // 2. Every row value stays below the visibleRowCount of 3. posRate is 0.5F in every entry.
        // type equals 3*r3 + r4 + 1, which ranges from 1 to 9 and depends only on the last two
        // positions. sort equals 27*(type-1) + 26 - (9*r0 + 3*r1 + r2). Key 5 (0,0,0,1,2) has type
        // 6, giving 135 + 26 - 0 = 161.
        var lineSpecs = new Dictionary<int, Hashtable>
        {
            { 0, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 26} } },
            { 1, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 53} } },
            { 2, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 80} } },
            { 3, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 107} } },
            { 4, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 134} } },
            { 5, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 161} } },
            { 6, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 188} } },
            { 7, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 215} } },
            { 8, new Hashtable { { "rowPos", new int[] { 0, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 242} } },
            { 9, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 25} } },
            { 10, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 52} } },
            { 11, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 79} } },
            { 12, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 106} } },
            { 13, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 133} } },
            { 14, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 160} } },
            { 15, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 187} } },
            { 16, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 214} } },
            { 17, new Hashtable { { "rowPos", new int[] { 0, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 241} } },
            { 18, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 24} } },
            { 19, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 51} } },
            { 20, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 78} } },
            { 21, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 105} } },
            { 22, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 132} } },
            { 23, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 159} } },
            { 24, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 186} } },
            { 25, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 213} } },
            { 26, new Hashtable { { "rowPos", new int[] { 0, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 240} } },
            { 27, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 23} } },
            { 28, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 50} } },
            { 29, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 77} } },
            { 30, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 104} } },
            { 31, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 131} } },
            { 32, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 158} } },
            { 33, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 185} } },
            { 34, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 212} } },
            { 35, new Hashtable { { "rowPos", new int[] { 0, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 239} } },
            { 36, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 22} } },
            { 37, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 49} } },
            { 38, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 76} } },
            { 39, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 103} } },
            { 40, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 130} } },
            { 41, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 157} } },
            { 42, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 184} } },
            { 43, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 211} } },
            { 44, new Hashtable { { "rowPos", new int[] { 0, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 238} } },
            { 45, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 21} } },
            { 46, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 48} } },
            { 47, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 75} } },
            { 48, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 102} } },
            { 49, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 129} } },
            { 50, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 156} } },
            { 51, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 183} } },
            { 52, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 210} } },
            { 53, new Hashtable { { "rowPos", new int[] { 0, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 237} } },
            { 54, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 20} } },
            { 55, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 47} } },
            { 56, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 74} } },
            { 57, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 101} } },
            { 58, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 128} } },
            { 59, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 155} } },
            { 60, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 182} } },
            { 61, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 209} } },
            { 62, new Hashtable { { "rowPos", new int[] { 0, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 236} } },
            { 63, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 19} } },
            { 64, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 46} } },
            { 65, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 73} } },
            { 66, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 100} } },
            { 67, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 127} } },
            { 68, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 154} } },
            { 69, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 181} } },
            { 70, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 208} } },
            { 71, new Hashtable { { "rowPos", new int[] { 0, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 235} } },
            { 72, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 18} } },
            { 73, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 45} } },
            { 74, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 72} } },
            { 75, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 99} } },
            { 76, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 126} } },
            { 77, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 153} } },
            { 78, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 180} } },
            { 79, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 207} } },
            { 80, new Hashtable { { "rowPos", new int[] { 0, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 234} } },
            { 81, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 17} } },
            { 82, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 44} } },
            { 83, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 71} } },
            { 84, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 98} } },
            { 85, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 125} } },
            { 86, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 152} } },
            { 87, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 179} } },
            { 88, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 206} } },
            { 89, new Hashtable { { "rowPos", new int[] { 1, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 233} } },
            { 90, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 16} } },
            { 91, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 43} } },
            { 92, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 70} } },
            { 93, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 97} } },
            { 94, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 124} } },
            { 95, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 151} } },
            { 96, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 178} } },
            { 97, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 205} } },
            { 98, new Hashtable { { "rowPos", new int[] { 1, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 232} } },
            { 99, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 15} } },
            { 100, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 42} } },
            { 101, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 69} } },
            { 102, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 96} } },
            { 103, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 123} } },
            { 104, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 150} } },
            { 105, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 177} } },
            { 106, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 204} } },
            { 107, new Hashtable { { "rowPos", new int[] { 1, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 231} } },
            { 108, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 14} } },
            { 109, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 41} } },
            { 110, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 68} } },
            { 111, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 95} } },
            { 112, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 122} } },
            { 113, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 149} } },
            { 114, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 176} } },
            { 115, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 203} } },
            { 116, new Hashtable { { "rowPos", new int[] { 1, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 230} } },
            { 117, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 13} } },
            { 118, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 40} } },
            { 119, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 67} } },
            { 120, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 94} } },
            { 121, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 121} } },
            { 122, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 148} } },
            { 123, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 175} } },
            { 124, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 202} } },
            { 125, new Hashtable { { "rowPos", new int[] { 1, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 229} } },
            { 126, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 12} } },
            { 127, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 39} } },
            { 128, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 66} } },
            { 129, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 93} } },
            { 130, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 120} } },
            { 131, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 147} } },
            { 132, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 174} } },
            { 133, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 201} } },
            { 134, new Hashtable { { "rowPos", new int[] { 1, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 228} } },
            { 135, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 11} } },
            { 136, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 38} } },
            { 137, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 65} } },
            { 138, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 92} } },
            { 139, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 119} } },
            { 140, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 146} } },
            { 141, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 173} } },
            { 142, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 200} } },
            { 143, new Hashtable { { "rowPos", new int[] { 1, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 227} } },
            { 144, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 10} } },
            { 145, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 37} } },
            { 146, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 64} } },
            { 147, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 91} } },
            { 148, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 118} } },
            { 149, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 145} } },
            { 150, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 172} } },
            { 151, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 199} } },
            { 152, new Hashtable { { "rowPos", new int[] { 1, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 226} } },
            { 153, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 9} } },
            { 154, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 36} } },
            { 155, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 63} } },
            { 156, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 90} } },
            { 157, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 117} } },
            { 158, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 144} } },
            { 159, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 171} } },
            { 160, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 198} } },
            { 161, new Hashtable { { "rowPos", new int[] { 1, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 225} } },
            { 162, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 8} } },
            { 163, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 35} } },
            { 164, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 62} } },
            { 165, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 89} } },
            { 166, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 116} } },
            { 167, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 143} } },
            { 168, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 170} } },
            { 169, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 197} } },
            { 170, new Hashtable { { "rowPos", new int[] { 2, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 224} } },
            { 171, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 7} } },
            { 172, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 34} } },
            { 173, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 61} } },
            { 174, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 88} } },
            { 175, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 115} } },
            { 176, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 142} } },
            { 177, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 169} } },
            { 178, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 196} } },
            { 179, new Hashtable { { "rowPos", new int[] { 2, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 223} } },
            { 180, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 6} } },
            { 181, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 33} } },
            { 182, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 60} } },
            { 183, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 87} } },
            { 184, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 114} } },
            { 185, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 141} } },
            { 186, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 168} } },
            { 187, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 195} } },
            { 188, new Hashtable { { "rowPos", new int[] { 2, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 222} } },
            { 189, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 5} } },
            { 190, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 32} } },
            { 191, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 59} } },
            { 192, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 86} } },
            { 193, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 113} } },
            { 194, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 140} } },
            { 195, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 167} } },
            { 196, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 194} } },
            { 197, new Hashtable { { "rowPos", new int[] { 2, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 221} } },
            { 198, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 4} } },
            { 199, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 31} } },
            { 200, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 58} } },
            { 201, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 85} } },
            { 202, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 112} } },
            { 203, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 139} } },
            { 204, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 166} } },
            { 205, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 193} } },
            { 206, new Hashtable { { "rowPos", new int[] { 2, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 220} } },
            { 207, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 3} } },
            { 208, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 30} } },
            { 209, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 57} } },
            { 210, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 84} } },
            { 211, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 111} } },
            { 212, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 138} } },
            { 213, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 165} } },
            { 214, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 192} } },
            { 215, new Hashtable { { "rowPos", new int[] { 2, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 219} } },
            { 216, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 2} } },
            { 217, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 29} } },
            { 218, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 56} } },
            { 219, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 83} } },
            { 220, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 110} } },
            { 221, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 137} } },
            { 222, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 164} } },
            { 223, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 191} } },
            { 224, new Hashtable { { "rowPos", new int[] { 2, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 218} } },
            { 225, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 1} } },
            { 226, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 28} } },
            { 227, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 55} } },
            { 228, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 82} } },
            { 229, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 109} } },
            { 230, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 136} } },
            { 231, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 163} } },
            { 232, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 190} } },
            { 233, new Hashtable { { "rowPos", new int[] { 2, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 217} } },
            { 234, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 0} } },
            { 235, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 27} } },
            { 236, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 54} } },
            { 237, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 81} } },
            { 238, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 108} } },
            { 239, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 135} } },
            { 240, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 162} } },
            { 241, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 189} } },
            { 242, new Hashtable { { "rowPos", new int[] { 2, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 216} } }
        };

        // The single object the MachineSpec constructor receives. Its four keys are the only route
        // by which the locals above reach the spec. The list, the Hashtable and the Dictionary are
        // stored as references, not copied here, so the built spec and this Hashtable point at the
        // same collections for as long as both exist. bundleName carries the same "StageFortune"
        // string that CreateFortuneMachineSpec assigns to BundleName.
        var machineInfo = new Hashtable
        {
            { "bundleName", "StageFortune" },
            { "dropTables", dropTable },
            { "reelInfo", reelInfo },
            { "lineSpecs", lineSpecs }
        };

        // The object initializer runs after the constructor has finished with machineInfo, so
        // DefaultBorder ends up as 11 whatever the constructor assigned. That matches the value
        // set at the end of CreateFortuneMachineSpec, so both factories agree on the border.
        // Moving this assignment into machineInfo would rely on the constructor reading such a
        // key, which this code does not show.
        return new MachineSpec(machineInfo)
        {
            DefaultBorder = 11F
        };
    }

    /// <summary>
    /// Builds the same kind of spec through typed properties instead of a Hashtable. The steps run
    /// in order: set the bundle name, fill ReelSpecs, assign LineSpecs, set DefaultBorder. No drop
    /// table is assigned here, so DropTables-related members keep whatever the parameterless
    /// constructor leaves. The symbol tuning comes from CreateFortuneReelSpec, whose drop and
    /// maxFake numbers differ from the reelInfo in CreateSpec, so the two factories do not return
    /// equal specs.
    /// </summary>
    public static MachineSpec CreateFortuneMachineSpec()
    {
        // The parameterless constructor supplies every member that the lines below do not
        // overwrite. That includes ReelCount, which the loop reads as its bound, so the number of
        // reels comes from MachineSpec itself, not from this method.
        var machineSpec = new MachineSpec();
        // Same string that CreateSpec stores under bundleName, so both paths name the same bundle.
        // Changing it in one place but not the other would make the two factories point at
        // different bundles.
        machineSpec.BundleName = "StageFortune";

        // Assigning a new list drops whatever ReelSpecs held after construction, so the loop below
        // starts from empty. Without this line, Add would append to an existing list, or would
        // fail if the property were still null.
        machineSpec.ReelSpecs = new System.Collections.Generic.List<ReelSpec>();
        // The bound is read from ReelCount on every pass, and LineSpecs is still unassigned at
        // this point because it is set after the loop. If ReelCount is 0 or negative, the loop
        // body never runs and ReelSpecs stays empty. With a count of 5, five reel specs are added
        // at indexes 0 to 4.
        for (int i = 0; i < machineSpec.ReelCount; i++)
        {
            // Each pass calls the factory again, so every reel gets its own ReelSpec and its own
            // SymbolSpecs dictionary and Hashtables. A later edit to one reel's symbol entry
            // therefore does not show up on the other reels.
            machineSpec.ReelSpecs.Add(CreateFortuneReelSpec());
        }

        // Holds the same key layout and formulas as the lineSpecs table in CreateSpec, with key =
        // 81*r0 + 27*r1 + 9*r2 + 3*r3 + r4, type = 3*r3 + r4 + 1 and posRate 0.5F. sort runs
        // through 0 to 242 exactly once. Key 234 (2,2,2,0,0) has type 1 and sort 26 - 26 = 0,
        // while key 8 (0,0,0,2,2) has type 9 and sort 216 + 26 = 242. Adding a row to one table
        // without the other makes the two factories disagree. A repeated key throws
        // ArgumentException when the dictionary is built.
        machineSpec.LineSpecs = new System.Collections.Generic.Dictionary<int, System.Collections.Hashtable>()
        {
            { 0, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 26} } },
            { 1, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 53} } },
            { 2, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 80} } },
            { 3, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 107} } },
            { 4, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 134} } },
            { 5, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 161} } },
            { 6, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 188} } },
            { 7, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 215} } },
            { 8, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 242} } },
            { 9, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 25} } },
            { 10, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 52} } },
            { 11, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 79} } },
            { 12, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 106} } },
            { 13, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 133} } },
            { 14, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 160} } },
            { 15, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 187} } },
            { 16, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 214} } },
            { 17, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 241} } },
            { 18, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 24} } },
            { 19, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 51} } },
            { 20, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 78} } },
            { 21, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 105} } },
            { 22, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 132} } },
            { 23, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 159} } },
            { 24, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 186} } },
            { 25, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 213} } },
            { 26, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 240} } },
            { 27, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 23} } },
            { 28, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 50} } },
            { 29, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 77} } },
            { 30, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 104} } },
            { 31, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 131} } },
            { 32, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 158} } },
            { 33, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 185} } },
            { 34, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 212} } },
            { 35, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 239} } },
            { 36, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 22} } },
            { 37, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 49} } },
            { 38, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 76} } },
            { 39, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 103} } },
            { 40, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 130} } },
            { 41, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 157} } },
            { 42, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 184} } },
            { 43, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 211} } },
            { 44, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 238} } },
            { 45, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 21} } },
            { 46, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 48} } },
            { 47, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 75} } },
            { 48, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 102} } },
            { 49, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 129} } },
            { 50, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 156} } },
            { 51, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 183} } },
            { 52, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 210} } },
            { 53, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 237} } },
            { 54, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 20} } },
            { 55, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 47} } },
            { 56, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 74} } },
            { 57, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 101} } },
            { 58, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 128} } },
            { 59, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 155} } },
            { 60, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 182} } },
            { 61, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 209} } },
            { 62, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 236} } },
            { 63, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 19} } },
            { 64, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 46} } },
            { 65, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 73} } },
            { 66, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 100} } },
            { 67, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 127} } },
            { 68, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 154} } },
            { 69, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 181} } },
            { 70, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 208} } },
            { 71, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 235} } },
            { 72, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 18} } },
            { 73, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 45} } },
            { 74, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 72} } },
            { 75, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 99} } },
            { 76, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 126} } },
            { 77, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 153} } },
            { 78, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 180} } },
            { 79, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 207} } },
            { 80, new System.Collections.Hashtable() { { "rowPos", new int[] { 0, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 234} } },
            { 81, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 17} } },
            { 82, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 44} } },
            { 83, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 71} } },
            { 84, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 98} } },
            { 85, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 125} } },
            { 86, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 152} } },
            { 87, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 179} } },
            { 88, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 206} } },
            { 89, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 233} } },
            { 90, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 16} } },
            { 91, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 43} } },
            { 92, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 70} } },
            { 93, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 97} } },
            { 94, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 124} } },
            { 95, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 151} } },
            { 96, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 178} } },
            { 97, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 205} } },
            { 98, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 232} } },
            { 99, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 15} } },
            { 100, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 42} } },
            { 101, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 69} } },
            { 102, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 96} } },
            { 103, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 123} } },
            { 104, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 150} } },
            { 105, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 177} } },
            { 106, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 204} } },
            { 107, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 231} } },
            { 108, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 14} } },
            { 109, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 41} } },
            { 110, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 68} } },
            { 111, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 95} } },
            { 112, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 122} } },
            { 113, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 149} } },
            { 114, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 176} } },
            { 115, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 203} } },
            { 116, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 230} } },
            { 117, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 13} } },
            { 118, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 40} } },
            { 119, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 67} } },
            { 120, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 94} } },
            { 121, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 121} } },
            { 122, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 148} } },
            { 123, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 175} } },
            { 124, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 202} } },
            { 125, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 229} } },
            { 126, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 12} } },
            { 127, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 39} } },
            { 128, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 66} } },
            { 129, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 93} } },
            { 130, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 120} } },
            { 131, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 147} } },
            { 132, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 174} } },
            { 133, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 201} } },
            { 134, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 228} } },
            { 135, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 11} } },
            { 136, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 38} } },
            { 137, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 65} } },
            { 138, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 92} } },
            { 139, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 119} } },
            { 140, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 146} } },
            { 141, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 173} } },
            { 142, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 200} } },
            { 143, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 227} } },
            { 144, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 10} } },
            { 145, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 37} } },
            { 146, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 64} } },
            { 147, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 91} } },
            { 148, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 118} } },
            { 149, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 145} } },
            { 150, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 172} } },
            { 151, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 199} } },
            { 152, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 226} } },
            { 153, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 9} } },
            { 154, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 36} } },
            { 155, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 63} } },
            { 156, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 90} } },
            { 157, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 117} } },
            { 158, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 144} } },
            { 159, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 171} } },
            { 160, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 198} } },
            { 161, new System.Collections.Hashtable() { { "rowPos", new int[] { 1, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 225} } },
            { 162, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 8} } },
            { 163, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 35} } },
            { 164, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 62} } },
            { 165, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 89} } },
            { 166, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 116} } },
            { 167, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 143} } },
            { 168, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 170} } },
            { 169, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 197} } },
            { 170, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 224} } },
            { 171, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 7} } },
            { 172, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 34} } },
            { 173, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 61} } },
            { 174, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 88} } },
            { 175, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 115} } },
            { 176, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 142} } },
            { 177, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 169} } },
            { 178, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 196} } },
            { 179, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 223} } },
            { 180, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 6} } },
            { 181, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 33} } },
            { 182, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 60} } },
            { 183, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 87} } },
            { 184, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 114} } },
            { 185, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 141} } },
            { 186, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 168} } },
            { 187, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 195} } },
            { 188, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 0, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 222} } },
            { 189, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 5} } },
            { 190, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 32} } },
            { 191, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 59} } },
            { 192, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 86} } },
            { 193, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 113} } },
            { 194, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 140} } },
            { 195, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 167} } },
            { 196, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 194} } },
            { 197, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 221} } },
            { 198, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 4} } },
            { 199, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 31} } },
            { 200, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 58} } },
            { 201, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 85} } },
            { 202, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 112} } },
            { 203, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 139} } },
            { 204, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 166} } },
            { 205, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 193} } },
            { 206, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 220} } },
            { 207, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 3} } },
            { 208, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 30} } },
            { 209, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 57} } },
            { 210, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 84} } },
            { 211, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 111} } },
            { 212, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 138} } },
            { 213, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 165} } },
            { 214, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 192} } },
            { 215, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 1, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 219} } },
            { 216, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 2} } },
            { 217, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 29} } },
            { 218, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 56} } },
            { 219, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 83} } },
            { 220, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 110} } },
            { 221, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 137} } },
            { 222, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 164} } },
            { 223, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 191} } },
            { 224, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 0, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 218} } },
            { 225, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 1} } },
            { 226, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 28} } },
            { 227, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 55} } },
            { 228, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 82} } },
            { 229, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 109} } },
            { 230, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 136} } },
            { 231, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 163} } },
            { 232, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 190} } },
            { 233, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 1, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 217} } },
            { 234, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 0, 0 } }, { "posRate", 0.5F }, { "type", 1 }, { "sort", 0} } },
            { 235, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 0, 1 } }, { "posRate", 0.5F }, { "type", 2 }, { "sort", 27} } },
            { 236, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 0, 2 } }, { "posRate", 0.5F }, { "type", 3 }, { "sort", 54} } },
            { 237, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 1, 0 } }, { "posRate", 0.5F }, { "type", 4 }, { "sort", 81} } },
            { 238, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 1, 1 } }, { "posRate", 0.5F }, { "type", 5 }, { "sort", 108} } },
            { 239, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 1, 2 } }, { "posRate", 0.5F }, { "type", 6 }, { "sort", 135} } },
            { 240, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 2, 0 } }, { "posRate", 0.5F }, { "type", 7 }, { "sort", 162} } },
            { 241, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 2, 1 } }, { "posRate", 0.5F }, { "type", 8 }, { "sort", 189} } },
            { 242, new System.Collections.Hashtable() { { "rowPos", new int[] { 2, 2, 2, 2, 2 } }, { "posRate", 0.5F }, { "type", 9 }, { "sort", 216} } },
        };
        // Set last, after the reels and lines. The value 11 matches the DefaultBorder that
        // CreateSpec sets through its object initializer.
        machineSpec.DefaultBorder = 11F;

        // The caller receives a spec whose ReelSpecs list, LineSpecs dictionary, Hashtables and
        // rowPos arrays were all created during this call and are referenced by nothing else.
        return machineSpec;
    }

    /// <summary>
    /// Returns a new ReelSpec with fixed layout values and a 17-entry symbol table.
    /// CreateFortuneMachineSpec calls it once per reel, so every reel in that path gets identical
    /// settings. In this table maxFake is 6 for every symbol and drop is 1 for every symbol except
    /// fortune-d2, which has 2. The drop values total 16*1 + 2 = 18, against 27 in CreateSpec's
    /// symbolSpecs, where fortune-W alone has 4 and fortune-S has maxFake 3.
    /// </summary>
    public static ReelSpec CreateFortuneReelSpec()
    {
        // Starts from the parameterless constructor. Members not assigned below, such as any spec
        // name, keep the values that constructor gives them, unlike CreateSpec, whose reelInfo
        // carries a specName key.
        var reelSpec = new ReelSpec();
        // Same prefab name as the prefabName entry in CreateSpec's reelInfo, so both paths point
        // each reel at the same prefab.
        reelSpec.PrefabName = "Fortune_Reel";
        // Typed float assignment. In CreateSpec the same 120 sits boxed as a float in a Hashtable,
        // so there a reader has to unbox it as float instead of getting the type checked at
        // compile time.
        reelSpec.SymbolWidth = 120F;
        // Equal to SymbolWidth, so each symbol cell is square at 120 by 120. With three visible
        // rows, the visible column is 3 * 120 = 360 units tall, assuming cells stack without gaps.
        reelSpec.SymbolHeight = 120F;
        // Uses the same string as the fortune-W key in SymbolSpecs below. A lookup from the wild
        // name into that dictionary is an exact, case-sensitive match, so renaming one without the
        // other breaks it.
        reelSpec.WildName = "fortune-W";
        // Matches the 0 to 2 row values in every rowPos array of the line tables. Raising this
        // value without adding rows with a 3 would leave the new row out of every line entry.
        reelSpec.VisibleRowCount = 3;

        // Keyed by symbol name with one Hashtable per symbol holding rowSpan, maxFake and drop as
        // boxed ints. Each symbol spans one row. Readers must unbox these values as int. The
        // Dictionary uses the default ordinal string comparer, so keys that differ only in case
        // count as distinct. Adding the same symbol twice throws ArgumentException while the
        // initializer runs.
        reelSpec.SymbolSpecs = new System.Collections.Generic.Dictionary<string, System.Collections.Hashtable>()
        {
            { "fortune-a1", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-a2", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-b1", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-b2", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-c1", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-c2", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-d1", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-d2", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 2} }},

            { "fortune-e", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-f1", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-f2", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-f3", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-f4", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-f5", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},
            { "fortune-f6", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-S", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }},

            { "fortune-W", new System.Collections.Hashtable() { {"rowSpan", 1}, {"maxFake", 6}, {"drop", 1} }}
        };

        // Returns a fresh object on each call. CreateFortuneMachineSpec adds every returned
        // instance straight into ReelSpecs, and no other reference to it remains here.
        return reelSpec;
    }
}
