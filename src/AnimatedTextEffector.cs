/*
 * Spawns a floating text label from the prefab under the root that Config last set, then fades it
 * out while it rises RISE_HEIGHT over RISE_TIME seconds. Config has to be called before Show.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Floating texts made from one prefab under one root: each rises, fades and goes.
/// </summary>
public class AnimatedTextEffector : MonoBehaviour
{
    public const float RISE_TIME = 1f;
    public const float RISE_HEIGHT = 100f;

    string _prefabName;
    Transform _root;

    public void Config(string prefabName, Transform root)
    {
        _prefabName = prefabName;
        _root = root;
    }

    public void Show(string text, Vector3 position)
    {
        GameObject textObj = Instantiate(Game.Instance.AssetManager.LoadPrefab(_prefabName)) as GameObject;
        textObj.transform.SetParent(_root);
        textObj.transform.localScale = Vector3.one;
        textObj.transform.localPosition = position;
        Text label = textObj.GetComponentInChildren<Text>();
        label.text = text;
        label.CrossFadeAlpha(0f, RISE_TIME, true);
        // The fade and the rise last the same time, so the label is fully transparent when it is
        // destroyed. For example, a label shown at y 20 is at y 120 when it goes.
        textObj.transform.DOLocalMoveY(position.y + RISE_HEIGHT, RISE_TIME).OnComplete(() => Destroy(textObj));
    }
}
