
/*
 * Plays the animation by reactivating its own GameObject and stops it by deactivating it; an
 * animation event whose string parameter is "Hide" stops it.
 */
namespace RALVEREL.BombPot
{
    public class BombPotAnim : AnimEventListener
    {
        /// <summary>
        /// Deactivating an already active object first makes SetActive(true) run its enable logic
        /// again.
        /// </summary>
        public void Play()
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
            this.gameObject.SetActive(true);
        }

        public void Stop()
        {
            if (this.gameObject.activeSelf)
            {
                this.gameObject.SetActive(false);
            }
        }
        public override void OnAnimationEvent(UnityEngine.AnimationEvent animationEvent)
        {
            base.OnAnimationEvent(animationEvent);

            if (string.Equals(animationEvent.stringParameter, "Hide"))
            {
                Stop();
            }
        }
    }
}
