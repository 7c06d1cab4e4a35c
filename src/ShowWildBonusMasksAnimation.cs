/*
 * PlayMaker action that starts the wild bonus mask animation by calling ShowMasks on the owner's
 * ColossalWildBonusView.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class ShowWildBonusMasksAnimation : FsmStateAction
{
    private ColossalWildBonusView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ColossalWildBonusView>();
        DebugUtils.Assert(_view != null, "wildbonus view is null!");

        _view.ShowMasks();
    }
}
