using UnityEngine;

namespace RALVEREL.BombPot
{
    /// <summary>
    /// This is a separate type from RALVEREL.Splash.IAnimationEvent despite the identical method.
    /// </summary>
    public interface IAnimationEvent
    {
        void OnAnimationEvent(AnimationEvent animationEvent);
    }
}
