/*
 * Runs the same countdown as the Slider-based version, but drives an MPImage's fill amount instead
 * of a Slider value. It has no Awake setup. Playback starts with Play and ends when the remaining
 * time passes zero or the object is disabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TimeSlider_Stick_MpImage : MonoBehaviour
    {
        public delegate void OnTimeOut();

        [SerializeField] private MPUIKIT.MPImage _slider;

        [SerializeField] private Text _time_text;

        private OnTimeOut _callback_timeout;

        private float _startTime;

        private float _remainTime;

        private float _total_secs;

        private bool _play = true;

        //======================================================================
        public void Play(float total_secs_, float remainTime_, OnTimeOut callback_timeout_ = null)
        {
            _play = true;
            _callback_timeout = callback_timeout_;
            gameObject.SetActive(true);
            _startTime = Time.time;
            _total_secs = total_secs_;
            _remainTime = remainTime_;
            DpTimer(true);
        }

        private void OnDisable()
        {
            _play = false;
        }

        private void DpTimer(bool init_)
        {
            float lapseTime = Time.time - _startTime;
            // The call made from Play always draws, even with no elapsed time.
            if (!init_ && lapseTime == 0f)
            {
                return;
            }

            double gab_sec = _remainTime - lapseTime;

            UpdateGauge(lapseTime);

            if (null != _time_text)
            {
                UpdateLeftTimeText(lapseTime);
            }

            // Once time runs out, the callback runs and _play is cleared, so FixedUpdate stops
            // redrawing.
            if (gab_sec < 0.0)
            {
                if (null != _callback_timeout)
                {
                    _callback_timeout();
                }

                _play = false;
            }
        }

        private void FixedUpdate()
        {
            if (!_play) return;

            DpTimer(false);
        }

        private void UpdateGauge(float lapseTime_)
        {
            if (null == _slider)
            {
                return;
            }
            
            // For total 20, remain 20 and 5 s elapsed, the used fraction is (5 + 0) / 20 = 0.25,
            // so the fill is 0.75.
            float remain_percent = (lapseTime_ + (_total_secs - _remainTime)) / _total_secs;

            _slider.fillAmount = 1 - remain_percent;
        }

        private void UpdateLeftTimeText(float lapseTime_)
        {
            double timeD = _remainTime - lapseTime_;
            // Math.Round uses banker's rounding by default, so 2.5 shows as 2.
            timeD = Math.Round(timeD);
            if (null != _time_text)
            {
                _time_text.text = timeD.ToString();
            }
        }
    }
}
