using UnityEngine;

public class OtherSceneTest : MonoBehaviour
{

    public string NextScene;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// The button uses raw pixel coordinates, so its size does not change with screen resolution.
    /// </summary>
    void OnGUI()
    {
        if (GUI.Button(new Rect(0, 120, 120, 30), "turn next scene"))
        {
            Application.LoadLevel(NextScene);
        }
    }


}
