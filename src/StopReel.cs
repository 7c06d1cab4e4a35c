/*
 * On entering, asserts that the owner's Reel holds result Data and has it parse that data with
 * ParseResultData. On exit, it calls the reel's Reset.
 */
using HutongGames.PlayMaker;

public class StopReel : FsmStateAction
{
    private Reel _reel;

    #region inherited

    public override void OnEnter()
    {
        _reel = Owner.GetComponent<Reel>();
        DebugUtils.Assert(_reel != null, "_reel != null");

        DebugUtils.Assert (_reel.Data != null, "ResultInput != null");

        _reel.ParseResultData();
    }

    public override void OnExit()
    {
        _reel.Reset();
    }

    #endregion
}
