using UnityEngine;

/// <summary>
/// Keeps the win lines over a scaled machine: while following, the "Line Camera" zooms out as
/// much as the target shrinks. Example: size 5 at the start and a target scale of 0.5 give 10.
/// </summary>
public class VecCameraFov : MonoBehaviour
{
    Camera _lineCamera;
    Transform _target;
    float _originSize;

    Camera LineCamera
    {
        get
        {
            if (_lineCamera == null)
            {
                GameObject lineCameraObj = GameObject.Find("Line Camera");
                DebugUtils.Assert(lineCameraObj != null, "Line Camera should exist");
                _lineCamera = lineCameraObj.camera;
            }
            return _lineCamera;
        }
    }

    /// <summary>
    /// A second call while following changes the target but keeps the size of the first start.
    /// </summary>
    public void StartFollowScale(Transform target)
    {
        if (_target == null)
        {
            _originSize = LineCamera.orthographicSize;
        }
        _target = target;
    }

    public void StopFollowScale()
    {
        if (_target == null)
        {
            return;
        }
        _target = null;
        LineCamera.orthographicSize = _originSize;
    }

    void Update()
    {
        if (_target != null)
        {
            LineCamera.orthographicSize = _originSize / _target.lossyScale.y;
        }
    }
}
