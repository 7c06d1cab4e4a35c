/*
 * On entering its state, fetches the owner's ResultView and starts its per-line win display with
 * StartShowPerLine. The per-frame hook does nothing.
 */
using HutongGames.PlayMaker;

public class ShowBiggerWin : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowBaseWin OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine is not null");
        _resultView.StartShowPerLine();
    }

    public override void OnUpdate()
    {
    }

    #endregion
}
