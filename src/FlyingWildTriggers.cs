/*
 * Flies particle trigger effects from a start point to a set of symbol positions and reports each
 * arrival. Init reads the StartPos and CornerPos children and must run before StartFly. StartFly
 * turns the world-space targets into this object's local space, waits one second, then a coroutine
 * launches one trigger every half second. Each trigger follows a path through the corner and is
 * destroyed on arrival, and at that moment OnFlyedToTarget is raised with its SymbolPos and a
 * sound plays.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class FlyingWildTriggers : MonoBehaviour
{
    const float EACH_TRIGGER_INTERVAL = 0.5f;
    /// <summary>
    /// Distance covered per second of tween time; each segment's duration is its length divided by
    /// this.
    /// </summary>
    const float UNIT_FLY_DISTANCE = 2.6f;
    public string CHANGE_WILD_SFX = "change_wild";
    public string FLY_START_SFX = "breath";
    private ColossalWildBonusView _controller;
    private Dictionary<SymbolPos, Vector3> _endPoses;

    private Vector3 _startPos;

    private Vector3 _cornerPos;

    private Transform _trans;

    private string _triggerName;

    /// <summary>
    /// Starts as an empty delegate so it can be invoked with no listener attached.
    /// </summary>
    public System.Action<SymbolPos> OnFlyedToTarget = (SymbolPos) => { };

    public void Init(string triggerName)
    {
        _trans = transform;
        _triggerName = triggerName;
        _startPos = transform.FindChild("StartPos").localPosition;
        _cornerPos = transform.FindChild("CornerPos").localPosition;
    }

    public void StartFly(Dictionary<SymbolPos, Vector3> endPosesInWorldPoints)
    {
        Game.Instance.SFXController.PlayByName(FLY_START_SFX);
        _endPoses = new Dictionary<SymbolPos, Vector3>();
        foreach (var item in endPosesInWorldPoints)
        {
            _endPoses.Add(item.Key, _trans.InverseTransformPoint(item.Value));
        }
        // Invoke finds the method by its name, so renaming CreateTriggersAndFly would stop the
        // flight from starting.
        Invoke("CreateTriggersAndFly", 1.0f);
    }

    private GameObject CreateOneTrigger()
    {
        var ret = ParticleHelper.CreateParticleObject(_triggerName, _trans, "Rect");
        ret.transform.localPosition = _startPos;
        ret.transform.localScale = new Vector3(0.4f, 0.4f);
        var pss = ret.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in pss)
        {
            ps.Play();
        }
        
        return ret;
    }

    void CreateTriggersAndFly()
    {
        StartCoroutine(Fly());
    }

    IEnumerator Fly()
    {
        foreach (var item in _endPoses)
        {
            FlyOneTrigger(item.Key, item.Value);
            yield return new WaitForSeconds(EACH_TRIGGER_INTERVAL);    
        }
    }

    void OnTriggerFlyToObjective(object obj)
    {
        Hashtable args = obj as Hashtable;
        SymbolPos pos = (SymbolPos)args["symbolPos"];
        GameObject trigger = args["trigger"] as GameObject;
        GameObject.Destroy(trigger);
        OnFlyedToTarget(pos);
        Game.Instance.SFXController.PlayByName(CHANGE_WILD_SFX);
    }

    private void FlyOneTrigger(SymbolPos pos, Vector3 finalPos)
    {
        var trigger = CreateOneTrigger();
        // Midpoint between the corner and the target, with z left at 0.
        Vector3 anglePos = new Vector3((finalPos.x + _cornerPos.x)/2, (finalPos.y + _cornerPos.y)/2);

        // Example: start (0,0), corner (2.6,0) and target (2.6,5.2) give midpoint (2.6,2.6) and
        // three 1-second segments, a 3-second path. InSine easing spans the whole path, not each
        // segment.
        float duration1 = Vector3.Distance(_startPos, _cornerPos) / UNIT_FLY_DISTANCE;
        float duration2 = Vector3.Distance(_cornerPos, anglePos) / UNIT_FLY_DISTANCE;
        float duration3 = Vector3.Distance (anglePos, finalPos) / UNIT_FLY_DISTANCE;
        Hashtable param = new Hashtable()
        {
            {"symbolPos", pos},
            {"trigger", trigger},
            {"finalPos", finalPos}
        };
        var positions = new[] {_startPos, _cornerPos, anglePos, finalPos};
        trigger.transform.DOLocalPath(positions, duration1 + duration2 + duration3, PathType.Linear, PathMode.Full3D, resolution: 10)
            .SetEase(Ease.InSine)
            .OnComplete(() => OnTriggerFlyToObjective(param));
        // The trigger grows only during the time of the first segment.
        trigger.transform.DOScale(new Vector3(0.8f, 0.7f), duration1);
    }
}
