/*
 * On entering its state, fetches the owner's ResultView and starts the free-spin win amount
 * display through StartShowFreeWinAmount.
 */
using HutongGames.PlayMaker;

public class StartFreeWinRise : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowWinAmount OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

		_resultView.StartShowFreeWinAmount();
    }

    #endregion
}
