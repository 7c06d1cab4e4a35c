/*
 * Keeps one hedgehog ready to launch while the game is active. Update polls three flags and spawns
 * only when active, outside the cooldown and with no hedgehog waiting; the hedgehog's
 * LaunchCallback clears the waiting flag and starts a 0.5 second cooldown, after which the next
 * one spawns. Turning IsActive off destroys every child of this object.
 */
using UnityEngine;
using System.Collections;

public class AliceHedgedogGenerator : MonoBehaviour
{
    private bool _isActive;

    private bool _isInGeneratePeriod;

    private bool _isExistBall;

    // hedgehog prefab
    private GameObject _ballPrefab;

    // active state
    public bool IsActive
    {
        set
        {
            _isActive = value;
            // clear all hedgehogs when game over
            if (!_isActive)
            {
                ClearRemainBall();
            }
        }
    }

    private GameObject BallPrefab
    {
        get
        {
            if (_ballPrefab == null)
            {
                _ballPrefab = Game.Instance.AssetManager.LoadPrefab("AliceHedgehog");
            }

            return _ballPrefab;
        }
    }

    // generate a hedgehog
    private GameObject Generate()
    {
        GameObject generatedHedgedog = (GameObject)Instantiate(BallPrefab);
        generatedHedgedog.transform.SetParent(transform);
        // Spawns behind the field; MoveToAppear then rolls it forward to local Z -228.
        generatedHedgedog.transform.localPosition = new Vector3(0f, 8f, -300f);
        generatedHedgedog.transform.localRotation = Quaternion.Euler(new Vector3(-70, -7f, -180));

        return generatedHedgedog;
    }

    // generate hedgehog and reset flages
    private void StartGenerate()
    {
        GameObject ball = Generate();
        // Both flags are set together so Update spawns nothing until this hedgehog is launched and
        // the cooldown has passed.
        _isInGeneratePeriod = true;
        _isExistBall = true;

        AliceHedgehog hedgehogController = ball.GetComponent<AliceHedgehog>();

        hedgehogController.LaunchCallback = delegate()
        {
            _isExistBall = false;
            StartCoroutine(WaitTimeToEnableGenerate());
        };

        hedgehogController.MoveToAppear();


    }

    // should wait time the generate is available
    private IEnumerator WaitTimeToEnableGenerate()
    {
        yield return new WaitForSeconds(0.5f);
        _isInGeneratePeriod = false;
    }

    // destroy all generatered hedgehogs
    private void ClearRemainBall()
    {
        ArrayList childrenList = new ArrayList();

        // Children are gathered first so the destroy loop does not walk the same child list it is
        // removing from.
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            childrenList.Add(child);
        }

        for (int i = 0; i < childrenList.Count; i++)
        {
            Destroy(((Transform)childrenList[i]).gameObject);
        }
    }

    void Update()
    {

        if (_isActive && !_isInGeneratePeriod && !_isExistBall)
        {
            StartGenerate();
        }

    }

}
