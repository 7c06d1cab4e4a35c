using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A window made from a prefab over the dialog canvas, kept and hidden between showings. A click
/// on any of its buttons hides it, as the player closing it.
/// </summary>
public class WindowBaseTemplate : MonoBehaviour
{
    public Action OnWindowClosed = delegate {};

    public Hashtable Info { get; set; }

    public static WindowBaseTemplate Create(string prefabName, Hashtable info)
    {
        GameObject prefab = Game.Instance.AssetManager.LoadPrefab(prefabName);
        DebugUtils.Assert(prefab != null, string.Format("window {0} not exist!", prefabName));

        GameObject o = Instantiate(prefab) as GameObject;
        o.transform.SetParent(SceneHelper.DialogUIRoot);
        o.transform.localScale = Vector3.one;
        o.transform.localPosition = Vector3.zero;
        o.SetActive(false);

        WindowBaseTemplate window = o.GetComponent<WindowBaseTemplate>();
        window.Info = info;
        return window;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// A window already hidden is not closed again, so OnWindowClosed is raised once per showing.
    /// </summary>
    public void Hide()
    {
        if (!gameObject.activeSelf)
        {
            return;
        }
        gameObject.SetActive(false);
        OnWindowClosed();
    }

    void Awake()
    {
        foreach (Button button in GetComponentsInChildren<Button>(true))
        {
            button.onClick.AddListener(Hide);
        }
    }
}
