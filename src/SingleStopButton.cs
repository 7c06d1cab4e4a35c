/*
 * Sends STOPPED_BY_USER to the slot machine's state machine on each click of the Button on this
 * GameObject, which RequireComponent guarantees exists.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class SingleStopButton : MonoBehaviour {

    Button _button;

    #region private methods
    
    void Stop()
    {
        SlotMachine.Instance.Fsm.SendEvent("STOPPED_BY_USER");
    }

    #endregion
    
    #region unity cycle

    void Awake()
    {
        _button = GetComponent<Button>();
        _button.onClick.AddListener(delegate { Stop(); });
    }

    #endregion
}
