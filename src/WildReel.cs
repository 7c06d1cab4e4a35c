/*
 * Holds the WildMask cells of one reel and plays them, either spreading out from one index or all
 * at once. The masks are built lazily from the children of the first child transform. Each mask
 * reports back through OnShowOneMaskCompleted. Once no mask is still playing, the reel clears its
 * playing flag and raises OnShowMaskReelCompleted, which WildReelView uses to learn that all
 * target reels are done.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WildReel : MonoBehaviour
{
    public GameObject MaskPrefab;
    public System.Action OnShowMaskReelCompleted = () => { };
    public float ShowMaskInterval = 0.2f;
    [HideInInspector] private bool _isPlaying;
    private List<WildMask> _masks;

    public int Count
    {
        get { return Masks.Count; }
    }

    public bool IsPlaying
    {
        get { return _isPlaying; }
    }

    public List<WildMask> Masks
    {
        get
        {
            if (_masks == null)
            {
                var parent = transform.GetChild(0);
                // Sorted by local y ascending, so index 0 is the lowest child and neighbouring
                // indices are vertical neighbours.
                var sortedChildren = parent.Cast<Transform>().OrderBy(t => t.localPosition.y);
                _masks = new List<WildMask>();
                int index = 0;
                foreach (Transform child in sortedChildren)
                {
                    var mask = CreateWildMask(child);
                    _masks.Add(mask);
                
                    ++index;
                }
                
            }
            return _masks;
        }
    }

    public void EnterPlaying()
    {
        _isPlaying = true;
    }

    public void OnShowOneMaskCompleted()
    {
        // Reads _masks directly; masks only call this after being built through Masks, so the list
        // already exists.
        foreach (WildMask mask  in _masks)
        {
            if (mask.IsPlaying)
            {
                return;
            }
        }

        OnShowAllMaskCompleted();
    }

    public void ShowMaskOnReel(int index = -1)
    {
        if (index == -1)
        {
            // Random.Range with ints excludes the upper bound, so it picks from 0 to Count-1.
            index = UnityEngine.Random.Range(0, Masks.Count);
        }
        StartCoroutine(ShowMask(index));
    }

    public void Reset()
    {
        for (int index = 0; index < Count; index++)
        {
            Masks[index].Reset();
        }
    }

    public void ShowAllMasks(float interval)
    {
        for(int index = 0; index < Count; index++)
        {
            ShowOneMaskInInterval(index, interval);
        }
        // Completion is raised as soon as the masks are started, not when they finish, and each
        // mask's own completion can raise it again later.
        OnShowAllMaskCompleted();
    }

    void ShowOneMask(int index)
    {
        ShowOneMaskInInterval(index, ShowMaskInterval);
    }

    void ShowOneMaskInInterval(int index, float interval)
    {
        // Out-of-range indices are ignored, which lets ShowMask step past either end of the reel.
        if (index < 0 || index >= Masks.Count )
        {
            return;
        }
        Masks[index].Play(interval);
    }

    void ShowMaskOnIndex(int index, ref List<int> allMasks)
    {
        ShowOneMask(index);
        allMasks.Remove(index);
    }

    IEnumerator ShowMask(int index)
    {
        int cursorDown, cursorUp;
        cursorUp = cursorDown = index;

        var allMasks = new List<int>();
        for (int i = 0; i < Masks.Count; i++)
        {
            allMasks.Add(i);
        }
        ShowMaskOnIndex(index, ref allMasks);
        yield return new WaitForSeconds(ShowMaskInterval);
        // Each step shows one mask above and one below, and Remove of an index already gone does
        // nothing. With 4 masks, start 1 and a 0.2 s interval, the order is mask 1, then 2 and 0,
        // then 3 and -1 (ignored), which empties the list. Because Play adds the same delay, the
        // masks appear at 0.2, 0.4 and 0.6 s.
        while (allMasks.Count > 0)
        {
            ShowMaskOnIndex(cursorUp + 1, ref allMasks);
            cursorUp++;
            ShowMaskOnIndex(cursorDown - 1, ref allMasks);
            cursorDown--;

            yield return new WaitForSeconds(ShowMaskInterval);
        }
    }

    void OnShowAllMaskCompleted()
    {
        _isPlaying = false;
        OnShowMaskReelCompleted();
    }

    WildMask CreateWildMask(Transform parent)
    {
        var mask = Instantiate(MaskPrefab) as GameObject;
        mask.transform.parent = parent;
        mask.transform.localScale = Vector3.one;
        mask.transform.localPosition = Vector3.zero;
        WildMask ret = mask.GetComponent<WildMask>();
        ret.Init(this);
        return ret;
    }

    void Awake()
    {
        DebugUtils.Assert(MaskPrefab != null, "MaskPrefab is null");
    }
}
