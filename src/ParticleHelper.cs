/*
 * Creates particle objects under a parent at local origin with unit scale, then applies a sorting
 * layer through a modifier component. The name-based overload takes the prefab only from
 * AssetManager's cache, with no Resources fallback, and reuses a RenderSortLayerModifier found in
 * its children. The prefab overload always adds a new ParticleSortLayerModifier.
 */
using UnityEngine;
using LitJson;

public class ParticleHelper
{
	public ParticleHelper ()
	{
	}

    public static GameObject CreateParticleObject(string particleName, Transform parent, string sorting)
	{
		// The name must already be cached from a downloaded bundle; otherwise GetPrefab returns
		// null.
		GameObject particle = Object.Instantiate(Game.Instance.AssetManager.GetPrefab(particleName)) as GameObject;
        particle.transform.parent = parent;
		particle.transform.localPosition = Vector3.zero;
		particle.transform.localScale = Vector3.one;

        RenderSortLayerModifier modifier = particle.GetComponentInChildren<RenderSortLayerModifier>();
        if (modifier == null)
        {
            modifier = particle.AddComponent<RenderSortLayerModifier>();
        }
        // The sorting layer is assigned before Set so that Set applies it.
        modifier.SortingLayer = sorting;
        modifier.Set();
		return particle;
    }

    public static GameObject CreateParticleObject(GameObject prefab, Transform parent, string sorting)
    {
        GameObject particle = Object.Instantiate(prefab) as GameObject;
        particle.transform.parent = parent;
        particle.transform.localPosition = Vector3.zero;
        particle.transform.localScale = Vector3.one;
        ParticleSortLayerModifier modifier = particle.AddComponent<ParticleSortLayerModifier>();
        modifier.SortingLayer = sorting;
        modifier.Set();
        return particle;
    }
}
