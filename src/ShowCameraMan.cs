/*
 * PlayMaker action that, on entering its state, asks the owner's RomanWildBonusView to show the
 * camera man.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class ShowCameraMan : HutongGames.PlayMaker.FsmStateAction
{
    RomanWildBonusView _view;
    public override void OnEnter()
    {
        _view = Owner.GetComponent<RomanWildBonusView>();
        _view.ShowCameraMan();
    }
}
