/*
 * Calls Stop on the owner's SlotMachine on entering the state, then calls AutoFinishStopState on
 * every update while the state stays active.
 */
using HutongGames.PlayMaker;

public class StopMachine : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

        _machine.Stop();
    }

    public override void OnUpdate()
    {
        _machine.AutoFinishStopState();
    }

    #endregion
}
