/*
 * Shows the live state of a running MTT satellite: status and time through the parent panel, total
 * and per-rank prizes, blind level with a level-up timer, stack and buy-in figures, a memo and a
 * scroll of fixed rules. SetDisplay takes the static detail packet and the update packet and
 * redraws each section from them. SetSINO should run first, because BlindStack reads _si_no to
 * choose the blind layout. _type ties the timing together: SetDisplay moves it from none to start,
 * and FixedUpdate then tracks whether the blind clock is normal, before a break or inside one,
 * restarting the timer on each change. OnDisable returns it to none, which halts that work, while
 * a per-second signal refreshes the status text whenever the panel is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs;
using RALVEREL.tour;
using static RALVEREL.lcs_base;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;
using RALVEREL;
using Localization;

namespace RALVEREL
{
    public class SatelliteDetail_Detail_MTT_Play_Panel : MonoBehaviour
    {   
        /// <summary>
        /// Owner panel that fills the play-state label, image and time fields passed to it.
        /// </summary>
        [SerializeField] SatelliteDetailPanel _parent;
        
        [Header("Play State")]
        [SerializeField] UnityEngine.UI.Text _play_state_text;
        [SerializeField] UnityEngine.UI.Image _play_state_image;
        [SerializeField] UnityEngine.UI.Text _play_time_head_text;
        [SerializeField] UnityEngine.UI.Text _play_time_text;

        [Header("Total Prize")]
        [SerializeField] GGMultiCurrency3 _play_1st_prize_text;
        [SerializeField] GGMultiCurrency3 _play_next_prize_text;
        [SerializeField] UnityEngine.UI.Text _play_players_left_title_text;
        [SerializeField] UnityEngine.UI.Text _play_players_left_text;
        
        [Header("Stack")]
        [SerializeField] GameObject _stage_group_obj;
        [SerializeField] UnityEngine.UI.Text _current_blind_text;
        [SerializeField] UnityEngine.UI.Text _level_text;
        [SerializeField] TimeBank_LevelUp _timer;
        [SerializeField] UnityEngine.UI.Text _next_break_time_text;
        [SerializeField] UnityEngine.UI.Text _next_blind_text;
        [SerializeField] UnityEngine.UI.Text _small_stack_text;
        [SerializeField] UnityEngine.UI.Text _average_stack_text;
        [SerializeField] UnityEngine.UI.Text _lastest_stack_text;
        [SerializeField] UnityEngine.UI.Text _total_buyin_text;
        [SerializeField] UnityEngine.UI.Text _buyin_text;
        [SerializeField] UnityEngine.UI.Text _reentry_text;
        
        [Header("Play Detail Info")]
        [SerializeField] GameObject _memo_obj;
        [SerializeField] UnityEngine.UI.Text _memo_text;
        [SerializeField] SatelliteDetail_Detail_MTT_Play_Scroll _sub_info;
        [SerializeField] GGLayoutGroupChild _detail_obj;
        
        [SerializeField] GGMultiCurrency3 _multi_currency;
        
        /// <summary>
        /// Latest update packet, replaced on each SetDisplay and read again by FixedUpdate and
        /// OnTimerEnd between calls.
        /// </summary>
        P_MTT_Lobby_Detail_Update_Data _detailChangeInfo;
        P_MTT_Lobby_Detail_Data _detailInfo;
        /// <summary>
        /// Read only by BlindStack to choose between the single-blind and small/big blind layouts.
        /// </summary>
        _e_si_no _si_no;

        /// <summary>
        /// none means no SetDisplay since the last enable; FixedUpdate, OnTimerEnd and the timer
        /// start in BlindStack all do nothing in that state.
        /// </summary>
        _e_type _type = _e_type.none;

        void OnEnable()
        {
            Set_Signal_Manager(true);
        }


        void OnDisable()
        {
            // Stops FixedUpdate work until the next SetDisplay supplies packets again.
            _type = _e_type.none;
            Set_Signal_Manager(false);
        }
        
        /// <summary>
        /// Receives true from OnEnable and false from OnDisable, so the per-second handler follows
        /// the enabled state.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
        }
        void Awake()
        {
            // The timer reports the end of a level through this callback, letting OnTimerEnd
            // continue into the next level.
            _timer._callbackTimeEnd = new TimeBank_LevelUp.OnTimeEnd(OnTimerEnd);
        }

        public void SetSINO(_e_si_no si_no_)
        {
            _si_no = si_no_;
        }

        public void SetDisplay(P_MTT_Lobby_Detail_Update_Data detail_update_pk_, P_MTT_Lobby_Detail_Data detail_pk_ )
        {
            _detailChangeInfo = detail_update_pk_;
            _detailInfo = detail_pk_;

            // Setting start before BlindStack lets it start the timer on the first call. Start
            // also differs from every phase FixedUpdate computes, so the next tick restarts the
            // timer with the real phase.
            if (_type == _e_type.none)
                _type = _e_type.start;


            // The sections below all read the two packets assigned above, so those assignments
            // must come first.
            _parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
            TotalPrize();
            StateStepCheck();
            BlindStack();
            _sub_info.SetDisp(detail_pk_);
            
            // A registered player sees their own rank among entrants: rank 3 of 120 becomes a
            // green 3 with the ordinal suffix from GlobalFunction, followed by " / 120". Everyone
            // else sees remaining players out of entrants.
            if (LazySingleton<TournamentManager>.Instance.IsRegistTournament(_detailInfo.tour_no))
            {
                _play_players_left_title_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_my_rank");
                _play_players_left_text.text = string.Format("<color=#6DCA1B>{0}{1}</color> / {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.my_rank), GlobalFunction.GetRankOrdinalTailName(_detailChangeInfo.my_rank), GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt));
            }
            else
            {
                _play_players_left_title_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player_left");
                _play_players_left_text.text = string.Format("<color=#6DCA1B>{0}</color> / {1}", GlobalFunction.DisplayNumerical(_detailChangeInfo.remain_user_cnt), GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt));
            }

            if (null != _memo_obj)
            {
                // The memo block is shown only for a non-empty memo. Its text and position change
                // only when the memo differs from the displayed one.
                _memo_obj.SetActive(!string.IsNullOrEmpty(_detailInfo.memo));
                if (_memo_obj.activeSelf && _memo_text.text.CompareTo(_detailInfo.memo) != 0)
                {
                    _memo_text.text = _detailInfo.memo;
                    RectTransform rectTransform = _memo_text.GetComponent<RectTransform>();
                    // Moves the text down by 32 line heights and keeps x; a line height of 20, for
                    // example, gives y = -640.
                    rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, -(64 * _memo_text.font.lineHeight / 2));
                }
            }

            // Re-runs the detail layout sizing after the memo and sub-info content changed.
            StartCoroutine(_detail_obj?.VResize());
        }

        /// <summary>
        /// Hides the stage group when the tournament has no satellite group. Otherwise it activates
        /// the child named from the numeric group and stage, so group 2 and stage 1 give
        /// "2Stage1Act".
        /// </summary>
        public void StateStepCheck()
        {
            if (_detailInfo.satellite_group == tour._e_satellite_group.none)
            {
                _stage_group_obj.SetActive(false);
                return;
            }
            else
            {
                _stage_group_obj.SetActive(true);
            }
            
            _stage_group_obj.transform.Find($"{(int)_detailInfo.satellite_group}Stage{(int)_detailInfo.satellite_stage}Act").gameObject.SetActive(true);
        }

        public void TotalPrize()
        {
            // Multi-currency awards pass the prize list; other award types pass the award and
            // first-prize types instead. Both take the total amount from the update packet and the
            // name and same-for-all flag from the static packet.
            if (_detailInfo.award_ty == tour._e_award_type.pub_multiple_currency)
            {
                _multi_currency.SetMultiPrize(_detailInfo.multi_prize_list,
                    _detailChangeInfo.total_prize_amount,
                    _detailInfo.total_prize_name,
                    _detailInfo.total_prize_is_same_all);
            }
            else
            {
                _multi_currency.SetNormalCurrency(
                    _detailInfo.award_ty,
                    _detailInfo.first_prize_ty,
                    _detailChangeInfo.total_prize_amount,
                    _detailInfo.total_prize_name,
                    _detailInfo.total_prize_is_same_all);
            }
            
            P_Rank_Prize p_rank_prize;
            // 1등 상금
            if (_detailChangeInfo.top_3_prizes.TryGetAt(0, out p_rank_prize))
            {
                _play_1st_prize_text.SetNormalCurrency(p_rank_prize.ty,
                    GlobalTourManager.GetSatellitePrizeNewLine(p_rank_prize.ty, p_rank_prize.amount, p_rank_prize.name, false));
            }
            else
            {
                _play_1st_prize_text.Hide();
            }

            // 다음 등수 상금
            if (_detailChangeInfo.next_rank_prize is not null)
            {
                P_Rank_Prize p_rank_prize2 = _detailChangeInfo.next_rank_prize;
                _play_next_prize_text.SetNormalCurrency(p_rank_prize2.ty, 
                    GlobalTourManager.GetSatellitePrizeNewLine(p_rank_prize2.ty, p_rank_prize2.amount, p_rank_prize2.name, false));
            }
            else
            {
                _play_next_prize_text.Hide();
            }
        }

        public void BlindStack()
        {
            // SixPlusHo shows one blind value plus the ante, while every other game shows small
            // and big blind, such as "100 / 200", with the ante on the next line.
            if (ModuleGameType.ToGame(_si_no) == _e_game.SixPlusHo)
            {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            }
            else
            {
                _current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_bb), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
                _next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_bb), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
            }
            _level_text.text = $"{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_level")} {_detailChangeInfo.curr_level}";

            // The timer starts only after SetDisplay has run since the last enable and only for a
            // non-zero level-up time. During late-registration standby the current blind stop time
            // is passed, otherwise 0.
            if (_type != _e_type.none && _detailChangeInfo.blind_up_time != 0)
                _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0));

            _small_stack_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_smallest_stack")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.smallest)}";
            _average_stack_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_average_stack")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.avgerage)}";
            _lastest_stack_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_largest_stack")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.largest)}";
            // Total buy-ins adds first buy-ins and re-entries, so 80 and 25 show 105.
            _total_buyin_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_total_buyin")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins + _detailChangeInfo.re_entrys)}";
            _buyin_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_buyin2")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins)}";
            _reentry_text.text = $"<size=24px><color=#555B63>{LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_reentry2")}</color></size>\n{GlobalFunction.DisplayNumerical(_detailChangeInfo.re_entrys)}";
        }


        /// <summary>
        /// When a level ends and the next blinds differ from the current ones, the timer targets
        /// one more interval after blind_up_time; 1000 with an interval of 600 gives 1600. It
        /// restarts only while that moment is still ahead of the local clock and the panel is
        /// active.
        /// </summary>
        void OnTimerEnd()
        {
            if (_detailChangeInfo.curr_blind_sb != _detailChangeInfo.next_blind_sb || _detailChangeInfo.curr_blind_bb != _detailChangeInfo.next_blind_bb || _detailChangeInfo.curr_blind_ante != _detailChangeInfo.next_blind_ante )
            {
                long temp_curr_blind_time = _detailChangeInfo.blind_up_time + _detailChangeInfo.blind_interval;
                if (DateTime.Now < GlobalTimeManager.ToLocalTime(temp_curr_blind_time) && _type != _e_type.none)
                {
                    _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, temp_curr_blind_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0));
                }
            }
        }

        /// <summary>
        /// Runs only after SetDisplay; each tick picks the blind-clock phase and refreshes the
        /// break label.
        /// </summary>
        void FixedUpdate()
        {
            if (_type == _e_type.none)
                return;
            
            _e_type newType = _e_type.none;
            long temp_remain_time = 0;
            DateTime serverTime = DateTime.Now;
            long svTime = GlobalTimeManager.ToSVTime(serverTime);
            
            // The break branch applies only when breaks are enabled and the next break ends before
            // the next level-up but has not ended yet in server time. Any other case is the normal
            // phase.
            if (_detailInfo.break_time_yn && _detailChangeInfo.next_break_time_end < _detailChangeInfo.blind_up_time && _detailChangeInfo.next_break_time_end > svTime)
            {
                temp_remain_time = GlobalTimeManager.GetSVRemainSecs(serverTime, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));
                // A break that has not started yet gives not_in_break, and one already under way
                // gives in_break.
                if (_detailChangeInfo.next_break_time_start > svTime)
                {
                    temp_remain_time -= GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start), GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
                    newType = _e_type.not_in_break;
                }
                else
                {
                    temp_remain_time -= GlobalTimeManager.GetSVRemainSecs(serverTime, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
                    newType = _e_type.in_break;
                }
            }
            else
            {
                temp_remain_time = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));
                newType = _e_type.normal;
            }

            temp_remain_time = Math.Min(temp_remain_time, _detailChangeInfo.blind_interval);

            // The timer restarts only on a phase change, which includes the first tick after
            // SetDisplay, when _type is still start.
            if (newType != _type)
            {
                _type = newType;
                _timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, (_detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0));
            }

            // Break Time
            if (!_detailInfo.break_time_yn)
            { 
                _next_break_time_text.text = "";
            }
            else
            {
                if (_detailChangeInfo.break_time_in_yn)
                {
                    _next_break_time_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_break_progress");
                }
                else
                {
                    int break_remain_time = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start));
                    _next_break_time_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_next_break2"), GlobalTimeManager.GetTimeStringMinute(break_remain_time));
                }
            }
        }

        /// <summary>
        /// none is the initial value and is set again by OnDisable, start is set only by
        /// SetDisplay, and the other three only by FixedUpdate.
        /// </summary>
        public enum _e_type
        {
            none,
            start,
            normal,
            not_in_break,
            in_break
        }
    }
}
