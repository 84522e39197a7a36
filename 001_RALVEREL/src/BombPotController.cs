/*
 * Plays the bomb pot animation for the table index given to Play, and from Awake on listens to the
 * animation's events. When an event carries the string "Enter", it plays the BombPot sound for
 * that index. ClearStageEnd stops the animation.
 */
using RALVEREL.BombPot;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class BombPotController : GameControllerBase, BombPot.IAnimationEvent
    {
        [SerializeField] private BombPotAnim _bombPotAnim;
        
        /// <summary>
        /// Stays -1 until Play runs, and OnAnimationEvent plays no sound while it does.
        /// </summary>
        private int _gcIndex = -1;

        private void Awake()
        {
            _bombPotAnim.onAnimationEvent.AddListener(OnAnimationEvent);
        }

        public void Play(int gcIndex)
        {
            _gcIndex = gcIndex;
            _bombPotAnim.Play();
        }

        public override void Clear()
        {
        }

        public override void Refresh(bool forDisplay = false)
        {
        }

        public override void ClearAllAni()
        {
        }

        public override void ClearStageEnd()
        {
            _bombPotAnim.Stop();
        }

        public void OnAnimationEvent(AnimationEvent animationEvent)
        {
            if (string.Equals(animationEvent.stringParameter, "Enter") && _gcIndex != -1)
            {
                LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.BombPot, _gcIndex);
            }
        }
    }
}
