/*
 * On entering its state, fetches the owner's UserStatusView, asserts it was found, and calls its
 * RiseExpOrLevelUp.
 */
using HutongGames.PlayMaker;

public class RiseExpOrLevelUp : FsmStateAction
{
    private UserStatusView _userView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action InitUserStatusChange OnEnter");
        _userView = Owner.GetComponent<UserStatusView>();
        DebugUtils.Assert(_userView != null, "_userView != null");

        _userView.RiseExpOrLevelUp();
    }

    #endregion
}
