/*
 * Manual test harness for reels. Start gathers every Reel under the canvas, gives each one a fresh
 * ReelSpec, and registers a download of the "Sparta" scene bundles as the preload callback. OnGUI
 * then offers a column of buttons that initialise, spin, stop, parse sample records, enlarge a
 * symbol and play a rect particle on every reel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReelExampleNew : MonoBehaviour
{
    public GameObject canvas;
    private Reel[] _reels;
    public float Duration = 3.0f;
    public float offsetTime = 0.2f;
    public int rowPos = 0;
    /// <summary>
    /// Three symbol names per reel: Init applies InitialData and Stop lands on ResultData.
    /// </summary>
    public List<string> InitialData = new List<string>() {"a1_1", "a1_2","a2"};
    public List<string> ResultData = new List<string> {"a1_2", "a2", "b3"};
    public float posRate = 0.5f;
    public Vector3 TestOutPut = Vector3.zero;
    
    void Download()
    {
        Game.Instance.AssetManager.DownloadSceneBundles("Sparta", LoadBundleFinished);
    }
    
    void Start()
    {
        _reels = canvas.transform.GetComponentsInChildren<Reel>();
        foreach (var reel in _reels)
        {
            reel.Spec = new ReelSpec();
        }
        // Expects a PreloadAnyScene component on the same object, which receives Download as its
        // callback.
        gameObject.GetComponent<PreloadAnyScene>().Callback = Download;
    }

    void LoadBundleFinished(string taskName)
    {
        
    }

    void TestParseResult()
    {
        // Five three-symbol records, each passed to every reel's spec in turn.
        var records = new List<List<string>>()
        {
            new List<string>() { "a1_1", "a1_2","a2"},
            new List<string>() { "a3", "a1_1", "a1_2"},
            new List<string>() { "a1_2","a3","b4"},
            new List<string>() { "B","a3","a1_1"},
            new List<string>() {"a1_1", "a1_2","a1_1"}
        };
        foreach (var reel in _reels)
        {
            foreach (List<string> item in records)
            {
                reel.Spec.ParseData(item);
            }
        }
    }

    void GetRectParticlePointList(int row)
    {
        foreach (var reel in _reels)
        {
            var pointList = reel.SymbolApecScreenPoints(row, 1);
            Debuger.Log("GetRectParticlePointList(), row " + row);
            foreach (var point in pointList)
            {
                Debuger.Log(string.Format("pointList {0}, {1}, {2}", point.x, point.y, point.z));
            }
        }
    }
    void OnGUI()
    {
        // Buttons are 120 by 30 pixels, stacked 40 pixels apart down the left edge.
        if (GUI.Button(new Rect(0, 0, 120, 30), "Init"))
        {
            foreach (var reel in _reels)
            {
                reel.InitByData(InitialData);
            }
        }

        if(GUI.Button(new Rect(0,40,120,30),"Spin"))
        {
            foreach(var reel in _reels)
            {
                reel.SetToSpin();
            }
        }
        
        if(GUI.Button(new Rect(0,80,120,30),"Stop"))
        {
            foreach (var reel in _reels)
            {
                reel.SetToStop(ResultData);
            }
        }

        if (GUI.Button(new Rect(0, 120, 120, 30), "TestParseResult"))
        {
            TestParseResult();
        }

        if (GUI.Button(new Rect(0, 160, 120, 30), "turnBig"))
        {
            foreach (var reel in _reels)
            {
                reel.SymbolInPos(1).TurnBig(2.0f);
            }
        }

        if (GUI.Button(new Rect(0, 200, 120, 30), "RectParticle"))
        {
            foreach (var reel in _reels)
            {
                // This logs row 0 points for all reels on every pass, so N reels produce N times N
                // log groups.
                GetRectParticlePointList(0);
                // Each reel gets its own new RectObjectAnimation object, set up with a 0.6 second
                // duration and that reel's points, then played before the reel is reset to
                // InitialData.
                var go = new GameObject("_rectParticleView");
                var rectObj = go.AddComponent<RectObjectAnimation>();
                var pointList = reel.SymbolApecScreenPoints(0, 3);
                Hashtable args = new Hashtable()
                {
                    {"duration", 0.6f},
                    {"points", pointList}
                };
                rectObj.Config(args);
                rectObj.Play();
                reel.InitByData(InitialData);
            }
        }
    }
}
