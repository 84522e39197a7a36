/*
 * Counts down a stick-style slider and a text label from a remaining time within a total, measured
 * with Time.time since Play. FixedUpdate redraws until the remaining time drops below zero. At
 * that point the optional timeout callback runs and playback stops. Disabling the object also
 * stops playback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TimeSlider_Stick : MonoBehaviour
    {
        public delegate void OnTimeOut();

        [SerializeField] private Slider _slider;

        [SerializeField] private Text _time_text;

        private OnTimeOut _callback_timeout;

        private float _startTime;

        private float _remainTime;

        private float _total_secs;

        private bool _play = true;

        //======================================================================
        void Awake()
        {
            // When the slider's fill graphic is an MPImage, it is set to the Filled type.
            if (_slider.fillRect)
            {
                var img = _slider.fillRect.GetComponent<MPUIKIT.MPImage>();
                if (img != null)
                {
                    img.type = Image.Type.Filled;
                }
            }
        }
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
            // Redraws are skipped while no time has passed since Play. The call made from Play
            // always draws.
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

            // Fires only once the remaining time is fully spent, strictly below zero, and runs
            // once per Play because _play is cleared.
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
            // The used fraction includes time already spent before Play. For total 10, remain 6
            // and 1 s elapsed, that is (1 + 4) / 10 = 0.5, so the slider shows 0.5.
            float remain_percent = (lapseTime_ + (_total_secs - _remainTime)) / _total_secs;

            _slider.value = 1 - remain_percent;
        }

        private void UpdateLeftTimeText(float lapseTime_)
        {
            double timeD = _remainTime - lapseTime_;
            // Rounded to whole seconds, so 5.6 shows as 6.
            timeD = Math.Round(timeD);
            if (null != _time_text)
            {
                _time_text.text = timeD.ToString();
            }
        }
    }
}
