/*
 * On entering its state, fetches the owner's ResultView, asserts it was found, and calls its
 * ShowLines.
 */
using HutongGames.PlayMaker;

public class ShowWinLines : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.ShowLines();
    }

    #endregion
}
