// Part of the engine stand-in: stands in for UnityEngine.GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal bool _isAsset;
        internal bool _keepOnLoad;
        // every transform is a RectTransform object, found as one only on UI objects
        internal bool _isRect;
        string _tag = "Untagged";

        /// <summary>
        /// A RectTransform among the types makes the transform a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            _isRect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            SetTransform(new RectTransform());
            Lifecycle.RegisterObject(this);
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        /// <summary>
        /// For Instantiate: the transform is given, the components come later.
        /// </summary>
        internal GameObject(string name, bool isRect)
        {
            this.name = name;
            _isRect = isRect;
            SetTransform(new RectTransform());
            Lifecycle.RegisterObject(this);
        }

        /// <summary>
        /// The transform counts as a RectTransform only once the object is a UI object.
        /// </summary>
        internal bool Matches(Component c, Type type)
        {
            return type.IsInstanceOfType(c) && (_isRect || type != typeof(RectTransform) || c != _transform);
        }

        void SetTransform(Transform t)
        {
            t._gameObject = this;
            _transform = t;
            _components.Add(t);
        }

        public Transform transform
        {
            get { return _transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag
        {
            get { return _tag; }
            // Any string is accepted here, while Unity throws for a tag that is not defined in the
            // project.
            set { _tag = value; }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = _transform._parent;
                return _activeSelf && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Sends OnDisable/OnEnable (and a first Awake) to the behaviours whose activity changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            _activeSelf = value;
            if (was != activeInHierarchy)
            {
                Lifecycle.ActivityChanged(this);
            }
        }

        /// <summary>
        /// Calls the method of that name, private too, on every script of the object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // An object with no method of that name gets nothing here, where Unity by default logs
            // an error that the message has no receiver.
            foreach (Component c in _components.ToArray())
            {
                for (Type t = c.GetType(); c is MonoBehaviour && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    var method = t.GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                    if (method != null && method.GetParameters().Length <= 1)
                    {
                        Lifecycle.Call(c, method, method.GetParameters().Length == 0 ? null : new[] { value });
                        break;
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform))
                {
                    _isRect = true;
                }
                return _transform;
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (required.Type0 != null && GetComponent(required.Type0) == null)
                {
                    AddComponent(required.Type0);
                }
            }
            if (typeof(UI.Graphic).IsAssignableFrom(type) || typeof(UI.Selectable).IsAssignableFrom(type) || typeof(Canvas).IsAssignableFrom(type))
            {
                _isRect = true;
            }
            Component component = Lifecycle.CreateComponent(type, this);
            Lifecycle.ComponentAdded(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (Matches(c, typeof(T)))
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in _components)
            {
                if (Matches(c, type))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Depth first, this object first; only objects active in the hierarchy.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in _transform._children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> list = new List<T>();
            CollectComponents(list, includeInactive);
            return list.ToArray();
        }

        void CollectComponents<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in _components)
            {
                if (Matches(c, typeof(T)))
                {
                    list.Add((T)(object)c);
                }
            }
            foreach (Transform child in _transform._children)
            {
                child.gameObject.CollectComponents(list, includeInactive);
            }
        }

        /// <summary>
        /// An active scene object by name, or by a path "a/b" from an object named a.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name starting with '/' leaves an empty first part here, so it matches only an
            // object with an empty name, whereas Unity reads a leading '/' as a path from a root
            // object.
            string[] parts = name.Split(new char[] { '/' }, 2);
            foreach (GameObject go in Lifecycle.SceneObjects)
            {
                if (go._destroyed || go.name != parts[0] || !go.activeInHierarchy)
                {
                    continue;
                }
                if (parts.Length == 1)
                {
                    return go;
                }
                Transform found = go.transform.Find(parts[1]);
                if (found != null && found.gameObject.activeInHierarchy)
                {
                    return found.gameObject;
                }
            }
            return null;
        }
    }
}
