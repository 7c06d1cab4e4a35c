/*
 * Static lookups of the UI canvases and UI camera by GameObject name, searched again on every
 * access. If no active object has that name, Find returns null and the property throws.
 */
using UnityEngine;

public class SceneHelper: MonoBehaviour
{
    public static Transform UIRoot
    {
        get
        {
            return GameObject.Find("UICanvas").transform;
        }
    }

    public static Transform DialogUIRoot
    {
        get
        {
            return GameObject.Find("DialogCanvas").transform;
        }
    }

    public static Transform AlertUIRoot
    {
        get
        {
            return GameObject.Find("AlertCanvas").transform;
        }
    }

    public static Camera UICamera
    {
        get
        {
            return GameObject.Find("UI Camera").camera;
        }
    }

}
