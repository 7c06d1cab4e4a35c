/*
 * Builds a transparent button under a UI root, and calls the Action given to Create when it is
 * clicked. Activate(true) brings the button to the front and moves a chosen target above it, so
 * the target stays usable while the button catches touches on the content behind. The target's
 * parent and sibling index are saved first, and Activate(false) restores them, disables the button
 * and sends it back behind its siblings.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// when TouchBlockerButton is activated:
/// target will be moved to the top of TouchBlockerButton, from this, you can operate the target as usual.
/// </summary>
public class TouchBlockerButton : MonoBehaviour {

	Transform _target;
	Transform _targetParent;
	int _targetSibling;
	
	Button _button;
	bool _isActive;
	RectTransform _rectTrans;
	Transform _parent;
	/// <summary>
	/// Defaults to an empty action. The button built by Create calls the OnClick passed to Create,
	/// not this field.
	/// </summary>
	public Action OnButtonClick = () => {};

	// get transform of self
	RectTransform RectTrans{
		get{
			if(_rectTrans == null){
				_rectTrans = GetComponent<RectTransform>();
			}
			return _rectTrans;
		}
	}

	/// <summary>
	/// Caches the parent found on first use, so a later reparent of this object is not seen.
	/// </summary>
	Transform Parent{
		get{
			if(_parent == null){
				_parent = transform.parent;
			}
			return _parent;
		}
	}


	// get button of self
	Button Button{
		get{
			if(_button == null){
				_button = GetComponent<Button>();
			}
			return _button;
		}
	}

    public static TouchBlockerButton Create(TouchBlockerRootType rootType, Action OnClick)
    {
        Transform rootTrans = null;
        // Any other root type only asserts.
        if (rootType == TouchBlockerRootType.Dialog)
        {
            rootTrans = SceneHelper.DialogUIRoot;
        }
        else if (rootType == TouchBlockerRootType.Base)
        {
            rootTrans = SceneHelper.UIRoot;    
        }
        else
        {
            DebugUtils.Assert(false, "root type error");
        }
        
        // create dialog target
        GameObject touchObject = new GameObject("__TouchBlockerButton");
        Transform touchTrans = touchObject.transform;
        touchTrans.SetParent(rootTrans);
        touchTrans.localPosition = Vector3.zero;
        touchTrans.localScale = Vector3.one;

        // set rect
        RectTransform rectTrans = touchObject.AddComponent<RectTransform>();
        // get resolution
        float resolutionWidth = rootTrans.GetComponent<RectTransform>().sizeDelta.x;
        // Example: a root 1024 wide gives a rect of 1024 by 768. The height always follows the
        // width at a 4:3 ratio.
        float resolutionHeight = resolutionWidth * 3f / 4f;
        rectTrans.sizeDelta = new Vector2(resolutionWidth, resolutionHeight);

        
        // figure
        Image image = touchObject.AddComponent<Image>();
        // full transparent show the target
        image.color = new Color(0, 0, 0, 0);
        
        // button
        Button button = touchObject.AddComponent<Button>();
        button.onClick.AddListener(OnClick.Invoke);
        // Starts non-interactable and behind its siblings until Activate(true).
        button.interactable = false;

        rectTrans.SetAsFirstSibling();

        // The component added last is the one returned. Its Button property finds the Button added
        // above.
        return touchObject.AddComponent<TouchBlockerButton>();
    }
	
	public void Activate(bool activity, Transform target){
		// A call with the current state is ignored, so the saved parent and index are only
		// overwritten when turning on.
		if(_isActive == activity){
			return;
		}

		_isActive = activity;

		if(_isActive){
			_target = target;
			_targetParent = target.parent;
			_targetSibling = target.GetSiblingIndex();
			
			// The button goes to the front first. The target is then moved under the button's
			// parent and set last, so it ends up above the button.
			RectTrans.SetAsLastSibling();
			
			// change parent
			_target.SetParent(Parent);
			_target.SetAsLastSibling();
			
			// allow touch
			Button.interactable = true;
		}
		else{
			// The parent is restored before the index, because a sibling index only has meaning
			// under the original parent.
			_target.SetParent(_targetParent);
			_target.SetSiblingIndex(_targetSibling);	
			//reset touch
			Button.interactable = false;
			
			RectTrans.SetAsFirstSibling();
		}	
	}
}
