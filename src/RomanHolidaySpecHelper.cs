/*
 * Builds the full ColossalMachineSpec for the Roman machine from literal data. It creates five
 * main and five extra drop tables, one reel description for each reel type with per-symbol
 * settings, and a top-level Hashtable that ties these to an asset bundle and two mask prefab
 * names. Everything is created fresh on each call, so two specs never share collections. Values
 * are boxed into Hashtables, so each keeps the exact type written here: 4 is an int and 117f a
 * float, and dropping a suffix changes the boxed type.
 */
using System.Collections.Generic;
using System.Collections;
public class RomanHolidaySpecHelper
{
    /// <summary>
    /// RomanMachine.SetSpec calls this; it takes no inputs and does nothing but allocate and
    /// return.
    /// </summary>
    public static ColossalMachineSpec CreateSpec()
    {
        // One dictionary per main reel, matching the five main lists in
        // RomanMachine.DefaultReelData; each maps a symbol name to an integer.
        List<Dictionary<string, int>> mainDropTables = new List<Dictionary<string, int>>();
        // Entries here sum to 4+4+2+2+2 = 14. No drop table, main or extra, lists any c, d, B or S
        // symbol; those are described only in the reel info below.
        mainDropTables.Add(new Dictionary<string, int>() {
            { "roman-main-a1", 4},
            { "roman-main-a2", 4 },
            { "roman-main-b1", 2 },
            { "roman-main-b2", 2 },
            { "roman-main-W", 2 }
        });

        // Sums to 16, with W alone making up half of it.
        mainDropTables.Add(new Dictionary<string, int>() {
            { "roman-main-a1", 4},
            { "roman-main-a2", 4 },
            { "roman-main-W", 8 }
        });

        // Sums to 2, with a1 and a2 equal.
        mainDropTables.Add(new Dictionary<string, int>() {
            { "roman-main-a1", 1},
            { "roman-main-a2", 1 }
        });

        // Same contents as table three, held in a separate dictionary instance.
        mainDropTables.Add(new Dictionary<string, int>() {
            { "roman-main-a1", 1},
            { "roman-main-a2", 1 }
        });

        // Sums to 6, of which W is 4.
        mainDropTables.Add(new Dictionary<string, int>() {
            { "roman-main-a1", 1},
            { "roman-main-a2", 1 },
            { "roman-main-W", 4 }
        });



        // Extra-reel counterpart of mainDropTables: again five dictionaries, keyed by roman-extra
        // names.
        List<Dictionary<string, int>> extraDropTables = new List<Dictionary<string, int>>();
        // Sums to 4+4+3+3+8 = 22.
        extraDropTables.Add(new Dictionary<string, int>() {
            { "roman-extra-a1", 4},
            { "roman-extra-a2", 4 },
            { "roman-extra-b1", 3 },
            { "roman-extra-b2", 3 },
            { "roman-extra-W", 8 }
        });

        // Same symbols as the first extra table with the b values doubled, summing to 28.
        extraDropTables.Add(new Dictionary<string, int>() {
            { "roman-extra-a1", 4},
            { "roman-extra-a2", 4 },
            { "roman-extra-b1", 6 },
            { "roman-extra-b2", 6 },
            { "roman-extra-W", 8 }
        });

        // Only the two a symbols, summing to 4.
        extraDropTables.Add(new Dictionary<string, int>() {
            { "roman-extra-a1", 2},
            { "roman-extra-a2", 2 }
        });

        // Sums to 8, with W making up 6 of them.
        extraDropTables.Add(new Dictionary<string, int>() {
            { "roman-extra-a1", 1},
            { "roman-extra-a2", 1 },
            { "roman-extra-W", 6 }
        });

        // The highest W share of any extra table: 10 of 12.
        extraDropTables.Add(new Dictionary<string, int>() {
            { "roman-extra-a1", 1},
            { "roman-extra-a2", 1 },
            { "roman-extra-W", 10 }
        });


        // Main reel description. The Dictionary and Hashtable initializers call Add, so a repeated
        // symbol name or key throws ArgumentException when CreateSpec runs. wildName equals the W
        // key in symbolSpecs. a1 and a2 have rowSpan 4, equal to visibleRowCount 4, and
        // DefaultReelData writes them as a2_1 to a2_4, one name per row of the span. Only b1, b2
        // and S carry cover and posAdjust, and in each case cover equals rowSpan (1, 1 and 2). B
        // has just rowSpan 2 and drop 0, with no maxFake.
        var mainReelInfo = new Hashtable()
        {
            { "prefabName", "reel_main"} ,
            { "wildName", "roman-main-W" },
            { "specName", "MainReel" },
            {"visibleRowCount", 4},
            {"symbolWidth", 117f},
            {"symbolHeight", 70f},
            {"symbolSpecs", new Dictionary<string, Hashtable>()
                {
                    {
                        "roman-main-a1",
                        new Hashtable()
                        {
                            {"rowSpan", 4},
                            {"drop", 3},
                            {"maxFake", 2},
                            {"divided", "divided_roman-main-a1"}
                        }
                    },
                    {
                        "roman-main-a2",
                        new Hashtable()
                        {
                            {"rowSpan", 4},
                            {"drop", 3},
                            {"maxFake", 2},
                            {"divided", "divided_roman-main-a2"}
                        }
                    },
                    {
                        "roman-main-b1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 4},
                            {"posAdjust", 0f},
                            {"cover", 1}
                        }
                    },
                    {
                        "roman-main-b2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 4},
                            {"posAdjust", 0f},
                            {"cover", 1}
                        }
                    },
                    {
                        "roman-main-c1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                    {
                        "roman-main-c2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                    {
                        "roman-main-d1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                    {
                        "roman-main-d2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                    {
                        "roman-main-d3",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                    {
                        "roman-main-d4",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 2},
                            {"maxFake", 8},
                        }
                    },
                     {
                         "roman-main-B",
                         new Hashtable()
                         {
                             {"rowSpan", 2},
                             {"drop", 0}
                         }
                     },
                     {
                         "roman-main-S",
                         new Hashtable()
                         {
                             {"rowSpan", 2},
                             {"drop", 2},
                             {"maxFake", 8},
                             {"posAdjust", 0f},
                             {"cover", 2}
                         }
                     },
                      {
                          "roman-main-W",
                          new Hashtable()
                          {
                              {"rowSpan", 1},
                              {"drop", 8},
                              {"maxFake", 8},
                          }
                      }
                }
            }
        };

        // Extra reel description, built like the main one. It has 12 visible rows of height 46 (12
        // × 46 = 552) against the main reel's 4 of 70 (4 × 70 = 280), and width 81 against 117.
        // Here a1 and a2 span 8 rows and appear as a1_1 to a1_8 in DefaultReelData. Each divided
        // value is again the symbol name with divided_ in front. Drop values differ from the main
        // reel: the single-row b and c symbols use 8, the d symbols 4 and W 10, while S allows
        // maxFake 3.
        var extraReelInfo = new Hashtable()
        {
            { "prefabName", "reel_extra"} ,
            { "wildName", "roman-extra-W" },
            { "specName", "ExtraReel" },
            { "visibleRowCount", 12},
            { "symbolWidth" , 81f} ,
            { "symbolHeight", 46f},
            { "symbolSpecs", new Dictionary<string, Hashtable>()
                {
                    {
                        "roman-extra-a1",
                        new Hashtable()
                        {
                            {"rowSpan", 8},
                            {"drop", 2},
                            {"maxFake", 2},
                            {"divided", "divided_roman-extra-a1"}
                        }
                    },
                    {
                        "roman-extra-a2",
                        new Hashtable()
                        {
                            {"rowSpan", 8},
                            {"drop", 2},
                            {"maxFake", 2},
                            {"divided", "divided_roman-extra-a2"}
                        }
                    },
                    {
                        "roman-extra-b1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 8},
                            {"maxFake", 12},
                            {"posAdjust", 0f},
                            {"cover", 1}
                        }
                    },
                    {
                        "roman-extra-b2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 8},
                            {"maxFake", 12},
                            {"posAdjust", 0f},
                            {"cover", 1}
                        }
                    },
                    {
                        "roman-extra-c1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 8},
                            {"maxFake", 12},
                        }
                    },
                    {
                        "roman-extra-c2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 8},
                            {"maxFake", 12},
                        }
                    },
                    {
                        "roman-extra-d1",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 4},
                            {"maxFake", 12},
                        }
                    },
                    {
                        "roman-extra-d2",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 4},
                            {"maxFake", 12},
                        }
                    },
                    {
                        "roman-extra-d3",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 4},
                            {"maxFake", 12},
                        }
                    },
                    {
                        "roman-extra-d4",
                        new Hashtable()
                        {
                            {"rowSpan", 1},
                            {"drop", 4},
                            {"maxFake", 12},
                        }
                    },
                     {
                         "roman-extra-B",
                         new Hashtable()
                         {
                             {"rowSpan", 2},
                             {"drop", 0}
                         }
                     },
                     {
                         "roman-extra-S",
                         new Hashtable()
                         {
                             {"rowSpan", 2},
                             {"drop", 8},
                             {"maxFake", 3},
                             {"posAdjust", 0f},
                             {"cover", 2}
                         }
                     },
                      {
                          "roman-extra-W",
                          new Hashtable()
                          {
                              {"rowSpan", 1},
                              {"drop", 10},
                              {"maxFake", 20},
                          }
                      }
                }
            }
        };

        // Top-level spec: one bundle name, then a mask prefab name, a drop-table list and a reel
        // info entry for each of the two reel types, all under fixed string keys.
        Hashtable colossalSpec = new Hashtable()
        {
            { "bundleName", "StageRoman" },
            { "mainReelMaskPrefabName","roman_wild_reel_mask_main"},
            { "extraReelMaskPrefabName", "roman_wild_reel_mask_extra"},
            {"mainDropTables", mainDropTables},
            {"extraDropTables", extraDropTables},
            {"mainReelInfo", mainReelInfo},
            {"extraReelInfo", extraReelInfo}
        };

        // The ColossalMachineSpec constructor receives the whole Hashtable, and RomanMachine
        // stores the result as its Spec.
        return new ColossalMachineSpec(colossalSpec);

    }
}
