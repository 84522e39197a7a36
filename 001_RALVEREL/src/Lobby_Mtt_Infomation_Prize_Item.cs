/*
 * Shows one prize-table row: the finishing rank or rank range, and its prize as either a cash
 * amount or an entry into another tour.
 */
namespace RALVEREL
{
    using Localization;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class Lobby_Mtt_Infomation_Prize_Item : MonoBehaviour
    {
        [SerializeField]
        private Text _rank_text;
        [SerializeField]
        private Text _prize_text;
        private int _club_no = -1;
                
        public void SetDisp(int club_no_, lcs._s_prize_info data_)
        {
            _club_no = club_no_;
            if (data_ == null)
            {
                return;
            }
            _rank_text.text = GetRank(data_);
            // Tour-entry prizes put the prize name on a new line inside the label_entry_to
            // pattern; every other currency is shown as a cash amount.
            _prize_text.text = (data_.prize_ty == _e_currency.auto_tour_register) ? String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_entry_to"), "\n" + data_.prize_name) : GlobalFunction.DisplayCash(_club_no, data_.prize_amount);            
        }

        private string GetRank(lcs._s_prize_info data_)
        {
            // Equal bounds give a single rank; otherwise a range is shown, for example ranking 4
            // and ranking_end 6 give "4 ~ 6".
            if (data_.ranking== data_.ranking_end)
            {
                return GlobalFunction.DisplayNumerical(data_.ranking);
            }
            return string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(data_.ranking), GlobalFunction.DisplayNumerical(data_.ranking_end));
        }
    }
}
