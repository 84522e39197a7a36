/*
 * Drives the live play-info panel of a tournament detail view. It shows state, entries, blinds,
 * stacks, buy-in counts, prizes and the level and break countdowns.
 * SetDisp_Lobby_Mtt_Infomation_Detail_PlayInfo fills the texts, stores the detail and update data,
 * and starts the TimeBank_LevelUp timer. On each step, FixedUpdate classifies the moment as
 * normal, before a break or in a break, restarts the timer when that class changes, and refreshes
 * the break text. OnTimerEnd advances the shown level when the blinds are due to change. SetSINO
 * should run before the blind and prize methods, because they branch on the stored game and tour
 * type.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using static RALVEREL.lcs;
using Localization;
using Util;

namespace RALVEREL
{
    public class Lobby_Mtt_Infomation_Detail_PlayInfo : MonoBehaviour
    {
        #region RefAttributes
		[SerializeField]
        private Text _play_state_text;
        
        [SerializeField]
        private UnityEngine.UI.Image _play_state_image;
        
        [SerializeField]
        private Text _play_time_head_text;
        
        [SerializeField]
        private Text _play_time_text;
        
        [SerializeField]
        private Text _play_entrie_head_text;
        
        [SerializeField]
        private Text _play_entries_text;
        
        [SerializeField]
        private Text _blinds_cur_text;
        
        [SerializeField]
        private Text _blinds_next_text;
        
        [SerializeField]
        private GameObject _blinds_next_title_obj;
        
        [SerializeField]
        private Text _break_time_text;
        
        [SerializeField]
        private Text _stack_largest_text;
        
        [SerializeField]
        private Text _stack_average_text;
        
        [SerializeField]
        private Text _stack_smallest_text;
        
        [SerializeField]
        private Text _total_buyin_text;
        
        [SerializeField]
        private Text _buyin_text;
        
        [SerializeField]
        private Text _re_entry_text;
        
        [SerializeField]
        private Text _level_text;

		/// <summary>
		/// Level-up countdown; its end callback is wired to OnTimerEnd in Awake.
		/// </summary>
		[SerializeField]
		private TimeBank_LevelUp _timer;

		/// <summary>
		/// Three prize slots whose meaning depends on tour type; see UpdatePrizes.
		/// </summary>
		[SerializeField]
		GameObject _prize1Obj;
		[SerializeField]
		Text _prize1Text;
		[SerializeField]
		GameObject _prize2Obj;
		[SerializeField]
		Text _prize2Text;
		[SerializeField]
		GameObject _prize3Obj;
		[SerializeField]
		Text _prize3Text;
        #endregion RefAttributes

        #region FieldMembers
		/// <summary>
		/// none means no data has been set, and FixedUpdate then does nothing. start is set only on
		/// the first data set. Because the phase computed in FixedUpdate is never start, the first
		/// step after that always counts as a change and restarts the timer.
		/// </summary>
		public enum _e_type : int
        {
			none        = 0,
			start		= 1,
			normal      = 2,
			not_in_break= 3,
			in_break    = 4
		}

        private _e_type _type;
        /// <summary>
        /// The last detail and update data passed to SetDisp. FixedUpdate and OnTimerEnd read them,
        /// so they must be set before _type leaves none.
        /// </summary>
        private P_MTT_Lobby_Detail_Data _data;
        private P_MTT_Lobby_Detail_Update_Data _update_data;

		private _e_si_no _si_no;
		#endregion FieldMembers

		#region UnityMessageMethods
		private void Awake()
        {
			_timer._callbackTimeEnd = OnTimerEnd;
		}

		private void OnDisable()
        {
			// Returning to none stops FixedUpdate until SetDisp runs again, and that call
			// re-enters the start phase.
			_type = _e_type.none;
		}
		#endregion UnityMessageMethods

		#region MemberMethods
		public void SetSINO(_e_si_no si_no_)
        {
            _si_no = si_no_;
		}

        /// <summary>
        /// Reads _data in the MTT branch, so SetDisp must have run first. Tour types other than
        /// sit-and-go and MTT leave every slot unchanged.
        /// </summary>
        public void UpdatePrizes(int clubNo, P_MTT_Lobby_Detail_Data detailInfo, P_MTT_Lobby_Detail_Update_Data detailChangeInfo)
        {
            // Prize pool plus bounty pool; for example, 10000 + 2500 shows 12500 in slot 1. Only
            // the MTT branch uses it.
            long totalPrize = detailChangeInfo.total_prize_amount + detailChangeInfo.total_bounty_amount;

            switch (ModuleGameType.ToTourType(this._si_no))
            {
                case _e_tour_type.sng_game:
                    // For sit-and-go, each of the three slots is shown only when top_3_prizes has
                    // an entry at that index, and it shows that entry's cash amount.
                    if (detailChangeInfo.top_3_prizes.TryGetAt(0, out var myPrize1))
                    {
                        _prize1Obj.SetActive(true);
                        _prize1Text.text = GlobalFunction.DisplayCash(clubNo, myPrize1.amount);
                    }
                    else
                    {
                        _prize1Obj.SetActive(false);
                    }

                    if (detailChangeInfo.top_3_prizes.TryGetAt(1, out var myPrize2))
                    {
                        _prize2Obj.SetActive(true);
                        _prize2Text.text = GlobalFunction.DisplayCash(clubNo, myPrize2.amount);
                    }
                    else
                    {
                        _prize2Obj.SetActive(false);
                    }

                    if (detailChangeInfo.top_3_prizes.TryGetAt(2, out var myPrize3))
                    {
                        _prize3Obj.SetActive(true);
                        _prize3Text.text = GlobalFunction.DisplayCash(clubNo, myPrize3.amount);
                    }
                    else
                    {
                        _prize3Obj.SetActive(false);
                    }
                    break;

                case _e_tour_type.mtt_game:
                    _prize1Obj.SetActive(true);
                    var isNeedPrize23 = true;
                    
                    // On multiday days 1 to 4, slots 2 and 3 are hidden and only the total pool is
                    // visible. Their texts are still written below.
                    var days = _data.multiday_step.GetDay();

                    if (days is >= 1 and <= 4)
                    {
                        isNeedPrize23 = false;
                    }
                    _prize2Obj.SetActive(isNeedPrize23);
                    _prize3Obj.SetActive(isNeedPrize23);

                    _prize1Text.text = GlobalFunction.DisplayCash(clubNo, totalPrize);

                    // In the MTT branch, slot 2 takes the first top prize and slot 3 the next-rank
                    // prize.
                    if (detailChangeInfo.top_3_prizes.TryGetAt(0, out var prize))
                    {
                        if (prize.ty == _e_currency.auto_tour_register)
                        {
                            // The font is set to the final bold size and a single line spacing
                            // before measuring. This way the ellipsis cut fits the size the ticket
                            // name will be shown at.
                            _prize2Text.lineSpacing = 1.0f;
                            _prize2Text.fontSize = 34;
                            var ticketName = _prize2Text.GetTextWithEllipsis_NoBestFit_SingleLine(prize.name);

                            _prize2Text.lineSpacing = 0.8f;
                            // The localized "entry to" text wraps the ticket name, with the label
                            // in small grey and the name bold on the next line.
                            _prize2Text.text = "<color=#c1c4ca><size=22>" + string.Format(LocalizationService.Instance.GetTextByKey("label_entry_to"), $"</size></color>\n<b><size=34>{ticketName}") + "</size></b>";

                            // When the next-rank prize is also a tour entry, slot 3 gets the same
                            // label built from ticketName. Otherwise slot 3 shows
                            // next_rank_prize's cash amount.
                            if (detailChangeInfo.next_rank_prize.ty == _e_currency.auto_tour_register)
                            {
                                _prize3Text.lineSpacing = 0.8f;
                                _prize3Text.fontSize = 34;
                                _prize3Text.text = "<color=#c1c4ca><size=22>" + string.Format(LocalizationService.Instance.GetTextByKey("label_entry_to"), $"</size></color>\n<b><size=34>{ticketName}") + "</size></b>";
                            }
                            else
                            {
                                _prize3Text.text = GlobalFunction.DisplayCash(clubNo, detailChangeInfo.next_rank_prize.amount);
                            }
                        }
                        else
                        {
                            _prize2Text.text = GlobalFunction.DisplayCash(clubNo, prize.amount);

                            // Slot 3 is rewritten only when next_rank is above 1; otherwise it
                            // keeps its earlier text.
                            if (detailChangeInfo.next_rank > 1)
                            {
                                _prize3Text.text = GlobalFunction.DisplayCash(clubNo, detailChangeInfo.next_rank_prize.amount);
                            }
                        }
                    }
                    else
                    {
                        // With no top prize, slot 2 is emptied and slot 3 keeps whatever it held.
                        _prize2Text.text = string.Empty;
                    }

                    break;
            }
        }

        public void UpdateState(string stateString, string titleString, string rawColor1, string rawColor2)
        {
            this._play_state_text.text = stateString;

            // The two raw colors go to the UIGradient on the state image.
            this._play_state_image.GetComponent<UIGradient>().SetColor(rawColor1, rawColor2);

            this._play_time_head_text.text = titleString;
        }

        public void UpdateEntries(string titleString, string valueString)
        {
            this._play_entrie_head_text.text = titleString;
            this._play_entries_text.text = valueString;
        }

        public void UpdatePlayTimeText(int secs, string rawColor)
        {
            this._play_time_text.text = GlobalTimeManager.GetTimeStringHour(secs);
            this._play_time_text.color = GlobalFunction.GetColor(rawColor, "#000000FF");
        }

        /// <summary>
        /// Stops at the multiday final blind level. Otherwise, if the small blind, big blind or
        /// ante differs at the next level, the shown level becomes curr_level + 1. That happens
        /// only while the next blind-up moment is still ahead in local time, and the timer restarts
        /// toward it.
        /// </summary>
        private void OnTimerEnd()
        {
            if (_update_data.curr_level == _data.multiday_blind_end_level)
            {
                return;
            }

            if (_update_data.curr_blind_sb != _update_data.next_blind_sb ||
                _update_data.curr_blind_bb != _update_data.next_blind_bb ||
                _update_data.curr_blind_ante != _update_data.next_blind_ante)
            {
                // Next blind-up in server time; for example, blind_up_time 1000 plus
                // blind_interval 600 gives 1600.
                var blindUpTimeSvr = _update_data.blind_up_time + _update_data.blind_interval;
                if (DateTime.Now < GlobalTimeManager.ToLocalTime(blindUpTimeSvr))
                {
                    _level_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_mtt_info_level"), GlobalFunction.DisplayNumerical(_update_data.curr_level + 1));

                    // Skipped after OnDisable has reset the type to none.
                    if (_type != _e_type.none)
                    {
                        _timer.PlayTimeBank_LevelUp(_update_data.blind_interval,
                                                   blindUpTimeSvr,
                                                   _update_data.next_break_time_start,
                                                 _update_data.next_break_time_end,
                                                 _update_data.lr_state == tour._e_lr_state.standby ? _update_data.curr_blind_stop_time : 0);
                    }
                }
            }
        }

        public void SetDisp_Lobby_Mtt_Infomation_Detail_PlayInfo(int club_no_, P_MTT_Lobby_Detail_Data data_, P_MTT_Lobby_Detail_Update_Data update_data_)
        {
            // SixPlusHo fills label_btb_ante with the small blind and ante. Other games show "sb /
            // bb" and append " (ante)" only when the ante is not 0, as in "100 / 200 (25)".
            if (ModuleGameType.ToGame(_si_no) == _e_game.SixPlusHo)
            {
                _blinds_cur_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_btb_ante"), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.curr_blind_sb), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.curr_blind_ante));
                _blinds_next_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_btb_ante"), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.next_blind_sb), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.next_blind_ante));
            }
            else
            {
                _blinds_cur_text.text = string.Format("{0} / {1}{2}", GlobalFunction.DisplayGameChip(true, club_no_, update_data_.curr_blind_sb), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.curr_blind_bb), update_data_.curr_blind_ante == 0 ? "" : string.Format(" ({0})", GlobalFunction.DisplayGameChip(true, club_no_, update_data_.curr_blind_ante)));
                // On a multiday day whose final blind level is the current level, the next-blind
                // title is hidden and a final-blind label with the day replaces the next blinds.
                if (data_.multiday_step != tour._e_multiday_step.none &&
                    data_.multiday_blind_end_level == update_data_.curr_level)
                {
                    var day = data_.multiday_step.GetDay();
                    _blinds_next_title_obj.SetActive(false);
                    _blinds_next_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_final_blind"), day);
                }
                else
                {
                    _blinds_next_title_obj.SetActive(true);
                    _blinds_next_text.text = string.Format("{0} / {1}{2}", GlobalFunction.DisplayGameChip(true, club_no_, update_data_.next_blind_sb), GlobalFunction.DisplayGameChip(true, club_no_, update_data_.next_blind_bb), update_data_.next_blind_ante == 0 ? "" : string.Format(" ({0})", GlobalFunction.DisplayGameChip(true, club_no_, update_data_.next_blind_ante)));
                }
            }
            _stack_largest_text.text = GlobalFunction.DisplayGameChip(true, club_no_, update_data_.largest);
            _stack_average_text.text = GlobalFunction.DisplayGameChip(true, club_no_, update_data_.avgerage);
            _stack_smallest_text.text = GlobalFunction.DisplayGameChip(true, club_no_, update_data_.smallest);


            // Nonzero multiday day-1 counts take precedence. Re-entries are then day-1 entries
            // minus unique day-1 players; for example, 120 - 90 shows 30. Otherwise the total is
            // buyins + re_entrys.
            if (update_data_.multiday_day1_players != 0)
            {
                _total_buyin_text.text = GlobalFunction.DisplayNumerical(update_data_.multiday_day1_players);
                _buyin_text.text = GlobalFunction.DisplayNumerical(update_data_.multiday_day1_players_unique);
                _re_entry_text.text = GlobalFunction.DisplayNumerical(update_data_.multiday_day1_players - update_data_.multiday_day1_players_unique);
            }
            else
            {
                _total_buyin_text.text = GlobalFunction.DisplayNumerical(update_data_.buyins + update_data_.re_entrys);
                _buyin_text.text = GlobalFunction.DisplayNumerical(update_data_.buyins);
                _re_entry_text.text = GlobalFunction.DisplayNumerical(update_data_.re_entrys);
            }

            _level_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_mtt_info_level"), GlobalFunction.DisplayNumerical(update_data_.curr_level));




            // backup data
            if (_type == _e_type.none)
            {
                _type = _e_type.start;
            }
            _data = data_;
            _update_data = update_data_;

            if (_type != _e_type.none)
            {
                // The timer counts toward blind_up_time. In standby lr_state it also gets the
                // current blind stop time, and 0 otherwise.
                _timer.PlayTimeBank_LevelUp(_update_data.blind_interval,
                                                           _update_data.blind_up_time,
                                                           _update_data.next_break_time_start,
                                                         _update_data.next_break_time_end,
                                                         _update_data.lr_state == tour._e_lr_state.standby ? _update_data.curr_blind_stop_time : 0);
            }

        }


        private void FixedUpdate()
        {
            if (_type == _e_type.none)
            {
                return;
            }


            _e_type type = _e_type.none;
            long secs = 0;

            var now = DateTime.Now;
            var nowConvert = GlobalTimeManager.ToSVTime(now);
            // The phase is normal when the tournament has no breaks, when the next break ends at
            // or after the blind-up time, or when that break has already ended in server time.
            if (_data.break_time_yn == false || _update_data.next_break_time_end >= _update_data.blind_up_time || _update_data.next_break_time_end <= nowConvert)
            {
                secs = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_update_data.blind_up_time));
                type = _e_type.normal;
            }
            else
            {
                // Remaining seconds to blind-up, minus break time. Before the break the whole
                // break length is subtracted, and inside it only the rest of the break. For
                // example, 900 s to blind-up with a 300 s break ahead leaves 600.
                secs = GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_update_data.blind_up_time));
                if (_update_data.next_break_time_start > nowConvert)
                {
                    secs -= GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_update_data.next_break_time_start), GlobalTimeManager.ToLocalTime(_update_data.next_break_time_end));
                    type = _e_type.not_in_break;
                }
                else
                {
                    secs -= GlobalTimeManager.GetSVRemainSecs(now, GlobalTimeManager.ToLocalTime(_update_data.next_break_time_end));
                    type = _e_type.in_break;
                }
            }

            secs = Math.Min(secs, _update_data.blind_interval);

            // The timer restarts only on a phase change, such as normal to not_in_break, and not
            // on every step.
            if (type != _type)
            {
                _type = type;

                _timer.PlayTimeBank_LevelUp(_update_data.blind_interval,
                                           _update_data.blind_up_time,
                                           _update_data.next_break_time_start,
                                         _update_data.next_break_time_end,
                                         _update_data.lr_state == tour._e_lr_state.standby ? _update_data.curr_blind_stop_time : 0);
            }


            // Without breaks, the break text is cleared and nothing else is shown.
            if (_data.break_time_yn == false)
            {
                _break_time_text.text = "";
                return;
            }

            // The server's in-break flag, not the local phase, chooses the in-progress label.
            if (_update_data.break_time_in_yn)
            {
                _break_time_text.text = LocalizationService.Instance.GetTextByKey("label_break_progress");
                return;
            }

            // Otherwise it counts down to the next break start and shows the result in minutes.
            int remainSecsSvr = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_update_data.next_break_time_start));
            _break_time_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_mtt_info_next_break"), GlobalTimeManager.GetTimeStringMinute(remainSecsSvr));
        }
		#endregion MemberMethods
	}
}
