/*
 * On entering its state, fetches the owner's Reel and calls its StartSpin. The per-frame hook is
 * empty.
 */
using HutongGames.PlayMaker;

public class SpinReel : FsmStateAction
{
    private Reel _reel;

    #region inherited

    public override void OnEnter()
    {
        _reel = Owner.GetComponent<Reel>();
        DebugUtils.Assert(_reel != null, "_reelController != null");
        _reel.StartSpin();
    }

    public override void OnUpdate()
    {
    }

    #endregion
}
