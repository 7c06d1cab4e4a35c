// Part of the engine stand-in: stands in for Unity's Instantiate, which copies an object the way
// Unity serialization does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies a GameObject with its children and components. Script fields that Unity serializes
    /// (public or [SerializeField], not [NonSerialized]) are copied; the engine's own components
    /// copy all their fields but [NonSerialized] ones. References into the copied hierarchy point
    /// at the copies; lists and arrays are new; [Serializable] objects are copied deeply.
    /// </summary>
    internal static class Cloner
    {
        static readonly Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();

        public static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject root = CopyObjects(original, null, map, pairs);
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                if (pair.Key is Transform)
                {
                    Transform from = (Transform)pair.Key;
                    Transform to = (Transform)pair.Value;
                    to._localPosition = from._localPosition;
                    to._localRotation = from._localRotation;
                    to._localScale = from._localScale;
                    ((RectTransform)to)._sizeDelta = ((RectTransform)from)._sizeDelta;
                    continue;
                }
                CopyFields(pair.Key, pair.Value, map);
                if (pair.Value is Renderer)
                {
                    ((Renderer)pair.Value).OwnMaterial();
                }
            }
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                Lifecycle.ComponentAdded(pair.Value);
            }
            return root;
        }

        static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject copy = new GameObject(original.name, original._isRect);
            Transform transform = copy.transform;
            copy._activeSelf = original._activeSelf;
            copy.tag = original.tag;
            map[original] = copy;
            map[original.transform] = transform;
            pairs.Add(new KeyValuePair<Component, Component>(original.transform, transform));
            if (parent != null)
            {
                transform._parent = parent;
                parent._children.Add(transform);
            }
            foreach (Component c in original._components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component cc = Lifecycle.CreateComponent(c.GetType(), copy);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
            }
            foreach (Transform child in original.transform._children)
            {
                CopyObjects(child.gameObject, transform, map, pairs);
            }
            return copy;
        }

        static List<FieldInfo> Fields(Type type)
        {
            List<FieldInfo> list;
            if (_fields.TryGetValue(type, out list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Cloner).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly)
                    {
                        continue;
                    }
                    if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), false))
                    {
                        list.Add(f);
                    }
                }
            }
            _fields[type] = list;
            return list;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                object value;
                if (CopyValue(f.GetValue(from), map, out value))
                {
                    f.SetValue(to, value);
                }
            }
        }

        static bool IsSerializableClass(Type t)
        {
            return t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        /// <summary>
        /// False when Unity would not serialize the value: the copy then keeps its own initial value.
        /// </summary>
        static bool CopyValue(object value, Dictionary<object, object> map, out object copy)
        {
            copy = value;
            // A null field stays null here, whereas Unity's serializer fills a null field of a
            // [Serializable] class type with a new instance.
            if (value == null || value is string)
            {
                return true;
            }
            object mapped;
            if (value is Object)
            {
                if (map.TryGetValue(value, out mapped))
                {
                    copy = mapped;
                }
                return true;
            }
            Type t = value.GetType();
            if (t.IsValueType)
            {
                if (!t.IsPrimitive && !t.IsEnum && t.Assembly != typeof(Cloner).Assembly && IsSerializableClass(t))
                {
                    copy = Activator.CreateInstance(t);
                    CopyFields(value, copy, map);
                }
                return true;
            }
            if (map.TryGetValue(value, out mapped))
            {
                copy = mapped;
                return true;
            }
            if (t.IsArray)
            {
                Array source = (Array)value;
                Array array = Array.CreateInstance(t.GetElementType(), source.Length);
                map[value] = array;
                for (int i = 0; i < source.Length; i++)
                {
                    object element;
                    if (CopyValue(source.GetValue(i), map, out element))
                    {
                        array.SetValue(element, i);
                    }
                }
                copy = array;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                map[value] = list;
                foreach (object item in (IList)value)
                {
                    object element;
                    list.Add(CopyValue(item, map, out element) ? element : null);
                }
                copy = list;
                return true;
            }
            if (IsSerializableClass(t))
            {
                object instance;
                if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    instance = Activator.CreateInstance(t, true);
                }
                else
                {
                    instance = RuntimeHelpers.GetUninitializedObject(t);
                }
                // Registering the copy in the map lets two references to one [Serializable] object
                // share one copy, whereas Unity stores such objects inline, so its clone gets a
                // separate copy for each reference.
                map[value] = instance;
                CopyFields(value, instance, map);
                copy = instance;
                return true;
            }
            return false;
        }
    }
}
