/*
 * PlayMaker action that notifies the event manager of a successful collect, then finishes its
 * state at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

public class SingleCollectBonusSucceed : FsmStateAction
{
    public SingleCollectBonusSucceed()
    {

    }

    public override void OnEnter()
    {
        Game.Instance.EventManager.OnCollectBonusSucceed();


        Fsm.Event(FsmEvent.Finished);
    }


}
