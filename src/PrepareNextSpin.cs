/*
 * On entering its state, fetches the owner's SlotMachine, asserts it was found, and calls its
 * PrepareNextSpin.
 */
using HutongGames.PlayMaker;

public class PrepareNextSpin : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action PrepareNextSpin OnEnter");
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

		_machine.PrepareNextSpin ();
    }

    #endregion
}
