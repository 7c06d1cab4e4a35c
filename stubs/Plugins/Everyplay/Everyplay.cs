// Stand-in for the Everyplay SDK's Everyplay (video recording on the device): recording always
// works, its events are raised at once, and every request is recorded.
using System.Collections.Generic;
using UnityEngine;

public class Everyplay : MonoBehaviour
{
    public delegate void ReadyForRecordingDelegate(bool enabled);
    public delegate void RecordingStartedDelegate();
    public delegate void RecordingStoppedDelegate();

    public static event ReadyForRecordingDelegate ReadyForRecording;
    public static event RecordingStartedDelegate RecordingStarted;
    public static event RecordingStoppedDelegate RecordingStopped;

    /// <summary>
    /// The names of the calls asked for, in order (StartRecording, PauseRecording, SetMetadata, ...).
    /// </summary>
    public static List<string> Calls = new List<string>();
    /// <summary>
    /// The metadata given to each SetMetadata call.
    /// </summary>
    public static List<Dictionary<string, object>> Metadata = new List<Dictionary<string, object>>();
    public static bool LowMemoryDevice;

    public static void Initialize()
    {
        Calls.Add("Initialize");
        if (ReadyForRecording != null)
        {
            ReadyForRecording(true);
        }
    }

    public static bool IsSupported()
    {
        return true;
    }

    /// <summary>
    /// Whether this device can record.
    /// </summary>
    public static bool RecordingSupported = true;

    public static bool IsRecordingSupported()
    {
        return RecordingSupported;
    }

    public static void SetLowMemoryDevice(bool state)
    {
        LowMemoryDevice = state;
    }

    public static void StartRecording()
    {
        Calls.Add("StartRecording");
        if (RecordingStarted != null)
        {
            RecordingStarted();
        }
    }

    public static void StopRecording()
    {
        Calls.Add("StopRecording");
        if (RecordingStopped != null)
        {
            RecordingStopped();
        }
    }

    public static void PauseRecording()
    {
        Calls.Add("PauseRecording");
    }

    public static void ResumeRecording()
    {
        Calls.Add("ResumeRecording");
    }

    public static void PlayLastRecording()
    {
        Calls.Add("PlayLastRecording");
    }

    public static void ShowSharingModal()
    {
        Calls.Add("ShowSharingModal");
    }

    public static void SetMetadata(Dictionary<string, object> dict)
    {
        Calls.Add("SetMetadata");
        Metadata.Add(dict);
    }
}
