using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The machine's spin button. Its PlayMaker graph turns it into a stop button when a spin starts
/// and back when the result starts showing; a click spins or stops the machine.
/// </summary>
[RequireComponent(typeof(Button))]
[RequireComponent(typeof(PlayMakerFSM))]
public class SpinButton : MonoBehaviour
{
    public GameObject SpinFace;
    public GameObject StopFace;

    bool _isSpin = true;
    PlayMakerFSM _fsm;

    public void SwitchToSpin()
    {
        _isSpin = true;
        SpinFace.SetActive(true);
        StopFace.SetActive(false);
    }

    public void SwitchToStop()
    {
        _isSpin = false;
        SpinFace.SetActive(false);
        StopFace.SetActive(true);
    }

    void OnClick()
    {
        SlotMachine.Instance.Fsm.SendEvent(_isSpin ? MachineFSMEvents.SPIN_STARTED : MachineFSMEvents.STOPPED_BY_USER);
    }

    void OnSpinStarted()
    {
        _fsm.SendEvent(MachineFSMEvents.SPIN_STARTED);
    }

    void OnShowResultStarted()
    {
        _fsm.SendEvent(MachineFSMEvents.STOP_FINISHED);
    }

    void Awake()
    {
        _fsm = GetComponent<PlayMakerFSM>();
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    void OnEnable()
    {
        SlotMachine.OnSpinStarted += OnSpinStarted;
        SlotMachine.OnShowResultStarted += OnShowResultStarted;
    }

    void OnDisable()
    {
        SlotMachine.OnSpinStarted -= OnSpinStarted;
        SlotMachine.OnShowResultStarted -= OnShowResultStarted;
    }
}
