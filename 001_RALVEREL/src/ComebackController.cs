/*
 * Shows a countdown toward _timeEnd as a shrinking fill gauge and a minutes text, both refreshed
 * every FixedUpdate. InitData sets the total span, the end time and whether the text is shown, and
 * tournaments always hide the text.
 */
using UnityEngine;
using UnityEngine.UI;
using MPUIKIT;

namespace RALVEREL
{
    public class ComebackController : MonoBehaviour
    {
        [SerializeField]
        private GameObject _goTimeString = null;
        [SerializeField]
        private Text _textTime = null;
        [SerializeField]
        private MPImage _sliderTime = null;

        private int _totalSecs = 0;
        private System.DateTime _timeEnd;

        private NHPLOInputController _inputController = null;

        public void SetInputController(NHPLOInputController controller_)
        {
            _inputController = controller_;
        }

        public void InitData(bool isTour_, int totalSecs_, System.DateTime timeEnd_, bool showTimeString_ = true)
        {
            _totalSecs = totalSecs_;
            _timeEnd = timeEnd_;

            if (null != _goTimeString)
            {
                // 토너먼트는 remain 표시가 핸드의 남은시간이 아님. 정확하지 않음
                _goTimeString.SetActive(isTour_ ? false : showTimeString_);
            }
        }

        private void UpdateGauge()
        {
            if (null != _sliderTime)
            {
                System.DateTime now = System.DateTime.Now;
                // _timeEnd is compared with local DateTime.Now, and once that time has passed the
                // gauge is empty.
                if (now >= _timeEnd)
                {
                    _sliderTime.fillAmount = 0.0f;
                    return;
                }

                System.TimeSpan remain = _timeEnd - now;
                double remainSecs = remain.TotalSeconds;
                // Clamping keeps the fill at most 1 when more time remains than the total span.
                remainSecs = (remainSecs > _totalSecs) ? _totalSecs : remainSecs;

                float amountSec = (float)(_totalSecs - remainSecs) / _totalSecs;
                // Fill is the remaining share. With 30 s total and 12 s left, (30 - 12) / 30 = 0.6
                // has elapsed, leaving a fill of 0.4.
                _sliderTime.fillAmount = 1 - amountSec;
            }
        }

        private void UpdateLeftTimeText()
        {
            _textTime.text = GlobalTimeManager.GetTimeStringMinute(GlobalTimeManager.ToRemainSecs(_timeEnd), true);
        }

        private void FixedUpdate()
        {
            UpdateGauge();
            UpdateLeftTimeText();
        }
    }
}
