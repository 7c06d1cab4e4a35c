using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NumberExtension;

/// <summary>
/// PlayMaker drives this view: its states call the public methods below, and it receives events
/// such as WIN, LOSE, SHOW_LINES_FINISHED and SHOW_RESULT_FINISHED.
/// </summary>
[RequireComponent(typeof(PlayMakerFSM))]
public class ResultView : MonoBehaviour
{
	public const float SHOW_LINE_TIME = 2;
	public const float BASE_WIN_TIME = 1.5f;

	/// <summary>
	/// Delay between lines when all win lines are drawn in sequence; e.g. 10 lines take 10 * 0.036
	/// + 0.1 = 0.46 s.
	/// </summary>
	public const float SHOW_ALL_LINES_INTERVAL = 0.036f;//1/36 show line
	public const float SHOW_ALL_LINES_FINISH_STAY = 0.1f;

	public const float SHOW_SINGLE_WIN_LINE_TIME = 0.3f;
	/// <summary>
	/// A line stays visible for 0.3 s of each 0.45 s cycle, leaving a 0.15 s gap before the next
	/// line.
	/// </summary>
	public const float SHOW_SINGLE_WIN_LINE_INTERVAL = 0.45f;
	
	public const float SHOW_LAST_WIN_UNIT_TIME = 1.3f;
	public const float SHOW_LAST_WIN_FINISH_STAY = 1.0f;
	
	public const float MORE_FREE_WINDOW_STAY = 3.0f;// stay 3s

	protected int _lineCursor = 0;
	private int _freeTimes = 0;
	private List<System.Collections.Hashtable> _nextLineInfos = new List<System.Collections.Hashtable>();

	public int FreeSpinsOnStart{ get; set; }
	public virtual MachineBaseResult BaseResult {get; set;}
	public virtual MachineFreeResult FreeResult { get; set; }
	public virtual MachineBonusResult BonusResult { get; set; }
	public ulong LastWin{
		get { return ShowWinView.LastWin; }
		set { ShowWinView.LastWin = value;}
	}
	public ulong LastWinRised{
		get { return ShowWinView.LastWinAmount.DeltaValue; }
	}

	public int FreeTimes
	{
		get {return _freeTimes;}
		// Setting also updates the on-screen free spin bar, which must exist in the scene under
		// the name FreeSpinBalanceBar.
		set {FreeTimesBar.Times = _freeTimes = value; }
	}
	public virtual LinesView Lines{
		get{
			if (_lines == null) {
				_lines = ComponentHelper.GetOrAddComponent<LinesView>("__LinesView");
			}
			return _lines;
		}
	}
	public PlayMakerFSM Fsm {
		get {
			if(_fsm == null) {
				_fsm = GetComponent<PlayMakerFSM>();
			}
			DebugUtils.Assert(_fsm != null, string.Empty);
			return _fsm;
		}
	}

	protected virtual SlotMachine Machine { get; set; }

	protected LinesView _lines;
	private PlayMakerFSM _fsm;
	private WinAmountProgressBar _winAmountProgress;
	private RectParticleView _rectParticle;
	private ShowWinView _showWinView;
	private FreeSpinTimeBar _freeTimesBar;
	private WindowBaseTemplate _getFreeWindow;
	private WindowBaseTemplate _getMoreFreeWindow;

	WinAmountProgressBar WinAmountProgress {
		get {
			if(_winAmountProgress == null) {
				GameObject WinAmountProgressBarObj = GameObject.Find("WinAmountProgressBar");
				DebugUtils.Assert(WinAmountProgressBarObj != null,"WinAmountProgressBarObj != null");
				_winAmountProgress = WinAmountProgressBarObj.GetComponent<WinAmountProgressBar>();
				DebugUtils.Assert(_winAmountProgress != null, "WinAmountProgressBar != null");
			}
			return _winAmountProgress;
		}
	}

	RectParticleView RectParticles
	{
		get 
		{
			if(_rectParticle == null) {
				_rectParticle = ComponentHelper.GetOrAddComponent<RectParticleView>("__RectParticleView");
			}
			return _rectParticle;
		}
	}

	ShowWinView ShowWinView
	{
		get 
		{
			if(_showWinView == null) {
				_showWinView = ComponentHelper.GetOrAddComponent<ShowWinView>("__ShowWinView");
				// Init runs only when the ShowWinView is first fetched, so LastWin and
				// ResetLastWin always work on an initialised view.
				_showWinView.Init(this);
			}
			return _showWinView;
		}
	}

	FreeSpinTimeBar FreeTimesBar 
	{
		get {
			if(_freeTimesBar == null) {
				GameObject _freeTimesobj = GameObject.Find("FreeSpinBalanceBar");
				DebugUtils.Assert(_freeTimesobj != null, "_freeTimesobj != null");
				_freeTimesBar = _freeTimesobj.GetComponent<FreeSpinTimeBar>();
				DebugUtils.Assert(_freeTimesBar != null, "FreeTimesBar != null");
			}
			return _freeTimesBar;
		}
	}

	WindowBaseTemplate GetFreeWindow {
		get {
			if(_getFreeWindow == null) {
				string name = Game.Instance.SceneManager.MachineSceneSpecialValue("GetFreeSpinWindow");
				_getFreeWindow = WindowBaseTemplate.Create(name, null);
			}
			return _getFreeWindow;
		}
	}

	WindowBaseTemplate GetMoreFreeWindow {
		get {
			if(_getMoreFreeWindow == null) {
				string name = Game.Instance.SceneManager.MachineSceneSpecialValue("GetMoreFreeSpinWindow");
				_getMoreFreeWindow = WindowBaseTemplate.Create(name, null);
			}
			return _getMoreFreeWindow;
		}
	}
	WindowBaseTemplate GetBonusWindow { get; set; }

	Dictionary<int, Hashtable> LineSpecs { get; set; }

	/******* interface for PlayMaker *********************************************************** */

	public void Init(SlotMachine machine)
	{
		Machine = machine;
		DebugUtils.Assert (Machine != null, "SlotMachine should not be null!");
		LineSpecs = Machine.Board.Spec.LineSpecs;
		Debuger.Log ("Init, lines is " + Lines);
		Lines.Init (Machine.Board);
		InitRectParticleView (Machine.Board);

		// Both free spin windows get this same Hashtable, so writing "times" into one window's
		// Info also changes the other's.
		Hashtable param = new Hashtable() {
			{"OnClickOK", null},
			{"times", 0}
		};
		Debuger.Log("GetFreeWindow == null : " + (GetFreeWindow == null));
		GetFreeWindow.Info = param;
		// Added on every Init call, so calling Init twice makes the closed handler fire twice.
		GetFreeWindow.OnWindowClosed += OnFreeSpinWindowClosed;

		GetMoreFreeWindow.Info = param;
		GetMoreFreeWindow.OnWindowClosed += OnMoreFreeSpinWindowClosed;

		ResetLastWin ();
	}
	
	/// <summary>
	/// Shows the free spins remains on start.(will remove this function)
	/// </summary>
	public void ShowFreeSpinsRemainsOnStart()
	{
		// Passes the same value as new and remaining times, and still branches on
		// FreeResult.MoreFree, so FreeResult must be set first.
		OpenFreeSpinDialog (FreeSpinsOnStart, FreeSpinsOnStart);
	}

	public void ShowGetFreeSpin()
	{
        Debuger.Log("ShowGetFreeSpin start");
		StopShowPerLineAndWinSymbol ();

		ShowScatters (FreeResult.Scatters);
		// add new free times and show get free spin windows
		OpenFreeSpinDialog (FreeResult.NewTimes, 
		                    FreeResult.RemainTimes);
	}

	public void ExitShowGetFreeSpin()
	{
		StopShowPerLineAndWinSymbol ();
	}

	public void ExitFree()
	{
		Debuger.Log ("total ratio " + BaseResult.FreeWinRatio);
		// PlayMaker FSM callback
		Fsm.SendEvent ("SHOW_RESULT_FINISHED");
		Machine.ExitFree();
	}

	public void StartShowWinAmount()
	{
		ShowWinView.Result = BaseResult;
		ShowWinView.StartRise (false);
	}

	public void ShowLines()
	{
		ClearLines ();
		StartShowAllLineAndWinSymbol (BaseResult.WinLines);
	}

	public void SendEventToFsm(string eventName)
	{
		Fsm.SendEvent (eventName);
	}

	public void ShowLine(int lineID)
	{
		Lines.ShowLine (lineID);
	}

	protected virtual void ShowGetBonusFlow()
	{
		// make it more easy to override
		ShowGetBonusWindow ();
	}

	/* *params of window
     * "OnWindowClosed" : delegate callback
        and other specific params
	*/
	protected void ShowGetBonusWindow()
	{
		GetBonusWindow.Info = BonusWindowInfo ();
		GetBonusWindow.Show ();
	}

	public void StartShowBonus()
	{
		ShowGetBonusFlow ();
		// Temporary, to avoid music conflict.
		Game.Instance.MusicController.Stop ();
		// Play a sound no matter what bonus it is
		Game.Instance.SFXController.PlayByName ("start");
	}

	public void StartShowPerLine()
	{
		ClearLines ();
		ShowSingleWinLine ();
	}

	public void StopShowPerLineAndWinSymbol()
	{
		// Both repeating Invoke chains must be cancelled, or the per-line cycle restarts itself
		// after the lines are cleared.
		CancelInvoke ("ShowSingleWinLine");
		CancelInvoke ("HideCurrentLine");
		ClearLines ();
		StopSymbolRectParticles ();
	}

	public void ShowLose()
	{
		Machine.ShowLoseStarted ();
	}

	public void StartShowWinOrLose()
	{
		Fsm.SendEvent (BaseResult.IsWin ? "WIN" : "LOSE");
	}

	public void StartShowFreeWinAmount()
	{
		// With no win the count-up is skipped and FINISHED is sent at once, so the FSM never waits
		// on a rise that does not start.
		if (BaseResult.LastWin > 0) {
			Debuger.Log("StartShowFreeWinAmount, show ");
			ShowWinView.ResetLastWin();
			ShowWinView.Result = BaseResult;
			ShowWinView.StartRise(true);
		} else {
			Debuger.Log("StartShowFreeWinAmount, finished ");
			Fsm.SendEvent("FINISHED");
		}
	}

	public void StopWinAmountProgress()
	{
		WinAmountProgress.Value = BaseResult.WinAmount;
	}

	public void HideLine(int lineID)
	{
		Lines.HideLine (lineID);
	}

	public void ClearLines()
	{
		Lines.Clear ();
	}

	public void GetBonusOrNot()
	{
		string e = BonusResult.Entered ? "BONUS_GOT" : "NO_BONUS_GOT";
		Fsm.SendEvent (e);
	}

	public void ResetStates()
	{
	}
	/****** interface for PlayMaker END *********************************************************/

	/// <summary>
	/// Plays the symbol rect particles.
	/// tiles is array of SymbolPos, like [[1,1], [2,2]...]
	/// </summary>
	/// <param name="tiles">Tiles.</param>
	public void PlaySymbolRectParticles(List<SymbolPos> tiles)
	{
		RectParticles.PlaySymbolRects (tiles);
	}

	public void StopSymbolRectParticles()
	{
		RectParticles.StopSymbolRects ();
	}

	/// <summary>
	/// Plays the reel rect particle. 
	/// 
	/// Note that this particle should be played under 
	/// ReelController.ReelView.FrameView coordinate.
	/// 
	/// </summary>
	/// <param name="pos">Position.</param>
	public void PlayReelRectParticle(int pos)
	{
		RectParticles.PlayReelRect (pos);
	}

	public void StopReelRect(int pos)
	{
		RectParticles.StopReelRect (pos);
	}

	public void StopAllReelRect()
	{
		RectParticles.StopAllReelRect ();
	}

	/// <summary>
	/// Resets the last win.  by default, the last win will be setted into 0,
	/// you could call this function to set init win number.
	/// </summary>
	public void ResetLastWin()
	{
		ShowWinView.ResetLastWin ();
	}

	/// <summary>
	/// Plays the win symbol rect particles.
	/// 
	/// Called when show all win lines, with rects info. The coordinate should
	/// be relative to the position of RectParticlesView.Instance
	/// </summary>
	/// <param name="rects">Rects, list of SymbolPos</param>
	protected virtual void PlayWinSymbolRectParticles(List<SymbolPos> rects)
	{
	}

	/// <summary>
	/// Reelsbs the I dby line.
	/// this function used for positions support for different reel sizes.
	/// 
	/// It maybe very complex, but the function will be very clear.
	/// </summary>
	/// <returns>The I dby line.</returns>
	/// <param name="lineID">Line I.</param>
	/// <param name="ReelID">Reel I.</param>
	protected virtual int ReelIDByLine(int lineID, int ReelID)
	{
		return ReelID;
	}

	/// <summary>
	/// Raises the show each win line event.
	/// 
	/// do nothing by default, call by ShowSingleWinLine().
	/// </summary>
	/// <param name="lineID">Line I.</param>
	protected virtual void OnShowEachWinLine(int lineID) {}

	/// <summary>
	/// Bonuses the window info.
	/// 
	/// do nothing by default
	/// </summary>
	/// <returns>The window info.</returns>
	protected virtual Hashtable BonusWindowInfo()
	{
		return new Hashtable();
	}

	// convert Rows Info to lines Info
	private List<Hashtable> ParseNextLineInfos(Dictionary<int, int> winLines)
	{
		List<Hashtable> lineInfos = new List<Hashtable>();
		foreach(KeyValuePair<int, int> kv in winLines) {
			int lineID = kv.Key;
			int winCount = kv.Value;
			List<SymbolPos> tiles = new List<SymbolPos>();
			for(int pos = 0; pos < winCount; ++pos) {
				// The first winCount entries of the line's rowPos are used, one per reel from reel
				// 0; winCount above the rowPos length throws IndexOutOfRange.
				int rowPos = (LineSpecs[lineID]["rowPos"] as int[])[pos];
				tiles.Add(new SymbolPos(ReelIDByLine(lineID, pos), rowPos));
			}
			lineInfos.Add(new Hashtable(){
				{"lineID", kv.Key},
				{"tiles", tiles},
				{"sort", LineSpecs[kv.Key]["sort"].ToInt()}
			});
		}
		
		return lineInfos;
	}

	// show all lines time, add a finish stay
	private float ShowAllLinesTime (int lineCount)
	{
		return lineCount * SHOW_ALL_LINES_INTERVAL + SHOW_ALL_LINES_FINISH_STAY;
	}

	private void StartShowAllLineAndWinSymbol(Dictionary<int, int> winLines)
	{
		_nextLineInfos = ParseNextLineInfos (winLines);
		// The cursor resets so the sequence starts at the first line; StartShowPerLine then
		// rotates the same list.
		_lineCursor = 0;

		// The looping line sound is stopped only in OnShowAllLinesFinished, so cutting the
		// sequence short leaves it playing.
		SFXPlayLooper.EndlessPlay (Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_fast_line"), string.Empty);
		ShowNextWinLine ();
	}
	private void OnFreeSpinWindowClosed()
	{
		// The remaining count is applied to the bar only after the window closes, not when it
		// opens.
		FreeTimes = FreeResult.RemainTimes ;
		Machine.SendFinishShowResultEvent();
		SlotMachine.OnFreeSpinStarted();
		Fsm.SendEvent ("SHOW_RESULT_FINISHED");
	}

	private void OnMoreFreeSpinWindowClosed()
	{
		FreeTimes = FreeResult.RemainTimes ;
		Machine.SendFinishShowResultEvent();
		SlotMachine.OnMoreFreeSpinStarted();
		Fsm.SendEvent ("SHOW_RESULT_FINISHED");
	}

	private void OnShowLastWinStayCompleted()
	{
	}

	private void OnFinishShowLines()
	{
		Fsm.SendEvent ("SHOW_LINES_FINISHED");
	}

	private void InitRectParticleView(ReelBoard board)
	{
		RectParticles.Init (board.SymbolRectScreenPoints (),
		                     board.ReelRectScreenPoints ());
	}

	private void ShowScatters(List<SymbolPos> poses)
	{
		PlaySymbolRectParticles (poses);
	}

	/// <summary>
	/// Opens the free spin dialog.
	/// show a dialog for congradulation
	/// </summary>
	/// <param name="newTimes">New times.</param>
	/// <param name="remainTimes">Remain times.</param>
	private void OpenFreeSpinDialog(int newTimes, int remainTimes)
	{
		Debuger.Log ("OpenFreeSpinDialog");
		if (FreeResult.MoreFree) {
			GetMoreFreeWindow.Info ["times"] = newTimes;
			Game.Instance.SFXController.PlayByName ("free_up");
			GetMoreFreeWindow.Show();
			// set the window hide in three seconds
			Invoke ("AutoHideGetMoreFreeWindow", MORE_FREE_WINDOW_STAY);
		} else {
			GetFreeWindow.Info ["times"] = newTimes;
			Game.Instance.SFXController.PlayByName ("free_up");
			GetFreeWindow.Show();
		}
	}

	void AutoHideGetMoreFreeWindow()
	{
		GetMoreFreeWindow.Hide ();
	}

	void OnShowAllLinesFinished()
	{
		SFXPlayLooper.Stop (Game.Instance.SceneManager.MachineSceneSpecialValue("sfx_fast_line"));
		Fsm.SendEvent ("SHOW_LINES_FINISHED");
	}

	void ShowNextWinLine()
	{
		// After the last line, waits SHOW_ALL_LINES_FINISH_STAY before telling the FSM the lines
		// are done.
		if (_lineCursor >= _nextLineInfos.Count) {
			CancelInvoke ("ShowNextWinLine");
			Invoke ("OnShowAllLinesFinished", SHOW_ALL_LINES_FINISH_STAY);
			return;
		}
		Hashtable lineInfo = _nextLineInfos [_lineCursor];
		++_lineCursor;
		int lineID = (int)lineInfo ["lineID"];
		ShowLine (lineID);
		
		List<SymbolPos> rects = lineInfo ["tiles"] as List<SymbolPos>;
		PlayWinSymbolRectParticles (rects);
		Invoke ("ShowNextWinLine", SHOW_ALL_LINES_INTERVAL);
	}

	/// <summary>
	/// Scroll the playlist and show first line, the first line will be 
	/// appended at the end of the list;.
	/// this function have finish stayed in the code.
	/// </summary>
	void ShowSingleWinLine()
	{
		// Stops the cycle when there are no win lines, so a losing result never reschedules
		// itself.
		if (_nextLineInfos.Count == 0) {
			CancelInvoke ("ShowSingleWinLine");
			return;
		}
		// Moves the first line to the end, so the lines repeat in a loop until
		// StopShowPerLineAndWinSymbol.
		Hashtable lineInfo = _nextLineInfos[0];
		_nextLineInfos.RemoveAt(0);
		_nextLineInfos.Add(lineInfo);
		ClearLines ();
		int lineID = (int)lineInfo ["lineID"];
		ShowLine (lineID);
		List<SymbolPos> rects = lineInfo ["tiles"] as List<SymbolPos>;
		PlayWinSymbolRectParticles (rects);

		OnShowEachWinLine (lineID);
		
		Invoke ("HideCurrentLine", SHOW_SINGLE_WIN_LINE_TIME);
		Invoke ("ShowSingleWinLine", SHOW_SINGLE_WIN_LINE_INTERVAL);
	}

	void HideCurrentLine()
	{
		ClearLines ();
		StopSymbolRectParticles ();
	}
	

	/// <summary>
	/// Pres the init.
	/// this function is exclusive now
	/// </summary>
	void PreInit()
	{
		// Bonus Game Window inits here;
		string bonusWinName = Game.Instance.SceneManager.SceneValue(Game.Instance.SlotMachine.Name, "get_bonus_window");
		// An empty scene value leaves GetBonusWindow null, so ShowGetBonusWindow would throw on
		// such a machine.
		if(bonusWinName != string.Empty) {
			Debuger.Log("bonusWinName : " + bonusWinName);
			GetBonusWindow = WindowBaseTemplate.Create(bonusWinName, null);
			// Closing the bonus window raises SlotMachine.OnBonusGameStarted, which this view
			// handles in OnBonusGameStarted to enter the bonus game.
			GetBonusWindow.OnWindowClosed += SlotMachine.OnBonusGameStarted;
		}
		DebugUtils.Assert (GetFreeWindow != null, "get free window is null!");
	}

	void OnBundleLoadFinished()
	{
		Debuger.Log ("OnBundleLoadFinished");
	}

	/// <summary>
	/// Raises the bonus game started event.
	/// 
	/// Note: LATEST, this function can work alone, if setted a true BonusInitState
	/// 
	/// This function will enter into Bonus game. 
	/// </summary>
	void OnBonusGameStarted()
	{
		BonusGameController.EnterBonusGame (Game.Instance.SceneManager.MachineBonusGameRootName(Machine.Name), SlotMachine.Instance.BetUnit);
	}

	/// <summary>
	/// Raises the bonus game exited event.
	/// 
	/// This function always send a 'SHOW_BONUS_FINISHED' to Fsm when bonusgame is exited.
	/// in fact, this is a callback from bonus game of BonusGameController, we just defined it
	/// as virtual to make it more easy to override.
	/// </summary>
	protected virtual void OnBonusGameExited()
	{
		// PlayMaker FSM callback functions.
		// Note: function call order:
		// MachineView -> exitBonusGame when bonus game comes to an end
		// -> BonusGameController -> ExitBonnusGame
		Fsm.SendEvent ("SHOW_BONUS_FINISHED");
	}

	/// <summary>
	/// Afters the pre init.
	/// this function would be called after pre-init done.
	/// 
	/// when a state machine's preload progress relys on result view
	/// this function is expected to be overrided.
	/// </summary>
	protected virtual void AfterPreInit() {}

	void Start()
	{
		PreInit ();
	}

	void OnDestroy()
	{
		// Checks the field, not the property, so that destroying the view does not create the
		// window just to unsubscribe.
		if (_getFreeWindow != null) {
			GetFreeWindow.OnWindowClosed -= OnFreeSpinWindowClosed;
		}
		if (_getMoreFreeWindow != null) {
			GetMoreFreeWindow.OnWindowClosed -= OnMoreFreeSpinWindowClosed;
		}
	}

	void OnEnable()
	{
		// These handlers are static events, so they must be removed in OnDisable, or a destroyed
		// view would still get bonus callbacks.
		SlotMachine.OnBonusGameStarted 	+= OnBonusGameStarted;
		SlotMachine.OnBonusGameExited 	+= OnBonusGameExited;
	}

	void OnDisable()
	{
		SlotMachine.OnBonusGameStarted 	-= OnBonusGameStarted;
		SlotMachine.OnBonusGameExited 	-= OnBonusGameExited;
	}
}
