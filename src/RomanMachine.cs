/// <summary>
/// Roman variant of ColossalSlotMachine: it plugs in the Roman spec, the Roman result type and a
/// fixed starting reel layout, and empties two win-display hooks. SetSpec fills Spec from
/// RomanHolidaySpecHelper, and BaseResultByData later passes that Spec into each RomanBaseResult. A
/// result built before SetSpec runs would therefore receive whatever Spec held at that moment.
/// </summary>
public class RomanMachine : ColossalSlotMachine
{
    #region implement class methods
    /// <summary>
    /// Wraps each raw result Hashtable in a RomanBaseResult. The log reads data.Count first, so a
    /// null data throws NullReferenceException here before the constructor is reached.
    /// </summary>
    protected override MachineBaseResult BaseResultByData(System.Collections.Hashtable data)
    {
        Debuger.Log("override machine base result " + data.Count);
        return new RomanBaseResult(data, Spec);
    }

    /// <summary>
    /// Starting symbols for ten columns. The first five are main lists of 4 names, matching the
    /// main visibleRowCount of 4. The next five are extra lists: the first four hold 12 names,
    /// matching the extra visibleRowCount of 12, and the last holds 16.
    /// </summary>
    protected override System.Collections.Generic.List<System.Collections.Generic.List<string>> DefaultReelData
    {
        get
        {
            // A new set of lists is built on every read, so changing the returned lists never
            // affects later reads. Suffixed names such as a2_1 to a2_4 (main) or a1_1 to a1_8
            // (extra) are the rows of a multi-row symbol whose rowSpan is 4 or 8 in the spec. A
            // column can begin or end mid-span, as the second list, opening with a2_4, shows.
            // Every base name used here has an entry in symbolSpecs.
            return new System.Collections.Generic.List<System.Collections.Generic.List<string>>()
            {
                new System.Collections.Generic.List<string>()
                {
                    "roman-main-a2_1", 
                    "roman-main-a2_2", 
                    "roman-main-a2_3", 
                    "roman-main-a2_4" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-main-a2_4", 
                    "roman-main-d4", 
                    "roman-main-b2", 
                    "roman-main-d3" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-main-a2_4", 
                    "roman-main-b2", 
                    "roman-main-a1_2", 
                    "roman-main-a1_3" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-main-a2_4", 
                    "roman-main-d4", 
                    "roman-main-W", 
                    "roman-main-d1" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-main-d1", 
                    "roman-main-d1", 
                    "roman-main-d1", 
                    "roman-main-d1" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-a2_1", 
                    "roman-extra-a2_2", 
                    "roman-extra-a2_3", 
                    "roman-extra-a2_4", 
                    "roman-extra-a2_5", 
                    "roman-extra-a2_6", 
                    "roman-extra-a2_7", 
                    "roman-extra-a2_8" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-d4", 
                    "roman-extra-b2", 
                    "roman-extra-d3", 
                    "roman-extra-a2_1", 
                    "roman-extra-a2_2", 
                    "roman-extra-a2_3", 
                    "roman-extra-a2_4" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-extra-a1_1", 
                    "roman-extra-a1_2", 
                    "roman-extra-a1_3", 
                    "roman-extra-a1_4", 
                    "roman-extra-a1_5", 
                    "roman-extra-a1_6", 
                    "roman-extra-a1_7", 
                    "roman-extra-a1_8", 
                    "roman-extra-d2", 
                    "roman-extra-d2", 
                    "roman-extra-d3", 
                    "roman-extra-d3" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-extra-a1_8", 
                    "roman-extra-d4", 
                    "roman-extra-b1", 
                    "roman-extra-d1", 
                    "roman-extra-d2", 
                    "roman-extra-d1", 
                    "roman-extra-d2", 
                    "roman-extra-d2", 
                    "roman-extra-c1", 
                    "roman-extra-c2", 
                    "roman-extra-d2", 
                    "roman-extra-W" 
                },
                new System.Collections.Generic.List<string>()
                {
                    "roman-extra-b1", 
                    "roman-extra-S", 
                    "roman-extra-b2", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-S", 
                    "roman-extra-b1", 
                    "roman-extra-b1", 
                    "roman-extra-b2", 
                    "roman-extra-S", 
                    "roman-extra-b2", 
                    "roman-extra-b2", 
                    "roman-extra-d4", 
                    "roman-extra-S", 
                    "roman-extra-b1", 
                    "roman-extra-d4" 
                }
            };
        }
    }

    /// <summary>
    /// Each call replaces Spec with a ColossalMachineSpec newly built by RomanHolidaySpecHelper.
    /// </summary>
    protected override void SetSpec()
    {
        Spec = RomanHolidaySpecHelper.CreateSpec();
    }

    #endregion

    #region base win event methods
    /// <summary>
    /// Overrides without calling base, so whatever the base does when a line starts showing is
    /// skipped for this machine.
    /// </summary>
    public override void OnLineStartShow()
    {
        //do nothing
    }

    /// <summary>
    /// Also empty, so nothing extra runs after the last win display finishes.
    /// </summary>
    protected override void AfterShowLastWinFinished()
    {
        //do nothing
    } 
    #endregion
}
