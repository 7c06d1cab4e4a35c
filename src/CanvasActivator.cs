/*
 * Shows its Canvas only while a dialog is up. The canvas is hidden at Start, enabled on the dialog
 * pop-up event, and disabled when all dialogs are hidden. Subscriptions are added in Start and
 * removed in OnDestroy.
 */
using UnityEngine;

[RequireComponent(typeof(Canvas))]
public class CanvasActivator : MonoBehaviour
{
    private const int HIGH_PRIORITY = 2;
    private const int LOW_PRIORITY = 4;

    private Canvas _canvas;

    private void OnDialogPopUp()
    {
        _canvas.enabled = true;
    }

    void OnAllDialogHidden()
    {
        _canvas.enabled = false;
    }

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        _canvas = GetComponent<Canvas>();
        DebugUtils.Assert(_canvas != null, "canvas is null");
        _canvas.enabled = false;
        Game.Instance.EventManager.OnDialogPopUp += OnDialogPopUp;
        Game.Instance.EventManager.OnAllDialogHidden += OnAllDialogHidden;
    }

    void OnDestroy()
    {
        Game.Instance.EventManager.OnDialogPopUp -= OnDialogPopUp;
        Game.Instance.EventManager.OnAllDialogHidden -= OnAllDialogHidden;
    }
}
