/*
 * Shows a notice popup whose text depends on a set of flag bits for break time, hand-for-hand and
 * standby countdown states. ShowPopup reads the key, notice type and target time from the popup
 * parameters and passes them to SetNoticeType, which merges the new flag into the stored mask. The
 * NoticeType setter calls SetUI only when the mask actually changes. SetUI picks one state by
 * fixed priority and either draws text once, starts a one-second Invoke loop, runs a three-second
 * coroutine, or closes the popup when no state is left. The countdowns clear their own flag when
 * time runs out, and that re-enters SetUI through the setter.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// MTT 핸드포핸드 팝업
    /// </summary>
    public class MessageNoticeHandForHandPopup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private PopupOpenAnimator _openAnimator;
        [SerializeField]
        private Transform _contentTrans;

        [SerializeField]
        private Text _msgText;

        /// <summary>
        /// Each value is a separate bit, so a break notice and a standby state can be held at the
        /// same time.
        /// </summary>
        [Flags]
        public enum MessageNoticeType
        {
            None = 0,

            /// <summary>
            /// 브레이크 타임
            /// </summary>
            BreakTime = 1,

            /// <summary>
            /// 핸드포핸드 시작
            /// </summary>
            HandForHandStart = 2,

            /// <summary>
            /// 핸드포핸드 종료
            /// </summary>
            HandForHandEnd = 4,

            /// <summary>
            /// 스탠바이 카운트시작
            /// </summary>
            StandByStop = 8,

            /// <summary>
            /// 스탠바이 카운트중지
            /// </summary>
            StandByStart = 16,

            /// <summary>
            /// 스탠바이 카운트종료
            /// </summary>
            StandByEnd = 32,
        }

        public MessageNoticeHandForHandPopup() : base(PopupController.PopupType.MessageNotice_HandForHand) { }

        /// <summary>
        /// Filled from the "gcKey" parameter in ShowPopup and returned as this popup's key.
        /// </summary>
        private long _gcKey;

        public override long onGetGCKey()
        {
            return _gcKey;
        }

        private MessageNoticeType _noticeType;
        private MessageNoticeType NoticeType
        {
            get => _noticeType;
            set
            {
                // Setting the same mask again neither redraws nor restarts timers; a repeated
                // BreakTime notice still updates _breakTime, and the running loop reads the new
                // value on its next tick.
                if (_noticeType == value) return;

                _noticeType = value;
                Debug.Log($"NoticeMessage :{NoticeType}");

                SetUI();
            }
        }

        /// <summary>
        /// DateTime.MinValue marks "no time set"; SetBreakTimeUI shows the pre-break text while
        /// _breakTime holds it.
        /// </summary>
        private DateTime _standByTime = DateTime.MinValue;
        private DateTime _breakTime = DateTime.MinValue;
        private void Start()
        {
            PageController pageCont = GameUIManager.Instance.GetPageUI();
            // In portrait layout the bottom edge is lowered by the multi-tab height unless the
            // lobby layout is active; in landscape the content is scaled to 80% instead.
            if (pageCont != null && App.IsHorizontal() == false)
            {
                var display_info = DataManager.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                if (display_info != null)
                {
                    var rectTransform = transform.GetComponent<RectTransform>();
                    if (rectTransform == null) return;
                    // Left, Bottom, Right, Top(-) 순서
                    rectTransform.SetOffsets(0, pageCont.ISLobbyLayoutActive() ? 0 : -display_info._multi_tab_height, 0, 0);

                }
            }
            if (App.IsHorizontal() == true)
            {
                _contentTrans.localScale = 0.8f * Vector3.one;
            }


        }

        public override bool ShowPopup()
        {
            _gcKey = _vParam.GetLong("gcKey");
            MessageNoticeType noticeType = (MessageNoticeType)_vParam.GetInt("noticeType");
            // This is an unboxing cast, so the parameter must hold a DateTime.
            DateTime targetTime = (DateTime)_vParam.GetObject("targetTime");
            // Runs before base.ShowPopup, so SetUI may already have shown the animator and text by
            // then.
            SetNoticeType(noticeType, targetTime);

            return base.ShowPopup();
        }

        public void SetNoticeType(MessageNoticeType noticeType, DateTime timer)
        {
            // A standby notice replaces every standby bit and keeps the rest; for example
            // BreakTime|StandByStop plus StandByEnd becomes BreakTime|StandByEnd, and SetUI then
            // shows StandByEnd ahead of BreakTime.
            if ((noticeType & (MessageNoticeType.StandByStop | MessageNoticeType.StandByStart | MessageNoticeType.StandByEnd)) != 0)
            {
                _standByTime = timer;

                var mask = NoticeType;
                mask &= ~MessageNoticeType.StandByStart;
                mask &= ~MessageNoticeType.StandByStop;
                mask &= ~MessageNoticeType.StandByEnd;

                mask |= noticeType;
                NoticeType = mask;
            }
            else if ((noticeType & MessageNoticeType.BreakTime) != 0)
            {
                // The branches are exclusive, so a value carrying both a standby bit and BreakTime
                // only takes the standby branch and leaves _breakTime untouched.
                _breakTime = timer;
                NoticeType |= noticeType;
            }
            else if ((noticeType & MessageNoticeType.HandForHandEnd) != 0)
            {
                // HandForHandEnd is never stored; it only clears the start bit. A None value
                // matches no branch and changes nothing.
                NoticeType &= ~MessageNoticeType.HandForHandStart;
            }
            else if ((noticeType & MessageNoticeType.HandForHandStart) != 0)
            {
                NoticeType |= noticeType;
            }
        }

        private void SetUI()
        {
            if (NoticeType != MessageNoticeType.None)
            {
                _openAnimator.Show();
            }

            // Stops any pending one-second tick before a state is chosen, so switching states
            // never leaves two countdown loops running. It does not stop a running coroutine.
            CancelInvoke();

            if ((NoticeType & MessageNoticeType.StandByStart) != 0)
            {
                SetStandByUI();
            }
            else if ((NoticeType & MessageNoticeType.StandByStop) != 0)
            {
                UpdateStandByTime();
            }
            else if ((NoticeType & MessageNoticeType.StandByEnd) != 0)
            {
                StartCoroutine(SetStandByEnd());
            }
            else if ((NoticeType & MessageNoticeType.BreakTime) != 0)
            {
                UpdateBreakTime();
            }
            else if ((NoticeType & MessageNoticeType.HandForHandStart) != 0)
            {
                SetHandForHandUI();
            }
            else
            {
                // Reached when the mask is empty, for example after the last break or standby flag
                // has been cleared.
                ClosePopup();
            }
        }

        /// <summary>
        /// v2314 일단 핸드포핸드 안내문구만 작업
        /// </summary>
        private void SetHandForHandUI()
        {
            _msgText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_hand_for_hand").ParceNewLine();
        }

        private void SetStandByUI()
        {
            var diff = _standByTime - DateTime.Now;

            // Once the target time has passed, the state switches to StandByEnd. Through the
            // setter this starts the resume coroutine.
            if (diff.TotalSeconds <= 0)
            {
                _standByTime = DateTime.MinValue;
                SetNoticeType(MessageNoticeType.StandByEnd, _standByTime);
            }
            else
            {
                // The remaining time is shown as hours, minutes and seconds; for example 90
                // seconds left shows 00:01:30.
                _msgText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_standby").ParceNewLine(), diff.ToString($"hh\\:mm\\:ss"));
            }
        }

        private void UpdateStandByTime()
        {
            SetStandByUI();
            // After SetStandByUI switches to StandByEnd, this check fails and the one-second loop
            // ends.
            if ((NoticeType & MessageNoticeType.StandByStop) != 0)
            {
                Invoke(nameof(UpdateStandByTime), 1);
            }
        }

        private IEnumerator SetStandByEnd()
        {
            _msgText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_standby_resume").ParceNewLine();

            yield return Yielders.WaitForSeconds(3);

            // Clearing the flag re-runs SetUI, which shows whatever state remains or closes the
            // popup.
            NoticeType &= ~MessageNoticeType.StandByEnd;
            _standByTime = DateTime.MinValue;
        }

        private void UpdateBreakTime()
        {
            SetBreakTimeUI();
            if ((NoticeType & MessageNoticeType.BreakTime) != 0)
            {
                Invoke(nameof(UpdateBreakTime), 1);
            }
            else
            {
                // When the break has ended, SetUI is called again to draw the remaining state.
                SetUI();
            }
        }

        private void SetBreakTimeUI()
        {
            if (_breakTime == DateTime.MinValue)
            {
                // No target time is known yet, so a fixed pre-break message is shown without a
                // countdown.
                _msgText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_pre_break");
                return;
            }

            var diff_sec = GlobalTimeManager.ToRemainSecs(_breakTime);
            var breakTime_str = GlobalTimeManager.GetTimeStringMinute_str(diff_sec);

            // The break ends only once the remaining seconds are zero or less and at least 900 ms
            // have passed since the target, so the final count stays on screen briefly before the
            // flag is cleared.
            if (0 >= diff_sec && DateTime.Now >= _breakTime.AddMilliseconds(900))
            {
                _breakTime = DateTime.MinValue;
                NoticeType &= ~MessageNoticeType.BreakTime;
                return;
            }

            _msgText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_break").ParceNewLine(), breakTime_str);
        }
    }
}
