/*
 * Plays a win animation: each Play method fires the shared Eff trigger plus one variant trigger on
 * the attached Animator, and the context-menu attributes let them be fired from the Inspector.
 */
using UnityEngine;
using RALVEREL;

public class WinEffect : UIMonoBehaviour
{
    private int _animTriggerEff;
    private int _animTriggerNormal;
    private int _animTriggerHigh;
    private int _animTriggerLow;
    private int _animTriggerScoop;

    private Animator _animator;
    /// <summary>
    /// Looks up the Animator and hashes the trigger names on first access. The trigger fields are
    /// valid only after this runs; each call site reads the property before its argument, so the
    /// hashes are ready in time.
    /// </summary>
    private Animator Animator
    {
        get
        {
            if (_animator == null)
            {
                _animator = GetComponent<Animator>();
                _animTriggerEff = Animator.StringToHash("Eff");
                _animTriggerNormal = Animator.StringToHash("Normal");
                _animTriggerHigh = Animator.StringToHash("High");
                _animTriggerLow = Animator.StringToHash("Low");
                _animTriggerScoop = Animator.StringToHash("Scoop");
            }

            return _animator;
        }
    }


    [ContextMenu("PlayNormal")]
    public void PlayNormal()
    {
        Animator.SetTrigger(_animTriggerEff);
        Animator.SetTrigger(_animTriggerNormal);
    }

    [ContextMenu("PlayLow")]
    public void PlayLow()
    {
        Animator.SetTrigger(_animTriggerEff);
        Animator.SetTrigger(_animTriggerLow);
    }

    [ContextMenu("PlayHigh")]
    public void PlayHigh()
    {
        Animator.SetTrigger(_animTriggerEff);
        Animator.SetTrigger(_animTriggerHigh);
    }

    [ContextMenu("PlayScoop")]
    public void PlayScoop()
    {
        Animator.SetTrigger(_animTriggerEff);
        Animator.SetTrigger(_animTriggerScoop);
    }
}
