using System.Collections;
using UnityEngine;
using NumberExtension;

public static class MathHelper
{
    /// <summary>
    /// A key of the table, drawn with the chance of its weight among all weights.
    /// </summary>
    public static object RandomResultByWeightTable(Hashtable weightTable)
    {
        float total = 0;
        foreach (DictionaryEntry entry in weightTable)
        {
            total += entry.Value.ToFloat();
        }

        float roll = Random.Range(0f, total);
        object result = null;
        foreach (DictionaryEntry entry in weightTable)
        {
            result = entry.Key;
            roll -= entry.Value.ToFloat();
            if (roll < 0)
            {
                break;
            }
        }
        return result;
    }

    public static ulong Min(ulong a, ulong b)
    {
        return a < b ? a : b;
    }
}
