/*
 * Caches the owner's SlotMachine on entering the state and defers its Initialize call until the
 * state exits.
 */
using HutongGames.PlayMaker;

public class InitMachine : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action InitMachine OnEnter");
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");
    }

    public override void OnExit()
    {
        _machine.Initialize();
    }

    #endregion
}
