using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Action that switch stop button to spin.
/// </summary>
[ActionCategory("SlotGame")]
public class SwitchToSpinButton : FsmStateAction
{
    private SpinButton _button;

    /// <summary>
    /// <see cref="FsmStateAction.OnEnter"/>
    /// </summary>
    public override void OnEnter()
    {
        _button = Owner.GetComponent<SpinButton>();
        DebugUtils.Assert(_button != null, "_button != null");
        _button.SwitchToSpin();
    }
}
