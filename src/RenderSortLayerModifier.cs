using UnityEngine;

public class RenderSortLayerModifier : MonoBehaviour
{
    public string SortingLayer;

    /// <summary>
    /// Puts the renderers of this object and its children on SortingLayer.
    /// </summary>
    public void Set()
    {
        foreach (Renderer one in GetComponentsInChildren<Renderer>())
        {
            one.sortingLayerName = SortingLayer;
        }
    }
}
