/*
 * Sample data for a reel board test scene. Start replaces the initial reel data with ten columns:
 * five main-board columns of four symbols, then five extra-board columns. These symbols are tagged
 * main- and extra- without the colo prefix. The result cases hold five three-symbol columns for
 * the main board only.
 */
using System.Collections.Generic;

public class ColossalSlotMachineExample : ReelBoardExample
{
    public List<List<string>> ResultReelDataCases = new List<List<string>>(){
                new List<string>(){"a3", "a1_1", "a1_2"},
                new List<string>(){"a1_2", "b4", "W"},
                new List<string>(){"B", "S", "b2"},
                new List<string>(){"a1_2", "W", "b3"},
                new List<string>(){"b2", "b3", "a1"}
        };

    void Start()
    {
        // Extra columns are longer than main ones: the first four hold 12 symbols each and the
        // last holds 16.
        InitialReelDataCases = new List<List<string>>(){
            new List<string>(){"main-a1_1", "main-a1_2", "main-a3_1", "main-a3_2"},
            new List<string>(){"main-b3", "main-b4", "main-b2", "main-a4_1"},
            new List<string>(){"main-b2", "main-a1_1", "main-a1_2", "main-b4"},
            new List<string>(){"main-a1_2", "main-b4", "main-W", "main-a3_1"},
            new List<string>(){"main-a1_2", "main-S", "main-a1_1", "main-a1_2"},

            new List<string>(){"extra-b1", "extra-b1", "extra-b1", "extra-b1", 
                "extra-a1_1", "extra-a1_2", "extra-a1_3", "extra-a1_4", "extra-a1_5", "extra-a1_6", "extra-a1_7", "extra-a1_8"},
            new List<string>(){"extra-b1", "extra-b1", "extra-b1", "extra-b1", 
                "extra-b1", "extra-b4", "extra-b2", "extra-a4_1","extra-a4_2","extra-a4_3","extra-a4_4","extra-a4_5"},
            new List<string>(){"extra-b2", "extra-a1_1", "extra-a1_2", "extra-a1_3", 
                "extra-a1_4", "extra-a1_5", "extra-a1_6", "extra-a1_7", "extra-a1_8", "extra-b1", "extra-b1", "extra-b4"},
            new List<string>(){"extra-a1_8", "extra-b4", "extra-b1", 
                "extra-a3_1","extra-a3_2","extra-a3_3","extra-a3_4","extra-a3_5","extra-a1_6",
                "extra-a3_7", "extra-a3_8", "extra-W"},
            new List<string>(){"extra-b1", "extra-S", "extra-b2", 
                "extra-b1", "extra-b1", "extra-S", "extra-b1", "extra-b1", "extra-b2", 
                "extra-S", "extra-b2", "extra-b2", "extra-b4", "extra-S", "extra-b1", "extra-b4"}
        };

        // Overwrites the field initialiser with identical values, so after Start runs these are
        // the values in use.
        ResultReelDataCases = new List<List<string>>(){
                new List<string>(){"a3", "a1_1", "a1_2"},
                new List<string>(){"a1_2", "b4", "W"},
                new List<string>(){"B", "S", "b2"},
                new List<string>(){"a1_2", "W", "b3"},
                new List<string>(){"b2", "b3", "a1"}
        };
    }
}
