using UnityEngine;
using DG.Tweening;

/// <summary>
/// Single use: after its entrance, the first touch that hits a collider launches it, and input is
/// then ignored.
/// </summary>
public class AliceHedgehog : BBMonoBehavior
{
    // a callback when hit by player
    public System.Action LaunchCallback;

    private bool _haveLaunched;

    private bool _isAppeared;

    private Rigidbody _Ballrigidbody;

    private Camera _sceneCamera;

    // Speed of launch the hedgehog
    private float _forceOnHit = 30000f;

    // get it's rigidbody
    private Rigidbody BallRigidbody
    {
        get
        {

            if (_Ballrigidbody == null)
            {
                _Ballrigidbody = GetComponent<Rigidbody>();
            }

            return _Ballrigidbody;
        }
    }

    // get camera component from scene
    private Camera SceneCamera
    {
        get
        {

            if (_sceneCamera == null)
            {

                _sceneCamera = GameObject.Find("SceneCamera").GetComponent<Camera>();
            }
            return _sceneCamera;
        }
    }

    // monobehaviors
    void Update()
    {
        ReceivePlayerInput();
    }

    // entrance
    public void MoveToAppear()
    {

        // Moves to local z -228 (spawned at -300) while spinning 1080°, three full turns, in 0.3
        // s. Input is accepted only once the spin completes.
        Trans.DOLocalMoveZ(-228f, 0.3f);
        Trans.DORotate(Vector3.right * 1080f, 0.3f, RotateMode.FastBeyond360).OnComplete(OnFinishAppearing);
    }

    // change state
    private void OnFinishAppearing()
    {
        _isAppeared = true;
    }

    // give a force
    private void Launch(Vector3 targetPos)
    {
        // calculate direction
        Vector3 forceDir = (targetPos - transform.position).normalized;
        // add force to it
        BallRigidbody.AddForce(forceDir * _forceOnHit);
        // finish launch
        _haveLaunched = true;

        // Called after the force is applied, so the generator's cooldown starts at the moment of
        // launch.
        if (LaunchCallback != null)
        {
            LaunchCallback();
        }
    }

    // get the touch position and launch
    void GetLaunchDirection(Vector3 inputScreenPos)
    {
        // calculate direction when finish dragging
        Ray ray = SceneCamera.ScreenPointToRay(inputScreenPos);
        RaycastHit hit;

        // A touch that hits no collider launches nothing, and the hedgehog keeps waiting.
        if (Physics.Raycast(ray, out hit))
        {
            // get target position
            Vector3 targetPos = new Vector3(hit.point.x, 0, hit.point.z);

            // shoot the ball to target position
            Launch(targetPos);

        }
    }

    // mobile input handler
    void DealWith_Touch_Operation()
    {
        // check touch count
        if (Input.touchCount > 0)
        {
            // get finger touch phases
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Only the first touch, and only in its Began phase, counts.
                GetLaunchDirection(Input.GetTouch(0).position);
            }
        }
    }
        
    // computer input handler
    void DealWith_Click_Operation()
    {
        if (Input.GetMouseButtonUp(0))
        {
            GetLaunchDirection(Input.mousePosition);
        }
    }

    // receive player's input
    void ReceivePlayerInput()
    {
        // Input is read only after the entrance finishes and before the launch.
        if (_haveLaunched || !_isAppeared)
        {
            return;
        }

        DealWith_Touch_Operation();
    }
}
