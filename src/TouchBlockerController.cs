/*
 * Keeps a stack of screen masks for open dialogs; each mask is made from a prefab under a UI root
 * and tracked by an id. SetBlocker(true) pushes the next id, creates its mask in front and raises
 * the dialog pop-up event. SetBlocker(false) destroys the top mask and, when the stack empties,
 * raises the all-hidden event. Optional objects passed in move to the front on show and to the
 * back on hide. RootTrans and MaskPrefabPath can be overridden for one call, and loading a level
 * clears the stack and the map.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Each time one of the dialog opens, there will be a mask covered all area and giving a tip to player to deal with it.
/// </summary>
public class TouchBlockerController : MonoBehaviour {

    public TouchBlockerRootType RootType = TouchBlockerRootType.Dialog;
	Transform _rootTrans;
	/// <summary>
	/// Resolved from RootType on first access and cached. Setting null makes the next access
	/// resolve it again.
	/// </summary>
	public Transform RootTrans {
        get {
            if (_rootTrans == null) {
                if (RootType == TouchBlockerRootType.Dialog) {
                    _rootTrans = SceneHelper.DialogUIRoot;
                } else if (RootType == TouchBlockerRootType.Base) {
                    _rootTrans = SceneHelper.UIRoot;
                } else {
                    Debuger.Log("_rootTrans type error");
                }
            }
            DebugUtils.Assert(_rootTrans != null, "_rootTrans == null !");
            
            return _rootTrans;
        }

        set {
            _rootTrans = value;
        }
    }

	string _maskPrefabPath = string.Empty;
	public string MaskPrefabPath{
		get{
			// An empty string means the default Prefab/ScreenMask path.
			if(_maskPrefabPath == string.Empty){
				_maskPrefabPath = "Prefab/ScreenMask";
			}
			return _maskPrefabPath;
		}
		
		set{
			_maskPrefabPath = value;
		}
	}
	
	Stack<int> _idStack = new Stack<int>();
	Dictionary<int, GameObject> _blockers = new Dictionary<int, GameObject>();
	/// <summary>
	/// Overrides the root and the prefab for this one call, then resets both so later calls use the
	/// defaults again.
	/// </summary>
	public void SetBlockerToSpecialRoot(bool active, Transform root, string maskPrefabPath, params object[] topObjs){
		RootTrans = root;
		MaskPrefabPath = maskPrefabPath;
		SetBlocker(active, topObjs);
		// reset
		RootTrans = null;
		MaskPrefabPath = string.Empty;
	}

	public void SetBlockerAlpha(params object[] topObjs){
		SetBlocker(true, topObjs);
		// get this mask image
		int id = _idStack.Peek();
		GameObject maskObj = _blockers[id];
		Image maskImage = maskObj.GetComponent<Image>();
		if(maskImage != null){
			maskImage.color = new Color(0f, 0f, 0f, 0f);
		}
	}

	public void SetBlocker(bool active, params object[] topObjs) {
		Debuger.Log("some thing set blocker " + active);

		if (active) {
            // Ids rise from the top of the stack: an empty stack gives 0, then 1 and 2. After
            // popping back to empty, the next id is 0 again.
            int maskID = _idStack.Count > 0 ? _idStack.Peek() + 1 : 0;
			_idStack.Push(maskID);

            GameObject screenMask = GenerateScreenMask(maskID);

			Game.Instance.ScreenMaskPop(true);
			Game.Instance.EventManager.OnDialogPopUp();
        } else {
            // Called even when the stack is already empty.
            Game.Instance.ScreenMaskPop(false);

            // screen mask may be destroyted by others
			if(_idStack.Count > 0){
				DestroyScreenMask(_idStack.Peek());
            	_idStack.Pop();
			}

            // Fires whenever a hide leaves the stack empty, including a hide with nothing to pop.
            if (_idStack.Count == 0) {
                Game.Instance.EventManager.OnAllDialogHidden();
            }
        }
		
		if(topObjs == null){
			return;
		}
		foreach(object o in topObjs){
            var g = o as GameObject;

            if (active) {
                // The mask was just set last, so this puts each object in front of the new mask.
                g.transform.SetAsLastSibling();
			} else {
                g.transform.SetAsFirstSibling();
			}
		}
	}

	/// <summary>
	/// Generates the screen mask.
	/// </summary>
	/// <returns>The screen mask.</returns>
	/// <param name="maskID">Mask I.</param>
	GameObject GenerateScreenMask(int maskID){
		GameObject screenMaskObj = Game.Instance.AssetManager.LoadPrefab(MaskPrefabPath);
		DebugUtils.Assert(screenMaskObj != null, "screenMask == null!");
        GameObject screenMask = Instantiate(screenMaskObj) as GameObject;

		screenMask.name = string.Format("ScreenMask_ID_{0}", maskID);
		screenMask.transform.SetParent(RootTrans);
		screenMask.transform.localPosition = Vector3.zero;
		screenMask.transform.localScale = Vector3.one;
		screenMask.transform.SetAsLastSibling();

		// Dictionary.Add throws if the id is already present.
		_blockers.Add(maskID, screenMask);

		return screenMask;
	}

	/// <summary>
	/// Destroies the screen mask.
	/// </summary>
	/// <param name="maskID">Mask I.</param>
	void DestroyScreenMask(int maskID){
		GameObject mask = _blockers[maskID];
		_blockers.Remove(maskID);
		// Removed from the map before Destroy, so the id can be used again.
		Destroy(mask);
	}

    /// <summary>
    /// Forgets every id and mask on a level load, so the next mask starts again at id 0.
    /// </summary>
    void OnLevelWasLoaded(int level) {
        _idStack.Clear();
        _blockers.Clear();
    }
}
