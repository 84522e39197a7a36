/*
 * Wires two buttons that open the tournament prize popup on the currently active game table with
 * reward notices built in code. Each handler resolves the active table from the page UI and gets
 * its TableInfo. It then builds a list of knockout user entries and passes a filled
 * P_TGM_Reward_NOTI to PopupManager. The top button sends rank 1, no bounty, club-chip currency
 * and 1234 knockout entries. The rank button sends rank 13, PKO bounty with a bounty prize,
 * auto-tour-register currency with the success flag set, and 30 entries. Nothing happens until
 * Start has added the listeners.
 */
using System.Collections.Generic;
using RALVEREL;
using tour = RALVEREL.tour;
using static RALVEREL.gcs;
using static RALVEREL.gcs_tco;
using static RALVEREL.gcs_base;

using UnityEngine;
using UnityEngine.UI;

public class PopupTest : MonoBehaviour
{
    [SerializeField]
    private Button _topButton;
    [SerializeField]
    private Button _rankButton;
    /// <summary>
    /// An index of -1 means no table is active; TryGetGameTable checks for that value.
    /// </summary>
    private static int GetActiveGcIndex()
    {
        return GameUIManager.Instance.GetPageUI().ActivatedGCIndex;
    }

    /// <summary>
    /// Returns false with a null table when no index is active or the page has no table at that
    /// index, so callers can simply return.
    /// </summary>
    private static bool TryGetGameTable(out GameTable gameTable)
    {
        gameTable = null;
        int activatedGcIndex = GetActiveGcIndex();
        if (activatedGcIndex == -1)
        {
            return false;
        }

        gameTable = GameUIManager.Instance.GetPageUI().GetGameTable(activatedGcIndex);
        return gameTable != null;
    }
    /// <summary>
    /// Goes through TryGetGameTable itself, so it fails whenever the table lookup fails or the
    /// table has no info.
    /// </summary>
    private static bool TryGetTableInfo(out TableInfo tableInfo)
    {
        tableInfo = null;
        if (!TryGetGameTable(out var gameTable))
        {
            return false;
        }

        tableInfo = gameTable.GetTableInfo();
        return tableInfo != null;
    }

    private void Start()
    {
        // Listeners are added once here and never removed in the code shown.
        _topButton.onClick.AddListener(OnClickTop);
        _rankButton.onClick.AddListener(OnClickRank);
    }

    private void OnClickTop()
    {
        // The handler opens nothing unless both the table and its info resolve.
        if (!TryGetGameTable(out var gameTable))
            return;

        if (!TryGetTableInfo(out var tableInfo))
            return;

        // Each of the 1234 entries differs only in nickname and image name.
        var MultipleList = new List<P_TG_Knock_Out_User_Data>();
        // D2 pads to at least two digits, so i=5 gives "avata_05" and i=123 gives "avata_123",
        // while the nickname counts from 1.
        for (var i = 0; i < 1234; i++)
        {
            MultipleList.Add(new P_TG_Knock_Out_User_Data()
            {
                nickname = $"Someone {i + 1}",
                country_code = "US",
                user_membership = _e_user_membership.standard,
                user_img = $"avata_{i:D2}",
                user_img_prev = "avatar_37",
                entry_no = 1
            });
        }

        // split_data below sends the whole list in one part: sent_total_cnt is the list count
        // (1234 fits in ushort) and is_list_end is true. This popup uses bounty none, rank 1 and
        // club-chip prize currency.
        PopupManager.Instance.ShowTournamentPrizePopup(
            gameTable.GetTablePopupController(),
            tableInfo.GetGCKey(),
            tableInfo.GetGCIndex(),
            1,
            tour._e_bounty.none,
            new P_TGM_Reward_NOTI()
            {
                club_no = 3164,
                tournament_name = "DUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENT",
                rank = 1,
                prize_amount = 10000,
                game_end_yn = true,
                re_entry_yn = false,
                play_seconds = 3660,
                start_chip = 100,
                kyc_proof_of_identity_popup = false,
                success_of_auto_tour_register = false,
                prize_currency_ty = _e_currency.club_chip,
                target_tour = new List<_s_tour_base>
                {
                    new _s_tour_base
                    {
                        // A single target tour in the final satellite stage, with a long name that
                        // exercises text layout.
                        si_no = _e_si_no.HO_MTT,
                        buyin_txt = "buyinTxt",
                        name = "Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00",
                        satellite_stage = tour._e_satellite_stage.stage_final,
                        tour_no = 18019,
                        time_start = 1700721600
                    }
                },
                hand_list = new List<P_TG_Result_Hand>
                {
                    new P_TG_Result_Hand
                    {
                        // Three result hands, one per hand type; the bad_beat entry has an empty
                        // card list.
                        hand_ty = _e_mtt_result_hand.best,
                        pcards  = new List<ushort>
                        {
                            1,1
                        }
                    },
                    new P_TG_Result_Hand
                    {
                        hand_ty = _e_mtt_result_hand.bad_beat,
                        pcards  = new List<ushort>()
                    },
                    new P_TG_Result_Hand
                    {
                        hand_ty = _e_mtt_result_hand.last,
                        pcards  = new List<ushort>
                        {
                            3,3
                        }
                    }
                },

                split_data = new P_Split
                {
                    sent_total_cnt = (ushort)MultipleList.Count,
                    is_list_end = true
                },

                knock_out_list = MultipleList
            },
            1234567,
            _e_game.Holdem,
            false);
    }

    /// <summary>
    /// Same flow as OnClickTop, but with a PKO bounty, rank 13 and an auto tour registration prize,
    /// so the popup's bounty and registration paths can be opened.
    /// </summary>
    private void OnClickRank()
    {
        if (!TryGetGameTable(out var gameTable))
            return;

        if (!TryGetTableInfo(out var tableInfo))
            return;

        var MultipleList = new List<P_TG_Knock_Out_User_Data>();
        // Thirty entries, named and imaged the same way as in OnClickTop.
        for (var i = 0; i < 30; i++)
        {
            MultipleList.Add(new P_TG_Knock_Out_User_Data()
            {
                nickname = $"Someone {i + 1}",
                country_code = "US",
                user_membership = _e_user_membership.standard,
                user_img = $"avata_{i:D2}",
                user_img_prev = "avatar_37",
                entry_no = 1
            });
        }

        // The bounty kind passed here is pko, matching the bounty_prize set in the notice below.
        PopupManager.Instance.ShowTournamentPrizePopup(
            gameTable.GetTablePopupController(),
            tableInfo.GetGCKey(),
            tableInfo.GetGCIndex(),
            1,
            tour._e_bounty.pko,
            new P_TGM_Reward_NOTI()
            {
                club_no = 3164,
                tournament_name = "DUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENTDUMMY TOURNAMENT",
                rank = 13,
                prize_currency_ty = _e_currency.auto_tour_register,
                prize_amount = 1,
                bounty_prize = 3000,
                target_tour = new List<_s_tour_base>
                {
                    new _s_tour_base
                    {
                        // The target tour carries multiday_step day_2 instead of a satellite
                        // stage.
                        si_no = _e_si_no.HO_MTT,
                        buyin_txt = "Invitational",
                        name = "Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00Main00",
                        tour_no = 18019,
                        time_start = 1700721600,
                        multiday_step = tour._e_multiday_step.day_2
                    }
                },
                success_of_auto_tour_register = true,
                game_end_yn = true,
                re_entry_yn = false,
                play_seconds = 3660,
                start_chip = 100,
                kyc_proof_of_identity_popup = false,
                hand_list = new List<P_TG_Result_Hand>
                {
                    new P_TG_Result_Hand
                    {
                        // The hand list matches OnClickTop's: best with two cards, bad_beat with
                        // none and last with two.
                        hand_ty = _e_mtt_result_hand.best,
                        pcards  = new List<ushort>
                        {
                            1,1
                        }

                    },
                    new P_TG_Result_Hand
                    {
                        hand_ty = _e_mtt_result_hand.bad_beat,
                        pcards  = new List<ushort>()

                    },
                    new P_TG_Result_Hand
                    {
                        hand_ty = _e_mtt_result_hand.last,
                        pcards  = new List<ushort>
                        {
                        3,3
                        }
                    }
                },

                split_data = new P_Split
                {
                    sent_total_cnt = (ushort)MultipleList.Count,
                    is_list_end = true
                },
                knock_out_list = MultipleList
            },
            1234567,
            _e_game.Holdem,
            false);
    }
}
