/*
 * Holds a symbol's position as a reel and an index, with a comparer that treats two positions as
 * equal when both fields match.
 */
using System.Collections.Generic;

public struct SymbolPos
{
	public const int REEL = 0;
	public const int INDEX = 1;

	public int Reel;
	public int Index;

	public SymbolPos(int reel, int index)
	{
		Reel = reel;
		Index = index;
	}

	public override string ToString ()
	{
		return string.Format ("reel {0}, index {1}", Reel, Index);
	}
}

public class SymbolPosEqualityComparer: IEqualityComparer<SymbolPos> {

	public bool Equals(SymbolPos x, SymbolPos y) {
		return x.Reel == y.Reel && x.Index == y.Index;
	}

	public int GetHashCode(SymbolPos obj) {
		// Mixes both fields into the hash. For example, reel 2 and index 3 give (17*23+2)*23+3 =
		// 9042.
		int result = 17;
		result = result*23 + obj.Reel;
		result = result*23 + obj.Index;
		return  result;
	}
}
