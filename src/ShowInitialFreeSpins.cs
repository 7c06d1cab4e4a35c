/*
 * On entering its state, fetches the owner's ResultView, asserts it was found, and calls its
 * ShowFreeSpinsRemainsOnStart.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class ShowInitialFreeSpins : FsmStateAction
{
    private ResultView _resultView;

    #region inherited

    public override void OnEnter()
    {
        Debuger.Log("Action ShowGetFreeSpin OnEnter");
        _resultView = Owner.GetComponent<ResultView>();
        DebugUtils.Assert(_resultView != null, "_machine != null");

        _resultView.ShowFreeSpinsRemainsOnStart();
    }

    #endregion
}
