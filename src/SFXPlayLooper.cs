using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays a sound effect over and over, one loop per name: a new loop of a name replaces the old
/// one, which ends without its end sound. The loops run as coroutines of a hidden runner on the
/// object "__SFXPlayLooper".
/// </summary>
public static class SFXPlayLooper
{
    public const float LOOP_INTERVAL = 0.1f;

    static LoopRunner _runner;

    static LoopRunner Runner
    {
        get
        {
            if (_runner == null)
            {
                _runner = ComponentHelper.GetOrAddComponent<LoopRunner>("__SFXPlayLooper");
            }
            return _runner;
        }
    }

    /// <summary>
    /// Plays sfxName every LOOP_INTERVAL for duration seconds, then endSfxName once unless it is
    /// empty.
    /// </summary>
    public static void Play(string sfxName, float duration, string endSfxName)
    {
        Runner.StartLoop(sfxName, duration, endSfxName);
    }

    /// <summary>
    /// As Play, until Stop.
    /// </summary>
    public static void EndlessPlay(string sfxName, string endSfxName)
    {
        Runner.StartLoop(sfxName, float.PositiveInfinity, endSfxName);
    }

    /// <summary>
    /// Ends the loop of that name at once; its end sound plays if it was not played yet.
    /// </summary>
    public static void Stop(string sfxName)
    {
        Runner.StopLoop(sfxName);
    }

    class Loop
    {
        public string EndSfxName;
        public bool Ended;
    }

    class LoopRunner : MonoBehaviour
    {
        Dictionary<string, Loop> _loops = new Dictionary<string, Loop>();

        public void StartLoop(string sfxName, float duration, string endSfxName)
        {
            Loop old;
            if (_loops.TryGetValue(sfxName, out old))
            {
                old.Ended = true;
            }
            Loop loop = new Loop() { EndSfxName = endSfxName };
            _loops[sfxName] = loop;
            StartCoroutine(PlayLoop(sfxName, duration, loop));
        }

        public void StopLoop(string sfxName)
        {
            Loop loop;
            if (_loops.TryGetValue(sfxName, out loop))
            {
                End(sfxName, loop);
            }
        }

        IEnumerator PlayLoop(string sfxName, float duration, Loop loop)
        {
            float endTime = Time.time + duration;
            while (!loop.Ended && Time.time < endTime)
            {
                Game.Instance.SFXController.PlayByName(sfxName);
                yield return new WaitForSeconds(LOOP_INTERVAL);
            }
            End(sfxName, loop);
        }

        void End(string sfxName, Loop loop)
        {
            if (loop.Ended)
            {
                return;
            }
            loop.Ended = true;
            _loops.Remove(sfxName);
            if (!string.IsNullOrEmpty(loop.EndSfxName))
            {
                Game.Instance.SFXController.PlayByName(loop.EndSfxName);
            }
        }
    }
}
