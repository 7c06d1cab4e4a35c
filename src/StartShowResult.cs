/*
 * Marks the start of the result display. On entering, it sends STATE_CHANGED to the user status
 * view's FSM and fires SlotMachine.OnShowResultStarted. On exit, it copies FreeResult.RemainTimes
 * into ResultView.FreeTimes.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class StartShowResult : FsmStateAction
{
    private SlotMachine _machine;

    #region inherited

    public override void OnEnter()
    {
        _machine = Owner.GetComponent<SlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

        _machine.UserStatusView.Fsm.SendEvent("STATE_CHANGED");
        SlotMachine.OnShowResultStarted.Invoke();
    }

    public override void OnExit()
    {
        // The copy is skipped when the application is not in play mode.
        if (!Application.isPlaying)
        {
            return;
        }

        _machine.ResultView.FreeTimes = _machine.FreeResult.RemainTimes;
    }

    #endregion
}
