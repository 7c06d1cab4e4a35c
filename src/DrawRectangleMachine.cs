/*
 * Init stores one duration and the corner lists, and Draw then makes one LineAnimation child per
 * list, all playing at once over that same duration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rectangles drawn over time, each a line round its corners and back to the first.
/// </summary>
public class DrawRectangleMachine : MonoBehaviour
{
    float _duration;
    List<Vector2>[] _rects;

    public DrawRectangleMachine Init(float duration, List<Vector2>[] rects)
    {
        _duration = duration;
        _rects = rects;
        return this;
    }

    public void Draw()
    {
        for (int i = 0; i < _rects.Length; i++)
        {
            List<Vector2> corners = new List<Vector2>(_rects[i]);
            // Repeating the first corner closes the outline. The copy leaves the caller's list
            // untouched. An empty corner list throws here.
            corners.Add(corners[0]);
            LineAnimation rect = new GameObject("Rect" + i).AddComponent<LineAnimation>();
            rect.transform.SetParent(transform);
            rect.Config(new Hashtable() { { "duration", _duration }, { "inputPoints", corners.ToArray() }, { "lineName", "Rect" + i } });
            rect.Play();
        }
    }
}
