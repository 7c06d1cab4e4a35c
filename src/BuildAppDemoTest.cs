/*
 * On Start, fills two UI images with sprites loaded from Resources: a fixed icon path and the
 * inspector-set SpecImagePath.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildAppDemoTest : MonoBehaviour
{
    public string SpecImagePath;
    public Image ShareImage;
    public Image SpecImage;

    void Start()
    {
        ShareImage.sprite = Resources.Load<Sprite>("Sprite/game_icon");
        SpecImage.sprite = Resources.Load<Sprite>(SpecImagePath);
    }
}
