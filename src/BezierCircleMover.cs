/*
 * Spawns copies of a prefab one at a time as children of this object, once a control polygon has
 * been stored. Play first checks the handle count. It then saves start, handles and end as one
 * point array, resets the spawn counter and starts a repeating timer. On each tick OnceEmit adds
 * one child at the local origin with unit scale. Once TargetCount children exist, the next tick
 * cancels the timer.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class BezierCircleMover : MonoBehaviour
{
    public GameObject targetPrefab;
    public int TargetCount = 4;
    public float Duration = 2;
    public float Delay = 0.01f;
    public float EmitInterval = 0.2f;
    private int _currentTargetCount = 0;
    public float Circles = 8;
    public float FadeInCircles = 5;
    public float FadeOutCircles = 1;

    const float DEGREE_ONE_ROUND = 360;
    Vector3[] _bezierCurvePoints;

    public BezierCircleMover Init()
    {
        return this;
    }

    public void Play(Vector3 start, Vector3 end, Vector3[] handles, float duration)
    {
        // With fewer than two handles, nothing is stored and emission does not start.
        if (handles.Length < 2)
        {
            Debuger.LogError("Bezier curve requires 2 handles at least! Return and check your handles!");
            return;
        }

        SetPoints(start, end, handles);
        _currentTargetCount = 0;
        // With Delay 0.01, EmitInterval 0.2 and TargetCount 4, spawns happen near 0.01, 0.21, 0.41
        // and 0.61 seconds, and the cancel happens on the tick at 0.81.
        InvokeRepeating("OnceEmit", Delay, EmitInterval);
    }

    void OnceEmit()
    {
        if (_currentTargetCount < TargetCount)
        {
            GameObject go = Instantiate(targetPrefab) as GameObject;
            go.transform.parent = transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;

            _currentTargetCount++;

        }
        else
        {
            CancelInvoke("OnceEmit");
            Debuger.Log("CancelInvoke after compeleted emitting coin.");
        }
    }

    void SetPoints(Vector3 start, Vector3 end, Vector3[] handles)
    {
        List<Vector3> points = new List<Vector3>();
        points.Add(start);
        for (int i = 0; i < handles.Length; ++i)
        {
            points.Add(handles[i]);
        }
        points.Add(end);

        _bezierCurvePoints = points.ToArray();

        Debuger.Log("Set the input points and generate a beizer curve.");

    }

}
