/*
 * On entering its state, fetches the ResultView on the FSM's owner object, asserts it was found,
 * and calls its ExitFree.
 */
using HutongGames.PlayMaker;

public class ExitFree : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ParseResult OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.ExitFree();
    }

    #endregion
}
