/*
 * On entering its state, fetches the owner's UserStatusView and calls its ShowLevelUp. Leaving the
 * state does nothing extra.
 */
using HutongGames.PlayMaker;

public class ShowLevelUp : FsmStateAction
{
    private UserStatusView _userView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowLevelUp OnEnter");
        _userView = Owner.GetComponent<UserStatusView>();
        DebugUtils.Assert(_userView != null, "_userView != null");

        _userView.ShowLevelUp();
    }

    public override void OnExit()
    {
    }

    #endregion
}
