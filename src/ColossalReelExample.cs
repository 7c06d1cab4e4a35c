/*
 * Test harness with on-screen buttons that drive two reels directly: one with main-board symbol
 * data and one with extra-board data. Start hooks a download of the Colossal scene bundles into
 * the PreloadAnyScene callback and caches the Reel components under the canvas. The buttons let a
 * tester initialise, spin and stop the reels on fixed results, parse sample columns, call TurnBig,
 * play a rectangle animation over symbol points, and call ChangeAllSymbolToW.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ColossalReelExample : MonoBehaviour
{
    public float Duration = 3f;
    public float offsetTime = 0.2f;
    public float posRate = 0.5f;
    public Vector3 TestOutPut = Vector3.zero;

    public GameObject canvas;
    public int rowPos;

    /// <summary>
    /// Filled in Start from the canvas children. The buttons index 0 and 1, so at least two reels
    /// are needed, with reel 0 taking main data and reel 1 taking extra data.
    /// </summary>
    private Reel[] _reels;

    /// <summary>
    /// Initial main-reel symbols already carry the colo-main- prefix that
    /// ColossalBaseResult.ReelDatas adds to parsed server data.
    /// </summary>
    private List<string> _initialDatamain = new List<string>() {
            "colo-main-a1_1", "colo-main-a1_2", "colo-main-a2_1", "colo-main-a2_2"};

    private List<string> _resultDatamain = new List<string>(){
                "colo-main-c1", "colo-main-c2", 
                "colo-main-d1", "colo-main-d2"
        };

    /// <summary>
    /// The extra reel's data is longer than the main reel's: twelve symbols here against four.
    /// </summary>
    private List<string> _initialDataextra = new List<string>() {
            "colo-extra-b1", "colo-extra-b1","colo-extra-b2", "colo-extra-b2",
            "colo-extra-S_1", "colo-extra-S_2", "colo-extra-S_1", "colo-extra-S_2",
            "colo-extra-b1", "colo-extra-b1","colo-extra-b1", "colo-extra-b1"};

    private List<string> _resultDataextra = new List<string>() {
            "colo-extra-d2", "colo-extra-b1", "colo-extra-b1",
            "colo-extra-b1", "colo-extra-b1", "colo-extra-b1",
            "colo-extra-b1", "colo-extra-b1", "colo-extra-b1","colo-extra-b1"
        };

    private void Download()
    {
        Game.Instance.AssetManager.DownloadSceneBundles("Colossal", LoadBundleFinished, false);
    }
    
    void Start()
    {
        // Download runs only when PreloadAnyScene invokes this callback, not directly from Start.
        gameObject.GetComponent<PreloadAnyScene>().Callback = Download;

        _reels = canvas.transform.GetComponentsInChildren<Reel>();
    }

    private void LoadBundleFinished(string taskName)
    {
    }

    private void TestParseResult()
    {
        List<List<string>> datas = new List<List<string>>(){                
                new List<string>(){"a1_1", "a1_2", "a2"},
                new List<string>(){"a3", "a1_1", "a1_2"},
                new List<string>(){"a1_2", "a3", "b4"},
                new List<string>(){"B", "a3", "a1_1"},
                new List<string>(){"a1_1", "a1_2", "a1_1"}
        };

        foreach (Reel r in _reels)
        {
            foreach (List<string> l in datas)
            {
                // Feeds every sample column to each reel's spec parser; the parse results are not
                // kept.
                r.Spec.ParseData(l);
            }
        }
    }

    private void GetRectParticlePointList(int row)
    {
        foreach (Reel r in _reels)
        {
            List<Vector3> pointList = r.SymbolApecScreenPoints(row, 1);

            Debuger.Log("GetRectParticlePointList(), row " + row);

            foreach(Vector3 p in pointList)
            {
                Debuger.Log(string.Format("pointList {0}, {1}, {2}", p.x, p.y, p.z));
            }
        }
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(0f, 0f, 120f, 30f), "Init"))
        {
            _reels[0].InitByData(_initialDatamain);
            _reels[1].InitByData(_initialDataextra);
        }

        if (GUI.Button(new Rect(0f, 40f, 120f, 30f), "Spin"))
        {
            foreach (Reel r in _reels)
            {
                r.SetToSpin();
            }
        }

        if (GUI.Button(new Rect(0f, 80f, 120f, 30f), "Stop"))
        {
            // Each reel stops on its own fixed result list, with both flags false.
            _reels[0].SetToStop(_resultDatamain, false, false);
            _reels[1].SetToStop(_resultDataextra, false, false);
        }
        
        if (GUI.Button(new Rect(0f, 120f, 120f, 30f), "TestParseResult"))
        {
            TestParseResult();
        }

        if (GUI.Button(new Rect(0f, 160f, 120f, 30f), "turnBig"))
        {
            foreach (Reel r in _reels)
            {
                r.SymbolInPos(1).TurnBig(2f);
            }
        }

        if (GUI.Button(new Rect(0f, 200f, 120f, 30f), "RectParticle"))
        {
            foreach (Reel r in _reels)
            {
                // Logs the row 0 points of all reels on every pass of the outer loop, so with two
                // reels the full log appears twice.
                GetRectParticlePointList(0);

                GameObject g = new GameObject("_rectParticleView");

                RectObjectAnimation rp = g.AddComponent<RectObjectAnimation>();

                // The points requested for row 0 with count 3 become the "points" argument of the
                // animation config, together with a 0.6 second duration.
                List<Vector3> ps = r.SymbolApecScreenPoints(0, 3);

                Hashtable args = new Hashtable() { 
                    {"duration", 0.6f}, {"points", ps}
                };

                rp.Config(args);
                rp.Play();

                // After the animation starts, each reel is reset to its own initial data.
                r.InitByData(r == _reels[0] ? _initialDatamain : _initialDataextra);
            }
        }

        if (GUI.Button(new Rect(0f, 240f, 120f, 30f), "change to W"))
        {
            foreach (Reel r in _reels)
            {
                r.ChangeAllSymbolToW();
            }
        }
    }

}
