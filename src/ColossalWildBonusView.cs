/*
 * Runs the wild bonus presentation through a PlayMaker FSM on the same object. StartShow shuffles
 * the chosen reels, shows the wild background and sends FEATURE_TRIGGERED. The state actions
 * ShowWildBonusNpc, ShowWildBonusMasksAnimation and HideWildBonusNpc call ShowNpc, ShowMasks and
 * HideNpc, and each reports back with a finished event. Leaving the hide state ends in
 * OnShowCompleted, which tells the machine's FSM the feature has finished. Scene objects are found
 * by name on first use and cached, except the background, which is looked up on every access.
 */
using CollectionExtension;
using NumberExtension;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// colossal;s fsm events
/// </summary>
public class WildBonusFSMEvents
{
    /// <summary>
    /// These event names are sent to this view's FSM, so its transitions must use the same strings.
    /// </summary>
    public const string FEATURE_TRIGGERED = "FEATURE_TRIGGERED";
    public const string HIDE_NPC_FINISHED = "HIDE_NPC_FINISHED";
    public const string SHOW_NPC_FINISHED = "SHOW_NPC_FINISHED";
    public const string SHOW_WILD_FINISHED = "SHOW_WILD_FINISHED";
}

/// <summary>
/// colossal's view
/// </summary>
public class ColossalWildBonusView : MonoBehaviour
{
    public string NpcName;
    public string WildTriggerName;

    public delegate void SymbolPosCallBack(SymbolPos pos);

    /// <summary>
    /// Starts as a no-op so invoking it never hits null. OnInit adds the masks view handler, and
    /// the Triggers getter copies this delegate when the triggers are first created, so handlers
    /// added after that are not seen by the triggers.
    /// </summary>
    public System.Action<SymbolPos> OnTriggerFlyedToTarget = (a) => { };
    public System.Action<int> OnShowReelWildStart = (a) => { };

    private ColossalSlotMachine _machine;
    private WildBonusNPC _npc;
    private Transform _animationRoot;
    private FlyingWildTriggers _triggers;
    private WildReelView _wildMasks;
    private WildBackgroundView _wildBackground;
    private PlayMakerFSM _fsm;

    //cached
    protected List<int> _reels;
    protected Hashtable _transInfo;

    #region NGUI
    public Transform AnimationRoot
    {
        get
        {
            if (_animationRoot == null)
            {
                _animationRoot = GameObject.Find("WildBonusAniRoot").transform;
                DebugUtils.Assert(_animationRoot != null, "WildBonusAniRoot is null");
            }

            return _animationRoot;
        }
    }

    public WildBonusNPC Npc
    {
        get
        {
            if (_npc == null)
            {
                Transform npcRoot = AnimationRoot.FindChild("NpcRoot");
                DebugUtils.Assert(npcRoot != null, "NpcRoot is null");
                _npc = WildBonusNPC.Create(NpcName,npcRoot);

                DebugUtils.Assert(_npc != null, "wild bonus npc not exist!");
            }

            return _npc;
        }
    }

    public FlyingWildTriggers Triggers
    {
        get
        {
            if (_triggers == null)
            {
                Transform triggerRoot = AnimationRoot.FindChild("TriggerRoot");
                _triggers = triggerRoot.gameObject.GetComponent<FlyingWildTriggers>();
                DebugUtils.Assert(_triggers != null, "trigger should exist!");

                _triggers.Init(WildTriggerName);
                _triggers.OnFlyedToTarget = OnTriggerFlyedToTarget;
            }

            return _triggers;
        }
    }

    public WildReelView WildMasks
    {
        get
        {
            if (_wildMasks == null)
            {
                GameObject go = GameObject.Find("__WildMasksView");
                DebugUtils.Assert(go != null, "_wildMasks root is null");

                _wildMasks = go.GetComponent<WildReelView>();

                // Completion from the masks view goes to OnShowWildMasksCompleted, which sends
                // SHOW_WILD_FINISHED to the FSM.
                _wildMasks.OnShowWildCompletedCallback = OnShowWildMasksCompleted;

                DebugUtils.Assert(_wildMasks != null, "WildMasks is null");
            }

            return _wildMasks;
        }
    }

    public WildBackgroundView WildBackground
    {
        get
        {
            // This getter is not cached: it searches for the object by name on each access.
            GameObject go = GameObject.Find("__WildBackgroundView");
            DebugUtils.Assert(go != null, "_wildMasks root is null");

            _wildBackground = go.GetComponent<WildBackgroundView>();
            DebugUtils.Assert(_wildBackground != null, "WildBackground is null");
            return _wildBackground;
        }
    }

    public PlayMakerFSM Fsm
    {
        get
        {
            if (_fsm == null)
            {
                _fsm = GetComponent<PlayMakerFSM>();
                DebugUtils.Assert(_fsm != null, "fsm should exist!");
            }

            return _fsm;
        }
    }

    #endregion

    #region public methods

    public void Init(ColossalSlotMachine machine, Hashtable args)
    {
        _machine = machine;
        _transInfo = args;
        // Reading WildMasks here creates the cached view and hooks its completion callback before
        // the view is configured with args.
        WildMasks.Init(args);

        OnInit();
    }
    protected virtual void OnInit()
    {
        // This must run before Triggers is first read, since that getter copies the delegate as it
        // is at that moment.
        OnTriggerFlyedToTarget += WildMasks.OnTriggerFlyedToTarget;
    }

    public virtual void ShowMasks()
    {
        Debuger.Log("ShowMasks");

        Dictionary<SymbolPos, Vector3> poss = new Dictionary<SymbolPos, Vector3>();

        // Each reel in the shuffled list gets one randomly chosen row, and that row's world
        // position becomes the fly target for the trigger keyed by SymbolPos(reel, row).
        foreach (int id in _reels)
        {
            int rowID;
            Vector3 vec = SlotMachine.Instance.Board.RandomSymbolWorldPos(id, out rowID);
            
            poss.Add(new SymbolPos(id, rowID), vec);

            Debuger.Log("ShowMasks reelID " + id);
        }

        // The triggers fly to these positions while the masks view enters the same reels; each
        // arriving trigger invokes OnTriggerFlyedToTarget.
        Triggers.StartFly(poss);

        WildMasks.EnterShowMaskReels(_reels);
    }

    // on show complete
    public virtual void OnShowWildMasksCompleted()
    {
        Fsm.SendEvent(WildBonusFSMEvents.SHOW_WILD_FINISHED);
    }

    // all masked symbols reset to normal 
    public void HideMasks()
    {
        WildMasks.ResetAll();
    }

    public void OnShowCompleted()
    {
        WildBackground.Hide();

        // Hands control back to the machine's FSM once the background is hidden.
        _machine.Fsm.SendEvent("SHOW_FEATURE_FINISHED");
    }

    public void StartShow(List<int> reels)
    {
        // The shuffled order sets the order in which ShowMasks visits the reels and picks their
        // targets.
        _reels = reels.RandomSort();
        WildBackground.Show();
        Fsm.SendEvent(WildBonusFSMEvents.FEATURE_TRIGGERED);
    }

    public void ShowNpc()
    {
        Npc.Show(() =>
        {
            Fsm.SendEvent(WildBonusFSMEvents.SHOW_NPC_FINISHED);
        });
    }

    public void HideNpc()
    {
        Npc.Hide(() =>
        {
            Fsm.SendEvent(WildBonusFSMEvents.HIDE_NPC_FINISHED);
        });
    }

    #endregion

    protected virtual void OnDestroyThis()
    {
        OnTriggerFlyedToTarget -= _wildMasks.OnTriggerFlyedToTarget;
    }

    private void OnSpinStarted()
    {
        WildMasks.ResetAll();
    }

    /// <summary>
    /// Subscribing only while the view is enabled clears the masks at each spin start without
    /// calling back into a disabled view.
    /// </summary>
    private void OnEnable()
    {
        SlotMachine.OnSpinStarted += OnSpinStarted;
    }

    private void OnDisable()
    {
        SlotMachine.OnSpinStarted -= OnSpinStarted;
    }

    private void OnDestroy()
    {
    }
}
