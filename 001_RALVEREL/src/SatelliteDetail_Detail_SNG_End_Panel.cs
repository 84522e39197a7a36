/*
 * Shows a running tournament's detail: state and elapsed time, total running time, entries, stage
 * stamp, current and next blinds with a level timer, next break and memo, plus the scrolling info
 * list. SetSINO should come before SetDisplay so the blinds use the right game format; SetDisplay
 * stores both packets and lifts _type out of none, which lets FixedUpdate run. FixedUpdate
 * classifies the blind phase and restarts the level timer on each phase change, and the timer's
 * end callback rearms it for the next level. A per-second signal refreshes state and elapsed time;
 * disabling resets _type, so FixedUpdate idles.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// 위성투어 상세 - 종료, <!Begine> , 컨텐츠 클래스 </!Begine>
    /// </summary>
    public class SatelliteDetail_Detail_SNG_End_Panel : MonoBehaviour
    {
        [SerializeField] private SatelliteDetailPanel       _parent                 = null;

        [SerializeField] private Text                       _play_state_text        = null;
        [SerializeField] private Image                      _play_state_image       = null;
        [SerializeField] private Text                       _play_time_head_text    = null;
        [SerializeField] private Text                       _play_time_text         = null;
        [SerializeField] private Text                       _play_total_runningtime_text = null;
        [SerializeField] private Text                       _play_entries_title_text = null;
        [SerializeField] private Text                       _play_entries_text       = null;

        [SerializeField] private GameObject                 _stage_group_obj         = null;

        [SerializeField] private Text                       _current_blind_text     = null;
        [SerializeField] private Text                       _level_text             = null;
        [SerializeField] private TimeBank_LevelUp           _timer                  = null;
        [SerializeField] private Text                       _next_break_time_text   = null;
        [SerializeField] private Text                       _next_blind_text        = null;

        [SerializeField] private GameObject                 _memo_obj                = null;
        [SerializeField] private Text                       _memo_text               = null;

        [SerializeField]     private GGLayoutGroupChild     _detail_obj             = null;
        [SerializeField]     private SatelliteDetail_Detail_SNG_End_Scroll _sub_info= null;

        P_MTT_Lobby_Detail_Update_Data                      _detailChangeInfo       = null;                                             // 추출: 변동정보
        P_MTT_Lobby_Detail_Data                             _detailInfo             = null;                                             // 추출: 상세정보
        /// <summary>
        /// Game type set through SetSINO; BlindStack uses it to choose the blind layout.
        /// </summary>
        private _e_si_no                                    _si_no;

        /// <summary>
        /// none means no data has been shown since enable; FixedUpdate skips all work in that
        /// state, and BlindStack and OnTimerEnd will not start the timer.
        /// </summary>
        private _e_type                                     _type                   = _e_type.none;

        /// <summary>
        /// start marks freshly shown data. FixedUpdate never computes start, so its first run after
        /// SetDisplay always counts as a phase change and restarts the timer. normal, not_in_break
        /// and in_break are the phases FixedUpdate computes.
        /// </summary>
        public enum _e_type
        {
            none,

            start,
            normal,
            not_in_break,
            in_break,
        }

        #region 시그널 관리

        void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        void OnDisable()
        {
            // The reset makes the next SetDisplay mark start again, and it stops FixedUpdate from
            // reading the stored packets while hidden.
            _type = _e_type.none;
            Set_Signal_Manager(false);
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
            // The elapsed time also ticks every second, alongside the state text.
            DisplayTime();
        }

        #endregion

        #region init
        private void Awake()
        {
            // Registers the callback the timer calls when its countdown ends.
            _timer._callbackTimeEnd = OnTimerEnd;
        }

        /// <summary>
        /// GameType 변경 처리
        /// </summary>
        public void SetSINO(_e_si_no si_no_)
        {
            _si_no = si_no_;
        }
        #endregion

        #region Display
        /// <summary>
        /// 상세 패널 표시
        /// </summary>
        public void SetDisplay(P_MTT_Lobby_Detail_Update_Data detail_update_pk_, P_MTT_Lobby_Detail_Data detail_pk_)
        {
            _detailChangeInfo = detail_update_pk_;
            _detailInfo = detail_pk_;

            // Only the first display after enable sets start; later refreshes keep the current
            // phase, so FixedUpdate restarts the timer only on real phase changes.
            if (_type == _e_type.none)
            {
                _type = _e_type.start;
            }

            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
            DisplayTime();

            StateStepCheck();
            BlindStack();

            _sub_info.SetDisp(detail_pk_);

            // The total running time is the span from start_time to end_time in the update packet,
            // formatted in hours.
            _play_total_runningtime_text.text = GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.start_time), GlobalTimeManager.ToLocalTime(_detailChangeInfo.end_time)));

            // Without re-entries only the total is shown. With re-entries the total is followed by
            // buy-ins and re-entries; for example, 40 buy-ins and 12 re-entries give "52(40/12)"
            // before number formatting.
            if(0 >= _detailInfo.re_entry_cnt)
            {
                _play_entries_title_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entries");
                _play_entries_text.text = GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins + _detailChangeInfo.re_entrys);
            }
            else
            {
                _play_entries_title_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entries_u_r");
                _play_entries_text.text = string.Format("{0}({1}/{2})", GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins + _detailChangeInfo.re_entrys), GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins), GlobalFunction.DisplayNumerical(_detailChangeInfo.re_entrys));
            }

            // 메모
            if (null != _memo_obj)
            {
                _memo_obj.SetActive(false == string.IsNullOrEmpty(_detailInfo.memo));
                // The memo text and its offset are rewritten only when the text has changed.
                if (_memo_obj.activeSelf && 0 != _memo_text.text.CompareTo(_detailInfo.memo))
                {
                    _memo_text.text = _detailInfo.memo;
                    RectTransform rect = _memo_text.GetComponent<RectTransform>();
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, -((64 * _memo_text.font.lineHeight) / 2));     // 64는 고정 사이즈값. 수정요청이 있다면 추가
                }
            }

            // Resizes the layout once all texts are in place.
            StartCoroutine(_detail_obj?.VResize());
        }

        /// <summary>
        /// 차수 구분 스템프 체크 및 표시
        /// </summary>
        public void StateStepCheck()
        {
            // Group 0 hides the stamp.
            if(0 == _detailInfo.satellite_group)
            {
                _stage_group_obj.SetActive(false);
                return;
            }

            _stage_group_obj.SetActive(true);
            // For example, group 1 and stage 2 look up the child "1Stage2Act".
            _stage_group_obj.transform.Find(((int)(byte)_detailInfo.satellite_group) + string.Format("Stage{0}Act",(int)(byte)_detailInfo.satellite_stage)).gameObject.SetActive(true);
        }

        /// <summary>
        /// 진행시간
        /// </summary>
        private void DisplayTime()
        {
            if (null == _detailInfo || null == _detailChangeInfo)
            {
                return;
            }

            // Elapsed time updates only in the play state; in any other state the text keeps
            // whatever it last showed.
            if (tour._e_state.play != _detailChangeInfo.state)
            {
                return;
            }

            // Counts from the detail packet's start_time, whereas the running total above uses the
            // update packet.
            _play_time_text.text = GlobalTimeManager.GetPassedString(_detailInfo.start_time);
        }

        /// <summary>
        /// Blind & Stack
        /// </summary>
        public void BlindStack()
        {
            // The six-plus game type shows only the small blind and the ante; every other type
            // shows small / big blind and the ante.
            if (_e_game.SixPlusHo == ModuleGameType.ToGame(_si_no))
            {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            }
            else
            {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_bb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_bb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            }

            _level_text.text = string.Format("{0} {1}", LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_level"), _detailChangeInfo.curr_level);

            // The timer starts only once data is shown and a blind-up time is set; its last
            // argument is the current blind stop time while lr_state is standby, and 0 otherwise.
            if (_type != _e_type.none && _detailChangeInfo.blind_up_time != 0)
            {
                _timer.PlayTimeBank_LevelUp(
                    _detailChangeInfo.blind_interval,
                    _detailChangeInfo.blind_up_time,
                    _detailChangeInfo.next_break_time_start,
                    _detailChangeInfo.next_break_time_end,
                    (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0));
            }
        }

        private void OnTimerEnd()
        {
            // Rearms the timer only if the next level actually changes a blind or the ante.
            if (_detailChangeInfo.curr_blind_sb != _detailChangeInfo.next_blind_sb || 
                _detailChangeInfo.curr_blind_bb != _detailChangeInfo.next_blind_bb || 
                _detailChangeInfo.curr_blind_ante != _detailChangeInfo.next_blind_ante)
            {
                // 다음 블라인드 업 시간 
                long nextBlindUpTime = _detailChangeInfo.blind_up_time + _detailChangeInfo.blind_interval;
                // For example, blind_up_time 1000 and blind_interval 600 give 1600; the timer
                // restarts only if that moment, converted to local time, is still ahead and the
                // panel still holds data.
                if(System.DateTime.Now < GlobalTimeManager.ToLocalTime(nextBlindUpTime) && _type != _e_type.none)
                {
                    _timer.PlayTimeBank_LevelUp(
                        _detailChangeInfo.blind_interval,
                        nextBlindUpTime,
                        _detailChangeInfo.next_break_time_start,
                        _detailChangeInfo.next_break_time_end,
                        (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0));
                }
            }
        }

        /// <summary>
        /// 상태 체크
        /// </summary>
        private void FixedUpdate()
        {
            if (_type == _e_type.none)
            {
                return;
            }

            // The phase for this step, compared with _type below to detect a change.
            var type = _e_type.none;

            long level_up_time = 0;
            var now = DateTime.Now;

            long timeCurSV = GlobalTimeManager.ToSVTime(now, false);
            // A break counts only when breaks are enabled, the next break ends before the next
            // blind-up, and that end is still in the future in server time.
            bool bNextBreakTime = _detailInfo.break_time_yn && _detailChangeInfo.next_break_time_end < _detailChangeInfo.blind_up_time && _detailChangeInfo.next_break_time_end > timeCurSV;

            if (bNextBreakTime)
            {
                level_up_time = GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));

                // A break that has not begun yet gives not_in_break, and one that has begun but
                // not ended gives in_break; with no such break the phase is normal.
                if (_detailChangeInfo.next_break_time_start > timeCurSV)
                {
                    level_up_time -= GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start), GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
                    type = _e_type.not_in_break;
                }
                else
                {
                    level_up_time -= GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
                    type = _e_type.in_break;
                }
            }
            else
            {
                level_up_time = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));
                type = _e_type.normal;
            }

            level_up_time = Math.Min(level_up_time, _detailChangeInfo.blind_interval);

            // Restarts the timer only when the phase changes, for example from normal to
            // not_in_break, not on every step.
            if (type != _type)
            {
                _type = type;
                _timer.PlayTimeBank_LevelUp(
                    _detailChangeInfo.blind_interval,
                    _detailChangeInfo.blind_up_time, 
                    _detailChangeInfo.next_break_time_start,
                    _detailChangeInfo.next_break_time_end, 
                    (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0) );
            }

            // With breaks disabled, the break text is cleared and the rest is skipped.
            if (false == _detailInfo.break_time_yn)
            {
                _next_break_time_text.text = "";
                return;
            }

            if (_detailChangeInfo.break_time_in_yn)
            {
                _next_break_time_text.text = "Break time in progress.";
            }
            else
            {
                // Seconds from now to the next break start, shown as minutes.
                int nexttime = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start));

                _next_break_time_text.text = string.Format("Next Break {0}", GlobalTimeManager.GetTimeStringMinute(nexttime, false));
            }
        }

        #endregion
    }
}
//  RALVEREL<End>
