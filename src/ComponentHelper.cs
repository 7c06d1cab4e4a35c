using UnityEngine;

public static class ComponentHelper
{
    /// <summary>
    /// The component on the active object of that name. The object is created when no active
    /// object has the name, and the component is added when the object lacks it.
    /// </summary>
    public static T GetOrAddComponent<T>(string gameObjectName) where T : Component
    {
        GameObject o = GameObject.Find(gameObjectName);
        if (o == null)
        {
            o = new GameObject(gameObjectName);
        }

        T component = o.GetComponent<T>();
        if (component == null)
        {
            component = o.AddComponent<T>();
        }
        return component;
    }
}
