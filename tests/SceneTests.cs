/*
 * Tests for scene flow, bundle downloads and scene config. Booting loads the entrance scene; from
 * there the game goes through Loading into Colossal. The asset manager fetches Colossal's server
 * bundles from the local game server that `Play.Fresh` started, and loads its other bundles from
 * `AssetManager.LocalPath`. The tests check the loading bar, which assets survive a scene change,
 * download listeners and failures, and the config lookups that fall back to defaults.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// 2 of 11: scene change through the loading scene, asset bundles, scene config and test screens.
/// </summary>
public class SceneTests
{
    /// <summary>
    /// Most scene tests need the game booted and past login, so they start from Colossal.
    /// </summary>
    static void ReachColossal()
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Colossal");
    }

    [Fact]
    public void Login_goes_through_the_loading_scene_into_Colossal_with_its_bundles()
    {
        Play.Boot();
        Play.Until(() => Application.loadedLevelName == "Loading");
        Slider bar = GameObject.Find("LoadingScene/Slider").GetComponent<Slider>();
        float lastShown = 0f;
        bool overDownloadSlots = false;

        // Polls once per frame, keeping the last bar value shown before Loading is left.
        Play.Until(() =>
        {
            lastShown = bar.value;
            if (Application.loadedLevelName != "Loading")
            {
                return true;
            }
            // While Colossal's bundles are still downloading, the bar must stay at or below two
            // thirds. The rest of the bar is left for what follows the download.
            overDownloadSlots |= Game.Instance.AssetManager.SceneIsDownloading("Colossal") && bar.value > 2f / 3f;
            return false;
        });

        Assert.Equal("Colossal", Application.loadedLevelName);
        // The last value the Loading scene showed must be exactly 1.
        Assert.Equal(1f, lastShown);
        Assert.False(overDownloadSlots);
        AssetManager assets = Game.Instance.AssetManager;
        Assert.NotNull(assets.GetPrefab("reel_main"));
        Assert.NotNull(assets.GetSprite("roman_background"));
        Assert.NotNull(assets.GetTexture2D("roman_lines"));
        Assert.NotNull(assets.GetTextAssets("roman_paytable"));
        Assert.True(Game.Instance.SceneManager.SceneHasDownloaded("Colossal"));
    }

    [Fact]
    public void Leaving_a_scene_drops_its_assets_but_not_clear_prefabs_and_clears_masks()
    {
        ReachColossal();
        AssetManager assets = Game.Instance.AssetManager;
        // The blocker is set twice, so two screen masks exist before the scene changes.
        Game.Instance.DialogTouchBlocker.SetBlocker(true);
        Game.Instance.DialogTouchBlocker.SetBlocker(true);

        Application.LoadLevel("SceneLoadExample");
        Host.Frame();

        // Colossal's scene assets (`reel_main`, background, paytable) are dropped on leaving it.
        // `reel_extra` and `common_coin` must stay loaded.
        Assert.Null(assets.GetPrefab("reel_main"));
        Assert.NotNull(assets.GetPrefab("reel_extra"));
        Assert.Null(assets.GetSprite("roman_background"));
        Assert.Null(assets.GetTextAssets("roman_paytable"));
        Assert.NotNull(assets.GetSprite("common_coin"));

        // A new DialogCanvas after the scene change gets a mask with ID 0. This shows the mask
        // count started over rather than going on from the two masks set earlier.
        new GameObject("DialogCanvas");
        Game.Instance.DialogTouchBlocker.SetBlocker(true);
        Assert.NotNull(GameObject.Find("DialogCanvas/ScreenMask_ID_0"));
    }

    [Fact]
    public void Only_uncached_bundles_count_and_served_bundles_come_from_the_server()
    {
        Play.Boot();
        Play.Until(() => AppData.Settings.IsInitialized);
        SceneManager scenes = Game.Instance.SceneManager;

        // Without the second argument, StageRoman is fetched from the test server and RomanCommon
        // from the local path. With true, StageRoman also comes from the local path.
        Assert.Equal(Play.Server.Url + "bundles/StageRoman", AssetManager.BundleUrl("StageRoman"));
        Assert.Equal(AssetManager.LocalPath + "RomanCommon", AssetManager.BundleUrl("RomanCommon"));
        Assert.Equal(AssetManager.LocalPath + "StageRoman", AssetManager.BundleUrl("StageRoman", true));
        // Nothing is cached yet, so both of Colossal's bundles count as still to download.
        Assert.Equal(2, scenes.SceneBundlesDownloadCount("Colossal"));

        // Caching RomanCommon with the same VERSION the game uses leaves only StageRoman in the
        // download list.
        WWW www = WWW.LoadFromCacheOrDownload(AssetManager.BundleUrl("RomanCommon"), AssetManager.VERSION);
        Play.Until(() => www.isDone);
        Assert.Equal(new List<string> { "StageRoman" }, scenes.SceneBundlesDownloadList("Colossal"));

        // The full_res setting must not change which bundles are listed.
        Config.Table["full_res"] = true;
        Assert.Equal(new List<string> { "StageRoman" }, scenes.SceneBundlesDownloadList("Colossal"));
        // Once StageRoman is cached from the local path as well, Colossal counts as downloaded.
        www = WWW.LoadFromCacheOrDownload(AssetManager.BundleUrl("StageRoman", true), AssetManager.VERSION);
        Play.Until(() => www.isDone);
        Assert.True(scenes.SceneHasDownloaded("Colossal"));
    }

    [Fact]
    public void A_second_download_of_a_scene_already_downloading_is_ignored()
    {
        Play.Boot();
        Play.Until(() => AppData.Settings.IsInitialized);
        AssetManager assets = Game.Instance.AssetManager;
        var done = new List<string>();
        // The destroy callback is removed before the download ends, so "destroyed" must never be
        // recorded.
        System.Action<string> destroyed = name => done.Add("destroyed");
        System.Action<string> removed = name => done.Add("removed");
        assets.AddTaskDownloadCompletedListener(name => done.Add("task " + name));
        // A listener added and removed at once must not be called.
        assets.AddTaskDownloadCompletedListener(removed);
        assets.RemoveTaskDownloadCompletedListener(removed);

        assets.DownloadSceneBundles("Colossal", destroyed);
        // A second request for a scene that is still downloading is ignored, so "second" must
        // never appear.
        assets.DownloadSceneBundles("Colossal", name => done.Add("second"));
        Assert.True(assets.SceneIsDownloading("Colossal"));
        assets.RemoveDownloaderCallbackOnDestroy("Colossal", destroyed);
        Play.Until(() => !assets.SceneIsDownloading("Colossal"));

        // A preload task may also finish while the test waits. Its entry is removed so only
        // Colossal's task is compared.
        done.Remove("task __preload");
        Assert.Equal(new List<string> { "task Colossal" }, done);
    }

    [Fact]
    public void A_bundle_that_fails_to_download_leaves_the_others_to_load_and_complete()
    {
        Play.Boot();
        Play.Until(() => AppData.Settings.IsInitialized);
        AssetManager assets = Game.Instance.AssetManager;
        string done = null;
        // With the server stopped, only the server bundle fails. The local paytable bundle must
        // still load, and the completion callback must still fire.
        Play.Server.Stop();

        assets.DownloadSceneBundles("Colossal", name => done = name);
        Play.Until(() => done != null);

        Assert.Null(assets.GetPrefab("reel_main"));
        Assert.NotNull(assets.GetTextAssets("roman_paytable"));
    }

    [Fact]
    public void The_screen_downloads_each_machine_shows_Colossal_s_download_only_and_enters_it()
    {
        ReachColossal();
        Application.LoadLevel("SceneLoadExample");
        Host.Frame();
        // Two frames let the screen set up its bars before they are read.
        Host.Frame();
        Assert.False(Game.Instance.SceneManager.SceneHasDownloaded("Colossal"));
        Slider bar = GameObject.Find("ColossalEntrance").GetComponentsInChildren<Slider>(true)[0];
        Assert.False(bar.gameObject.activeSelf);

        Host.Click(GameObject.Find("OnClickColossal").GetComponent<Button>());
        Assert.True(bar.gameObject.activeSelf);
        Host.Frame();
        Host.Frame();
        float shown = bar.value;
        Assert.True(shown > 0f);
        // A progress event for another scene must leave Colossal's bar where it was.
        Game.Instance.EventManager.OnSceneBundlesDownloading("Sparta", 0.99f);
        Assert.Equal(shown, bar.value);

        Host.Click(GameObject.Find("OnClickSparta").GetComponent<Button>());
        Assert.True(Game.Instance.AssetManager.SceneIsDownloading("Sparta"));

        // Colossal's bar is expected to hide once its download ends, and then the enter button
        // leads into the scene.
        Play.Until(() => !Game.Instance.AssetManager.SceneIsDownloading("Colossal"));
        Assert.False(bar.gameObject.activeSelf);
        Host.Click(GameObject.Find("OnClickEnterColossal").GetComponent<Button>());
        Play.Until(() => Application.loadedLevelName == "Colossal");
    }

    [Fact]
    public void Scene_config_lookups_fall_back_to_the_defaults()
    {
        ReachColossal();
        SceneManager scenes = Game.Instance.SceneManager;

        // `SceneSpecialValue` falls back to a default where a scene has no entry of its own.
        // `SceneValue` gives an empty string instead, even for unknown scenes.
        Assert.Equal("roman_music", scenes.SceneSpecialValue("Colossal", "music"));
        Assert.Equal("lobby_music", scenes.SceneSpecialValue("BuildAppDemoTest", "music"));
        Assert.Equal(string.Empty, scenes.SceneValue("BuildAppDemoTest", "music"));
        Assert.Equal(string.Empty, scenes.SceneValue("NoSuchScene", "music"));
        Assert.Equal("bomb", scenes.MachineSceneSpecialValue("sfx_bomb"));
        // The machine-scene lookups use the current machine's name. With one set to Colossal,
        // sfx_bomb changes from the default to its Roman value, while sfx_bigwin keeps its
        // default.
        Game.Instance.SlotMachine = new GameObject("Machine").AddComponent<SlotMachine>();
        Game.Instance.SlotMachine.MachineName = "Colossal";
        Assert.Equal("roman_bomb", scenes.MachineSceneSpecialValue("sfx_bomb"));
        Assert.Equal("bigwin", scenes.MachineSceneSpecialValue("sfx_bigwin"));

        Assert.Equal("spin_music", scenes.ClickSpinMusicName("BuildAppDemoTest"));
        Assert.Equal("roman_spin_music", scenes.ClickSpinMusicName("Colossal"));
        Assert.True(scenes.SceneAlwaysKeepMusic("SceneLoadExample"));
        Assert.False(scenes.SceneAlwaysKeepMusic("Colossal"));
        Assert.Equal(string.Empty, scenes.SceneMusicName("BuildAppDemoTest"));
        Assert.Equal("roman_free_music", scenes.MachineFreeMusic("Colossal"));
        Assert.Equal(new List<string> { "roman_paytable_1", "roman_paytable_2" }, scenes.MachinePaytablePrefabs("Colossal"));
        Assert.Equal("AliceBonusGameRoot", scenes.MachineBonusGameRootName("Colossal"));
        Assert.Equal("Colossal", scenes.GetMachineNameByScene("Colossal"));
        Assert.True(scenes.MachineHasUnlocked("Colossal"));
        Assert.Empty(scenes.SceneBundles("Loading"));
    }

    [Fact]
    public void Test_screens_turn_scenes_and_show_resource_art()
    {
        ReachColossal();
        Game.Instance.SceneManager.LoadScene("SceneLoadExample");
        Host.Frame();
        Assert.Equal("SceneLoadExample", Application.loadedLevelName);

        // Two frames: one for the GUI to handle the click, and one for the next scene to load.
        Host.QueueGUIClick("turn next scene");
        Host.Frame();
        Host.Frame();

        Assert.Equal("BuildAppDemoTest", Application.loadedLevelName);
        BuildAppDemoTest demo = GameObject.Find("BuildAppDemoTest").GetComponent<BuildAppDemoTest>();
        Assert.Equal("game_icon", demo.ShareImage.sprite.name);
        Assert.Equal("spec_image", demo.SpecImage.sprite.name);
    }
}
