/*
 * One row in the tournament list. It fills title, end time, finish status, hand count and prize
 * from one packet, and keeps that packet so a tap can open hand history. A rank of -1 or an
 * end_time of 0 counts as in progress for the date. A rank of 0 counts as stopped and a positive
 * rank as a placing.
 */
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MePanel_My_Tournament_Scroll_Item : MonoBehaviour
    {
        [SerializeField] Text _title_text;
        [SerializeField] Text _end_date_text;
        [SerializeField] Text _status_text;

        [SerializeField] Text _my_hand_text;
        [SerializeField] Text _my_prize_text;
        
        private P_Pub_Hnd_Hst_Game _pk;
        
        public void SetDisp(P_Pub_Hnd_Hst_Game pk_)
        {
            // A null packet leaves both the row texts and the stored packet unchanged.
            if (pk_ == null)
            {
                return;
            }

            _pk = pk_;
        
            UIUtil.SetTextWithEllipsis(_title_text, pk_.name);

            bool p_progress = false;

            // The date check tests for -1 exactly, while the status and prize checks below treat
            // any negative rank as in progress.
            if (-1 == pk_.rank || 0 == pk_.end_time)
            {
                p_progress = true;
            }

            _end_date_text.text = p_progress == true ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress") : GlobalTimeManager.GetTimeString_monthDD_year_hhmm(pk_.end_time, true);

            // Rank 0 gets the stopped label in its own color. Every other case shares one color.
            if (pk_.rank == 0)
            {
                _status_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_stopped");
                _status_text.color = GlobalFunction.GetColor("#DA3232");
            }
            else
            {
                if (pk_.rank < 0)
                {
                    _status_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress");
                }
                else
                {
                    // Example: rank 3 shows "3" followed by the suffix GetRankOrdinalTailName
                    // returns for 3.
                    _status_text.text = $"{pk_.rank}{GlobalFunction.GetRankOrdinalTailName(pk_.rank)}";
                }
                
                _status_text.color = GlobalFunction.GetColor("#303030");
            }

            _my_hand_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_hands2"), pk_.hand_cnt);

            // The order decides the text: in progress comes before an empty prize, and only a
            // non-empty prize string gets the highlight color.
            if (pk_.rank < 0)
            {
                UIUtil.SetTextWithEllipsis(_my_prize_text, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_game_history_inprogress"));
                _my_prize_text.color = GlobalFunction.GetColor("#303030");
            }
            else if (string.IsNullOrEmpty(pk_.my_prize))
            {
                UIUtil.SetTextWithEllipsis(_my_prize_text, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_no_prize"));
                _my_prize_text.color = GlobalFunction.GetColor("#303030");
            }
            else
            {
                UIUtil.SetTextWithEllipsis(_my_prize_text, pk_.my_prize);
                _my_prize_text.color = GlobalFunction.GetColor("#FF931F");
            }
        }

        public void OnClickDetailHandHistory()
        {
            // With no stored packet or no hands there is nothing to show, so the tap is ignored.
            if (_pk == null || _pk.hand_cnt == 0)
            {
                return;
            }

            // The tournament's identifiers come from the stored packet. The remaining arguments
            // are fixed.
            FSMonoSingleton<PopupManager>.Instance.ShowHandHistoryPopup(
                -1, 
                0, 
                _pk.hand_cnt,
                _pk.si_no, 
                _pk.max_seat, 
                _pk.tour_no, 
                0, 
                0, 
                0, 
                _pk.name,
                false, 
                _pk.is_final_satellite_stage,
                _pk.brand,
                tour._e_bounty.none, 
                true);
        }
    }
}
