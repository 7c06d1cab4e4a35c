/*
 * State actions for the win-amount rise, all working on the owner's ShowWinView. Five of them
 * start a rise on entering their state: general, on leaving free spins, big, mega or super mega.
 * While their state is active, each update calls SlotMachine.Instance.SyncLastWinAndUserCoins and,
 * in all but the general case, SyncLastWinAndBigLastWin. The free-spin variant runs both syncs
 * again on exit. FinishShowWinAmont only ends the rise and does no per-frame work.
 */
using HutongGames.PlayMaker;

public class ShowGeneralWinRise : FsmStateAction
{
    private ShowWinView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ShowWinView>();
        DebugUtils.Assert(_view != null, "show win view is null");

        _view.RiseGeneralWin();
    }

    public override void OnUpdate()
    {
        // Skips syncing on any frame where no SlotMachine instance is set.
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndUserCoins();
        }
    }
}

public class ShowWinRiseInFree : FsmStateAction
{
    private ShowWinView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ShowWinView>();
        DebugUtils.Assert(_view != null, "show win view is null");

        _view.RiseWinOnExitFree();
    }

    public override void OnUpdate()
    {
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndUserCoins();
            SlotMachine.Instance.SyncLastWinAndBigLastWin();
        }
    }

    /// <summary>
    /// Runs both syncs once more as the state ends, so changes made after the last update are still
    /// carried over.
    /// </summary>
    public override void OnExit()
    {
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndUserCoins();
            SlotMachine.Instance.SyncLastWinAndBigLastWin();
        }
    }
}

public class ShowBigWinRise : FsmStateAction
{
    private ShowWinView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ShowWinView>();
        DebugUtils.Assert(_view != null, "show win view is null");
        _view.RiseBigWin();
    }

    public override void OnUpdate()
    {
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndBigLastWin();
            SlotMachine.Instance.SyncLastWinAndUserCoins();
        }
    }
}

public class ShowMegaWinRise : FsmStateAction
{
    private ShowWinView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ShowWinView>();
        DebugUtils.Assert(_view != null, "show win view is null");
        _view.RiseMegaWin();
    }

    public override void OnUpdate()
    {
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndBigLastWin();
            SlotMachine.Instance.SyncLastWinAndUserCoins();
        }
    }
}

public class ShowSuperMegaWinRise : FsmStateAction
{
    private ShowWinView _view;

    public override void OnEnter()
    {
        _view = Owner.GetComponent<ShowWinView>();
        DebugUtils.Assert(_view != null, "show win view is null");
        _view.RiseSuperMegaWin();
    }

    public override void OnUpdate()
    {
        if (SlotMachine.Instance != null)
        {
            SlotMachine.Instance.SyncLastWinAndBigLastWin();
            SlotMachine.Instance.SyncLastWinAndUserCoins();
        }
    }
}

/// <summary>
/// Calls FinishWinAmontRise on entry; unlike the rise actions above, it has no per-frame syncing.
/// </summary>
public class FinishShowWinAmont : FsmStateAction
{
	private ShowWinView _view;

	public override void OnEnter()
	{
		_view = Owner.GetComponent<ShowWinView>();
		DebugUtils.Assert (_view != null, "show win view is null");
		_view.FinishWinAmontRise ();
	}
}
