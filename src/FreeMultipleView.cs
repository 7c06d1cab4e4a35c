using UnityEngine;

/// <summary>
/// Shows and hides its children only, so the object itself stays findable by GameObject.Find.
/// </summary>
public class FreeMultipleView : MonoBehaviour
{
    public void Show()
    {
        SetChildrenActive(true);
    }

    public void Hide()
    {
        SetChildrenActive(false);
    }

    void SetChildrenActive(bool active)
    {
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(active);
        }
    }
}
