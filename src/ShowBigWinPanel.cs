/*
 * Drives the big-win celebration panel that ShowWinView opens and then escalates through three
 * tiers. Create instantiates the prefab, and Init wires in the owning ShowWinView, whose Scaler
 * and LineFovChanger every tier uses. Open resets everything and marks the panel open. ShowBigWin,
 * ShowMegaWin and ShowSuperMegaWin must then run in that order, because each one hides the
 * particle object that the previous one created. Each tier reads its shelf height, machine scale,
 * lamp blink interval and tween length from _periodParams. Close tweens everything back to the
 * "normal" row, and after that same duration OnCloseFinished destroys the particles and
 * deactivates the panel.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using NumberExtension;

public class ShowBigWinPanel : MonoBehaviour
{
    public Text NumText;
    public NumberSetting NumberSetting;

    public GameObject FallCoin;
    public GameObject FallStars;
    public GameObject FallDiamond;
    public Transform Shelf;

    public MoveDirector BigWinTitle;
    public MoveDirector MegaWinTitle;
    public MoveDirector SuperMegaWinTitle;
    public MoveDirector WinAmountBoard;
    public MoveDirector LeftLamp;
    public MoveDirector RightLamp;
    public MoveDirector SpotLight;
    public Button ReplayButton;

    // for avoid wrongly calling close flow, before calling open flow
    bool _isOpening = false;

    ShowWinView _controller;
    LampDisplayer[] _allLamps;
    Transform _machineRoot;
    GameObject _starParticle;
    GameObject _coinParticle;
    GameObject _diamondParticle;
    GameObject _fireworksParticle;

    Button _button;

    float _openDuration = 0.6f;

    /// <summary>
    /// Per-tier settings, looked up first by period name and then by parameter name, which
    /// ParamInPeriod reads as floats. Going from normal to super_mega raises the shelf (-392 to
    /// -234.3), shrinks the machine (1 to 0.57) and speeds up lamp blinking (0.6 to 0.1). Tier
    /// changes tween in 0.3 s, and closing back to normal takes 0.6 s.
    /// </summary>
    Hashtable _periodParams = new Hashtable()
    {
        { "normal",
            new Hashtable()
            {
                { "lampInterval", 0.6f },
                { "shelfY", -392f },
                { "machineScale", 1f },
                { "actionDuration", 0.6f }
            }
        },

        { "big",
            new Hashtable()
            {
                { "lampInterval", 0.6f },
                { "shelfY", -270.6f },
                { "machineScale", 0.71f },
                { "actionDuration", 0.3f }
            }
        },

        { "mega",
            new Hashtable()
            {
                { "lampInterval", 0.3f },
                { "shelfY", -257.2f },
                { "machineScale", 0.66f },
                { "actionDuration", 0.3f }
            }
        },

        { "super_mega",
            new Hashtable()
            {
                { "lampInterval", 0.1f },
                { "shelfY", -234.3f },
                { "machineScale", 0.57f },
                { "actionDuration", 0.3f }
            }
        }
    };

    #region Properties

    /// <summary>
    /// Stores nothing of its own: the getter parses whatever thousand-formatted string NumText
    /// currently shows, and the setter writes the formatted text.
    /// </summary>
    public ulong AmountShown
    {
        get { return NumText.text.ParseThousandFormatToNumber(); }
        set { NumText.text = value.ToThousandFormatString(); }
    }

    public ulong Amount
    {
        get;
        set;
    }

    #endregion

    #region Static interfaces

    /// <summary>
    /// Loads the named prefab, parents an instance under parent and returns its ShowBigWinPanel
    /// component. The caller must still call Init before any Show method.
    /// </summary>
    public static ShowBigWinPanel Create(string prefabName, Transform parent)
    {
        DebugUtils.Assert(parent != null, "Parent is NULL !");

        GameObject prefab = Game.Instance.AssetManager.LoadPrefab(prefabName);

        GameObject go = Instantiate(prefab) as GameObject;
        go.transform.SetParent(parent);
        // SetParent keeps the world position by default, so local scale and position are reset
        // afterwards to place the panel exactly at the parent's origin.
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        // As the first sibling, the panel is drawn by uGUI before, and so beneath, the other
        // children of parent.
        go.GetComponent<RectTransform>().SetAsFirstSibling();

        return go.GetComponent<ShowBigWinPanel>();
    }
    #endregion
    #region other interfaces

    /// <summary>
    /// FindAllUI must run before the panel is opened. Calling Init a second time would add the
    /// ReplayButton listeners again.
    /// </summary>
    public void Init(ShowWinView controller)
    {
        FindAllUI();
        _controller = controller;
    }

    /// <summary>
    /// Snaps every element back instantly with ResetAll, not the timed reset, and zeroes the rising
    /// number before _isOpening allows Close.
    /// </summary>
    public void Open()
    {
        Game.Instance.DialogTouchBlocker.SetBlockerAlpha(gameObject);
        gameObject.SetActive(true);
        ResetAll();
        NumberSetting.Number = 0;
        _isOpening = true;
    }

    /// <summary>
    /// First tier: slides in the title, amount board and lamps, tweens the shelf and machine scale
    /// to the big row, and makes the line camera follow the machine root. It also starts the
    /// falling-stars particle and keeps its object so the next tier can hide it.
    /// </summary>
    public void ShowBigWin()
    {
        BigWinTitle.Move();
        WinAmountBoard.Move();
        LeftLamp.Move();
        RightLamp.Move();
        MoveShelf("big");
        _controller.Scaler.Scale(ParamInPeriod("big", "machineScale"), ParamInPeriod("big", "actionDuration"));
        // OnCloseFinished ends this following with StopFollowScale.
        _controller.LineFovChanger.StartFollowScale(_machineRoot);
        foreach (LampDisplayer one in _allLamps)
        {
            one.ChangeInterval(ParamInPeriod("big", "lampInterval"));
        }

        _starParticle = ParticleHelper.CreateParticleObject(FallStars, EffectManager.ZeroRoot, "Rect");
    }

    /// <summary>
    /// Needs ShowBigWin to have run first, since it hides the _starParticle created there. The big
    /// title is reset so only the mega title shows.
    /// </summary>
    public void ShowMegaWin()
    {
        BigWinTitle.Reset();
        MegaWinTitle.Move();
        MoveShelf("mega");
        _starParticle.SetActive(false);
        _controller.Scaler.Scale(ParamInPeriod("mega", "machineScale"), ParamInPeriod("mega", "actionDuration"));
        foreach (LampDisplayer one in _allLamps)
        {
            one.ChangeInterval(ParamInPeriod("mega", "lampInterval"));
        }

        _coinParticle = ParticleHelper.CreateParticleObject(FallCoin, EffectManager.ZeroRoot, "Rect");
    }

    /// <summary>
    /// Needs ShowMegaWin to have run first, because it hides _coinParticle. The spotlight switched
    /// on here is switched off again in ResetAll and OnCloseFinished.
    /// </summary>
    public void ShowSuperMegaWin()
    {
        BigWinTitle.Reset();
        MegaWinTitle.Reset();
        SuperMegaWinTitle.Move();
        SpotLight.gameObject.SetActive(true);
        SpotLight.Move();
        MoveShelf("super_mega");
        _coinParticle.SetActive(false);
        _controller.Scaler.Scale(ParamInPeriod("super_mega", "machineScale"), ParamInPeriod("super_mega", "actionDuration"));
        foreach (LampDisplayer one in _allLamps)
        {
            one.ChangeInterval(ParamInPeriod("super_mega", "lampInterval"));
        }

        _diamondParticle = ParticleHelper.CreateParticleObject(FallDiamond, EffectManager.ZeroRoot, "Rect");
    }

    /// <summary>
    /// Hiding happens at once, while showing waits 0.5 s. Invoke finds DelayShowShareButton by its
    /// name string, so renaming that method silently breaks the call.
    /// </summary>
    public void ShowShareButton(bool flag)
    {
        if (flag == false)
        {
            ReplayButton.gameObject.SetActive(flag);
        }
        else
        {
            Invoke("DelayShowShareButton", 0.5f);
        }
       
    }
    /// <summary>
    /// Returns at once unless Open has run since the last Close, so a stray or repeated call cannot
    /// start the closing tweens or schedule OnCloseFinished twice.
    /// </summary>
    public void Close()
    {
        if (!_isOpening)
        {
            return;
        }
        _isOpening = false;
        // With the normal row's 0.6 s, elements tween back over 0.6 s and OnCloseFinished fires as
        // they finish.
        float duration = ParamInPeriod("normal", "actionDuration");
        ResetAllInDuration(duration);
        Invoke("OnCloseFinished", duration);
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Stops the recording with the spin's last win, then shows the replay button only if the
    /// recorder is on and the slot machine reports this spin as recorded.
    /// </summary>
    void DelayShowShareButton()
    {
        Singleton<VideoRecorder>.Instance.StopRecording(SlotMachine.Instance.BaseResult.LastWin);
        Debuger.Log("VideoRecorder.StopRecording, win " + SlotMachine.Instance.BaseResult.LastWin);
        ReplayButton.gameObject.SetActive(Singleton<VideoRecorder>.Instance.On && SlotMachine.Instance.Recorded);
    }
    /// <summary>
    /// Runs when the closing tweens end. It destroys the tier particle objects, hides the spotlight
    /// and share button, and lifts the touch blocker set up in Open before deactivating the panel.
    /// </summary>
    void OnCloseFinished()
    {
        Destroy(_starParticle);
        Destroy(_coinParticle);
        Destroy(_diamondParticle);
        Destroy(_fireworksParticle);
        SpotLight.gameObject.SetActive(false);
        ShowShareButton(false);
        Game.Instance.DialogTouchBlocker.SetBlocker(false, gameObject);
        _controller.LineFovChanger.StopFollowScale();
        gameObject.SetActive(false);
    }

    void FindAllUI()
    {
        // The number display finds the label it animates through this delegate, which hands it
        // NumText.
        NumberSetting.FindText = delegate { return NumText; };
        DebugUtils.Assert(NumberSetting != null, "numberRise is null!");
        DebugUtils.Assert(NumText != null, "numText is null!");
        DebugUtils.Assert(ReplayButton != null, "ReplayButton is null!");
        DebugUtils.Assert(BigWinTitle != null, "BigWinTitle is null!");
        DebugUtils.Assert(MegaWinTitle != null, "MegaWinTitle is null!");
        DebugUtils.Assert(SuperMegaWinTitle != null, "SuperMegaWinTitle is null!");
        DebugUtils.Assert(WinAmountBoard != null, "WinAmountBoard is null!");
        DebugUtils.Assert(LeftLamp != null, "LeftLamp is null!");
        DebugUtils.Assert(RightLamp != null, "RightLamp is null!");
        DebugUtils.Assert(Shelf != null, "Shelf is null!");
        DebugUtils.Assert(SpotLight != null, "SpotLight is null!");

        // GetComponentsInChildren skips inactive objects by default, so lamps that are inactive
        // when Init runs never get interval changes.
        _allLamps = GetComponentsInChildren<LampDisplayer>();
        // GameObject.Find searches the whole scene by name and sees only active objects, so
        // "Machine Root" must be active when Init runs.
        _machineRoot = GameObject.Find("Machine Root").transform;
        DebugUtils.Assert(_machineRoot != null, "machineRoot should exist");

        // Both the share handler and the click sound are attached to the button. The button starts
        // hidden until ShowShareButton(true).
        ReplayButton.onClick.AddListener(OnClickReplayButton);
        ReplayButton.onClick.AddListener(Game.Instance.SFXController.PlayEvent("click_base"));
        ReplayButton.gameObject.SetActive(false);

    }

    /// <summary>
    /// Any exception from the sharing modal is caught and logged, so it never leaves the button's
    /// click handler.
    /// </summary>
    void OnClickReplayButton()
    {
        // video record
        try
        {
            Singleton<VideoRecorder>.Instance.ShowSharingModal();
        }
        catch (Exception ex)
        {
            Debuger.Log("OnClickReplayButton , ex msg " + ex.Message);
        }
    }

    /// <summary>
    /// Fetches the period row, then the parameter, and converts it with ToFloat. For an unknown
    /// period the as-cast gives null and indexing it throws NullReferenceException.
    /// </summary>
    float ParamInPeriod(string period, string paramName)
    {
        return (_periodParams[period] as Hashtable)[paramName].ToFloat();
    }

    /// <summary>
    /// Keeps the displayed number from ever passing the spin's final win. With LastWin 500, an
    /// update of 620 sets Number to 500, while an update of 300 passes through unchanged.
    /// </summary>
    void OnLastWinRising(ulong currentWinValue)
    {
        ulong val = 0;
        if (currentWinValue < SlotMachine.Instance.BaseResult.LastWin)
        {
            val = currentWinValue;
        }
        else
        {
            val = SlotMachine.Instance.BaseResult.LastWin;
        }

        NumberSetting.Number = val;
    }

    /// <summary>
    /// Places the shelf at the normal height at once, with no tween.
    /// </summary>
    void ResetShelf()
    {
        Shelf.localPosition = new Vector3(0, ParamInPeriod("normal", "shelfY"), 0);
    }

    /// <summary>
    /// Tweens only the shelf's local Y to the period's height with an OutSine ease, e.g. to -270.6
    /// over 0.3 s for big.
    /// </summary>
    void MoveShelf(string period)
    {
        float actionDuration = ParamInPeriod(period, "actionDuration");
        float shelfY = ParamInPeriod(period, "shelfY");
        Shelf.DOLocalMoveY(shelfY, actionDuration).SetEase(Ease.OutSine);
    }

    void ScaleMachine()
    {
    }

    /// <summary>
    /// Instant reset used by Open: clears the label, returns every MoveDirector to its start state
    /// and hides the spotlight.
    /// </summary>
    void ResetAll()
    {
        AmountShown = 0;
        BigWinTitle.Reset();
        LeftLamp.Reset();
        RightLamp.Reset();
        MegaWinTitle.Reset();
        SuperMegaWinTitle.Reset();
        WinAmountBoard.Reset();
        SpotLight.Reset();
        SpotLight.gameObject.SetActive(false);
        ResetShelf();
    }

    /// <summary>
    /// Timed counterpart of ResetAll, used by Close. Every MoveDirector and the machine scaler
    /// return over duration, the shelf tweens to normal, and all lamps go back to the 0.6 s
    /// interval.
    /// </summary>
    void ResetAllInDuration(float duration)
    {
        BigWinTitle.ResetInDuration(duration);
        MegaWinTitle.ResetInDuration(duration);
        SuperMegaWinTitle.ResetInDuration(duration);
        WinAmountBoard.ResetInDuration(duration);
        LeftLamp.ResetInDuration(duration);
        RightLamp.ResetInDuration(duration);
        SpotLight.ResetInDuration(duration);
        _controller.Scaler.Reset(duration);
        MoveShelf("normal");
        foreach (LampDisplayer one in _allLamps)
        {
            one.ChangeInterval(ParamInPeriod("normal", "lampInterval"));
        }
    }

    #endregion
    #region Message handler

    /// <summary>
    /// The static event is subscribed here and removed in OnDestroy, so a destroyed panel stops
    /// receiving win updates. The three fall particle prefabs must be assigned in the prefab.
    /// </summary>
    void Awake()
    {
        SlotMachine.OnLastWinRising += OnLastWinRising;

        DebugUtils.Assert(FallCoin != null, "FallCoin is null");
        DebugUtils.Assert(FallStars != null, "FallLight is null");
        DebugUtils.Assert(FallDiamond != null, "FallDiamond is null");
    }

    void OnDestroy()
    {
        SlotMachine.OnLastWinRising -= OnLastWinRising;
    }
    #endregion
}
