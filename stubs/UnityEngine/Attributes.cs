// Part of the engine stand-in: stands in for Unity's script attributes.
using System;

namespace UnityEngine
{
    /// <summary>
    /// AddComponent adds the required component first when it is missing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RequireComponent : Attribute
    {
        public Type Type0;

        public RequireComponent(Type requiredComponent)
        {
            Type0 = requiredComponent;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// A private field so marked is copied by Instantiate.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
