using System.Collections;
using UnityEngine;

/// <summary>
/// A line drawn over time through its points: the points reached so far grow with the time, all
/// of them once the duration is over.
/// </summary>
public class LineAnimation : MonoBehaviour
{
    float _duration;
    Vector2[] _points;
    LineRenderer _line;
    float _elapsed = -1f;

    /// <summary>
    /// Keys: "duration", "inputPoints" (Vector2[]) and "lineName"; "lineMaterial" and "lineColor"
    /// when given.
    /// </summary>
    public void Config(Hashtable data)
    {
        _duration = (float)data["duration"];
        _points = data["inputPoints"] as Vector2[];
        _line = new GameObject(data["lineName"].ToString()).AddComponent<LineRenderer>();
        _line.transform.SetParent(transform);
        if (data.ContainsKey("lineMaterial"))
        {
            _line.material = data["lineMaterial"] as Material;
        }
        if (data.ContainsKey("lineColor"))
        {
            Color color = (Color)data["lineColor"];
            _line.SetColors(color, color);
        }
    }

    public void Play()
    {
        _elapsed = 0;
        ShowReached();
    }

    void ShowReached()
    {
        int reached = 1 + (int)((_points.Length - 1) * Mathf.Min(1f, _elapsed / _duration));
        _line.SetVertexCount(reached);
        for (int i = 0; i < reached; i++)
        {
            _line.SetPosition(i, _points[i]);
        }
    }

    void Update()
    {
        if (_elapsed < 0)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        ShowReached();
        if (_elapsed >= _duration)
        {
            _elapsed = -1f;
        }
    }
}
