/*
 * Brackets the free-spin award display. Entering the state calls ResultView.ShowGetFreeSpin, and
 * leaving it calls ExitShowGetFreeSpin on the view cached at entry.
 */
using HutongGames.PlayMaker;

public class ShowGetFreeSpin : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowGetFreeSpin OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.ShowGetFreeSpin();
    }

    public override void OnExit()
    {
        _resultView.ExitShowGetFreeSpin();
    }

    #endregion
}
