/*
 * Shows the countdown to the next blind level-up as a radial gauge, a rotating edge marker and
 * minute text. PlayTimeBank_LevelUp stores the server times and the interval and turns the timer
 * on. FixedUpdate then redraws every physics step until the local clock passes the blind-up time;
 * at that point the timer turns off and _callbackTimeEnd is invoked. A positive stop time
 * overrides the countdown with a fixed value.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TimeBank_LevelUp : MonoBehaviour
    {
        [SerializeField] private Image _imageRadialSlider;

        [SerializeField] private Text _textLeftTime;

        [SerializeField] private RectTransform _rtEdgeTimer;

        private bool _use_yn;
        private int _blind_interval; // 블라인드 업 간격 (초)
        private Int64 _blind_up_time; // 블라인드 업 일시
        private Int64 _next_break_time_start; // 다음 브레이크 시작일시
        private Int64 _next_break_time_end; // 다음 브레이크 종료일시
        private Int64 _stop_time;

        //======================================================================
        public void PlayTimeBank_LevelUp(int blind_interval_, Int64 blind_up_time_, Int64 next_break_time_start_, Int64 next_break_time_end_, Int64 stop_time)
        {
            _use_yn = true;
            _blind_interval = blind_interval_;
            _blind_up_time = blind_up_time_;
            _next_break_time_start = next_break_time_start_;
            _next_break_time_end = next_break_time_end_;
            _stop_time = stop_time;

            DpTimer();
        }

        /// <summary>
        /// Picks the moment the countdown runs to, moving the blind-up time to account for a break.
        /// With no break scheduled the target is simply the blind-up time.
        /// </summary>
        private Int64 GetBreakTimeForLevelup()
        {
            if (_next_break_time_start == 0 || _next_break_time_end == 0)
            {
                return _blind_up_time;
            }

            var now = GlobalTimeManager.ToSVTime(DateTime.Now, true);
            if (_next_break_time_end < _blind_up_time)
            {
                if (_next_break_time_start <= now)
                {
                    // During a break that ends before blind up, e.g. blind up 1000, break end 900,
                    // now 850: the target is 950. Once the break is over the target is blind up.
                    return _blind_up_time - Math.Max(0, _next_break_time_end - now);
                }
                // Before a break that ends ahead of blind up, the break's length is subtracted.
                // For blind up 1000 and a break from 800 to 900, the target is 900.
                return _blind_up_time - (_next_break_time_end - _next_break_time_start);
            }
            else if (_next_break_time_start < _blind_up_time)
            {
                // Here the break starts before blind up but ends after it. Once the break has
                // started the target is now, so nothing remains; before that, the target is the
                // break start.
                if (_next_break_time_start <= now)
                {
                    return now;
                }
                return _next_break_time_start;
            }

            // A break starting at or after blind up leaves the target unchanged.
            return _blind_up_time;
        }

        private int get_remain_secs()
        {
            // A positive stop time is returned directly as the remaining seconds.
            if (_stop_time > 0)
            {
                return (int)_stop_time;
            }
            if (_blind_up_time == 0)
            {
                return 0;
            }
            var breakTime = GetBreakTimeForLevelup();

            int remain_sec = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(breakTime, true));
            // Capped at one interval, so the gauge fill never goes above 1.
            return Math.Min(remain_sec, _blind_interval);
        }

        private void DpTimer()
        {
            int sec = get_remain_secs();
            UpdateGauge(sec);
            RotateEdgeBall();
            UpdateLeftTimeText(sec);

            // The end test uses the raw blind-up time, not the break-adjusted target.
            if (DateTime.Now > GlobalTimeManager.ToLocalTime(_blind_up_time, true))
            {
                _use_yn = false;
                if (_callbackTimeEnd != null)
                {
                    _callbackTimeEnd();
                }
            }
        }

        private void FixedUpdate()
        {
            if (!_use_yn) return;

            DpTimer();
        }

        private void RotateEdgeBall()
        {
            // NaN comes from 0 divided by 0, when both the interval and the remaining seconds are
            // 0. The marker then keeps its last angle.
            if (Single.IsNaN(_imageRadialSlider.fillAmount))
            {
                return;
            }
            // A full gauge turns the marker 360 degrees, and a half-full gauge turns it 180.
            float angle = _imageRadialSlider.fillAmount * 360.0f;
            if (null != _rtEdgeTimer)
            {
                _rtEdgeTimer.eulerAngles = new Vector3(0, 0, angle);
            }
        }

        private void UpdateGauge(int secs_)
        {
            // Float division: 30 seconds left of a 60-second interval gives a fill of 0.5.
            var percent = (float)secs_ / _blind_interval;

            _imageRadialSlider.fillAmount = percent;
        }

        private void UpdateLeftTimeText(int secs_)
        {
            if (_textLeftTime != null)
            {
                _textLeftTime.text = GlobalTimeManager.GetTimeStringMinute(secs_, false);
            }
        }

        public delegate void OnTimeEnd();

        /// <summary>
        /// Invoked by DpTimer once the blind-up time has passed. FixedUpdate then stops calling
        /// DpTimer because _use_yn is false.
        /// </summary>
        public OnTimeEnd _callbackTimeEnd;
    }
}
