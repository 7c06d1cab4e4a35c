using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using NumberExtension;

/// <summary>
/// Runs its object round the closed outline of the given points (in its parent's space), one lap
/// per duration, from Play until Stop.
/// </summary>
public class RectObjectAnimation : MonoBehaviour
{
    List<Vector3> _points;
    float _duration;
    float _elapsed;
    bool _playing;

    public void Config(Hashtable args)
    {
        _duration = args["duration"].ToFloat();
        _points = args["points"] as List<Vector3>;
    }

    public void Play()
    {
        _elapsed = 0;
        _playing = true;
        gameObject.SetActive(true);
        transform.localPosition = _points[0];
    }

    public void Stop()
    {
        _playing = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (!_playing)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        transform.localPosition = PointOfLap(_elapsed % _duration / _duration);
    }

    /// <summary>
    /// The point at this share (0 to 1) of the outline's length.
    /// </summary>
    Vector3 PointOfLap(float share)
    {
        float length = 0;
        for (int i = 0; i < _points.Count; i++)
        {
            length += Vector3.Distance(_points[i], _points[(i + 1) % _points.Count]);
        }

        float left = share * length;
        for (int i = 0; i < _points.Count; i++)
        {
            Vector3 from = _points[i];
            Vector3 to = _points[(i + 1) % _points.Count];
            float side = Vector3.Distance(from, to);
            if (left <= side && side > 0)
            {
                return Vector3.Lerp(from, to, left / side);
            }
            left -= side;
        }
        return _points[0];
    }
}
