/*
 * PlayMaker action that shows the wild bonus NPC through the owner's ColossalWildBonusView;
 * completion arrives as SHOW_NPC_FINISHED.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class ShowWildBonusNpc : FsmStateAction
{
    private ColossalWildBonusView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ColossalWildBonusView>();
        DebugUtils.Assert(_view != null, "wildbonus view is null!");
        _view.ShowNpc();
    }
}
