/*
 * Builds and holds one persistent game root that every other part reaches through the static
 * Instance. The first Game to wake registers itself, survives scene loads, creates its plain
 * service objects and child helper GameObjects in a fixed order, and then fires OnGameInitialized;
 * any later copy destroys itself. The order matters: InitNormalObjects runs first, so
 * PurchaseManager and EventManager already exist when InitPaymentPlugins and Awake use them. While
 * the app runs, focus changes set the frame rate and notify the registered focus listeners.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using SmartLocalization;
using DG.Tweening;

public class Game : MonoBehaviour
{
	public static Game Instance;
	public const string PREFIX_PLAYERPREF = "Colossal";
	
	/// <summary>
	/// Static and preset to an empty delegate, so it can be invoked before anyone subscribes.
	/// Listeners are only added here, and it fires only when focus is gained.
	/// </summary>
	public static Action ObserversOnAppFocus = delegate {};
	
	//Variable
	public Clock Clock;
	public SFXController SFXController;
	public MusicController MusicController;
	public AssetManager AssetManager;
	public TouchBlockerController DialogTouchBlocker;
	public TouchBlockerController UITouchBlocker;
	public PurchaseManager PurchaseManager;
	public GameQuitChecker GameQuitChecker;
	public ExceptionHandler ExceptionHandler;
	public SceneManager SceneManager;
	public GameEventManager EventManager;
	public InputTouchHandler InputTouchHandler;
	public UmengHandler UmengHandler;
	public Transform MiscRoot;
	public ChartboostHandler ChartboostHandler;
	public UUIDHelper UUIDHelper;
	public TextCenter TextCenter;
	
	/// <summary>
	/// Only declared here; nothing in this class assigns it.
	/// </summary>
	public SlotMachine SlotMachine;
	
	private Transform _trans;
	
	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
			
			// Keeps the player loop running without focus; OnApplicationFocus then drops the frame
			// rate to 1 instead of the loop stopping.
			Application.runInBackground = true;
			
			_trans = transform;
			
			// Applies to this object and its children, so every helper parented under _trans also
			// persists across scenes.
			DontDestroyOnLoad(gameObject);
			
			Init();
			
			EventManager.OnGameInitialized();
		}
		else
		{
			// A second Game, for example from a scene containing one being loaded again, removes
			// its whole GameObject, so only the first instance's services stay alive.
			Object.Destroy(gameObject);
		}
	}
	
	private void Init()
	{
		// Set before any other init step, so logging from the later steps already follows
		// Config.LOGGING.
		Debuger.EnableLog = Config.LOGGING;
		
		InitNormalObjects();
		
		InitMiscRoot();
		
		InitSceneManager();
		
		InitAssetManager();
		
		InitTouchBlockerControllers();
		
		InitPaymentPlugins();
		
		InitChartBoostHandler();
		
		InitGameQuitChecker();
		
		InitInputTouchHandler();
		
		InitAnalytics();
		
		InitOthers();
		
		InitTweenEngine();
		
		InitScreenLockedSetting();
		
		FindSFXController();
		
		FindMusicController();
	}
	
	private void InitScreenLockedSetting()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	private void InitNormalObjects()
	{
		Clock = new Clock();
		// Registers the clock's time sync with Preload; Clock must be constructed on the line
		// above for the method group to bind.
		Preload.AddListener(Clock.SyncTimeDiff);
		
		PurchaseManager = new PurchaseManager();
		
		ExceptionHandler = new ExceptionHandler();
		
		EventManager = new GameEventManager();
		
		TextCenter = new TextCenter();
		
		UUIDHelper = new UUIDHelper();
		
	}
	
	private void InitMiscRoot()
	{
		// Parenting the new objects under _trans lets the DontDestroyOnLoad from Awake cover them
		// as well.
		MiscRoot = new GameObject("__MiscRoot").transform;
		
		MiscRoot.transform.parent = _trans;
	}
	
	private void InitSceneManager()
	{
		GameObject o = new GameObject("__SceneManager");
		
		SceneManager = o.AddComponent<SceneManager>();
		
		o.transform.parent = _trans;
	}
	
	private void InitGameQuitChecker()
	{
		GameObject o = new GameObject("__GameQuitChecker");
		
		GameQuitChecker = o.AddComponent<GameQuitChecker>();
		
		o.transform.parent = _trans;
	}
	
	private void InitInputTouchHandler()
	{
		GameObject o = new GameObject("__InputTouchHandler");
		
		InputTouchHandler = o.AddComponent<InputTouchHandler>();
		
		o.transform.parent = _trans;
	}
	
	private void InitChartBoostHandler()
	{
		GameObject o = new GameObject("__ChartBoostHandler");
		
		ChartboostHandler = o.AddComponent<ChartboostHandler>();
		
		o.transform.parent = _trans;
	}
	
	private void InitTweenEngine()
	{
		// The library's arguments are recycle-by-default and safe mode (both on) and verbose
		// logging; SetCapacity preallocates 2000 tweeners and 30 sequences.
		DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(2000, 30);
	}
	
	private void InitOthers()
	{
		Singleton<VideoRecorder>.Instance.Init();
		
		Singleton<LocalizationManager>.Instance.Init();
		
		Debuger.Log("Facebook enable");
		Singleton<FacebookManager>.Instance.Init();
		
		Debuger.Log("everyplay android enable");
	}
	
	private void FindSFXController()
	{
		// Expects a scene object with this exact name to exist at startup; Find returns null
		// otherwise, and the next line dereferences it.
		GameObject o = GameObject.Find("__SFXController");
		
		SFXController = o.GetComponent<SFXController>();
		
		DebugUtils.Assert(SFXController != null, "SFXController is null");
	}
	
	private void FindMusicController()
	{
		GameObject o = GameObject.Find("__MusicController");
		
		MusicController = o.GetComponent<MusicController>();
		
		DebugUtils.Assert(MusicController != null, "MusicController is null");
	}
	
	private void InitAssetManager()
	{
		GameObject o = new GameObject("__AssetManager");
		
		AssetManager = o.AddComponent<AssetManager>();
		
		o.transform.parent = _trans;
	}
	
	private void InitTouchBlockerControllers()
	{
		GameObject o = new GameObject("__DialogTouchBlockerController");
		
		DialogTouchBlocker = o.AddComponent<TouchBlockerController>();
		// Both blockers are the same component type and differ only by RootType, Dialog here and
		// UI below.
		DialogTouchBlocker.RootType = TouchBlockerRootType.Dialog;
		
		o.transform.parent = _trans;
		
		o = new GameObject("__UIBlockerController");
		
		UITouchBlocker = o.AddComponent<TouchBlockerController>();
		UITouchBlocker.RootType = TouchBlockerRootType.UI;
		
		o.transform.parent = _trans;
	}
	
	private void InitAnalytics()
	{
		GameObject o = new GameObject("__UmengHandler");
		
		UmengHandler = o.AddComponent<UmengHandler>();
		
		o.transform.parent = _trans;
	}
	
	public void AddAppFocusListener(Action listener)
	{
		ObserversOnAppFocus += listener;
	}
	
	public void ScreenMaskPop(bool isMaskActive)
	{
		// Particles are hidden while the screen mask is active and shown again when it is cleared.
		ParticleManager.SetParticlesActive(!isMaskActive);
	}
	
	private void InitPaymentPlugins()
	{
		Debuger.Log("InitPaymentPlugins()...");
		
		PurchaseManager.Init();
	}
	
	private void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus)
		{
			// Focused runs at 30 fps, unfocused at 1 fps, which cuts background work while
			// runInBackground keeps the loop alive.
			Application.targetFrameRate = 30;

			if (ObserversOnAppFocus != null)
			{
				ObserversOnAppFocus();
			}
		}
		else
		{
			Application.targetFrameRate = 1;
		}
	}
}
