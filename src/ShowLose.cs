/*
 * On entering its state, fetches the owner's ResultView, asserts it was found, and calls its
 * ShowLose.
 */
using HutongGames.PlayMaker;

public class ShowLose : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.ShowLose();
    }

    #endregion
}
