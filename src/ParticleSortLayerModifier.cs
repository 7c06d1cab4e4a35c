using UnityEngine;

public class ParticleSortLayerModifier : MonoBehaviour
{
    public string SortingLayer;

    /// <summary>
    /// Puts the renderers of the particle systems of this object and its children on
    /// SortingLayer.
    /// </summary>
    public void Set()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.renderer.sortingLayerName = SortingLayer;
        }
    }
}
