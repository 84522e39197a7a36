/*
 * Relays each received animation event to a serialized UnityEvent; subclasses can override the
 * handler and add behaviour after calling base.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL.BombPot
{
    public class AnimEventListener : MonoBehaviour, IAnimationEvent
    {
        [SerializeField]
        public UnityEvent<AnimationEvent> onAnimationEvent;

        public virtual void OnAnimationEvent(AnimationEvent animationEvent)
        {
            onAnimationEvent?.Invoke(animationEvent);
        }

    }
}
