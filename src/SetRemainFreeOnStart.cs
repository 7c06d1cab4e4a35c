/*
 * On entering its state, fetches the owner's SlotMachine, asserts it was found, and calls its
 * SetRemainFreeSpinOnStart.
 */
using HutongGames.PlayMaker;

public class SetRemainFreeOnStart : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action SetRemainFreeOnStart OnEnter");
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

		_machine.SetRemainFreeSpinOnStart ();
    }

    #endregion
}
