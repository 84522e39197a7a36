/*
 * Drives one table banner for tournament notices. Callers add or remove bit flags in NoticeType,
 * so several notices can be pending at once, and GetCurrentNoticeType picks one by a fixed
 * priority. Show fades out the old banner through Hide, then SetUI writes text or starts a
 * coroutine for the chosen type and fades the canvas group in. Timed notices clear their own flag
 * when they finish and call Show again, so the next pending notice appears. Clear, also run from
 * OnDisable, drops every flag and the stored blind values.
 */
using System;
using System.Collections;
using DG.Tweening;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TableNoticeController : MonoBehaviour 
    {
        /// <summary>
        /// Each value is a separate bit, so pending notices combine with | and are removed with
        /// &amp;= ~.
        /// </summary>
        [Flags]
        public enum MessageNoticeType
        {
            None = 0,
            BreakTime = 1 << 0,
            HandForHandStart = 1 << 1,
            HandForHandEnd = 1 << 2,
            StandByStop = 1 << 3,
            StandByStart = 1 << 4,
            StandByEnd = 1 << 5,
            BlindLevelUp = 1 << 6,
            MultiDayEnd = 1 << 7,
        };
        #region UI
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private Text _msgText;

        [SerializeField] private float _fadeDuration;
        [SerializeField] private Ease _fadeEase;
        [SerializeField] private float _showBlindLvUpDuration;
        #endregion

        private long _gcKey;
        private MessageNoticeType _noticeType;
        /// <summary>
        /// The type on screen now; Show compares against it to avoid restarting the same banner,
        /// and Hide resets it to None so the next Show redraws.
        /// </summary>
        private MessageNoticeType _currentNoticeType = MessageNoticeType.None;

        private _e_si_no _siNo;
        private int _clubNo;
        private long _bb;
        private long _sb;
        private long _ante;

        private int _currentLv;
        private int _endLv;

        private Coroutine _coroutine;
        private int _multiDay;

        private Tweener _fadeTween;

        /// <summary>
        /// The setter only skips equal values and redraws nothing, so every change of flags must be
        /// followed by Show.
        /// </summary>
        private MessageNoticeType NoticeType
        {
            get { return _noticeType; }
            set
            {
                if (_noticeType == value)
                {
                    return;
                }

                _noticeType = value;
            }
        }

        private void Show()
        {
            // If the winning pending type is already on screen, nothing happens; for example,
            // adding BlindLevelUp while BreakTime is shown leaves the break banner running.
            if (GetCurrentNoticeType() == _currentNoticeType)
            {
                return;
            }

            Hide();

            if (NoticeType == MessageNoticeType.None)
            {
                return;
            }

            // A fade-out started by Hide is still running, so the text update and fade-in wait for
            // it. Setting OnKill here replaces the callback Hide attached, and the fade-in starts
            // once the fade-out tween is killed.
            if (_fadeTween != null)
            {
                _fadeTween.OnKill(() =>
                {
                    SetUI();
                    _fadeTween = _canvasGroup.DOFade(1f, _fadeDuration)
                        .SetEase(_fadeEase);
                });
            }
            else
            {
                SetUI();
                _fadeTween = _canvasGroup.DOFade(1f, _fadeDuration)
                    .SetEase(_fadeEase);
            }
        }

        private void Hide()
        {
            // Stopping the coroutine first keeps a timed notice from writing text or calling Show
            // after it has been replaced.
            if (_coroutine != null)
            {
                StopCoroutine(_coroutine);
            }

            _coroutine = null;
            _currentNoticeType = MessageNoticeType.None;

            if (_fadeTween != null && _fadeTween.IsActive())
            {
                // The callback is removed before DOKill, so killing a tween does not run a
                // deferred SetUI and fade-in.
                _fadeTween.OnKill(null);
            }
            _canvasGroup.DOKill();
            _fadeTween = null;

            // When the banner is already invisible, _fadeTween stays null and Show fades in at
            // once.
            if (_canvasGroup.alpha > 0f)
            {
                _fadeTween = _canvasGroup.DOFade(0f, _fadeDuration)
                    .SetEase(_fadeEase)
                    .OnKill(() =>
                    {
                        _fadeTween = null;
                        _canvasGroup.alpha = 0f;
                    });
            }
        }

        public void Clear()
        {
            // The blind values are zeroed as well, so the next SetNoticeTypeBlindLvUp only records
            // values and raises no notice.
            NoticeType = MessageNoticeType.None;

            _siNo = _e_si_no.none;
            _clubNo = 0;
            _sb = 0;
            _bb = 0;
            _ante = 0;
            _endLv = 0;
            _multiDay = 0;
            _currentLv = 0;

            Hide();
        }

        private void OnDisable()
        {
            Clear();
        }

        /// <summary>
        /// Priority order: BreakTime, StandByStart, StandByStop, StandByEnd, HandForHandStart,
        /// BlindLevelUp, MultiDayEnd. For example, HandForHandStart | BlindLevelUp returns
        /// HandForHandStart. HandForHandEnd is never returned.
        /// </summary>
        private MessageNoticeType GetCurrentNoticeType()
        {
            var noticeType = MessageNoticeType.None;
            if ((NoticeType & MessageNoticeType.BreakTime) != 0)
            {
                noticeType = MessageNoticeType.BreakTime;
            }
            else if ((NoticeType & MessageNoticeType.StandByStart) != 0)
            {
                noticeType = MessageNoticeType.StandByStart;
            }
            else if ((NoticeType & MessageNoticeType.StandByStop) != 0)
            {
                noticeType = MessageNoticeType.StandByStop;
            }
            else if ((NoticeType & MessageNoticeType.StandByEnd) != 0)
            {
                noticeType = MessageNoticeType.StandByEnd;
            }
            else if ((NoticeType & MessageNoticeType.HandForHandStart) != 0)
            {
                noticeType = MessageNoticeType.HandForHandStart;
            }
            else if ((NoticeType & MessageNoticeType.BlindLevelUp) != 0)
            {
                noticeType = MessageNoticeType.BlindLevelUp;
            }
            else if ((NoticeType & MessageNoticeType.MultiDayEnd) != 0)
            {
                noticeType = MessageNoticeType.MultiDayEnd;
            }

            return noticeType;
        }

        /// <summary>
        /// Static notices set their text once, while timed ones start a coroutine kept in
        /// _coroutine so Hide can stop it.
        /// </summary>
        private void SetUI()
        {
            var noticeType = GetCurrentNoticeType();
            switch (noticeType)
            {
                case MessageNoticeType.BreakTime:
                {
                    _coroutine = StartCoroutine(UpdateUIBreakTime());
                    break;
                }
                case MessageNoticeType.HandForHandStart:
                {
                    _msgText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_hand_for_hand").ParceNewLine();
                    break;
                }
                case MessageNoticeType.StandByStop:
                {
                    _coroutine = StartCoroutine(UpdateUIStandBy());
                    break;
                }
                case MessageNoticeType.StandByStart:
                {
                    // StandByStart shows the remaining time once without counting down; an expired
                    // deadline switches to StandByEnd instead.
                    SetUIStandByTime(_standByTime);
                    break;
                }
                case MessageNoticeType.StandByEnd:
                {
                    _coroutine = StartCoroutine(UpdateUIStandByEnd());
                    break;
                }
                case MessageNoticeType.BlindLevelUp:
                {
                    _coroutine = StartCoroutine(UpdateUIBlindLvUp());
                    break;
                }
                case MessageNoticeType.MultiDayEnd:
                {
                    _msgText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_mtt_end").ParceNewLine(), _multiDay);
                    break;
                }
                case MessageNoticeType.None:
                case MessageNoticeType.HandForHandEnd:
                {
                    break;
                }
                default:
                    // Only a value outside the enum ends up here, because GetCurrentNoticeType
                    // returns single flags or None.
                    throw new ArgumentOutOfRangeException();
            }

            _currentNoticeType = noticeType;
        }

        public void SetNoticeTypeBlindLvUp(_e_si_no siNo, int clubNo, long sb, long bb, long ante, int multiDay, int endLv, int currentLv)
        {
            // A level-up notice needs a known non-zero previous big blind. For example, 0 to 200
            // only stores the values, while 200 to 400 raises the notice.
            var isBbUp = _bb < bb && _bb != 0;

            _siNo = siNo;
            _clubNo = clubNo;
            _sb = sb;
            _bb = bb;
            _ante = ante;
            _endLv = endLv;
            _multiDay = multiDay;
            _currentLv = currentLv;

            if (isBbUp)
            {
                // The timer argument is ignored for this type.
                SetNoticeType(MessageNoticeType.BlindLevelUp, DateTime.MinValue);
            }
        }

        public void SetMultiDayEnd(int day)
        {
            _multiDay = day;
            SetNoticeType(MessageNoticeType.MultiDayEnd, DateTime.MinValue);
        }

        public void SetHandForHandEnd()
        {
            // Any pending standby is turned into StandByEnd, which clears the other standby bits.
            // Otherwise the hand-for-hand and multi-day flags are dropped and the next pending
            // notice is shown.
            if ((NoticeType & (MessageNoticeType.StandByStop | MessageNoticeType.StandByStart | MessageNoticeType.StandByEnd)) != 0)
            {
                SetNoticeType(MessageNoticeType.StandByEnd, DateTime.MinValue);
            }
            else
            {
                NoticeType &= ~MessageNoticeType.MultiDayEnd;
                NoticeType &= ~MessageNoticeType.HandForHandStart;
                Show();
            }
        }

        public void SetNoticeType(MessageNoticeType noticeType, DateTime timer)
        {
            // Standby states exclude each other: the other standby bits are cleared before the new
            // one is added. For example, StandByStop pending plus StandByEnd leaves only
            // StandByEnd, and the timer becomes the standby deadline.
            if ((noticeType & (MessageNoticeType.StandByStop | MessageNoticeType.StandByStart | MessageNoticeType.StandByEnd)) != 0)
            {
                _standByTime = timer;

                var newNoticeType = NoticeType;
                newNoticeType &= ~MessageNoticeType.StandByEnd;
                newNoticeType &= ~MessageNoticeType.StandByStart;
                newNoticeType &= ~MessageNoticeType.StandByStop;
                newNoticeType |= noticeType;
                NoticeType = newNoticeType;
            }
            else if ((noticeType & MessageNoticeType.BreakTime) != 0)
            {
                // A MinValue break time makes UpdateUIBreakTime show the pre-break message instead
                // of a countdown.
                _breakTime = timer;
                NoticeType |= noticeType;
            }
            else if ((noticeType & MessageNoticeType.HandForHandEnd) != 0)
            {
                // HandForHandEnd is never stored as a flag; it only removes HandForHandStart.
                NoticeType &= ~MessageNoticeType.HandForHandStart;
            }
            else if ((noticeType & MessageNoticeType.HandForHandStart) != 0)
            {
                NoticeType |= noticeType;
            }
            else if ((noticeType & MessageNoticeType.BlindLevelUp) != 0)
            {
                NoticeType |= noticeType;
            }
            else if ((noticeType & MessageNoticeType.MultiDayEnd) != 0)
            {
                NoticeType |= noticeType;
            }

            Show();
        }

        private DateTime _standByTime = DateTime.MinValue;
        private DateTime _breakTime = DateTime.MinValue;

        private void SetUIStandByTime(DateTime time)
        {
            // Seconds are rounded up by adding 0.99 before truncating, so 4.2 seconds shows as 5.
            // A deadline at or before now ends the standby.
            var responseTime = time - DateTime.Now;
            if (responseTime.TotalSeconds <= 0)
            {
                SetNoticeType(MessageNoticeType.StandByEnd, DateTime.MinValue);
            }
            else
            {
                _msgText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_standby").ParceNewLine(), GlobalTimeManager.GetTimeStringHour((long)(responseTime.TotalSeconds + 0.99)));
            }
        }

        private IEnumerator UpdateUIStandBy()
        {
            // The text refreshes every 0.1 seconds until StandByStop is cleared or Hide stops the
            // coroutine.
            while ((NoticeType & MessageNoticeType.StandByStop) != 0)
            {
                SetUIStandByTime(_standByTime);
                yield return Yielders.WaitForSeconds(.1f);
            }
        }

        private IEnumerator UpdateUIStandByEnd()
        {
            // The deadline is cleared so the end of a break does not bring this standby back.
            _standByTime = DateTime.MinValue;

            _msgText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_standby_resume").ParceNewLine();

            yield return Yielders.WaitForSeconds(3f);

            NoticeType &= ~MessageNoticeType.StandByEnd;
            // _coroutine is cleared first so that Hide, called from Show, does not try to stop
            // this coroutine while it runs its last step.
            _coroutine = null;
            Show();
        }

        private IEnumerator UpdateUIBreakTime()
        {
            while ((NoticeType & MessageNoticeType.BreakTime) != 0)
            {
                if (_breakTime == DateTime.MinValue)
                {
                    _msgText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_pre_break");
                }
                else
                {
                    // Once the remaining seconds reach zero, the loop breaks into the cleanup
                    // below, just as it does when the BreakTime flag is removed.
                    var secs = GlobalTimeManager.ToRemainSecs(_breakTime);

                    if (secs <= 0)
                    {
                        break;
                    }
                    string strTime = GlobalTimeManager.GetTimeStringMinute_str(secs);

                    _msgText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_break").ParceNewLine(), strTime);
                }

                yield return Yielders.WaitForSeconds(0.1f);
            }

            _breakTime = DateTime.MinValue;

            NoticeType &= ~MessageNoticeType.BreakTime;
            // A standby that is still in the future is shown again after the break. An expired one
            // is dropped and the next pending notice is shown.
            if (_standByTime != DateTime.MinValue)
            {
                if (_standByTime > DateTime.Now)
                {
                    // Re-adding StandByStop keeps the stored deadline and calls Show, so the
                    // standby countdown resumes.
                    SetNoticeType(MessageNoticeType.StandByStop, _standByTime);
                }
                else
                {
                    _standByTime = DateTime.MinValue;
                    Show();
                }
            }
            else
            {
                Show();
            }
        }

        private IEnumerator UpdateUIBlindLvUp()
        {
            // Six-plus games show big blind and ante; other games show small blind, big blind and
            // ante. Each amount is formatted with the tour flag and club number.
            var str = ModuleGameType.IsSixPlusHo(_siNo) ?
                string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_up_sixplus").ParceNewLine(),
                    GlobalFunction.DisplayGameChip(ModuleGameType.IsTour(_siNo), _clubNo, _bb),
                    GlobalFunction.DisplayGameChip(ModuleGameType.IsTour(_siNo), _clubNo, _ante))
                : string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_up").ParceNewLine(),
                    GlobalFunction.DisplayGameChip(ModuleGameType.IsTour(_siNo), _clubNo, _sb),
                    GlobalFunction.DisplayGameChip(ModuleGameType.IsTour(_siNo), _clubNo, _bb),
                    GlobalFunction.DisplayGameChip(ModuleGameType.IsTour(_siNo), _clubNo, _ante));

            // The last-blind line is added only when an end level is set and reached. For example,
            // endLv 20 with currentLv 20 appends the message with _multiDay.
            if (_endLv == 0 || _endLv != _currentLv)
            {
                _msgText.text = str;
            }
            else
            {
                _msgText.text = str + "\n\n" + string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_last_blind_info").ParceNewLine(), _multiDay);
            }

            // The banner stays for the configured duration, then its flag is cleared and the next
            // pending notice is shown.
            yield return Yielders.WaitForSeconds(_showBlindLvUpDuration);

            NoticeType &= ~MessageNoticeType.BlindLevelUp;
            Show();
        }
    }
}
