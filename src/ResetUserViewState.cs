/*
 * On entering its state, fetches the owner's UserStatusView, asserts it was found, and calls its
 * ResetState.
 */
using HutongGames.PlayMaker;

public class ResetUserViewState : FsmStateAction
{
    private UserStatusView _userView;

    #region inherited

    public override void OnEnter()
    {
        _userView = Owner.GetComponent<UserStatusView>();
        DebugUtils.Assert(_userView != null, "_userView != null");

        _userView.ResetState();
    }

    #endregion
}
