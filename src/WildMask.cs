/*
 * One mask cell on a wild reel, and Init must run first: it finds the mask SpriteRenderer, creates
 * the light object and hides both. Play marks the mask as playing, creates an optional particle,
 * and shows the mask and light after the delay. 0.1 seconds later it clears the flag, destroys the
 * particle and reports to its WildReel. Example: Play(0.2f) shows the mask at 0.2 s and completes
 * at 0.3 s.
 */
using UnityEngine;

public class WildMask : MonoBehaviour
{
    public GameObject LightPrefab;
    public string ParticleName;
    public Vector3 LightScale = Vector3.one;
    GameObject _particle;
    WildReel _reel;
    SpriteRenderer _mask;
    GameObject _lightAnimation;
    bool _isPlaying;

    bool NoParticle
    {
        // An empty or null ParticleName means Play creates no particle.
        get { return ParticleName == "" || ParticleName == null; }
    }

    public bool IsPlaying
    {
        get { return _isPlaying; }
    }

    public void Reset()
    {
        _mask.gameObject.SetActive(false);
        _lightAnimation.SetActive(false);
    }

    public void PlayImmediately()
    {
        Play(0.0f);
    }

    public void Play(float interval)
    {
        _isPlaying = true;
        CreateParticle();
        if (interval > 0.0f)
        {
            // Invoke finds methods by their names, so ShowMaskAndLight and OnCompleted must keep
            // those names.
            Invoke("ShowMaskAndLight", interval);
        } else
        {
            ShowMaskAndLight();
        }
    }

    public void Init(WildReel reel)
    {
        _reel = reel;
        _mask = GetComponentInChildren<SpriteRenderer>();
        CreateLightAnimation();
        DebugUtils.Assert(_mask != null, "mask is null!");
        Reset();
    }

    void CreateLightAnimation()
    {
        // The light becomes a child at the mask's origin, scaled by LightScale and drawn on the
        // "Rect" sorting layer.
        _lightAnimation = Instantiate(LightPrefab) as GameObject;
		_lightAnimation.transform.SetParent(transform);
		_lightAnimation.transform.localPosition = Vector3.zero;
		_lightAnimation.transform.localScale = LightScale;
        RenderSortLayerModifier modifier = _lightAnimation.AddComponent<RenderSortLayerModifier>();
        modifier.SortingLayer = "Rect";
        modifier.Set();
    }

    void CreateParticle()
    {
        if (NoParticle)
        {
            return;
        }
        _particle = ParticleHelper.CreateParticleObject(ParticleName, transform, "Rect");
        if (_particle.GetComponentInChildren<ParticleSystem>() == null)
        {
            _particle = null;
        }
    }

    void ShowMaskAndLight()
    {
        _lightAnimation.SetActive(true);
        _mask.gameObject.SetActive(true);
        Invoke("OnCompleted", 0.1f);
    }

    void OnCompleted()
    {
        _isPlaying = false;
        if (_particle != null)
        {
            Destroy(_particle);
            _particle = null;
        }
        
        _reel.OnShowOneMaskCompleted();
    }
}
