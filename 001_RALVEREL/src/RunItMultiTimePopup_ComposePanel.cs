/*
 * Gives the proposer a timed choice between skipping, running twice or running three times.
 * SetData stores the table key and starts a DOTween sequence that drains the slider over the
 * server's remaining seconds and calls OnClickSkip when it finishes. Each choice sends one propose
 * request, kills the sequence so the timeout cannot send a second request, and disables all three
 * buttons. OnDisable kills any running sequence and clears the table key.
 */
using DG.Tweening;
using MPUIKIT;
using UnityEngine;

namespace RALVEREL
{
    public class RunItMultiTimePopup_ComposePanel : MonoBehaviour
    {
        [SerializeField]
        private MPImage _time_slider;
        [SerializeField]
        private GGButtonEx _skip_button;
        [SerializeField]
        private GGButtonEx _twice_button;
        [SerializeField]
        private GGButtonEx _3times_button;

        private long _gc_key;
        private Sequence _sequence;

        /// <summary>
        /// Enables the buttons and adds the listeners once, since Unity calls Start once per
        /// component.
        /// </summary>
        void Start()
        {
            _skip_button.SetDisable(false);
            _twice_button.SetDisable(false);
            _3times_button.SetDisable(false);

            _skip_button.onClick.AddListener(OnClickSkip);
            _twice_button.onClick.AddListener(OnClickRunItTwice);
            _3times_button.onClick.AddListener(OnClickRunIt3Times);
        }

        public void SetData(long gc_key_, gcs_base._s_timer timer_)
        {
            _gc_key = gc_key_;

            // 남은 초
            int nRemainSecs = GlobalTimeManager.GetSVRemainSecsByTimer(timer_);

            _time_slider.fillAmount = 1.0f;
            // For example, with 10 seconds remaining the fill goes from 1 to 0 over 10 seconds.
            _sequence = DOTween.Sequence();
            _sequence.Append(_time_slider.DOFillAmount(0, nRemainSecs));
            // Running out of time has the same effect as pressing skip, which sends the none
            // choice.
            _sequence.onComplete = OnClickSkip;
        }

        void OnDisable()
        {
            if (null != _sequence)
            {
                // Killing with false does not fire onComplete, so disabling the panel does not
                // send a skip.
                _sequence.Kill(false);
                _sequence = null;
            }

            this._gc_key = 0;
        }

        public void OnClickRunItTwice()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            SocketManager.Instance.Sender.game_P_RIT_PROPOSE_REQ(this._gc_key, _e_rit.two_times);

            // Stopping the countdown here keeps its completion from sending a second propose
            // request.
            _sequence.Kill(false);
            _sequence = null;

            _skip_button.SetDisable(true);
            _twice_button.SetDisable(true);
            _3times_button.SetDisable(true);
        }

        public void OnClickRunIt3Times()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            SocketManager.Instance.Sender.game_P_RIT_PROPOSE_REQ(this._gc_key, _e_rit.three_times);

            _sequence.Kill(false);
            _sequence = null;

            _skip_button.SetDisable(true);
            _twice_button.SetDisable(true);
            _3times_button.SetDisable(true);
        }

        public void OnClickSkip()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            SocketManager.Instance.Sender.game_P_RIT_PROPOSE_REQ(this._gc_key, _e_rit.none);

            _sequence.Kill(false);
            _sequence = null;

            _skip_button.SetDisable(true);
            _twice_button.SetDisable(true);
            _3times_button.SetDisable(true);
        }
    }
}
