/*
 * PlayMaker action that, on entry, finds the ColossalSlotMachine on the owning object and tells it
 * to show the wild bonus.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class ShowWildBonusFeature : FsmStateAction
{
    private ColossalSlotMachine _machine;

    public override void OnEnter()
    {
        Debuger.Log("Action InitMachine OnEnter");
        _machine = Owner.GetComponent<ColossalSlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

        _machine.ShowWildBonus();
    }
}
