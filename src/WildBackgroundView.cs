/*
 * Turns all background objects on or off together; Awake asserts that exactly two are assigned and
 * starts them hidden.
 */
using UnityEngine;

public class WildBackgroundView : MonoBehaviour
{
    public GameObject[] Backgrounds;

    public void Show()
    {
        foreach (var background in Backgrounds)
        {
            background.SetActive(true);
        }
    }

    public void Hide()
    {
        foreach (var background in Backgrounds)
        {
            background.SetActive(false);
        }
    }

    void Awake()
    {
        DebugUtils.Assert(Backgrounds.Length == 2, "background root is null");
        Hide();
    }
}
