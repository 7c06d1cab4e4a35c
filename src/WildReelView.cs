/*
 * Creates and tracks the WildReel at every reel position and reports when the chosen reels have
 * finished showing their masks. Awake creates the reel map, Init fills it, and EnterShowMaskReels
 * marks the target reels as playing. Each reel's completion calls OnShowMaskReelCompleted, which
 * raises OnShowWildCompletedCallback once no target reel is still playing. Masks start either when
 * a trigger arrives or directly for a whole reel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WildReelView : MonoBehaviour
{
    private Dictionary<int, WildReel> _reels;

    public System.Action OnShowWildCompletedCallback = () => {};

    private List<int> _reelTasks;
    
    /// <summary>
    /// args must hold "spec", "mainParent", "extraParent" and "positions". One reel is made per
    /// position and keyed by its index, so a second Init throws on duplicate keys.
    /// </summary>
    public void Init(Hashtable args)
    {
        var spec = args["spec"] as ColossalMachineSpec;
        var mainParent = args["mainParent"] as Transform;
        var extraParent = args["extraParent"] as Transform;
        var positions = args["positions"] as List<Vector3>;
        Debuger.Log("Init() WildReelMasksView ");

        for (int index = 0; index < positions.Count;index++ )
        {
            string prefabName;
            Transform parent;
            // The first MainReelCount positions use the main prefab and parent, and the rest use
            // the extra ones.
            if (index < ColossalMachineSpec.MainReelCount)
            {
                prefabName = spec.MainReelMaskPrefabName;
                parent = mainParent;
            }
            else
            {
                prefabName = spec.ExtraReelMaskPrefabName;
                parent = extraParent;
            }
            var reel = CreateWildReelMask(prefabName, parent, positions[index]);
            reel.OnShowMaskReelCompleted = OnShowMaskReelCompleted;
            reel.Reset();
            _reels.Add(index, reel);
        }        
    }

    public void EnterShowMaskReels(List<int> targetReels)
    {
        // The caller's list is kept, not copied, and must be set before any reel completes, since
        // OnShowMaskReelCompleted reads it.
        _reelTasks = targetReels;
        foreach (int id in targetReels)
        {
            _reels[id].EnterPlaying();
        }
    }

    public void ResetAll()
    {
        foreach (var item in _reels)
        {
            item.Value.Reset();
        }
    }

    public void OnShowMaskReelCompleted()
    {
        foreach (int id in _reelTasks)
        {
            if (_reels[id].IsPlaying)
            {
                return;
            }
        }
        Debuger.Log("OnShowMaskReelCompleted, completed all");
        OnShowWildCompletedCallback();
    }

    public void OnTriggerFlyedToTarget(SymbolPos pos)
    {
        // pos.Reel picks the reel and pos.Index the mask the spread starts from.
        StartShowMaskReel(pos.Reel, pos.Index);
    }

    public void ShowWildMaskDirectly(int reelID)
    {
        var reel = _reels[reelID];
        reel.ShowAllMasks(0.0f);
    }

    private void StartShowMaskReel(int reelID, int index = -1)
    {
        var reel = _reels[reelID];
        reel.ShowMaskOnReel(index);
    }

    private WildReel CreateWildReelMask(string prefabName, Transform parent, Vector3 localPos)
    {
        var go = Instantiate(Game.Instance.AssetManager.GetPrefab(prefabName)) as GameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = localPos;
        return go.GetComponent<WildReel>();
    }

    void Awake()
    {
        _reels = new Dictionary<int, WildReel>();
        
    }
}
