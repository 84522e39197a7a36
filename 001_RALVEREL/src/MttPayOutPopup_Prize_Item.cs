/*
 * Row showing a finishing place or place range with its payout percentage, formatted by
 * Display5DigitPercent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class MttPayOutPopup_Prize_Item : MonoBehaviour
    {
        [SerializeField] Text _place_text = null;
        [SerializeField] Text _prize_text = null;

        public void SetDisp(lcs.P_Auto_Payout_Step2_Range data_)
        {
            if (data_ == null) { return; }

            // Equal start and end show one rank; otherwise a spaced range such as 4 ~ 6.
            if (data_.rank_start == data_.rank_end)
            {
                _place_text.text = GlobalFunction.DisplayNumerical(data_.rank_start);
            }
            else
            {
                _place_text.text = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(data_.rank_start), GlobalFunction.DisplayNumerical(data_.rank_end));
            }

            _prize_text.text = GlobalFunction.Display5DigitPercent(data_.percent);
        }
    }
}
