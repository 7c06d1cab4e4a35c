/*
 * On entering its state, fetches the owner's SlotMachine, asserts it was found, and calls its
 * Spin.
 */
using HutongGames.PlayMaker;

public class SpinMachine : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action SpinMachine OnEnter");
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

		_machine.Spin ();
    }

    #endregion
}
