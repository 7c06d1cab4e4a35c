/*
 * Test component that gives a Symbol a fresh ReelSpec as its parent spec and queues a "Sparta"
 * bundle download through PreloadAnyScene. It also offers two buttons that set the symbol's Name
 * to "a1" or "a2".
 */
using UnityEngine;

public class SymbolExample: MonoBehaviour
{
    public Symbol Symbol;
    UnityEngine.UI.Image _image;

    void OnDownloadFinished(string taskName)
    {
    }

    void Download()
    {
        Game.Instance.AssetManager.DownloadSceneBundles("Sparta", OnDownloadFinished);
    }

    void Awake()
    {
        // Needs a GameObject named "Content" with an Image below it; otherwise Find returns null
        // and Awake throws.
        _image = GameObject.Find("Content").GetComponentInChildren<UnityEngine.UI.Image>();
        ReelSpec spec = new ReelSpec();
        Symbol.ParentReelSpec = spec;
        gameObject.GetComponent<PreloadAnyScene>().Callback = Download;
        
    }

    void Update()
    {
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 120, 30), "changePic a1"))
        {
            Symbol.Name = "a1";
        }
        if (GUI.Button(new Rect(0, 40, 120, 30), "changePic a2"))
        {
            Symbol.Name = "a2";
        }
    }
}
