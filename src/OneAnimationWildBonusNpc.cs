/*
 * A WildBonusNPC that plays one Animator state, named by AnimationName, after the base show tween
 * ends; the Animator is found in children once and cached.
 */
using UnityEngine;

public class OneAnimationWildBonusNpc : WildBonusNPC
{
    public string AnimationName;
    private Animator _animator;
    private Animator Animator
    {
        get
        {
            if (_animator == null)
            {
                _animator = GetComponentInChildren<Animator>();
                DebugUtils.Assert(_animator != null, "should have animator");
            }
            return _animator;
        }
    }

    protected override void PlayCurrentAnimation()
    {
        Animator.Play(AnimationName);
    }
}
