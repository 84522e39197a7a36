/*
 * Fills one prize row with a rank text and a single-currency prize amount; an empty slot leaves
 * the row as it was.
 */
using DG.Tweening;
using static RALVEREL.lcs;
using Lean.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SatelliteDetail_PrizePanel_List_Item : MonoBehaviour
    {
        [SerializeField] private Text _rank_text;

        [SerializeField] GGMultiCurrency3 _prize_text;

        private int _club_no = -1;


        public void SetDisp(int club_no_, _s_prize_info data_)
        {
            // Stored even when data_ is null.
            _club_no = club_no_;

            if (data_ == null)
            {
                return;
            }

            _rank_text.text = GetRank(data_);

            _prize_text.SetNormalCurrency(data_.prize_ty, data_.prize_amount, data_.prize_name);
        }

        private string GetRank(_s_prize_info data_)
        {
            // A single rank shows one number; a range shows "start ~ end". For example, ranking 4
            // and ranking_end 10 give "4 ~ 10" after DisplayNumerical formatting.
            if (data_.ranking == data_.ranking_end)
                return GlobalFunction.DisplayNumerical(data_.ranking);
            else
                return string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(data_.ranking), GlobalFunction.DisplayNumerical(data_.ranking_end));
        }
    }

}
