// Replacement for PlayMaker's PlayMakerFSM component: holds an Fsm graph, starts it once enabled
// and runs its active actions every frame.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    /// <summary>
    /// The graph, declared by the scene or prefab that holds this component.
    /// </summary>
    public Fsm Fsm = new Fsm();

    public string ActiveStateName
    {
        get { return Fsm.ActiveStateName; }
    }

    /// <summary>
    /// Follows the active state's transition for eventName; ignored when it has none.
    /// </summary>
    public void SendEvent(string eventName)
    {
        Fsm.Event(eventName);
    }

    /// <summary>
    /// The graph starts as soon as the component is enabled with its states declared, so events
    /// sent right after the object is made reach the start state; a graph declared later starts on
    /// Start.
    /// </summary>
    void OnEnable()
    {
        StartOnce();
    }

    void Start()
    {
        StartOnce();
    }

    void StartOnce()
    {
        if (Fsm.ActiveStateName == null && Fsm.States.Count > 0)
        {
            Fsm.Start(gameObject);
        }
    }

    void Update()
    {
        Fsm.Update();
    }
}
