/*
 * On entering its state, fetches the owner's ResultView, asserts it was found, and calls its
 * StartShowWinOrLose.
 */
using HutongGames.PlayMaker;

public class StartShowWinOrLose : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowWinLines OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_resultView != null");

        _resultView.StartShowWinOrLose();
    }

    #endregion
}
