/*
 * Base NPC that slides between a hidden position and a stay position with half-second DOTween
 * moves, running an optional callback when each move ends. Subclasses override
 * PlayCurrentAnimation to animate once the NPC has arrived.
 */
using DG.Tweening;
using UnityEngine;

public class WildBonusNPC : BBMonoBehavior
{
    public Vector3 HiddenPos;
    public Vector3 StayPos;

    public string APPEAR_SFX = "wonderland";
    const float APPEAR_TIME = 0.5f;

    public static WildBonusNPC Create(string prefabName, Transform parent)
    {
        // Instantiates the prefab under parent at unit scale; the result is null if the prefab has
        // no WildBonusNPC component.
        GameObject go = Instantiate(Game.Instance.AssetManager.LoadPrefab(prefabName)) as GameObject;
        go.transform.SetParent(parent);
        go.transform.localScale = Vector3.one;
        WildBonusNPC ret = go.GetComponent<WildBonusNPC>();

        return ret;
    }

    public void Show(System.Action action = null)
    {
        Debuger.Log("wild bonus npc show ");
        gameObject.SetActive(true);
        // Snapping to HiddenPos first makes each show start from the same place.
        Trans.localPosition = HiddenPos;
        Trans.DOLocalMove(StayPos, APPEAR_TIME).OnComplete(()=>OnShowCompleted(action));
        
    }

    public void Hide(System.Action action = null)
    {
        Trans.DOLocalMove(HiddenPos, APPEAR_TIME).OnComplete(() => OnHideCompleted(action));
    }

    protected virtual void PlayCurrentAnimation()
    {
        
    }

    void OnShowCompleted(object obj)
    {
        PlayCurrentAnimation();
        System.Action action = obj as System.Action;
        if (action != null)
        {
            action();
        }
        Game.Instance.SFXController.PlayByName(APPEAR_SFX);
    }

    void OnHideCompleted(object obj)
    {
        gameObject.SetActive(false);
        System.Action action = obj as System.Action;
        if (action != null)
        {
            action();
        }
    }

    /// <summary>
    /// Unity also calls Reset when the component is reset in the editor; here Awake calls it so the
    /// NPC starts inactive.
    /// </summary>
    void Reset()
    {
        gameObject.SetActive(false);
    }

    void Awake()
    {
        Reset();
    }
}
