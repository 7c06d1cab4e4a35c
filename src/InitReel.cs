/*
 * Caches the owner's Reel on entering the state; on exit it initializes the reel only if the reel
 * already has Data.
 */
using HutongGames.PlayMaker;

public class InitReel : FsmStateAction
{
    private Reel _reel;

    #region inherited

    public override void OnEnter()
    {
        _reel = Owner.GetComponent<Reel>();
        DebugUtils.Assert (_reel != null, "_reel != null");
    }

    public override void OnExit()
    {
		if (_reel.Data == null)
			return;
        _reel.Initialize();
    }

    public override void OnUpdate()
    {
    }

    #endregion
}
