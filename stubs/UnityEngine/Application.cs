// Part of the engine stand-in: stands in for Unity's Application, Screen, Time, Debug, SystemInfo
// and PlayerPrefs (kept in memory).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// An async scene load: progress rises to 0.9 and waits there while allowSceneActivation is false.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string _sceneName;
        internal float _progress;
        internal bool _isDone;
        bool _allowSceneActivation = true;

        public bool allowSceneActivation
        {
            get { return _allowSceneActivation; }
            set { _allowSceneActivation = value; }
        }

        public float progress
        {
            get { return _progress; }
        }

        public bool isDone
        {
            get { return _isDone; }
        }
    }

    public static class Application
    {
        static bool _runInBackground;
        static int _targetFrameRate = -1;

        public static bool isPlaying
        {
            // Always true here, whereas Unity gives false in the editor outside play mode.
            get { return true; }
        }

        public static bool runInBackground
        {
            get { return _runInBackground; }
            set { _runInBackground = value; }
        }

        public static int targetFrameRate
        {
            get { return _targetFrameRate; }
            set { _targetFrameRate = value; }
        }

        public static string dataPath
        {
            // Unity gives the game's data folder; this stub gives the program's base directory,
            // trimmed of any trailing separator.
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string loadedLevelName
        {
            get { return Host.LoadedLevelName; }
        }

        public static int loadedLevel
        {
            get { return Host.LoadedLevel; }
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Host.RequestLoad(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Host.RequestLoadAsync(levelName);
        }

        public static void OpenURL(string url)
        {
            // Only prints the URL and records it in Host.OpenedUrls; Unity opens it in the
            // device's browser or handling app.
            Console.WriteLine("OpenURL: " + url);
            Host.OpenedUrls.Add(url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            // Only sets a flag for the host; Unity closes the running player.
            Host.QuitRequested = true;
        }
    }

    public static class Screen
    {
        static int _sleepTimeout = -2;

        /// <summary>
        /// Fixed at 1280 by 720, whereas Unity reports the real screen or window size.
        /// </summary>
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static int sleepTimeout
        {
            get { return _sleepTimeout; }
            set { _sleepTimeout = value; }
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// Game time, advanced by the host a fixed 1/30 s a frame.
    /// </summary>
    public static class Time
    {
        static int _frameCount;

        public static float deltaTime
        {
            // Always the host's fixed frame time, whereas Unity gives the measured length of the
            // last frame.
            get { return Host.FrameTime; }
        }

        public static float time
        {
            get { return (float)(_frameCount * (double)Host.FrameTime); }
        }

        public static int frameCount
        {
            get { return _frameCount; }
        }

        internal static void Advance()
        {
            _frameCount++;
        }

        internal static void Clear()
        {
            _frameCount = 0;
        }
    }

    /// <summary>
    /// Prints each line with its level and keeps it in Host.Logs.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("Log", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning", message);
        }

        public static void LogError(object message)
        {
            Write("Error", message);
        }

        public static void LogException(Exception exception)
        {
            string line = "Exception: " + exception.GetType().FullName + ": " + exception.Message;
            Console.WriteLine(line + Environment.NewLine + exception.StackTrace);
            Host.Logs.Add(line);
        }

        static void Write(string level, object message)
        {
            string line = level + ": " + (message == null ? "Null" : message.ToString());
            Console.WriteLine(line);
            Host.Logs.Add(line);
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        /// <summary>
        /// Derived from this machine's name, so it stays the same from run to run.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            _values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return _values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            _values.Remove(key);
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }

        /// <summary>
        /// Does nothing; values live only in memory and are lost when the process ends, whereas
        /// Unity writes them to disk.
        /// </summary>
        public static void Save()
        {
        }
    }
}
