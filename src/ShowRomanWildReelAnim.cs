/*
 * PlayMaker action that brackets the reel animation: entering the state calls ShowReelsAnim, and
 * leaving it calls HideWildReels on the same view.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ShowRomanWildReelAnim : FsmStateAction
{
    RomanWildBonusView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<RomanWildBonusView>();
        _view.ShowReelsAnim();
    }

    public override void OnExit()
    {
        _view.HideWildReels();
    }
}
