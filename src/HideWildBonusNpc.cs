/*
 * PlayMaker action that hides the wild bonus NPC on entry and, when the state is left during play,
 * finishes the feature through OnShowCompleted.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class HideWildBonusNpc : FsmStateAction
{
    private ColossalWildBonusView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ColossalWildBonusView>();
        DebugUtils.Assert(_view != null, "wildbonus view is null!");

        _view.HideNpc();
    }

    public override void OnExit()
    {
        // The isPlaying check keeps OnShowCompleted from running when the state exits outside play
        // mode.
        if (Application.isPlaying)
        {
            _view.OnShowCompleted();
        }
    }
}
