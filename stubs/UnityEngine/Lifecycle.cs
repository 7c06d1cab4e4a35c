// Part of the engine stand-in: stands in for the Unity player's object bookkeeping and its
// script messages (Awake, OnEnable, Start, OnDisable, OnDestroy, ...), found by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        /// <summary>
        /// Only these messages are ever looked up, so LateUpdate, FixedUpdate, trigger messages and
        /// the other messages Unity sends are never called on a script here.
        /// </summary>
        static readonly string[] MessageNames = {
            "Awake", "OnEnable", "Start", "Update", "OnGUI", "OnDisable", "OnDestroy", "OnLevelWasLoaded",
            "OnApplicationFocus", "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit"
        };
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> _messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        public static List<GameObject> SceneObjects = new List<GameObject>();
        public static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        static List<MonoBehaviour> _startQueue = new List<MonoBehaviour>();
        static List<Object> _destroyQueue = new List<Object>();
        public static bool Deferring;
        public static int BuildingPrefab;

        public static void RegisterObject(GameObject go)
        {
            if (BuildingPrefab > 0)
            {
                go._isAsset = true;
            }
            else
            {
                SceneObjects.Add(go);
            }
        }

        public static Component CreateComponent(Type type, GameObject go)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = go;
            go._components.Add(component);
            return component;
        }

        /// <summary>
        /// A scene script joins the frame loop and gets Awake/OnEnable if its object is active.
        /// </summary>
        public static void ComponentAdded(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null || component.gameObject._isAsset)
            {
                return;
            }
            Behaviours.Add(behaviour);
            Activate(behaviour);
        }

        public static MethodInfo FindMessage(Type type, string message)
        {
            Dictionary<string, MethodInfo> methods;
            if (!_messages.TryGetValue(type, out methods))
            {
                methods = new Dictionary<string, MethodInfo>();
                for (Type t = type; t != null && t.Assembly != typeof(Lifecycle).Assembly; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (Array.IndexOf(MessageNames, m.Name) >= 0 && !methods.ContainsKey(m.Name) && m.GetParameters().Length <= 1)
                        {
                            methods[m.Name] = m;
                        }
                    }
                }
                _messages[type] = methods;
            }
            MethodInfo found;
            methods.TryGetValue(message, out found);
            return found;
        }

        /// <summary>
        /// Calls the message if the script has it; an exception is logged and the frame goes on.
        /// </summary>
        public static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = FindMessage(target.GetType(), message);
            if (method == null || target._destroyed)
            {
                return;
            }
            Call(target, method, method.GetParameters().Length == 0 ? null : args);
        }

        public static void Call(Component target, MethodInfo method, object[] args)
        {
            try
            {
                object result = method.Invoke(target, args);
                if (result is IEnumerator && target is MonoBehaviour)
                {
                    ((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
                }
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        /// <summary>
        /// Awake once, then OnEnable when enabled; Start is queued for the next start phase.
        /// Nothing happens on assets, while a scene builder runs, or on inactive objects.
        /// </summary>
        public static void Activate(MonoBehaviour b)
        {
            GameObject go = b.gameObject;
            if (b._destroyed || go._isAsset || Deferring || !go.activeInHierarchy)
            {
                return;
            }
            if (!b._awoken)
            {
                b._awoken = true;
                Send(b, "Awake");
            }
            if (b._destroyed || !b.enabled || b._enabledSent || !go.activeInHierarchy)
            {
                return;
            }
            b._enabledSent = true;
            Send(b, "OnEnable");
            if (!b._started && !b._startQueued)
            {
                b._startQueued = true;
                _startQueue.Add(b);
            }
        }

        public static void Deactivate(MonoBehaviour b, bool stopCoroutines)
        {
            if (b._enabledSent)
            {
                b._enabledSent = false;
                Send(b, "OnDisable");
            }
            if (stopCoroutines)
            {
                Scheduler.StopCoroutines(b);
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform._children.ToArray())
            {
                Collect(child.gameObject, list);
            }
        }

        /// <summary>
        /// After go's activity in the hierarchy changed: its scripts and those below it follow.
        /// </summary>
        public static void ActivityChanged(GameObject go)
        {
            bool active = go.activeInHierarchy;
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                if (g.activeInHierarchy != active)
                {
                    continue;
                }
                foreach (Component c in g._components.ToArray())
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b == null)
                    {
                        continue;
                    }
                    if (active)
                    {
                        Activate(b);
                    }
                    else
                    {
                        Deactivate(b, true);
                    }
                }
            }
        }

        /// <summary>
        /// Awake/OnEnable of the scripts added from index first on, held back while a builder ran.
        /// </summary>
        public static void RunDeferred(int first)
        {
            int count = Behaviours.Count;
            for (int i = first; i < count && i < Behaviours.Count; i++)
            {
                Activate(Behaviours[i]);
            }
        }

        public static void RunStarts()
        {
            for (int guard = 0; guard < 100 && _startQueue.Count > 0; guard++)
            {
                List<MonoBehaviour> queue = _startQueue;
                _startQueue = new List<MonoBehaviour>();
                foreach (MonoBehaviour b in queue)
                {
                    b._startQueued = false;
                    if (b._destroyed || b._started)
                    {
                        continue;
                    }
                    if (!b._enabledSent)
                    {
                        continue;
                    }
                    b._started = true;
                    Send(b, "Start");
                }
            }
        }

        public static bool IsRunning(MonoBehaviour b)
        {
            return !b._destroyed && b._enabledSent && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// The message to every script on an active object that has awoken, in creation order.
        /// </summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours.ToArray())
            {
                if (!b._destroyed && b._awoken && b.gameObject.activeInHierarchy)
                {
                    Send(b, message, args);
                }
            }
        }

        public static void QueueDestroy(Object obj)
        {
            if (!_destroyQueue.Contains(obj))
            {
                _destroyQueue.Add(obj);
            }
        }

        public static void RunDestroyQueue()
        {
            for (int guard = 0; guard < 100 && _destroyQueue.Count > 0; guard++)
            {
                List<Object> queue = _destroyQueue;
                _destroyQueue = new List<Object>();
                foreach (Object obj in queue)
                {
                    DestroyNow(obj);
                }
            }
        }

        /// <summary>
        /// OnDisable then OnDestroy (only after Awake) through the hierarchy, then the objects leave
        /// the scene and compare equal to null.
        /// </summary>
        public static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (component is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
                return;
            }
            if (component != null)
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null)
                {
                    Deactivate(b, true);
                    if (b._awoken)
                    {
                        Send(b, "OnDestroy");
                    }
                    Scheduler.StopAll(b);
                    Behaviours.Remove(b);
                }
                component._destroyed = true;
                component.gameObject._components.Remove(component);
                return;
            }
            if (go == null)
            {
                obj._destroyed = true;
                return;
            }
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                foreach (Component c in g._components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        Deactivate((MonoBehaviour)c, true);
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g._components.ToArray())
                {
                    if (c is MonoBehaviour && c._awoken)
                    {
                        Send(c, "OnDestroy");
                    }
                }
            }
            foreach (GameObject g in all)
            {
                foreach (Component c in g._components)
                {
                    c._destroyed = true;
                    if (c is MonoBehaviour)
                    {
                        Scheduler.StopAll((MonoBehaviour)c);
                    }
                }
                g._destroyed = true;
                SceneObjects.Remove(g);
            }
            Behaviours.RemoveAll(b => b._destroyed);
            if (go.transform._parent != null)
            {
                go.transform._parent._children.Remove(go.transform);
                go.transform._parent = null;
            }
        }

        /// <summary>
        /// Marks every object destroyed without messages and forgets them.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in SceneObjects)
            {
                foreach (Component c in go._components)
                {
                    c._destroyed = true;
                }
                go._destroyed = true;
            }
            SceneObjects.Clear();
            Behaviours.Clear();
            _startQueue.Clear();
            _destroyQueue.Clear();
            Deferring = false;
            BuildingPrefab = 0;
        }
    }
}
