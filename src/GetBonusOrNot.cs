/*
 * On entering its state, fetches the owner's ResultView, asserts it was found, and calls its
 * GetBonusOrNot.
 */
using HutongGames.PlayMaker;

public class GetBonusOrNot : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ParseResult OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.GetBonusOrNot();
    }

    #endregion
}
