/*
 * Draws win lines across two boards by mapping line IDs to reels and endpoints. Line IDs below
 * MainLineCount belong to the main board, and higher IDs belong to the extra board, whose reels
 * are numbered after the main reels. Each start and end anchor is found in the scene by name on
 * first use and then cached.
 */
using UnityEngine;

public class ColossalLinesView : LinesView
{
    private Transform _lineStartPointMain;
    private Transform _lineStartPointExtra;
    private Transform _lineEndPointMain;
    private Transform _lineEndPointExtra;

    public Transform LineStartPointMain
    {
        get
        {
            // The lookup runs only while the cache is null, so GameObject.Find is paid once unless
            // the found object is destroyed.
            if (_lineStartPointMain == null)
            {
                GameObject startPTMainObj = GameObject.Find("LineStartPoint Main");
                DebugUtils.Assert(startPTMainObj != null, "startPT main Obj != null");
                DebugUtils.Assert(startPTMainObj.transform != null, "startPT main Obj transform != null");
                _lineStartPointMain = startPTMainObj.transform;
            }

            return _lineStartPointMain;
        }
    }

    public Transform LineStartPointExtra
    {
        get
        {
            if (_lineStartPointExtra == null)
            {
                GameObject startPTExtraObj = GameObject.Find("LineStartPoint Extra");
                DebugUtils.Assert(startPTExtraObj != null, "startPT extra Obj != null");
                DebugUtils.Assert(startPTExtraObj.transform != null, "startPT extra Obj transform != null");
                _lineStartPointExtra = startPTExtraObj.transform;
            }

            return _lineStartPointExtra;
        }
    }

    public Transform LineEndPointMain
    {
        get
        {
            if (_lineEndPointMain == null)
            {
                GameObject endPTMainObj = GameObject.Find("LineEndPoint Main");
                DebugUtils.Assert(endPTMainObj != null, "endPT main Obj != null");
                _lineEndPointMain = endPTMainObj.transform;
            }

            return _lineEndPointMain;
        }
    }

    public Transform LineEndPointExtra
    {
        get
        {
            if (_lineEndPointExtra == null)
            {
                GameObject endPTExtraObj = GameObject.Find("LineEndPoint Extra");
                DebugUtils.Assert(endPTExtraObj != null, "endPT extra Obj != null");
                _lineEndPointExtra = endPTExtraObj.transform;
            }

            return _lineEndPointExtra;
        }
    }

    protected override int ReelIDByLineID(int lineID, int reelID)
    {
        // For a line on the extra board, its reel 1 maps to MainReelCount + 1 in the combined reel
        // numbering; main lines keep their reel IDs unchanged.
        return lineID < ColossalMachineSpec.MainLineCount ? reelID : reelID + ColossalMachineSpec.MainReelCount;
    }

    protected override Transform StartPointByID(int lineID)
    {
        // Uses the same split as ReelIDByLineID: the main board's anchors serve lines below
        // MainLineCount, and the extra board's anchors serve the rest.
        return lineID < ColossalMachineSpec.MainLineCount ? LineStartPointMain : LineStartPointExtra;
    }

    protected override Transform EndPointByID(int lineID)
    {
        // The end anchor must follow the same board choice as the start anchor so a line stays on
        // one board.
        return lineID < ColossalMachineSpec.MainLineCount ? LineEndPointMain : LineEndPointExtra;
    }
}
