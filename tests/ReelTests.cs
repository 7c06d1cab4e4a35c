/*
 * Tests for reels, symbols, reel specs and machine specs, each run in a freshly reset game. Tests
 * that need a live reel boot the game and wait for the Colossal scene, because the reel prefab and
 * symbol art come from that scene's assets. `Host.Run` advances a fixed span of game time, while
 * `Play.Until` waits for a state or a finish callback. Spec tests build `ReelSpec` and
 * `MachineSpec` objects directly and check what they parse or draw, and they need no scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 3 of 11: reels, symbols and machine specs, through the PlayMaker and DOTween replacements.
/// </summary>
public class ReelTests
{
    /// <summary>
    /// Reel 0 of the Roman Holiday spec, whose symbols carry the roman-main prefix used throughout
    /// these tests.
    /// </summary>
    static ReelSpec RomanMain()
    {
        return RomanHolidaySpecHelper.CreateSpec().ReelSpecs[0];
    }

    /// <summary>
    /// Boots and waits for Colossal before instantiating, because `GetPrefab` only finds
    /// `reel_main` while Colossal's assets are loaded (see the scene tests). Spec is assigned after
    /// instantiation, so callers must call `InitByData` only after this returns.
    /// </summary>
    static Reel ReelInColossal(ReelSpec spec)
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
        GameObject o = Object.Instantiate(Game.Instance.AssetManager.GetPrefab(spec.PrefabName)) as GameObject;
        Reel reel = o.GetComponent<Reel>();
        reel.Spec = spec;
        return reel;
    }

    /// <summary>
    /// A symbol that spans several rows is returned once for each row it covers, so a four-row big
    /// symbol gives its name four times.
    /// </summary>
    static List<string> Names(Reel reel, int rows)
    {
        var names = new List<string>();
        for (int row = 0; row < rows; row++)
        {
            names.Add(reel.SymbolInPos(row).Name);
        }
        return names;
    }

    /// <summary>
    /// Spins for half a second of game time before asking to stop, then waits for the finish
    /// callback. Any `OnFinishCallback` the caller set before is replaced.
    /// </summary>
    static void SpinAndStop(Reel reel, List<string> result)
    {
        bool finished = false;
        reel.OnFinishCallback = id => finished = true;
        reel.SetToSpin();
        Host.Run(0.5f);
        reel.SetToStop(result);
        Play.Until(() => finished);
    }

    [Fact]
    public void A_reel_spins_and_stops_on_its_result()
    {
        Reel reel = ReelInColossal(RomanMain());
        // A nonzero ID, so the callback below proves it passes the reel's own ID rather than a
        // default.
        reel.ID = 3;
        // The value -1 marks that the callback has not fired yet, since no reel ID here is
        // negative.
        int finished = -1;
        reel.OnFinishCallback = id => finished = id;

        reel.InitByData(new List<string> { "roman-main-b1", "roman-main-b2", "roman-main-W", "roman-main-d1" });
        Assert.Equal(new List<string> { "roman-main-b1", "roman-main-b2", "roman-main-W", "roman-main-d1" }, Names(reel, 4));

        reel.SetToSpin();
        Host.Run(1f);
        Assert.Equal("Spinning", reel.FsmStateName);
        // The stop result names three parts of one big symbol (a1_1 to a1_3). After the stop, rows
        // 1 to 3 are expected to show a1, and the `Assert.Same` below checks that these rows hold
        // one shared symbol object, not three copies.
        reel.SetToStop(new List<string> { "roman-main-c1", "roman-main-a1_1", "roman-main-a1_2", "roman-main-a1_3" });
        Play.Until(() => finished == 3);

        Assert.Equal("Idle", reel.FsmStateName);
        Assert.Equal(new List<string> { "roman-main-c1", "roman-main-a1", "roman-main-a1", "roman-main-a1" }, Names(reel, 4));
        Assert.Same(reel.SymbolInPos(1), reel.SymbolInPos(3));
        Assert.Equal("reeling_stop", Game.Instance.SFXController.GetComponent<AudioSource>().clip.name);
        // Row 0's symbol is expected to sit at the world y that `VisibleSymbolWorldPoint` gives
        // for row 0 with a fraction of 0.5, compared to 3 decimal places.
        Assert.Equal(reel.SymbolInPos(0).Trans.position.y, reel.VisibleSymbolWorldPoint(0, 0.5f).y, 3);
        // The expected total is 0.08 × 10 + 0.24 = 1.04 seconds.
        Assert.Equal(0.08f * 10 + 0.24f, reel.TotalStopTime(), 3);
        Play.NoExceptions();
    }

    [Fact]
    public void A_stop_request_while_not_spinning_is_ignored()
    {
        Reel reel = ReelInColossal(RomanMain());
        var initial = new List<string> { "roman-main-b1", "roman-main-b2", "roman-main-W", "roman-main-d1" };
        reel.InitByData(initial);

        // The reel is still Idle here, so this stop request comes without a spin before it.
        reel.SetToStop(new List<string> { "roman-main-c1", "roman-main-c1", "roman-main-c1", "roman-main-c1" });
        Host.Run(1f);

        Assert.Equal("Idle", reel.FsmStateName);
        // `Assert.Same` expects the reel to keep the very list given to `InitByData`, so the
        // ignored stop must not have swapped in its own list.
        Assert.Same(initial, reel.Data);
        Assert.Equal(initial, Names(reel, 4));
    }

    [Fact]
    public void The_pool_never_runs_dry_over_many_spins_with_big_symbols()
    {
        // Reel 5 is the extra reel (its `SpecName` is ExtraReel, per the machine-spec test).
        // Twelve rows of data give the reel room for a six-row big symbol.
        Reel reel = ReelInColossal(RomanHolidaySpecHelper.CreateSpec().ReelSpecs[5]);
        var data = Enumerable.Repeat("roman-extra-b1", 12).ToList();
        reel.InitByData(data);

        // Six rounds in a row, so symbols taken out of the pool and returned to it are reused many
        // times.
        for (int i = 0; i < 6; i++)
        {
            // The result starts at part 3 of a1, so rows 0 to 5 show parts 3 to 8 of one big
            // symbol, and rows 6 to 11 are wilds.
            var result = new List<string> { "roman-extra-a1_3", "roman-extra-a1_4", "roman-extra-a1_5", "roman-extra-a1_6", "roman-extra-a1_7", "roman-extra-a1_8" };
            result.AddRange(Enumerable.Repeat("roman-extra-W", 6));
            SpinAndStop(reel, result);

            Assert.Equal("roman-extra-a1", reel.SymbolInPos(0).Name);
            Assert.Same(reel.SymbolInPos(0), reel.SymbolInPos(5));
            Assert.Equal("roman-extra-W", reel.SymbolInPos(6).Name);
        }
        Play.NoExceptions();
    }

    [Fact]
    public void A_symbol_shows_the_art_of_its_name_and_spans_its_rows()
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
        // The symbol prefab is loaded through `Resources`, not the asset manager. The game is
        // still booted, so its art lookups can work.
        Symbol symbol = (Object.Instantiate(Resources.Load("symbol")) as GameObject).GetComponent<Symbol>();
        symbol.ParentReelSpec = RomanMain();

        symbol.Name = "roman-main-b1";
        // The expected sprite name is "MainReel_" followed by the symbol's name.
        Assert.Equal("MainReel_roman-main-b1", symbol.GetComponentInChildren<Image>().sprite.name);
        Assert.Equal(1, symbol.RowSpan);
        symbol.Name = "roman-main-a1";
        // Setting Name again changes RowSpan, so RowSpan follows the current name through the
        // parent spec.
        Assert.Equal(4, symbol.RowSpan);

        symbol.TurnBig(2f);
        Assert.Equal(2f, symbol.Trans.localScale.x);
        symbol.ShowAnimation();
        Assert.Equal("roman-main-a1", symbol.GetComponent<Animator>().LastPlayedState);
        // `ResetEffect` is expected to undo `TurnBig` and bring the scale back from 2 to 1.
        symbol.ResetEffect();
        Assert.Equal(1f, symbol.Trans.localScale.x);
    }

    [Fact]
    public void Reel_data_with_big_symbol_parts_parses_to_rows()
    {
        var spec = new ReelSpec();

        // Worked example: the leading "a1_2" is part 2 at row 0, so a1 starts one row up at rowPos
        // -1. "b1" sits at row 1. "a1_1" begins a new a1 at row 2, and "a1_2" at row 3 continues
        // it. That gives three entries, with four input rows and a largest part number of 2.
        List<Hashtable> rows = spec.ParseData(new List<string> { "a1_2", "b1", "a1_1", "a1_2" });

        Assert.Equal(new[] { -1, 1, 2 }, rows.Select(r => (int)r["rowPos"]).ToArray());
        Assert.Equal(new[] { "a1", "b1", "a1" }, rows.Select(r => (string)r["name"]).ToArray());
        Assert.Equal(4, spec.TotalRowCount);
        Assert.Equal(2, spec.MaxRowSpan);
        Assert.True(spec.IsBigSymbol("a1"));
        Assert.False(spec.IsBigSymbol("b4"));
    }

    [Fact]
    public void Fake_symbols_are_drawn_only_from_the_spec_by_weight()
    {
        // No scene is loaded here, but `Fresh` still resets statics and the server before the spec
        // is used.
        Play.Fresh();
        var spec = new ReelSpec();
        spec.SymbolSpecs = new Dictionary<string, Hashtable>
        {
            { "x", new Hashtable { { "rowSpan", 1 }, { "drop", 3 } } },
            { "y", new Hashtable { { "rowSpan", 1 }, { "drop", 1 } } },
            { "z", new Hashtable { { "rowSpan", 3 }, { "drop", 1 } } },
        };
        // A drop of 0 removes y from the draw, and the key "no-such" must not add any symbol
        // absent from `SymbolSpecs`.
        spec.UpdateDropTable(new Dictionary<string, int> { { "y", 0 }, { "no-such", 1 } });

        // With drops of x:3 and z:1, about three quarters of 300 draws should be x. The test only
        // asks that x comes up more often than z.
        var drawn = Enumerable.Range(0, 300).Select(i => spec.FakeSymbolName(SymbolFilter.All)).ToList();
        Assert.Equal(new[] { "x", "z" }, drawn.Distinct().OrderBy(n => n));
        Assert.True(drawn.Count(n => n == "x") > drawn.Count(n => n == "z"));
        // The Small filter leaves only symbols with a row span of 1 that can still drop, which is
        // just x. The Big filter leaves just z.
        Assert.All(Enumerable.Range(0, 50).Select(i => spec.FakeSymbolName(SymbolFilter.Small)), n => Assert.Equal("x", n));
        Assert.All(Enumerable.Range(0, 50).Select(i => spec.FakeSymbolName(SymbolFilter.Big)), n => Assert.Equal("z", n));
        spec.UpdateDropTable(new Dictionary<string, int> { { "x", 0 }, { "y", 1 } });
        // The first two draws after the table changes are skipped and not checked. Only the later
        // draws must all be y.
        Assert.All(Enumerable.Range(0, 50).Select(i => spec.FakeSymbolName(SymbolFilter.Small)).Skip(2), n => Assert.Equal("y", n));

        // The filler must cover exactly 9 rows counting spans, e.g. z, z, y, y, y gives 3 + 3 + 1
        // + 1 + 1 = 9, and it must come back in ordinal name order.
        List<string> filler = spec.FakeSymbolNamesInCertainRowCount(9, true);
        Assert.Equal(9, filler.Sum(n => spec.SymbolRowSpan(n)));
        Assert.Equal(filler.OrderBy(n => n, System.StringComparer.Ordinal), filler);
    }

    [Fact]
    public void Machine_specs_give_what_their_tables_describe()
    {
        var spec = new MachineSpec();
        // A spec built with no arguments is expected to have 25 lines and 5 reels.
        Assert.Equal(25, spec.LineSpecs.Count);
        Assert.Equal(5, spec.ReelSpecs.Count);
        // Keys are inserted as 7, 2, 5 with sort values 3, 1, 2. Ordering by sort value or by key
        // both give 2, 5, 7.
        spec.LineSpecs = new Dictionary<int, Hashtable> { { 7, new Hashtable { { "sort", 3 } } }, { 2, new Hashtable { { "sort", 1 } } }, { 5, new Hashtable { { "sort", 2 } } } };
        Assert.Equal(new[] { 2, 5, 7 }, spec.SortedLineSpecs.Keys.ToArray());

        ColossalMachineSpec roman = RomanHolidaySpecHelper.CreateSpec();
        Assert.Equal(10, roman.ReelSpecs.Count);
        Assert.Equal("reel_main", roman.ReelSpecs[0].PrefabName);
        Assert.Equal(4, roman.ReelSpecs[4].VisibleRowCount);
        Assert.Equal("ExtraReel", roman.ReelSpecs[5].SpecName);
        Assert.Equal(12, roman.ReelSpecs[9].VisibleRowCount);
        Assert.Equal("StageRoman", roman.BundleName);
        Assert.Equal((int)LineType.UP_WE, roman.LineSpecs[0]["type"]);

        var symbols = new Dictionary<string, Hashtable> { { "x", new Hashtable { { "rowSpan", 1 }, { "drop", 1 } } }, { "y", new Hashtable { { "rowSpan", 1 }, { "drop", 1 } } } };
        // One `reelInfo` is given for all reels, plus five drop tables. Table 0 can drop only x
        // and tables 1 to 4 only y, so the draws below show that each reel uses the table at its
        // own index.
        var table = new MachineSpec(new Hashtable
        {
            { "bundleName", "Table" },
            { "reelInfo", new Hashtable { { "prefabName", "reel_main" }, { "wildName", "W" }, { "specName", "Table" }, { "visibleRowCount", 3 }, { "symbolWidth", 100f }, { "symbolHeight", 60f }, { "symbolSpecs", symbols } } },
            { "dropTables", Enumerable.Range(0, 5).Select(i => new Dictionary<string, int> { { "x", i == 0 ? 1 : 0 }, { "y", i == 0 ? 0 : 1 } }).ToList() }
        });
        Assert.All(Enumerable.Range(0, 20).Select(i => table.ReelSpecs[0].FakeSymbolName()), n => Assert.Equal("x", n));
        Assert.All(Enumerable.Range(0, 20).Select(i => table.ReelSpecs[4].FakeSymbolName()), n => Assert.Equal("y", n));

        MachineSpec fortune = FortuneMachineSpecHelper.CreateSpec();
        Assert.Equal("Fortune_Reel", fortune.ReelSpecs[0].PrefabName);
        Assert.NotNull(FortuneMachineSpecHelper.CreateFortuneMachineSpec());
    }

    /// <summary>
    /// Queues a click for the GUI button with this label, then runs one frame so the screen's GUI
    /// code handles it.
    /// </summary>
    static void Click(string label)
    {
        Host.QueueGUIClick(label);
        Host.Frame();
    }

    /// <summary>
    /// Boots into Colossal first so the game and its asset manager exist, then loads the test
    /// screen and runs one frame before collecting every Reel under Canvas.
    /// </summary>
    static Reel[] TestScreenReels(string scene)
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
        Application.LoadLevel(scene);
        Host.Frame();
        return GameObject.Find("Canvas").GetComponentsInChildren<Reel>();
    }

    [Fact]
    public void The_reel_test_screen_drives_its_reels_by_its_buttons()
    {
        Reel[] reels = TestScreenReels("ReelExampleNew");
        // The screen's art loads in the background, so the test waits until the first sprite is
        // there before clicking.
        Play.Until(() => Game.Instance.AssetManager.GetSprite("Reel_a1") != null);

        Click("Init");
        Assert.All(reels, r => Assert.Equal(new List<string> { "a1", "a1", "a2" }, Names(r, 3)));
        Click("Spin");
        Assert.All(reels, r => Assert.Equal("Spinning", r.FsmStateName));
        Click("Stop");
        Play.Until(() => reels.All(r => r.FsmStateName == "Idle"));
        Assert.All(reels, r => Assert.Equal(new List<string> { "a1", "a2", "b3" }, Names(r, 3)));

        Click("turnBig");
        Assert.All(reels, r => Assert.Equal(2f, r.SymbolInPos(1).Trans.localScale.x));
        Click("TestParseResult");
        Click("RectParticle");
        // Clicking RectParticle is expected to leave three `RectObjectAnimation` objects in the
        // scene.
        Assert.Equal(3, Object.FindObjectsOfType(typeof(RectObjectAnimation)).Length);
        Play.NoExceptions();
    }

    [Fact]
    public void The_colossal_reel_test_screen_spins_its_main_and_extra_reel()
    {
        Reel[] reels = TestScreenReels("ColossalReelExample");

        Click("Init");
        Assert.Equal(new List<string> { "colo-main-a1", "colo-main-a1", "colo-main-a2", "colo-main-a2" }, Names(reels[0], 4));
        Click("Spin");
        // Half a second of spinning before Stop, the same as in `SpinAndStop`.
        Host.Run(0.5f);
        Click("Stop");
        Play.Until(() => reels.All(r => r.FsmStateName == "Idle"));
        Assert.Equal(new List<string> { "colo-main-c1", "colo-main-c2", "colo-main-d1", "colo-main-d2" }, Names(reels[0], 4));
        Assert.Equal("colo-extra-d2", reels[1].SymbolInPos(0).Name);

        Click("RectParticle");
        // The particle view must move within 0.2 s of game time, which shows it is animating and
        // not just placed.
        Transform rect = GameObject.Find("_rectParticleView").transform;
        Vector3 start = rect.localPosition;
        Host.Run(0.2f);
        Assert.NotEqual(start, rect.localPosition);

        // The "change to W" button turns every visible row of the main reel into the wild symbol.
        Click("change to W");
        Assert.All(Names(reels[0], 4), n => Assert.Equal("colo-main-W", n));
        Play.NoExceptions();
    }

    [Fact]
    public void The_symbol_test_screen_changes_the_picture()
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
        Application.LoadLevel("SymbolExample");
        Host.Frame();
        // Waits for the last sprite the screen loads, Reel_a3, before the buttons swap pictures.
        Play.Until(() => Game.Instance.AssetManager.GetSprite("Reel_a3") != null);
        Image image = GameObject.Find("Content").GetComponentsInChildren<Symbol>()[0].GetComponentInChildren<Image>();

        Click("changePic a1");
        Assert.Equal("Reel_a1", image.sprite.name);
        Click("changePic a2");
        Assert.Equal("Reel_a2", image.sprite.name);
    }

    [Fact]
    public void Rect_particles_run_round_their_outline_until_stopped()
    {
        Play.Fresh();
        RectParticleView view = new GameObject("RectParticleView").AddComponent<RectParticleView>();
        // A 10 × 10 square whose corners are listed in order, starting at the origin.
        var square = new List<Vector3> { new Vector3(0, 0), new Vector3(0, 10), new Vector3(10, 10), new Vector3(10, 0) };
        view.Init(new Dictionary<SymbolPos, List<Vector3>> { { new SymbolPos(0, 0), square } }, new Dictionary<int, List<Vector3>> { { 0, square } });
        // The child's name comes from `SymbolPos` (0, 0) and must exist right after `Init`, before
        // anything plays.
        Transform particle = view.transform.FindChild("_Particle_Symbol_0_0");

        view.PlaySymbolRects(new List<SymbolPos> { new SymbolPos(0, 0) });
        Host.Run(0.1f);
        // After 0.1 s the particle is expected at the second corner, and after 0.2 s at the third.
        // So each edge of the outline takes 0.1 s.
        Assert.True(Vector3.Distance(new Vector3(0, 10), particle.localPosition) < 0.01f);
        Host.Run(0.1f);
        Assert.True(Vector3.Distance(new Vector3(10, 10), particle.localPosition) < 0.01f);

        // Stopping is expected to take effect at once, without another frame: the particle object
        // is inactive right after the call.
        view.StopSymbolRects();
        Assert.False(particle.gameObject.activeSelf);
        view.PlayReelRect(0);
        Assert.True(view.transform.FindChild("_Particle_Reel_0").gameObject.activeSelf);
        view.StopAllReelRect();
        Assert.False(view.transform.FindChild("_Particle_Reel_0").gameObject.activeSelf);
    }
}
