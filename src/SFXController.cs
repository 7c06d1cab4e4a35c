using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sound effects by clip name; the clips come from the bundles of the current scene.
/// </summary>
public class SFXController : MonoBehaviour
{
    protected Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();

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
