/*
 * On Start, mutes every child AudioSource if Avoid is set. Clearing Avoid later does not restore
 * the volumes.
 */
using UnityEngine;

public class SFXAvoider : MonoBehaviour
{
    private AudioSource[] _sources;
    public bool Avoid = true;

	// Use this for initialization
	void Start ()
    {
        _sources = GetComponentsInChildren<AudioSource>();
        foreach (AudioSource source in _sources)
        {
            if (Avoid)
            {
                source.volume = 0f;
            }
        }
	}
}
