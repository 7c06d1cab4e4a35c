/*
 * Draws pay lines as LineRenderers that are built from the board's line specs on first show and
 * cached by line id. ShowLine and HideLine toggle single lines, and Clear hides every cached line.
 * Init must set the board before any line is shown. Subclasses can add start and end points and
 * remap reels through the three virtual methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NumberExtension;

/// <summary>
/// The win lines over the board: a line runs from its start point through the symbols its
/// "rowPos" names, one a reel, to its end point. Each line is made the first time it is shown.
/// </summary>
public class LinesView : MonoBehaviour
{
    ReelBoard _board;
    Dictionary<int, LineRenderer> _lines = new Dictionary<int, LineRenderer>();

    public void Init(ReelBoard board)
    {
        _board = board;
    }

    public void ShowLine(int lineID)
    {
        Line(lineID).gameObject.SetActive(true);
    }

    public void HideLine(int lineID)
    {
        // A line that was never shown has nothing to hide, so no line is built here.
        if (_lines.ContainsKey(lineID))
        {
            _lines[lineID].gameObject.SetActive(false);
        }
    }

    public void Clear()
    {
        foreach (LineRenderer line in _lines.Values)
        {
            line.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The reel used for a line's i-th symbol; by default symbol i sits on reel i.
    /// </summary>
    protected virtual int ReelIDByLineID(int lineID, int reelID)
    {
        return reelID;
    }

    /// <summary>
    /// Null means the line starts at its first symbol.
    /// </summary>
    protected virtual Transform StartPointByID(int lineID)
    {
        return null;
    }

    /// <summary>
    /// Null means the line ends at its last symbol.
    /// </summary>
    protected virtual Transform EndPointByID(int lineID)
    {
        return null;
    }

    LineRenderer Line(int lineID)
    {
        LineRenderer line;
        if (_lines.TryGetValue(lineID, out line))
        {
            return line;
        }

        // A lineID with no spec throws here. Example: a three-entry rowPos with both a start and
        // an end point gives five vertices.
        Hashtable spec = _board.Spec.LineSpecs[lineID];
        int[] rowPos = spec["rowPos"] as int[];
        List<Vector3> points = new List<Vector3>();
        Transform start = StartPointByID(lineID);
        if (start != null)
        {
            points.Add(start.position);
        }
        for (int i = 0; i < rowPos.Length; i++)
        {
            points.Add(_board.WorldPointBySymbolPos(ReelIDByLineID(lineID, i), rowPos[i], spec["posRate"].ToFloat()));
        }
        Transform end = EndPointByID(lineID);
        if (end != null)
        {
            points.Add(end.position);
        }

        GameObject lineObj = new GameObject("Line" + lineID);
        lineObj.transform.SetParent(transform);
        line = lineObj.AddComponent<LineRenderer>();
        line.sortingLayerName = SpriteHelper.SortingLayer.LINE;
        line.SetVertexCount(points.Count);
        for (int i = 0; i < points.Count; i++)
        {
            line.SetPosition(i, points[i]);
        }
        // Caching means later shows reuse these positions rather than rebuilding them.
        _lines.Add(lineID, line);
        return line;
    }
}
