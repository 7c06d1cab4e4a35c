using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dialog opened from a prefab over the dialog canvas, behind a touch blocker. Its "OK" and
/// "Cancel" buttons call the OnClickOK / OnClickCancel actions of its parameters and close it. A
/// dialog opened with keep is hidden rather than destroyed on close, and the next Open of the same
/// prefab shows it again.
/// </summary>
public class DialogBaseTemplate : MonoBehaviour
{
    static Dictionary<string, DialogBaseTemplate> _keptDialogs = new Dictionary<string, DialogBaseTemplate>();

    public Hashtable Param;
    bool _keep;

    public static void Open(string sourcePath, Hashtable param, bool keep)
    {
        DialogBaseTemplate dialog;
        if (!_keptDialogs.TryGetValue(sourcePath, out dialog))
        {
            GameObject prefab = Game.Instance.AssetManager.LoadPrefab(sourcePath);
            DebugUtils.Assert(prefab != null, string.Format("dialog {0} not exist!", sourcePath));

            GameObject o = Instantiate(prefab) as GameObject;
            o.transform.SetParent(SceneHelper.DialogUIRoot);
            dialog = o.GetComponent<DialogBaseTemplate>();
            if (dialog == null)
            {
                dialog = o.AddComponent<DialogBaseTemplate>();
            }
            dialog.ListenButton("OK", "OnClickOK");
            dialog.ListenButton("Cancel", "OnClickCancel");
            if (keep)
            {
                _keptDialogs.Add(sourcePath, dialog);
            }
        }

        dialog.Param = param;
        dialog._keep = keep;
        dialog.gameObject.SetActive(true);
        Game.Instance.DialogTouchBlocker.SetBlocker(true, dialog.gameObject);
    }

    /// <summary>
    /// Forgets the kept dialogs; they went with the scene that held them.
    /// </summary>
    public static void Clear()
    {
        _keptDialogs.Clear();
    }

    void ListenButton(string buttonName, string actionKey)
    {
        Transform child = transform.FindChild(buttonName);
        if (child != null)
        {
            child.GetComponent<Button>().onClick.AddListener(() => Close(actionKey));
        }
    }

    void Close(string actionKey)
    {
        Game.Instance.DialogTouchBlocker.SetBlocker(false);
        if (_keep)
        {
            gameObject.SetActive(false);
        }
        else
        {
            Destroy(gameObject);
        }

        if (Param != null && Param.ContainsKey(actionKey))
        {
            (Param[actionKey] as Action)();
        }
    }
}
