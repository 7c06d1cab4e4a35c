/*
 * PlayMaker action that, on entering its state, finds the CollectBonusEntrance on the owning
 * GameObject and has it resync its time and refresh.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class SingleCollectBonusResetTime : FsmStateAction
{

    private CollectBonusEntrance _entrance;

    public SingleCollectBonusResetTime()
    {

    }

    public override void OnEnter()
    {
        _entrance = Owner.GetComponent<CollectBonusEntrance>();
        DebugUtils.Assert(_entrance != null, "entrance should not empty");
        _entrance.SyncTimeAndRefresh();
    }

}
