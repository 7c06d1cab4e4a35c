/*
 * Hides the objects of all active particle systems in one call and shows them again in a later
 * call. The hidden objects are kept in a static list between the two calls.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ParticleManager
{
    static List<GameObject> _hidden = new List<GameObject>();

    /// <summary>
    /// Hiding deactivates every active particle object; showing brings back those it hid.
    /// </summary>
    public static void SetParticlesActive(bool active)
    {
        if (active)
        {
            foreach (GameObject o in _hidden)
            {
                // An object destroyed while hidden compares equal to null and is skipped.
                if (o != null)
                {
                    o.SetActive(true);
                }
            }
            _hidden.Clear();
            return;
        }

        // Only active objects are found, so hiding twice in a row adds nothing new.
        foreach (ParticleSystem particle in Object.FindObjectsOfType(typeof(ParticleSystem)))
        {
            _hidden.Add(particle.gameObject);
            particle.gameObject.SetActive(false);
        }
    }
}
