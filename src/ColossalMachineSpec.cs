/*
 * Describes a reel machine with two boards, a main board and an extra board, and the 100 lines
 * drawn across them. The Hashtable constructor fills ReelSpecs in a fixed order: the MainReelCount
 * main reels first, then the ExtraReelCount extra reels. The width properties and ReelCount depend
 * on that order through the shared static counts. Both constructors fill LineSpecs with one
 * Hashtable per line, keyed 0 to 99. Each entry gives a row per reel column, its board, a LineType
 * code and a sort rank. The Hashtable constructor uses a caller's table instead when specInfo
 * carries one. The statics are read at each use, so they must stay fixed once instances exist.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Extends MachineSpec and overrides Border and ReelCount. ReelSpecs, LineSpecs, BundleName and
/// CreateReelSpec are not declared here and come from the base class.
/// </summary>
public class ColossalMachineSpec : MachineSpec
{	
	/// <summary>
	/// Name strings for the two boards. No code in this class reads them. The line tables below
	/// label each line's board with the lowercase literals "main" and "extra", so code that matches
	/// a line's board has to compare against those literals rather than these constants.
	/// </summary>
	public const string MAIN_REEL = "MainReel";
	/// <summary>
	/// As public consts, these values are copied into any compiled code that uses them, so a
	/// changed value only reaches other assemblies after they are rebuilt.
	/// </summary>
	public const string EXTRA_REEL = "ExtraReel";
	/// <summary>
	/// Number of main reels. The Hashtable constructor appends this many main ReelSpecs first, so
	/// the value is also the index of the first extra reel (5 here, used by ExtraSymbolWidth). It
	/// is public, static and writable: a change affects every existing instance and every later
	/// one, and stays consistent with an instance's ReelSpecs only if made before that instance is
	/// built.
	/// </summary>
	public static int MainReelCount = 5;
	/// <summary>
	/// Number of extra reels appended after the main ones. The extraDropTables list in specInfo
	/// must hold at least this many tables, and ReelCount adds this to MainReelCount.
	/// </summary>
	public static int ExtraReelCount = 5;
	/// <summary>
	/// Line counts per board as the default tables lay them out: keys 0–21 are the 22 "main" lines
	/// and keys 22–99 the 78 "extra" lines. These values are fixed numbers, not derived from
	/// LineSpecs, so a lineSpecs table supplied through specInfo with other counts leaves them
	/// unchanged.
	/// </summary>
	public static int MainLineCount = 22;
	/// <summary>
	/// 22 + 78 gives 100, one more than the highest default key 99, and the first extra line's key
	/// equals MainLineCount, 22.
	/// </summary>
	public static int ExtraLineCount = 78;
	
	/// <summary>
	/// Mask prefab names for the two boards. They keep their empty default under the parameterless
	/// constructor, and the Hashtable constructor overwrites both from specInfo.
	/// </summary>
	public string MainReelMaskPrefabName = string.Empty;
	public string ExtraReelMaskPrefabName = string.Empty;
	/// <summary>
	/// Six indices, each below ReelCount (10). Read against the order the Hashtable constructor
	/// builds, 0, 2 and 4 fall on the first, third and fifth main reels, and 5, 7 and 9 on the
	/// first, third and fifth extra reels (5 + 0, 5 + 2, 5 + 4). The array is a per-instance field,
	/// so changing it on one instance does not touch others.
	/// </summary>
	public int[] HasScatterReels = new int[]{ 0, 2, 4, 5, 7, 9 };

	/// <summary>
	/// Fixed at 0 for this machine whatever the reel or symbol sizes are.
	/// </summary>
	public override float Border 
	{
		get 
		{
			return 0;
		}
	}
	
	/// <summary>
	/// Main-board symbol width, taken from the first main reel alone; the other four main reels are
	/// not consulted. In the Hashtable constructor all main reels are built from the same
	/// mainReelInfo Hashtable and differ only in their drop tables.
	/// </summary>
	public float MainSymbolWidth
	{
		get
		{
			// Throws if ReelSpecs is null or empty. The parameterless constructor of this class
			// does not fill ReelSpecs.
			return ReelSpecs[0].SymbolWidth;
		}
	}
	
	/// <summary>
	/// Extra-board symbol width, read from the first extra reel only.
	/// </summary>
	public float ExtraSymbolWidth
	{
		get
		{
			// Index MainReelCount lands on the first extra reel because the Hashtable constructor
			// adds every main reel before any extra reel: with 5 main reels, ReelSpecs[5] is extra
			// reel 0. Changing MainReelCount after construction moves this index off that reel. A
			// list shorter than MainReelCount + 1 entries throws ArgumentOutOfRangeException.
			return ReelSpecs[MainReelCount].SymbolWidth;
		}
	}
	
	/// <summary>
	/// Total reels on both boards, 5 + 5 = 10 with the default counts. It is recomputed from the
	/// statics on every read, not taken from ReelSpecs.Count. Right after the Hashtable constructor
	/// the two agree (ten reels added), but they can drift apart if the statics change later.
	/// </summary>
	public override int ReelCount
	{
		get
		{
			return MainReelCount + ExtraReelCount;
		}
	}

	/// <summary>
	/// Builds only the line table. BundleName, the mask names and ReelSpecs stay at whatever this
	/// class's field initialisers or the base class give them, so the width properties need
	/// ReelSpecs filled elsewhere. Each entry stores posRate as a boxed float 0.5f and type as a
	/// boxed int rather than a LineType, so a reader unboxing posRate must ask for float; asking
	/// for double throws InvalidCastException.
	/// </summary>
	public ColossalMachineSpec() 
	{ 
		// Default table of 100 lines keyed 0 to 99 without gaps. rowPos holds one row index per
		// reel column, five to match the five reels of each board. Main lines use rows 0 to 3 and
		// extra lines rows 0 to 11. Each LineType keeps one shape throughout: UP_WE is flat, UP_W
		// rises by two to the middle ({0,1,2,1,0}), DOWN_W falls by two, LEFT_PEAK_W raises only
		// the centre by one, DOWN_PEAK_W lowers it by one, LEFT_STAIRS_W is {r,r+1,r+1,r+1,r},
		// DOWN_HI_WE is {r,r−1,r−1,r−1,r}, and the WAVE types alternate.
		this.LineSpecs = new Dictionary<int, Hashtable>()
		{
			{0, new Hashtable(){
					{"rowPos", new int[5]{0, 0, 0, 0, 0}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_WE},
					{"sort", 15}
				}},
			{1, new Hashtable(){
					{"rowPos", new int[5]{0, 0, 1, 0, 0}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 57}
				}},
			{2, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 0, 1, 0}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_WAVE_W},
					{"sort", 43}
				}}, 
			{3, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 1, 1, 0}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 99}
				}}, 
			{4, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 2, 1, 0}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_W},
					{"sort", 38}
				}}, 
			{5, new Hashtable(){
					{"rowPos", new int[5]{1, 0, 0, 0, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 85}
				}}, 
			{6, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 0, 1, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 71}
				}}, 
			{7, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 1, 1, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_WE},
					{"sort", 14}
				}}, 
			{8, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 2, 1, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 56}
				}}, 
			{9, new Hashtable(){
					{"rowPos", new int[5]{1, 2, 2, 2, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 98}
				}}, 
			{10, new Hashtable(){
					{"rowPos", new int[5]{1, 2, 3, 2, 1}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_W},
					{"sort", 37}
				}}, 
			{11, new Hashtable(){
					{"rowPos", new int[5]{2, 1, 0, 1, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 27}
				}}, 
			{12, new Hashtable(){
					{"rowPos", new int[5]{2, 1, 1, 1, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 84}
				}}, 
			{13, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 1, 2, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 70}
				}}, 
			{14, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 2, 2, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_WE},
					{"sort", 13}
				}}, 
			{15, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 3, 2, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 55}
				}}, 
			{16, new Hashtable(){
					{"rowPos", new int[5]{2, 3, 3, 3, 2}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 97}
				}}, 
			{17, new Hashtable(){
					{"rowPos", new int[5]{3, 2, 1, 2, 3}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 26}
				}}, 
			{18, new Hashtable(){
					{"rowPos", new int[5]{3, 2, 2, 2, 3}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 83}
				}}, 
			{19, new Hashtable(){
					{"rowPos", new int[5]{3, 2, 3, 2, 3}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_WAVE_W},
					{"sort", 40}
				}}, 
			{20, new Hashtable(){
					{"rowPos", new int[5]{3, 3, 2, 3, 3}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 69}
				}}, 
			{21, new Hashtable(){
					{"rowPos", new int[5]{3, 3, 3, 3, 3}},
					{"posRate", 0.5f},
					{"board", "main"},
					{"type", (int)LineType.UP_WE},
					{"sort", 12}
				}},
            {22, new Hashtable(){
					{"rowPos", new int[5]{0, 0, 0, 0, 0}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 11}
				}}, 
			{23, new Hashtable(){
					{"rowPos", new int[5]{0, 0, 1, 0, 0}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 54}
				}}, 
			{24, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 0, 1, 0}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_WAVE_W},
					{"sort", 42}
				}}, 
			{25, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 1, 1, 0}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 96}
				}}, 
			{26, new Hashtable(){
					{"rowPos", new int[5]{0, 1, 2, 1, 0}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 36}
				}}, 
			{27, new Hashtable(){
					{"rowPos", new int[5]{1, 0, 0, 0, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 82}
				}}, 
			{28, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 0, 1, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 68}
				}}, 
			{29, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 1, 1, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 10}
				}}, 
			{30, new Hashtable(){
					{"rowPos", new int[5]{1, 1, 2, 1, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 53}
				}}, 
			{31, new Hashtable(){
					{"rowPos", new int[5]{1, 2, 2, 2, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 95}
				}}, 
			{32, new Hashtable(){
					{"rowPos", new int[5]{1, 2, 3, 2, 1}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 35}
				}}, 
			{33, new Hashtable(){
					{"rowPos", new int[5]{2, 1, 0, 1, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 25}
				}}, 
			{34, new Hashtable(){
					{"rowPos", new int[5]{2, 1, 1, 1, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 81}
				}}, 
			{35, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 1, 2, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 67}
				}}, 
			{36, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 2, 2, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 9}
				}}, 
			{37, new Hashtable(){
					{"rowPos", new int[5]{2, 2, 3, 2, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 52}
				}}, 
			{38, new Hashtable(){
					{"rowPos", new int[5]{2, 3, 3, 3, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 94}
				}}, 
			{39, new Hashtable(){
					{"rowPos", new int[5]{2, 3, 4, 3, 2}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 34}
				}}, 
			{40, new Hashtable(){
					{"rowPos", new int[5]{3, 2, 1, 2, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 24}
				}}, 
			{41, new Hashtable(){
					{"rowPos", new int[5]{3, 2, 2, 2, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 80}
				}}, 
			{42, new Hashtable(){
					{"rowPos", new int[5]{3, 3, 2, 3, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 66}
				}}, 
			{43, new Hashtable(){
					{"rowPos", new int[5]{3, 3, 3, 3, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 8}
				}}, 
			{44, new Hashtable(){
					{"rowPos", new int[5]{3, 3, 4, 3, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 51}
				}}, 
			{45, new Hashtable(){
					{"rowPos", new int[5]{3, 4, 4, 4, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 93}
				}}, 
			{46, new Hashtable(){
					{"rowPos", new int[5]{3, 4, 5, 4, 3}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 33}
				}}, 
			{47, new Hashtable(){
					{"rowPos", new int[5]{4, 3, 2, 3, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 23}
				}}, 
			{48, new Hashtable(){
					{"rowPos", new int[5]{4, 3, 3, 3, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 79}
				}}, 
			{49, new Hashtable(){
					{"rowPos", new int[5]{4, 4, 3, 4, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 65}
				}}, 
			{50, new Hashtable(){
					{"rowPos", new int[5]{4, 4, 4, 4, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 7}
				}}, 
			{51, new Hashtable(){
					{"rowPos", new int[5]{4, 4, 5, 4, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 50}
				}}, 
			{52, new Hashtable(){
					{"rowPos", new int[5]{4, 5, 5, 5, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 92}
				}}, 
			{53, new Hashtable(){
					{"rowPos", new int[5]{4, 5, 6, 5, 4}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 32}
				}}, 
			{54, new Hashtable(){
					{"rowPos", new int[5]{5, 4, 3, 4, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 22}
				}}, 
			{55, new Hashtable(){
					{"rowPos", new int[5]{5, 4, 4, 4, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 78}
				}}, 
			{56, new Hashtable(){
					{"rowPos", new int[5]{5, 5, 4, 5, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 64}
				}}, 
			{57, new Hashtable(){
					{"rowPos", new int[5]{5, 5, 5, 5, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 6}
				}}, 
			{58, new Hashtable(){
					{"rowPos", new int[5]{5, 5, 6, 5, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 49}
				}}, 
			{59, new Hashtable(){
					{"rowPos", new int[5]{5, 6, 6, 6, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 91}
				}}, 
			{60, new Hashtable(){
					{"rowPos", new int[5]{5, 6, 7, 6, 5}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 31}
				}}, 
			{61, new Hashtable(){
					{"rowPos", new int[5]{6, 5, 4, 5, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 21}
				}}, 
			{62, new Hashtable(){
					{"rowPos", new int[5]{6, 5, 5, 5, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 77}
				}}, 
			{63, new Hashtable(){
					{"rowPos", new int[5]{6, 6, 5, 6, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 63}
				}}, 
			{64, new Hashtable(){
					{"rowPos", new int[5]{6, 6, 6, 6, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 5}
				}}, 
			{65, new Hashtable(){
					{"rowPos", new int[5]{6, 6, 7, 6, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 48}
				}}, 
			{66, new Hashtable(){
					{"rowPos", new int[5]{6, 7, 7, 7, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 90}
				}}, 
			{67, new Hashtable(){
					{"rowPos", new int[5]{6, 7, 8, 7, 6}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 30}
				}}, 
			{68, new Hashtable(){
					{"rowPos", new int[5]{7, 6, 5, 6, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 20}
				}}, 
			{69, new Hashtable(){
					{"rowPos", new int[5]{7, 6, 6, 6, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 76}
				}}, 
			{70, new Hashtable(){
					{"rowPos", new int[5]{7, 7, 6, 7, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 62}
				}}, 
			{71, new Hashtable(){
					{"rowPos", new int[5]{7, 7, 7, 7, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 4}
				}}, 
			{72, new Hashtable(){
					{"rowPos", new int[5]{7, 7, 8, 7, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 47}
				}}, 
			{73, new Hashtable(){
					{"rowPos", new int[5]{7, 8, 8, 8, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 89}
				}}, 
			{74, new Hashtable(){
					{"rowPos", new int[5]{7, 8, 9, 8, 7}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 29}
				}}, 
			{75, new Hashtable(){
					{"rowPos", new int[5]{8, 7, 6, 7, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 19}
				}}, 
			{76, new Hashtable(){
					{"rowPos", new int[5]{8, 7, 7, 7, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 75}
				}}, 
			{77, new Hashtable(){
					{"rowPos", new int[5]{8, 8, 7, 8, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 61}
				}}, 
			{78, new Hashtable(){
					{"rowPos", new int[5]{8, 8, 8, 8, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 3}
				}}, 
			{79, new Hashtable(){
					{"rowPos", new int[5]{8, 8, 9, 8, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 46}
				}}, 
			{80, new Hashtable(){
					{"rowPos", new int[5]{8, 9, 8, 9, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_WAVE_W},
					{"sort", 41}
				}}, 
			{81, new Hashtable(){
					{"rowPos", new int[5]{8, 9, 9, 9, 8}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 88}
				}}, 
			{82, new Hashtable(){
					{"rowPos", new int[5]{9, 10, 10, 10, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 87}
				}}, 
			{83, new Hashtable(){
					{"rowPos", new int[5]{9, 10, 11, 10, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_W},
					{"sort", 28}
				}}, 
			{84, new Hashtable(){
					{"rowPos", new int[5]{9, 8, 7, 8, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 18}
				}}, 
			{85, new Hashtable(){
					{"rowPos", new int[5]{9, 8, 8, 8, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 74}
				}}, 
			{86, new Hashtable(){
					{"rowPos", new int[5]{9, 9, 10, 9, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 45}
				}}, 
			{87, new Hashtable(){
					{"rowPos", new int[5]{9, 9, 8, 9, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 60}
				}}, 
			{88, new Hashtable(){
					{"rowPos", new int[5]{9, 9, 9, 9, 9}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 2}
				}}, 
			{89, new Hashtable(){
					{"rowPos", new int[5]{10, 10, 10, 10, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 1}
				}}, 
			{90, new Hashtable(){
					{"rowPos", new int[5]{10, 10, 11, 10, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_PEAK_W},
					{"sort", 44}
				}}, 
			{91, new Hashtable(){
					{"rowPos", new int[5]{10, 10, 9, 10, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 59}
				}}, 
			{92, new Hashtable(){
					{"rowPos", new int[5]{10, 11, 11, 11, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.LEFT_STAIRS_W},
					{"sort", 86}
				}}, 
			{93, new Hashtable(){
					{"rowPos", new int[5]{10, 9, 8, 9, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 17}
				}}, 
			{94, new Hashtable(){
					{"rowPos", new int[5]{10, 9, 9, 9, 10}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 73}
				}}, 
			{95, new Hashtable(){
					{"rowPos", new int[5]{11, 10, 10, 10, 11}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_HI_WE},
					{"sort", 72}
				}}, 
			{96, new Hashtable(){
					{"rowPos", new int[5]{11, 10, 11, 10, 11}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_WAVE_W},
					{"sort", 39}
				}}, 
			{97, new Hashtable(){
					{"rowPos", new int[5]{11, 10, 9, 10, 11}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_W},
					{"sort", 16}
				}}, 
			{98, new Hashtable(){
					{"rowPos", new int[5]{11, 11, 10, 11, 11}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.DOWN_PEAK_W},
					{"sort", 58}
				}}, 
			{99, new Hashtable(){
					{"rowPos", new int[5]{11, 11, 11, 11, 11}},
					{"posRate", 0.5f},
					{"board", "extra"},
					{"type", (int)LineType.UP_WE},
					{"sort", 0}
				}}
        };
	}
	
	/// <summary>
	/// Builds a machine from a configuration Hashtable. The keys bundleName,
	/// mainReelMaskPrefabName, extraReelMaskPrefabName, mainReelInfo, extraReelInfo, mainDropTables
	/// and extraDropTables are read unconditionally. Only lineSpecs is checked for before use.
	/// </summary>
	public ColossalMachineSpec(Hashtable specInfo)
	{
		// A Hashtable returns null for an absent key, so a missing bundleName makes ToString throw
		// NullReferenceException here, before any reel is built. A present value of any type is
		// stored as its string form.
		BundleName = specInfo["bundleName"].ToString();
		// The two mask names follow the same rule: a missing key throws, and a present one
		// replaces the string.Empty initialiser.
		MainReelMaskPrefabName = specInfo["mainReelMaskPrefabName"].ToString();
		ExtraReelMaskPrefabName = specInfo["extraReelMaskPrefabName"].ToString();
		
		// A fresh list, so reels are appended from index 0 whatever the base class held before.
		ReelSpecs = new List<ReelSpec>();

		// The as casts give null when the key is absent or holds some other type, and indexing
		// that null inside the loops below throws. Each list needs at least as many tables as its
		// board has reels (5 by default); tables beyond that are ignored.
		var mainDropTables = specInfo["mainDropTables"] as List<Dictionary<string, int>>;
		// Both lists are fetched up front, but a main list with fewer than 5 tables fails inside
		// the first loop before extraDropTables is ever indexed, so a bad configuration is
		// reported for the main board first.
		var extraDropTables = specInfo["extraDropTables"] as List<Dictionary<string, int>>;
		
		// Main reels take indices 0 to MainReelCount − 1. Every main reel gets the same
		// mainReelInfo Hashtable and differs only by its drop table, so main reel 2 receives
		// mainDropTables[2].
		for (var i = 0; i < MainReelCount; i++)
		{
			// The mainReelInfo lookup and cast run again on each pass. If the key is absent or not
			// a Hashtable, CreateReelSpec receives null.
			ReelSpecs.Add(CreateReelSpec(specInfo["mainReelInfo"] as Hashtable, mainDropTables[i]));
		}

		// Extra reels follow at indices MainReelCount onward, 5 to 9 by default, the layout that
		// ExtraSymbolWidth and the values 5, 7 and 9 in HasScatterReels match. Extra reel i takes
		// extraDropTables[i], counted from 0 again, not from the reel's overall index, so
		// ReelSpecs[7] is built from extraDropTables[2].
		for (var i = 0; i < ExtraReelCount; i++)
		{
			// Every extra reel receives the one extraReelInfo Hashtable and its own string-to-int
			// drop table. How those are turned into a ReelSpec is left to CreateReelSpec.
			ReelSpecs.Add(CreateReelSpec(specInfo["extraReelInfo"] as Hashtable, extraDropTables[i]));
		}

		// A supplied lineSpecs entry replaces the built-in table. Only the key's presence is
		// tested here, not what it holds.
		if (specInfo.ContainsKey("lineSpecs"))
		{
			// Stores the caller's dictionary object itself, so later changes through either
			// reference are seen by both. A value that is not a Dictionary<int, Hashtable> leaves
			// LineSpecs null instead of falling back to the default. A supplied table is not
			// checked against the 100 default keys or against MainLineCount and ExtraLineCount.
			LineSpecs = specInfo["lineSpecs"] as Dictionary<int, Hashtable>;
		}
		else
		{
			// Holds the same 100 entries as the parameterless constructor, built as new objects
			// for this instance. The sort values use each number from 0 to 99 exactly once and are
			// grouped by type: UP_WE 0–15, DOWN_W 16–27, UP_W 28–38, DOWN_WAVE_W 39–40,
			// LEFT_WAVE_W 41–43, LEFT_PEAK_W 44–57, DOWN_PEAK_W 58–71, DOWN_HI_WE 72–85,
			// LEFT_STAIRS_W 86–99. Within a type, extra lines come before main ones, and a higher
			// starting row gets a lower value: flat extra row 11 is 0 and flat main row 0 is 15.
			LineSpecs = new Dictionary<int, Hashtable>()
	        {
				{0, new Hashtable(){
						{"rowPos", new int[5]{0, 0, 0, 0, 0}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_WE},
						{"sort", 15}
					}},
				{1, new Hashtable(){
						{"rowPos", new int[5]{0, 0, 1, 0, 0}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 57}
					}},
				{2, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 0, 1, 0}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_WAVE_W},
						{"sort", 43}
					}}, 
				{3, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 1, 1, 0}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 99}
					}}, 
				{4, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 2, 1, 0}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_W},
						{"sort", 38}
					}}, 
				{5, new Hashtable(){
						{"rowPos", new int[5]{1, 0, 0, 0, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 85}
					}}, 
				{6, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 0, 1, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 71}
					}}, 
				{7, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 1, 1, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_WE},
						{"sort", 14}
					}}, 
				{8, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 2, 1, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 56}
					}}, 
				{9, new Hashtable(){
						{"rowPos", new int[5]{1, 2, 2, 2, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 98}
					}}, 
				{10, new Hashtable(){
						{"rowPos", new int[5]{1, 2, 3, 2, 1}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_W},
						{"sort", 37}
					}}, 
				{11, new Hashtable(){
						{"rowPos", new int[5]{2, 1, 0, 1, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 27}
					}}, 
				{12, new Hashtable(){
						{"rowPos", new int[5]{2, 1, 1, 1, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 84}
					}}, 
				{13, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 1, 2, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 70}
					}}, 
				{14, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 2, 2, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_WE},
						{"sort", 13}
					}}, 
				{15, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 3, 2, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 55}
					}}, 
				{16, new Hashtable(){
						{"rowPos", new int[5]{2, 3, 3, 3, 2}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 97}
					}}, 
				{17, new Hashtable(){
						{"rowPos", new int[5]{3, 2, 1, 2, 3}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 26}
					}}, 
				{18, new Hashtable(){
						{"rowPos", new int[5]{3, 2, 2, 2, 3}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 83}
					}}, 
				{19, new Hashtable(){
						{"rowPos", new int[5]{3, 2, 3, 2, 3}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_WAVE_W},
						{"sort", 40}
					}}, 
				{20, new Hashtable(){
						{"rowPos", new int[5]{3, 3, 2, 3, 3}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 69}
					}}, 
				{21, new Hashtable(){
						{"rowPos", new int[5]{3, 3, 3, 3, 3}},
						{"posRate", 0.5f},
						{"board", "main"},
						{"type", (int)LineType.UP_WE},
						{"sort", 12}
					}},
	            {22, new Hashtable(){
						{"rowPos", new int[5]{0, 0, 0, 0, 0}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 11}
					}}, 
				{23, new Hashtable(){
						{"rowPos", new int[5]{0, 0, 1, 0, 0}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 54}
					}}, 
				{24, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 0, 1, 0}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_WAVE_W},
						{"sort", 42}
					}}, 
				{25, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 1, 1, 0}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 96}
					}}, 
				{26, new Hashtable(){
						{"rowPos", new int[5]{0, 1, 2, 1, 0}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 36}
					}}, 
				{27, new Hashtable(){
						{"rowPos", new int[5]{1, 0, 0, 0, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 82}
					}}, 
				{28, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 0, 1, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 68}
					}}, 
				{29, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 1, 1, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 10}
					}}, 
				{30, new Hashtable(){
						{"rowPos", new int[5]{1, 1, 2, 1, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 53}
					}}, 
				{31, new Hashtable(){
						{"rowPos", new int[5]{1, 2, 2, 2, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 95}
					}}, 
				{32, new Hashtable(){
						{"rowPos", new int[5]{1, 2, 3, 2, 1}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 35}
					}}, 
				{33, new Hashtable(){
						{"rowPos", new int[5]{2, 1, 0, 1, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 25}
					}}, 
				{34, new Hashtable(){
						{"rowPos", new int[5]{2, 1, 1, 1, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 81}
					}}, 
				{35, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 1, 2, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 67}
					}}, 
				{36, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 2, 2, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 9}
					}}, 
				{37, new Hashtable(){
						{"rowPos", new int[5]{2, 2, 3, 2, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 52}
					}}, 
				{38, new Hashtable(){
						{"rowPos", new int[5]{2, 3, 3, 3, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 94}
					}}, 
				{39, new Hashtable(){
						{"rowPos", new int[5]{2, 3, 4, 3, 2}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 34}
					}}, 
				{40, new Hashtable(){
						{"rowPos", new int[5]{3, 2, 1, 2, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 24}
					}}, 
				{41, new Hashtable(){
						{"rowPos", new int[5]{3, 2, 2, 2, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 80}
					}}, 
				{42, new Hashtable(){
						{"rowPos", new int[5]{3, 3, 2, 3, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 66}
					}}, 
				{43, new Hashtable(){
						{"rowPos", new int[5]{3, 3, 3, 3, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 8}
					}}, 
				{44, new Hashtable(){
						{"rowPos", new int[5]{3, 3, 4, 3, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 51}
					}}, 
				{45, new Hashtable(){
						{"rowPos", new int[5]{3, 4, 4, 4, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 93}
					}}, 
				{46, new Hashtable(){
						{"rowPos", new int[5]{3, 4, 5, 4, 3}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 33}
					}}, 
				{47, new Hashtable(){
						{"rowPos", new int[5]{4, 3, 2, 3, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 23}
					}}, 
				{48, new Hashtable(){
						{"rowPos", new int[5]{4, 3, 3, 3, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 79}
					}}, 
				{49, new Hashtable(){
						{"rowPos", new int[5]{4, 4, 3, 4, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 65}
					}}, 
				{50, new Hashtable(){
						{"rowPos", new int[5]{4, 4, 4, 4, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 7}
					}}, 
				{51, new Hashtable(){
						{"rowPos", new int[5]{4, 4, 5, 4, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 50}
					}}, 
				{52, new Hashtable(){
						{"rowPos", new int[5]{4, 5, 5, 5, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 92}
					}}, 
				{53, new Hashtable(){
						{"rowPos", new int[5]{4, 5, 6, 5, 4}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 32}
					}}, 
				{54, new Hashtable(){
						{"rowPos", new int[5]{5, 4, 3, 4, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 22}
					}}, 
				{55, new Hashtable(){
						{"rowPos", new int[5]{5, 4, 4, 4, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 78}
					}}, 
				{56, new Hashtable(){
						{"rowPos", new int[5]{5, 5, 4, 5, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 64}
					}}, 
				{57, new Hashtable(){
						{"rowPos", new int[5]{5, 5, 5, 5, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 6}
					}}, 
				{58, new Hashtable(){
						{"rowPos", new int[5]{5, 5, 6, 5, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 49}
					}}, 
				{59, new Hashtable(){
						{"rowPos", new int[5]{5, 6, 6, 6, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 91}
					}}, 
				{60, new Hashtable(){
						{"rowPos", new int[5]{5, 6, 7, 6, 5}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 31}
					}}, 
				{61, new Hashtable(){
						{"rowPos", new int[5]{6, 5, 4, 5, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 21}
					}}, 
				{62, new Hashtable(){
						{"rowPos", new int[5]{6, 5, 5, 5, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 77}
					}}, 
				{63, new Hashtable(){
						{"rowPos", new int[5]{6, 6, 5, 6, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 63}
					}}, 
				{64, new Hashtable(){
						{"rowPos", new int[5]{6, 6, 6, 6, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 5}
					}}, 
				{65, new Hashtable(){
						{"rowPos", new int[5]{6, 6, 7, 6, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 48}
					}}, 
				{66, new Hashtable(){
						{"rowPos", new int[5]{6, 7, 7, 7, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 90}
					}}, 
				{67, new Hashtable(){
						{"rowPos", new int[5]{6, 7, 8, 7, 6}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 30}
					}}, 
				{68, new Hashtable(){
						{"rowPos", new int[5]{7, 6, 5, 6, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 20}
					}}, 
				{69, new Hashtable(){
						{"rowPos", new int[5]{7, 6, 6, 6, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 76}
					}}, 
				{70, new Hashtable(){
						{"rowPos", new int[5]{7, 7, 6, 7, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 62}
					}}, 
				{71, new Hashtable(){
						{"rowPos", new int[5]{7, 7, 7, 7, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 4}
					}}, 
				{72, new Hashtable(){
						{"rowPos", new int[5]{7, 7, 8, 7, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 47}
					}}, 
				{73, new Hashtable(){
						{"rowPos", new int[5]{7, 8, 8, 8, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 89}
					}}, 
				{74, new Hashtable(){
						{"rowPos", new int[5]{7, 8, 9, 8, 7}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 29}
					}}, 
				{75, new Hashtable(){
						{"rowPos", new int[5]{8, 7, 6, 7, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 19}
					}}, 
				{76, new Hashtable(){
						{"rowPos", new int[5]{8, 7, 7, 7, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 75}
					}}, 
				{77, new Hashtable(){
						{"rowPos", new int[5]{8, 8, 7, 8, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 61}
					}}, 
				{78, new Hashtable(){
						{"rowPos", new int[5]{8, 8, 8, 8, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 3}
					}}, 
				{79, new Hashtable(){
						{"rowPos", new int[5]{8, 8, 9, 8, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 46}
					}}, 
				{80, new Hashtable(){
						{"rowPos", new int[5]{8, 9, 8, 9, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_WAVE_W},
						{"sort", 41}
					}}, 
				{81, new Hashtable(){
						{"rowPos", new int[5]{8, 9, 9, 9, 8}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 88}
					}}, 
				{82, new Hashtable(){
						{"rowPos", new int[5]{9, 10, 10, 10, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 87}
					}}, 
				{83, new Hashtable(){
						{"rowPos", new int[5]{9, 10, 11, 10, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_W},
						{"sort", 28}
					}}, 
				{84, new Hashtable(){
						{"rowPos", new int[5]{9, 8, 7, 8, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 18}
					}}, 
				{85, new Hashtable(){
						{"rowPos", new int[5]{9, 8, 8, 8, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 74}
					}}, 
				{86, new Hashtable(){
						{"rowPos", new int[5]{9, 9, 10, 9, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 45}
					}}, 
				{87, new Hashtable(){
						{"rowPos", new int[5]{9, 9, 8, 9, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 60}
					}}, 
				{88, new Hashtable(){
						{"rowPos", new int[5]{9, 9, 9, 9, 9}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 2}
					}}, 
				{89, new Hashtable(){
						{"rowPos", new int[5]{10, 10, 10, 10, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 1}
					}}, 
				{90, new Hashtable(){
						{"rowPos", new int[5]{10, 10, 11, 10, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_PEAK_W},
						{"sort", 44}
					}}, 
				{91, new Hashtable(){
						{"rowPos", new int[5]{10, 10, 9, 10, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 59}
					}}, 
				{92, new Hashtable(){
						{"rowPos", new int[5]{10, 11, 11, 11, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.LEFT_STAIRS_W},
						{"sort", 86}
					}}, 
				{93, new Hashtable(){
						{"rowPos", new int[5]{10, 9, 8, 9, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 17}
					}}, 
				{94, new Hashtable(){
						{"rowPos", new int[5]{10, 9, 9, 9, 10}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 73}
					}}, 
				{95, new Hashtable(){
						{"rowPos", new int[5]{11, 10, 10, 10, 11}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_HI_WE},
						{"sort", 72}
					}}, 
				{96, new Hashtable(){
						{"rowPos", new int[5]{11, 10, 11, 10, 11}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_WAVE_W},
						{"sort", 39}
					}}, 
				{97, new Hashtable(){
						{"rowPos", new int[5]{11, 10, 9, 10, 11}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_W},
						{"sort", 16}
					}}, 
				{98, new Hashtable(){
						{"rowPos", new int[5]{11, 11, 10, 11, 11}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.DOWN_PEAK_W},
						{"sort", 58}
					}}, 
				{99, new Hashtable(){
						{"rowPos", new int[5]{11, 11, 11, 11, 11}},
						{"posRate", 0.5f},
						{"board", "extra"},
						{"type", (int)LineType.UP_WE},
						{"sort", 0}
					}}
	        };
	    }
    }
}
