// Replacement for PlayMaker's PlayMakerFSM component: holds an Fsm graph, starts it on Start and
// runs its active actions every frame.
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

    void Start()
    {
        Fsm.Start(gameObject);
    }

    void Update()
    {
        Fsm.Update();
    }
}
