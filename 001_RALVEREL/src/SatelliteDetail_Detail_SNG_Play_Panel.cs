/*
 * Shows the live state of a running satellite sit-and-go: status, elapsed time, prizes, stage,
 * blinds, stacks, player or rank counts and a memo. SetDisplay takes the static detail packet and
 * a live update packet, stores both, and refreshes every section; _sub_info receives the static
 * packet. While enabled, a per-second signal refreshes the status and elapsed time. FixedUpdate
 * works out whether a break is ahead or under way, restarts the level-up timer when that phase
 * changes, and rewrites the next-break text. The _type field is shared state. It stays none until
 * the first SetDisplay and is reset by OnDisable, and every timer restart and the FixedUpdate work
 * depend on it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
    public class SatelliteDetail_Detail_SNG_Play_Panel : MonoBehaviour {
        /// <summary>
        /// The owning panel. Its SetDPTourState fills the status text, status image and time header
        /// on each SetDisplay and on every second signal.
        /// </summary>
        [SerializeField]    private SatelliteDetailPanel           _parent;
        [SerializeField]    private Text                           _play_state_text;
        [SerializeField]    private Image                           _play_state_image;
        [SerializeField]    private Text                           _play_time_head_text;
        [SerializeField]    private Text                           _play_time_text;
        [SerializeField]    private GGMultiCurrency3               _play_1st_prize_text;
        [SerializeField]    private GGMultiCurrency3               _play_next_prize_text;
        [SerializeField]    private Text                           _play_players_left_title_text;
        [SerializeField]    private Text                           _play_players_left_text;
        [SerializeField]    private GameObject                     _stage_group_obj;
        [SerializeField]    private Text                           _current_blind_text;
        [SerializeField]    private Text                           _level_text;
        /// <summary>
        /// The level-up countdown. Its end callback is wired in Awake, and it is restarted from
        /// BlindStack, OnTimerEnd and FixedUpdate.
        /// </summary>
        [SerializeField]    private TimeBank_LevelUp               _timer;
        [SerializeField]    private Text                           _next_break_time_text;
        [SerializeField]    private Text                           _next_blind_text;
        [SerializeField]    private Text                           _small_stack_text;
        [SerializeField]    private Text                           _average_stack_text;
        [SerializeField]    private Text                           _lastest_stack_text;
        [SerializeField]    private GameObject                     _memo_obj;
        [SerializeField]    private Text                           _memo_text;
        [SerializeField]    private GGLayoutGroupChild             _detail_obj;
        [SerializeField]    private GGMultiCurrency3               _multi_currency;
        [SerializeField]    private SatelliteDetail_Detail_SNG_Play_Scroll          _sub_info;

        /// <summary>
        /// Value none means no data, or the panel is disabled. Value start means data has arrived
        /// but no phase has been computed yet. The last three are the phases FixedUpdate derives
        /// from the break and blind times.
        /// </summary>
        public enum _e_type {
            none        = 0,
            start,
            normal,
            not_in_break,
            in_break
        }

        /// <summary>
        /// Holds the live counts, blinds, prizes and times. It is null until SetDisplay, and only
        /// SetDisplay replaces it.
        /// </summary>
        private lcs.P_MTT_Lobby_Detail_Update_Data  _detailChangeInfo           = null;
        private lcs.P_MTT_Lobby_Detail_Data         _detailInfo                 = null;
        /// <summary>
        /// Set through SetSINO. BlindStack uses it to choose between the ante-only and the
        /// small/big blind layout, so it should be set before SetDisplay.
        /// </summary>
        private _e_si_no                            _si_no;

        /// <summary>
        /// Gates FixedUpdate and the timer restarts. It changes from none to start on the first
        /// SetDisplay, then to a phase value in FixedUpdate.
        /// </summary>
        _e_type _type = _e_type.none;

        //------------------------------------------------------------------------------
        void OnEnable()  { Set_Signal_Manager(true); }
        //------------------------------------------------------------------------------
        void OnDisable() { _type = _e_type.none; Set_Signal_Manager(false); }
        //------------------------------------------------------------------------------
        private void Set_Signal_Manager(bool init_) {
            // The same handler is connected when enabled and disconnected when disabled, so
            // signals reach only an active panel.
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }
        //------------------------------------------------------------------------------
        public void OnSignalNoticeTimeChange(HSVariant vParam) {
            // Runs every second while enabled. It repeats the status refresh from SetDisplay and
            // updates the elapsed time.
            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
            DisplayTime();
        }
        //------------------------------------------------------------------------------
        void Awake() {
            // Wired once, before any enable, so a countdown started later always reports back to
            // OnTimerEnd.
            _timer._callbackTimeEnd = OnTimerEnd;
        }
        //------------------------------------------------------------------------------
        public void SetSINO(_e_si_no si_no_) {
            _si_no = si_no_;
        }
        //------------------------------------------------------------------------------
        public void SetDisplay(lcs.P_MTT_Lobby_Detail_Update_Data detail_update_pk_, lcs.P_MTT_Lobby_Detail_Data detail_pk_) {
            _detailChangeInfo = detail_update_pk_;
            _detailInfo = detail_pk_;

            // This must run before BlindStack so the first update can start the timer. A repeated
            // SetDisplay keeps the phase already computed.
            if(_type == _e_type.none) {
                _type = _e_type.start;
            }

            // The order matters because StateStepCheck, TotalPrize and BlindStack all read the two
            // packets just stored.
            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
            DisplayTime();

            TotalPrize();
            StateStepCheck();
            BlindStack();

            _sub_info.SetDisp(detail_pk_);

            // A registered user sees their rank over the joined count. Everyone else sees the
            // remaining players over the joined count.
            if (LazySingleton<TournamentManager>.Instance.IsRegistTournament(_detailInfo.tour_no, true) == true) {
                _play_players_left_title_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_my_rank");
                // With my_rank 3 and join_user_cnt 9, the text is 3 plus the suffix from
                // GetRankOrdinalTailName, then " / 9". The rank part is colored.
                _play_players_left_text.text = string.Format ("<color=#6DCA1B>{0}{1}</color> / {2}", GlobalFunction.DisplayNumerical (_detailChangeInfo.my_rank), GlobalFunction.GetRankOrdinalTailName (_detailChangeInfo.my_rank), GlobalFunction.DisplayNumerical (_detailChangeInfo.join_user_cnt));
            } else {
                _play_players_left_title_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_player_left");
                _play_players_left_text.text = string.Format ("<color=#6DCA1B>{0}</color> / {1}", GlobalFunction.DisplayNumerical (_detailChangeInfo.remain_user_cnt), GlobalFunction.DisplayNumerical (_detailChangeInfo.join_user_cnt));
            }




            // The memo object is shown only when the memo is non-empty.
            if (null != _memo_obj) {
                _memo_obj.SetActive (string.IsNullOrEmpty (_detailInfo.memo) == false);
                // Text and position change only when the memo differs, so repeated updates with
                // the same memo leave the layout alone.
                if ((_memo_obj.activeSelf == true) && (_memo_text.text.CompareTo (_detailInfo.memo) != 0)) {
                    _memo_text.text = _detailInfo.memo;

                    RectTransform rect = _memo_text.GetComponent<RectTransform> ();
                    // The y offset comes from the font line height. For example, a lineHeight of
                    // 20 gives -(64 * 20 / 2) = -640.
                    rect.anchoredPosition = new Vector2 (rect.anchoredPosition.x, -(64 * _memo_text.font.lineHeight / 2));
                }
            }

            // Restarts layout sizing after the text changes above.
            StartCoroutine(_detail_obj?.VResize());
        }
        //------------------------------------------------------------------------------
        public void StateStepCheck() {
            // A tournament without a satellite group hides the whole stage area and skips the
            // child lookup.
            if (_detailInfo.satellite_group == tour._e_satellite_group.none) {
                _stage_group_obj.SetActive(false);
                return;
            }
            _stage_group_obj.SetActive(true);

            // The child name is built from the integer values of group and stage. Group 2 and
            // stage 1 look up "2Stage1Act" and activate it.
            _stage_group_obj.transform.Find(string.Format("{0}Stage{1}Act",(int)_detailInfo.satellite_group, (int)_detailInfo.satellite_stage)).gameObject.SetActive(true);
        }
        //------------------------------------------------------------------------------
        public void TotalPrize () {
            // Multi-currency awards use the prize list. Any other award type goes through the
            // single-currency setter with the award and first-prize types.
            if (_detailInfo.award_ty == tour._e_award_type.pub_multiple_currency) {
                _multi_currency.SetMultiPrize(_detailInfo.multi_prize_list, _detailChangeInfo.total_prize_amount, _detailInfo.total_prize_name, _detailInfo.total_prize_is_same_all);
            } else {
                _multi_currency.SetNormalCurrency(_detailInfo.award_ty, _detailInfo.first_prize_ty, _detailChangeInfo.total_prize_amount, _detailInfo.total_prize_name, _detailInfo.total_prize_is_same_all);
            }

            // The first entry of top_3_prizes becomes the 1st-prize line. If the list has no entry
            // at index 0, that line is hidden.
            if (_detailChangeInfo.top_3_prizes.TryGetAt(0, out lcs_base.P_Rank_Prize firstPrize)) {
                _play_1st_prize_text.SetNormalCurrency(firstPrize.ty, GlobalTourManager.GetSatellitePrizeNewLine(firstPrize.ty, firstPrize.amount, firstPrize.name, false));
            } else {
                _play_1st_prize_text.Hide();
            }

            // The next-rank prize line is hidden whenever the update packet carries none.
            if (_detailChangeInfo.next_rank_prize != null) {
                var nextPrize = _detailChangeInfo.next_rank_prize;
                _play_next_prize_text.SetNormalCurrency(nextPrize.ty, GlobalTourManager.GetSatellitePrizeNewLine(nextPrize.ty, nextPrize.amount, nextPrize.name, false));
            } else {
                _play_next_prize_text.Hide();
            }
        }
        //------------------------------------------------------------------------------
        private void DisplayTime () {
            // Can run from the second signal before any data has arrived, so both packets are
            // checked.
            if ((null == _detailInfo) || (null == _detailChangeInfo)) {
                return;
            }

            // The elapsed time is written only during play. In any other state the previous text
            // stays.
            if (_detailChangeInfo.state != tour._e_state.play) {
                return;
            }

            _play_time_text.text = GlobalTimeManager.GetPassedString (_detailInfo.start_time, true);
        }
        //------------------------------------------------------------------------------
        public void BlindStack () {
            // For this game type, only the small blind and ante are shown. Every other game shows
            // small / big blind, then ante.
            if (ModuleGameType.ToGame (_si_no) == _e_game.SixPlusHo) {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}"
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb)
                    , Localization.LocalizationService.Instance.GetTextByKey("label_ante")
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));

                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}"
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb)
                    , Localization.LocalizationService.Instance.GetTextByKey("label_ante")
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            } else {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}"
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb)
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_bb)
                    , Localization.LocalizationService.Instance.GetTextByKey("label_ante")
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));

                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}"
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb)
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_bb)
                    , Localization.LocalizationService.Instance.GetTextByKey("label_ante")
                    , GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            }
            _level_text.text = $"{Localization.LocalizationService.Instance.GetTextByKey("label_level")} {_detailChangeInfo.curr_level}";

            // The timer starts only once data exists and a blind-up time has been given. A value
            // of 0 leaves the countdown untouched.
            if (_type != _e_type.none && _detailChangeInfo.blind_up_time != 0) {
                // The stop time is passed only while late registration is in standby. In every
                // other state 0 is passed.
                _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby) ? _detailChangeInfo.curr_blind_stop_time : 0);
            }

            // Each stack line puts a small grey label above the formatted amount.
            _small_stack_text.text = string.Format ("<size=24px><color=#555B63>{0}</color></size>\n{1}", Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_smallest_stack"), GlobalFunction.DisplayNumerical(_detailChangeInfo.smallest));
            _average_stack_text.text = string.Format ("<size=24px><color=#555B63>{0}</color></size>\n{1}", Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_average_stack"), GlobalFunction.DisplayNumerical(_detailChangeInfo.avgerage));
            _lastest_stack_text.text = string.Format ("<size=24px><color=#555B63>{0}</color></size>\n{1}", Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_largest_stack"), GlobalFunction.DisplayNumerical(_detailChangeInfo.largest));
        }
        //------------------------------------------------------------------------------
        private void OnTimerEnd () {
            // A new countdown is started only when the next level changes at least one of the
            // blinds or the ante.
            if (_detailChangeInfo.curr_blind_sb != _detailChangeInfo.next_blind_sb
                || _detailChangeInfo.curr_blind_bb != _detailChangeInfo.next_blind_bb
                || _detailChangeInfo.curr_blind_ante != _detailChangeInfo.next_blind_ante) {
                // The next level-up is the current one plus one interval. For example, 1000 + 300
                // gives 1300, and that is converted to local time below.
                var up_time = _detailChangeInfo.blind_up_time + _detailChangeInfo.blind_interval; //블라인드 logic에 따른 블라인드 업 시간
                // Restarts only if that time is still ahead of the local clock and the panel still
                // has data.
                if (DateTime.Now < GlobalTimeManager.ToLocalTime(up_time, true) && _type != _e_type.none) {
                    _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby) ? _detailChangeInfo.curr_blind_stop_time : 0);
                }
            }
        }
        //------------------------------------------------------------------------------
        void FixedUpdate () {
            // Does nothing until SetDisplay has run. This keeps the packet reads below from
            // running before the packets are set.
            if (_type == _e_type.none) return;
            _e_type check_type = _e_type.none;  //체크타입
            var remain_time = 0L;  //남은 시간

            var now = System.DateTime.Now;
            var serverTime = GlobalTimeManager.ToSVTime(now, false);

            // The break-aware branch runs when breaks are enabled, the next break ends before the
            // blind-up time, and that end is still ahead of server time. Otherwise the phase is
            // normal.
            if ((_detailInfo.break_time_yn != false)
                && (_detailChangeInfo.next_break_time_end < _detailChangeInfo.blind_up_time)
                && (_detailChangeInfo.next_break_time_end > serverTime)) {

                remain_time = GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time, true));

                // A break start that is still ahead means not_in_break. A start already passed
                // means in_break.
                if (_detailChangeInfo.next_break_time_start > serverTime) {
                    remain_time -= GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start, true), GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end, true));
                    check_type = _e_type.not_in_break;
                } else {
                    remain_time -= GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end, true));
                    check_type = _e_type.in_break;
                }

            } else {
                remain_time = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time, true));
                check_type = _e_type.normal;
            }

            remain_time = System.Math.Min(remain_time, _detailChangeInfo.blind_interval);

            // The timer restarts only on a phase change, not on every step. The first pass after
            // SetDisplay always restarts it, because start never equals a computed phase.
            if (check_type != _type) {
                _type = check_type;

                _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby) ? _detailChangeInfo.curr_blind_stop_time : 0);
            }

            // Tournaments without breaks clear the next-break text.
            if (_detailInfo.break_time_yn == false) {
                _next_break_time_text.text = "";
                return;
            }

            // During a break the text shows the progress label instead of a countdown.
            if (_detailChangeInfo.break_time_in_yn == true) {
                _next_break_time_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_break_progress");
                return;
            }

            // Seconds from now until the next break start, formatted into minutes for the
            // localized text.
            var nextBreakTime = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start, true));
            _next_break_time_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_next_break2"), GlobalTimeManager.GetTimeStringMinute(nextBreakTime, false));
        }
    }
}
