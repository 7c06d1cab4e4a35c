using System.Collections.Generic;

/// <summary>
/// The Alice bonus game's tables: what a hit scores (index 0 is the queen, 1 to 9 the soldier
/// levels) and the prefab of each soldier level.
/// </summary>
public static class ConfigAliceBonusGame
{
    public static readonly int[] BonusTable = { 500, 10, 20, 30, 40, 50, 60, 80, 100, 150 };

    public static readonly Dictionary<int, string> CardSoldierPrefabTable = new Dictionary<int, string>()
    {
        { 1, "AliceCardSoldier1" },
        { 2, "AliceCardSoldier2" },
        { 3, "AliceCardSoldier3" },
        { 4, "AliceCardSoldier4" },
        { 5, "AliceCardSoldier5" },
        { 6, "AliceCardSoldier6" },
        { 7, "AliceCardSoldier7" },
        { 8, "AliceCardSoldier8" },
        { 9, "AliceCardSoldier9" }
    };
}
