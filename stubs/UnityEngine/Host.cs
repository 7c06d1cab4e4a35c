// Part of the engine stand-in: stands in for the Unity player itself. The host program registers
// the scenes and prefabs the editor would have made, then runs frames of a fixed 1/30 s.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// Run and RunUntil count frames of this fixed length, where the Unity player's frames vary
        /// in length.
        /// </summary>
        public const float FrameTime = 1f / 30f;

        public static List<string> Logs = new List<string>();
        public static List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;

        static List<string> _sceneNames = new List<string>();
        static Dictionary<string, Action> _scenes = new Dictionary<string, Action>();
        static Dictionary<string, Func<GameObject>> _prefabBuilders = new Dictionary<string, Func<GameObject>>();
        static Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
        static List<Func<bool>> _tickers = new List<Func<bool>>();
        static string _pendingLoad;
        static List<AsyncOperation> _asyncLoads = new List<AsyncOperation>();

        internal static string LoadedLevelName = "";
        internal static int LoadedLevel = -1;
        internal static bool InGUI;

        public static void RegisterScene(string name, Action build)
        {
            if (!_scenes.ContainsKey(name))
            {
                _sceneNames.Add(name);
            }
            _scenes[name] = build;
        }

        public static void RegisterPrefab(string name, Func<GameObject> build)
        {
            _prefabBuilders[name] = build;
            _prefabs.Remove(name);
        }

        /// <summary>
        /// One frame: time, finished downloads, input, Start, Update, invokes, coroutines, OnGUI,
        /// end-of-frame coroutines, destroys, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            // Only Update and OnGUI are sent each frame: there is no FixedUpdate or LateUpdate,
            // and collisions happen only when the host calls Collide, unlike the Unity player,
            // which runs physics and these messages itself.
            Time.Advance();
            WWW.AdvanceAll();
            Input.NextFrame();
            Lifecycle.RunStarts();
            List<MonoBehaviour> behaviours = Lifecycle.Behaviours;
            int count = behaviours.Count;
            for (int i = 0; i < count && i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b._started && Lifecycle.IsRunning(b))
                {
                    Lifecycle.Send(b, "Update");
                }
            }
            foreach (Func<bool> tick in _tickers.ToArray())
            {
                if (!tick())
                {
                    _tickers.Remove(tick);
                }
            }
            Scheduler.RunInvokes();
            Scheduler.Resume(false);
            InGUI = true;
            count = behaviours.Count;
            for (int i = 0; i < count && i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (Lifecycle.IsRunning(b))
                {
                    Lifecycle.Send(b, "OnGUI");
                }
            }
            InGUI = false;
            Scheduler.Resume(true);
            Lifecycle.RunDestroyQueue();
            RunSceneLoads();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001);
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            int frames = (int)Math.Ceiling(maxSeconds / FrameTime - 0.001);
            for (int i = 0; i < frames; i++)
            {
                Frame();
                if (done())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Forgets every object (without messages), built prefabs, the scene, pending loads, input,
        /// coroutines, invokes, PlayerPrefs, Caching, logs and time. Registrations stay.
        /// </summary>
        public static void Reset()
        {
            Lifecycle.Clear();
            Scheduler.Clear();
            foreach (GameObject prefab in _prefabs.Values)
            {
                if (!ReferenceEquals(prefab, null))
                {
                    prefab._destroyed = true;
                }
            }
            _prefabs.Clear();
            _tickers.Clear();
            _pendingLoad = null;
            _asyncLoads.Clear();
            LoadedLevelName = "";
            LoadedLevel = -1;
            InGUI = false;
            WWW.Clear();
            Input.Clear();
            Resources.Clear();
            PlayerPrefs.DeleteAll();
            Caching.CleanCache();
            Logs.Clear();
            OpenedUrls.Clear();
            QuitRequested = false;
            Time.Clear();
            Random.Reset();
        }

        public static void QueueTouch(Vector2 position, TouchPhase phase)
        {
            Input.QueueTouch(position, phase);
        }

        public static void QueueMouseUp(Vector3 position)
        {
            Input.QueueMouseUp(position);
        }

        public static void QueueKeyUp(KeyCode key)
        {
            Input.QueueKeyUp(key);
        }

        public static void QueueGUIClick(string label)
        {
            Input.QueueGUIClick(label);
        }

        /// <summary>
        /// Invokes the button's onClick now if it is interactable, enabled and active.
        /// </summary>
        public static void Click(Button button)
        {
            if (button == null || !button.interactable || !button.enabled || !button.gameObject.activeInHierarchy)
            {
                return;
            }
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        public static void Focus(bool focus)
        {
            Lifecycle.Broadcast("OnApplicationFocus", focus);
        }

        /// <summary>
        /// OnCollision{phase}(Collision) to the scripts of both objects, each getting the other.
        /// </summary>
        public static void Collide(GameObject a, GameObject b, string phase)
        {
            SendCollision(a, b, "OnCollision" + phase);
            SendCollision(b, a, "OnCollision" + phase);
        }

        static void SendCollision(GameObject target, GameObject other, string message)
        {
            if (target == null || other == null || !target.activeInHierarchy)
            {
                return;
            }
            Collision collision = new Collision(other.GetComponent<Collider>(), other);
            foreach (Component c in target._components.ToArray())
            {
                if (c is MonoBehaviour)
                {
                    Lifecycle.Send(c, message, collision);
                }
            }
        }

        internal static void AddTicker(Func<bool> tick)
        {
            _tickers.Add(tick);
        }

        /// <summary>
        /// The prefab asset of that name, built once; null if none is registered.
        /// </summary>
        internal static GameObject GetPrefab(string name)
        {
            GameObject prefab;
            if (_prefabs.TryGetValue(name, out prefab))
            {
                return prefab;
            }
            Func<GameObject> build;
            if (!_prefabBuilders.TryGetValue(name, out build))
            {
                return null;
            }
            Lifecycle.BuildingPrefab++;
            try
            {
                prefab = build();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                Lifecycle.BuildingPrefab--;
            }
            _prefabs[name] = prefab;
            return prefab;
        }

        internal static bool HasScene(string name)
        {
            if (_scenes.ContainsKey(name))
            {
                return true;
            }
            Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            return false;
        }

        internal static void RequestLoad(string name)
        {
            if (HasScene(name))
            {
                _pendingLoad = name;
            }
        }

        internal static AsyncOperation RequestLoadAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            if (HasScene(name))
            {
                op._sceneName = name;
                _asyncLoads.Add(op);
            }
            return op;
        }

        /// <summary>
        /// Async loads rise by 0.3 a frame to 0.9 and load once activation is allowed.
        /// </summary>
        static void RunSceneLoads()
        {
            foreach (AsyncOperation op in _asyncLoads.ToArray())
            {
                op._progress = Mathf.Min(0.9f, op._progress + 0.3f);
                if (op._progress >= 0.9f && op.allowSceneActivation)
                {
                    _asyncLoads.Remove(op);
                    LoadScene(op._sceneName);
                    op._progress = 1f;
                    op._isDone = true;
                }
            }
            if (_pendingLoad != null)
            {
                string name = _pendingLoad;
                _pendingLoad = null;
                LoadScene(name);
            }
        }

        /// <summary>
        /// Destroys the roots not kept, builds the scene with Awake/OnEnable held back until the
        /// builder returns, then sends OnLevelWasLoaded.
        /// </summary>
        static void LoadScene(string name)
        {
            Lifecycle.RunDestroyQueue();
            foreach (GameObject go in Lifecycle.SceneObjects.ToArray())
            {
                if (!go._destroyed && go.transform._parent == null && !go._keepOnLoad)
                {
                    Lifecycle.DestroyNow(go);
                }
            }
            LoadedLevelName = name;
            LoadedLevel = _sceneNames.IndexOf(name);
            int first = Lifecycle.Behaviours.Count;
            Lifecycle.Deferring = true;
            try
            {
                _scenes[name]();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                Lifecycle.Deferring = false;
            }
            Lifecycle.RunDeferred(first);
            Lifecycle.Broadcast("OnLevelWasLoaded", LoadedLevel);
        }
    }
}
