/*
 * On entering its state, fetches the owner's UserStatusView and starts the user-change display
 * through StartShowUserChange.
 */
using HutongGames.PlayMaker;

public class InitUserStatusChange : FsmStateAction
{
    private UserStatusView _userView;

    #region inherited

    public override void OnEnter()
    {
        _userView = Owner.GetComponent<UserStatusView>();
        DebugUtils.Assert(_userView != null, "_userView != null");

        _userView.StartShowUserChange();
    }

    #endregion
}
