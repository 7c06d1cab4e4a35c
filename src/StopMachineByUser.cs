/*
 * Stops the owner's SlotMachine through StopDirectly on entering the state. It then calls
 * AutoFinishStopState on every update while the state stays active.
 */
using HutongGames.PlayMaker;

public class StopMachineByUser : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action Stop Machine OnEnter");
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

        _machine.StopDirectly();
    }

    public override void OnUpdate()
    {
        _machine.AutoFinishStopState();
    }

    #endregion
}
