/*
 * Plays every child AudioSource, when the SFX controller is on, on any frame where the live
 * particle count has dropped since the previous frame.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ParticleSFXTrigger : MonoBehaviour
{
    private AudioSource[] _sources;
    private ParticleSystem _particle;
    private int _particleCount;

	// Use this for initialization
	void Awake ()
    {
        _sources = GetComponentsInChildren<AudioSource>();
        _particle = particleSystem;
	}
	
	// Update is called once per frame
	void Update ()
    {
	    // For example, 5 particles last frame and 3 now triggers playback, while equal or rising
	    // counts do not. The stored count starts at 0, so the first frame never triggers.
	    if (_particleCount > _particle.particleCount)
        {
            foreach (AudioSource source in _sources)
            {
                if (Game.Instance.SFXController.On)
                {
                    source.Play();
                }
            }
        }
        _particleCount = _particle.particleCount;
	}
}
