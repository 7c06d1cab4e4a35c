using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Sound effects by clip name; the clips come from the bundles of the current scene.
/// </summary>
public class SFXController : MonoBehaviour
{
    protected Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
    AudioSource _source;

    protected AudioSource Source
    {
        get
        {
            if (_source == null)
            {
                _source = gameObject.AddComponent<AudioSource>();
            }
            return _source;
        }
    }

    /// <summary>
    /// Sound effects are heard.
    /// </summary>
    public bool On
    {
        get { return Source.volume > 0f; }
    }

    /// <summary>
    /// A name with no clip is only logged.
    /// </summary>
    public void PlayByName(string clipName)
    {
        AudioClip clip;
        if (!_clips.TryGetValue(clipName, out clip))
        {
            Debuger.Log("no clip named " + clipName);
            return;
        }
        Source.clip = clip;
        Source.Play();
    }

    /// <summary>
    /// Stops the clip if it is the one playing.
    /// </summary>
    public void Stop(string clipName)
    {
        if (Source.clip != null && Source.clip.name == clipName)
        {
            Source.Stop();
        }
    }

    /// <summary>
    /// A listener that plays the clip, for a button's click.
    /// </summary>
    public UnityAction PlayEvent(string clipName)
    {
        return delegate { PlayByName(clipName); };
    }

    /// <summary>
    /// A clip whose name is already known is skipped.
    /// </summary>
    public void AddClips(AudioClip[] clips)
    {
        foreach (AudioClip clip in clips)
        {
            if (clip != null && !_clips.ContainsKey(clip.name))
            {
                _clips.Add(clip.name, clip);
            }
        }
    }

    public void RemoveClips(string[] clipNames)
    {
        foreach (string clipName in clipNames)
        {
            _clips.Remove(clipName);
        }
    }
}
