/*
 * On entering its state, fetches the owner's UserStatusView and calls its WaitLastWinFinish.
 * Leaving the state does nothing extra.
 */
using HutongGames.PlayMaker;

public class WaitLastWinFinish : FsmStateAction
{
    private UserStatusView _userStatus;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action InitUserStatusChange OnEnter");
        _userStatus = Owner.GetComponent<UserStatusView>();
        DebugUtils.Assert(_userStatus != null, "_machine != null");

        _userStatus.WaitLastWinFinish();
    }

    public override void OnExit()
    {
    }

    #endregion
}
