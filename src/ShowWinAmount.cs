/*
 * On entering its state, fetches the owner's ResultView and starts two displays in order: the win
 * amount, then the per-line wins.
 */
using HutongGames.PlayMaker;

public class ShowWinAmount : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowWinAmount OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

		_resultView.StartShowWinAmount ();
		_resultView.StartShowPerLine ();
    }

    #endregion
}
