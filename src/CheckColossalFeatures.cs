/*
 * PlayMaker state action that, on entering, finds the ColossalSlotMachine on the owning object and
 * asks it to check features.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class CheckColossalFeatures : FsmStateAction
{
    private ColossalSlotMachine _machine;

    public override void OnEnter()
    {
        _machine = Owner.GetComponent<ColossalSlotMachine>();
        DebugUtils.Assert(_machine != null, "_machine != null");

        _machine.CheckFeatures();
    }
}
