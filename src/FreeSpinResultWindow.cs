/*
 * Create instantiates the window from its prefab under the dialog canvas, hidden; Open and Close
 * then only toggle it and never destroy it.
 */
using UnityEngine;

public class FreeSpinResultWindow : MonoBehaviour
{
    /// <summary>
    /// Made hidden over the dialog canvas; Open shows it.
    /// </summary>
    public static FreeSpinResultWindow Create()
    {
        GameObject o = Instantiate(Game.Instance.AssetManager.LoadPrefab("Prefab/FreeSpinResultWindow")) as GameObject;
        o.transform.SetParent(SceneHelper.DialogUIRoot);
        // Parenting keeps the world position, so the local scale and position are reset to sit at
        // the canvas centre at natural size.
        o.transform.localScale = Vector3.one;
        o.transform.localPosition = Vector3.zero;
        o.SetActive(false);
        return o.GetComponent<FreeSpinResultWindow>();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
