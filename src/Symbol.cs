using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One symbol on a reel: its image shows the sprite "[spec name]_[symbol name]", and it spans
/// the rows its reel spec gives that name.
/// </summary>
public class Symbol : MonoBehaviour
{
    string _name;
    ReelSpec _parentReelSpec;
    Transform _trans;
    Image _image;
    Animator _animator;

    public ReelSpec ParentReelSpec
    {
        set { _parentReelSpec = value; }
    }

    public string Name
    {
        get { return _name; }
        set
        {
            _name = value;
            Image.sprite = Game.Instance.AssetManager.LoadSprite(_parentReelSpec.SpecName + "_" + value);
        }
    }

    /// <summary>
    /// The row of the symbol's bottom, 0 being the lowest visible row.
    /// </summary>
    public int RowPos { get; set; }

    public int RowSpan
    {
        get { return _parentReelSpec.SymbolRowSpan(_name); }
    }

    public Transform Trans
    {
        get
        {
            if (_trans == null)
            {
                _trans = transform;
            }
            return _trans;
        }
    }

    Image Image
    {
        get
        {
            if (_image == null)
            {
                _image = GetComponentInChildren<Image>();
            }
            return _image;
        }
    }

    Animator Animator
    {
        get
        {
            if (_animator == null)
            {
                _animator = GetComponentInChildren<Animator>();
            }
            return _animator;
        }
    }

    /// <summary>
    /// Plays the animation of the symbol's name.
    /// </summary>
    public void ShowAnimation()
    {
        Animator.Play(_name);
    }

    /// <summary>
    /// Back to the symbol's plain look: normal size, idle animation.
    /// </summary>
    public void ResetEffect()
    {
        Trans.localScale = Vector3.one;
        Animator.Play("Idle");
    }

    public void TurnBig(float scale)
    {
        Trans.localScale = Vector3.one * scale;
    }
}
