/*
 * Fills the detail body panel of the lobby tournament information view from one
 * P_MTT_Lobby_Detail_Data record. SetDisp is the only entry point. It stores the club number,
 * stops on null data or an inactive object, then branches on the tour type derived from si_no. MTT
 * games fill the full set of rows. When a target tour is passed, MTT games also fill its name, a
 * description and a button whose click sends an MTT state-start request. SNG games fill a subset
 * of rows and hide the rest. Text comes from the LocalizationService singleton, and amounts come
 * from GlobalFunction display helpers keyed by the stored club number.
 */
namespace RALVEREL
{
    using Localization;
    using UnityEngine;
    using UnityEngine.Events;
    using UnityEngine.UI;

    // -------------------------------------------------------------
    // Body
    // -------------------------------------------------------------
    public class Lobby_Mtt_Infomation_Detail_SubInfo_Body : UIMonoBehaviour
    {
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemTargetTour;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemDescription;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemStartTime;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemGameType;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemTableType;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemBuyIn;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemBounty;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemStartingChips;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemMinMax;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemLateRegistration;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemReentry;
        [SerializeField]
        private Lobby_Mtt_Infomation_Detail_Text_Item _itemBreak;

        [SerializeField]
        private Button _targetTourButton;
        [SerializeField]
        private Text _targetDescText;

        /// <summary>
        /// Club number passed to every cash and chip display call and read by the target-tour
        /// button handler when it is clicked; -1 until the first SetDisp.
        /// </summary>
        private int _club_no = -1;

        // ==================================================================
        // step.INTERFACE
        // ==================================================================
        public void SetDisp(int clubNo, lcs.P_MTT_Lobby_Detail_Data detailInfo, lcs_base._s_open_tour_base targetTour)
        {
            // Stored before the null check, so even a call with null data changes the club number
            // that a previously wired button handler will use.
            _club_no = clubNo;
            if (detailInfo == null)
            {
                return;
            }

            // A hidden panel is not refilled; its rows keep whatever an earlier call wrote until
            // SetDisp runs again while the object is active.
            if (gameObject.activeSelf == false)
            {
                return;
            }
            // Only MTT and SNG types are handled; any other tour type falls through the switch and
            // leaves every row unchanged.
            switch (ModuleGameType.ToTourType(detailInfo.si_no))
            {
                case _e_tour_type.mtt_game:
                    {
                        _itemStartTime.Show(GlobalTimeManager.GetTimeStringTournamentStart(detailInfo.start_time), string.Empty);
                        // A blank or whitespace-only memo hides the description row instead of
                        // showing an empty one.
                        if (string.IsNullOrWhiteSpace(detailInfo.memo))
                        {
                            _itemDescription.Hide();
                        }
                        else
                        {
                            _itemDescription.Show(detailInfo.memo, string.Empty);
                        }
                        // The game-type row is the only row here given a second argument other
                        // than string.Empty: the per-game colour from the dark theme's club game
                        // list.
                        _itemGameType.Show(ModuleGameType.ToGameString_Short(detailInfo.si_no), Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(detailInfo.si_no).COMMON_TEXT);
                        // The localized players-per-table pattern receives max_seat as {0}; for
                        // example, max_seat 9 puts 9 into the placeholder.
                        _itemTableType.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player_per_table"), detailInfo.max_seat),string.Empty);
                        // A buy-in of zero or less is shown as a freeroll, whatever the fee or
                        // bounty settings.
                        if (detailInfo.buyin <= 0)
                        {
                            _itemBuyIn.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll")), string.Empty);
                        }
                        else
                        {
                            // Without a bounty the row reads buy-in plus fee; for example, buyin
                            // 100 and fee 10 give "100 + 10" after DisplayCash formatting. Bounty
                            // games delegate to GetTourBuyinBounty, which also receives
                            // bounty_chip.
                            if (detailInfo.bounty_ty == tour._e_bounty.none)
                            {
                                _itemBuyIn.Show(string.Format("{0} + {1}", GlobalFunction.DisplayCash(_club_no, detailInfo.buyin), GlobalFunction.DisplayCash(_club_no, detailInfo.fee)), string.Empty);
                            }
                            else
                            {
                                _itemBuyIn.Show(GlobalFunction.GetTourBuyinBounty(_club_no, detailInfo.buyin, detailInfo.bounty_chip, detailInfo.fee), string.Empty);
                            }
                        }

                        // KO and PKO use separate message keys but the same argument: the bounty
                        // amount wrapped in a rich-text color tag so it stands out in the
                        // sentence. Any other bounty type hides the row.
                        switch(detailInfo.bounty_ty)
                        {
                            case tour._e_bounty.ko:
                                _itemBounty.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ko_info"),
                                                                "<color=\"#FFB637\">" + GlobalFunction.DisplayCash(_club_no, detailInfo.bounty_chip) + "</color>"), string.Empty);
                                break;
                            case tour._e_bounty.pko:
                                _itemBounty.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_pko_info"),
                                                                "<color=\"#FFB637\">" + GlobalFunction.DisplayCash(_club_no, detailInfo.bounty_chip) + "</color>"), string.Empty);
                                break;
                            case tour._e_bounty.none:
                            default:
                                _itemBounty.Hide();
                                break;
                        }
                        // Starting chips are the chip display of start_chip followed by a
                        // localized label, joined by one space.
                        _itemStartingChips.Show(string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, _club_no, detailInfo.start_chip), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips")), string.Empty);
                        // Player limits read "min ~ max"; for example, 10 and 200 give "10 ~ 200".
                        _itemMinMax.Show(string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(detailInfo.min_player), GlobalFunction.DisplayNumerical(detailInfo.max_player)), string.Empty);

                        // Zero minutes shows that late registration is not available; otherwise
                        // the minute count fills the description pattern.
                        if (detailInfo.lr_minute == 0)
                        {
                            _itemLateRegistration.Show(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available"), string.Empty);
                        }
                        else
                        {
                            _itemLateRegistration.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_lr_description"), detailInfo.lr_minute.ToString()), string.Empty);
                        }

                        // Re-entry has three cases. A count of 0 shows not available, 255 uses the
                        // unlimited text, and any other count is passed as {0} of the times text.
                        // Both non-zero cases show the starting chips and a cost of re_entry_cost
                        // plus bounty_chip; for example, 50 and 10 display as 60.
                        if(detailInfo.re_entry_cnt == 0)
                        {
                            _itemReentry.Show(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available"), string.Empty);
                        }
                        else if(255 == detailInfo.re_entry_cnt)
                        {
                            _itemReentry.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("info_reentry_unlimited"),
                                                                GlobalFunction.DisplayGameChip(true, _club_no, detailInfo.start_chip),
                                                                GlobalFunction.DisplayCash(_club_no, detailInfo.re_entry_cost + detailInfo.bounty_chip)), string.Empty);
                        }
                        else
                        {
                            _itemReentry.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("info_reentry_times"),
                                                                detailInfo.re_entry_cnt,
                                                                GlobalFunction.DisplayGameChip(true, _club_no, detailInfo.start_chip),
                                                                GlobalFunction.DisplayCash(_club_no, detailInfo.re_entry_cost + detailInfo.bounty_chip)), string.Empty);

                        }
                        // The break row shows either "not available" or a fixed localized break
                        // description; no break duration from the data is used.
                        _itemBreak.Show((!detailInfo.break_time_yn) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_option_not_available") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_break_description").ParceNewLine(), string.Empty);

                        // The target-tour name, description and button are only set when a target
                        // tour is given; otherwise they keep their previous content.
                        if (targetTour != null)
                        {
                            // A multi-day target tour gets its step appended, giving "Name -
                            // [step]". A single-day tour shows just the name, or an empty string
                            // when the name is null.
                            string tourName = (targetTour.multiday_step != tour._e_multiday_step.none) ? targetTour.name + " - [" + targetTour.multiday_step.ConvertString() + "]" : targetTour.name ?? string.Empty;
                            _itemTargetTour.Show(tourName, string.Empty);

                            if (detailInfo.multiday_step != tour._e_multiday_step.none)
                            {
                                // The placeholders are filled as follows: {0} is the day of this
                                // detail's multi-day step, {1} is the auto-payout type as its
                                // integer value, {2} is the blind level where the day ends, and
                                // {3} is the next day. For example, day 1 gives {3} = 2. The
                                // final-day keys are chosen from the target tour's step, and
                                // bounty games use separate keys.
                                int day = detailInfo.multiday_step.GetDay();
                                string desc = string.Empty;
                                int autoPayoutType = (int)detailInfo.auto_payout_ty;
                                if (detailInfo.bounty_ty == tour._e_bounty.none)
                                {
                                    desc = targetTour.multiday_step == tour._e_multiday_step.day_final ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_final") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info").ParceNewLine();
                                }
                                else
                                {
                                    desc = targetTour.multiday_step == tour._e_multiday_step.day_final ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_bounty_final") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_bounty").ParceNewLine();
                                }
                                _targetDescText.text = string.Format(desc, day, autoPayoutType, detailInfo.multiday_blind_end_level, day + 1);
                            }
                            else if (detailInfo.satellite_stage != tour._e_satellite_stage.none)
                            {
                                // Satellite stages get a fixed localized text; no data values are
                                // filled in.
                                _targetDescText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_sat_info").ParceNewLine();
                            }
                            
                            // SetDisp can run many times on the same panel. Clearing old listeners
                            // keeps one handler on the button, so a click sends one request for
                            // the latest target tour instead of one per earlier call.
                            _targetTourButton.onClick.RemoveAllListeners();
                            _targetTourButton.onClick.AddListener(() =>
                            {
                                // Public tours, and private ones already known to
                                // ModuleClub.PrivateGame, send the request with a
                                // ClubTourGameEntryData built from the target tour and false as
                                // the last flag. Other private tours send true and no entry data.
                                // Both calls read the entry number, role check and union from the
                                // singletons at click time and allocate a fresh sequential key per
                                // click.
                                if (targetTour.private_yn == false || ModuleClub.PrivateGame.Exist(targetTour.tour_no, 0))
                                {
                                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ(-1, targetTour.tour_no, LazySingleton<TournamentManager>.Instance.GetEntryNo(targetTour.tour_no), targetTour.si_no, ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)), LazySingleton<ClubManager>.Instance.get_club_union(_club_no), _club_no, FSMonoSingleton<DataManager>.Instance.alloc_sequential_key(), true, false, new ClubTourGameEntryData { TourNo = targetTour.tour_no, Name = targetTour.name, SiNo = targetTour.si_no, StartTime = targetTour.time_start });
                                }
                                else
                                {
                                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ(-1, targetTour.tour_no, LazySingleton<TournamentManager>.Instance.GetEntryNo(targetTour.tour_no), targetTour.si_no, ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)), LazySingleton<ClubManager>.Instance.get_club_union(_club_no), _club_no, FSMonoSingleton<DataManager>.Instance.alloc_sequential_key(), true, true, null);
                                }
                            });

                            // Rebuilds the target-tour row's layout at once, so its size matches
                            // the new name in this frame rather than after Unity's deferred layout
                            // pass.
                            LayoutRebuilder.ForceRebuildLayoutImmediate(_itemTargetTour.transform as RectTransform);
                        }
                        break;
                    }
                case _e_tour_type.sng_game:
                    {
                        // For SNG the start time, bounty, player range, late registration,
                        // re-entry and break rows are hidden. The target-tour parts are left
                        // untouched.
                        _itemStartTime.Hide();
                        if (string.IsNullOrWhiteSpace(detailInfo.memo))
                        {
                            _itemDescription.Hide();
                        }
                        else
                        {
                            _itemDescription.Show(detailInfo.memo, string.Empty);
                        }
                        _itemGameType.Show(ModuleGameType.ToGameString_Short(detailInfo.si_no), Theme.Color.DARK_THEME.CLUB_GAME_LIST.ToGameTypeColor(detailInfo.si_no).COMMON_TEXT);                        
                        // SNG table size uses the "max" pattern with max_seat instead of the MTT
                        // players-per-table wording.
                        _itemTableType.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_max"), detailInfo.max_seat), string.Empty);
                        if (detailInfo.buyin <= 0)
                        {
                            _itemBuyIn.Show(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_freeroll")), string.Empty);
                        }
                        else
                        {
                            // SNG buy-in always uses the buy-in plus fee form, even when bounty
                            // fields are set.
                            _itemBuyIn.Show(string.Format("{0} + {1}", GlobalFunction.DisplayCash(_club_no, detailInfo.buyin), GlobalFunction.DisplayCash(_club_no, detailInfo.fee)), string.Empty);
                        }
                        _itemBounty.Hide();
                        _itemStartingChips.Show(string.Format("{0} {1}", GlobalFunction.DisplayGameChip(true, _club_no, detailInfo.start_chip), LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_chips")), string.Empty);
                        _itemMinMax.Hide();
                        _itemLateRegistration.Hide();
                        _itemReentry.Hide();
                        _itemBreak.Hide();
                        break;
                    }
            }
        }
    }
}
