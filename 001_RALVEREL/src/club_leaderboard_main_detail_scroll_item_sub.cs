/*
 * Fills one rank row's labels and reward display from a rank record; null data leaves the row as
 * it was.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

namespace RALVEREL
{
    public class club_leaderboard_main_detail_scroll_item_sub : MonoBehaviour
    {
        private enum _e_type
        {
            chip,
            membership,
            merchandise,
            no_reward,
            max
        }

        [SerializeField]
        private Text _rank_text = null;
        [SerializeField]
        private Text _club_text = null;
        [SerializeField]
        private Text _nickname_text = null;
        [SerializeField]
        private Text _point_text = null;
        [SerializeField]
        private GGCurrencyClub _currency = null;

        public void SetDisp(int club_no_, lcs_base.P_Club_TLB_Rank data_)
        {
            if (data_ == null)
                return;

            _rank_text.text = GlobalFunction.DisplayNumerical(data_.rank);

            // Club, nickname and point labels are optional in a given layout, so each is written
            // only when assigned, while the rank label and currency view are always used.
            if (null != _club_text)
                _club_text.text = data_.club_name;

            if (null != _nickname_text)
                _nickname_text.text = data_.nickname;

            if (null != _point_text)
                _point_text.text = GlobalFunction.Leaderboard_GetPointString(data_.lb_point);


            // The club number and every reward field are passed on so the currency view can decide
            // how the reward appears.
            _currency.SetDisp(club_no_, data_.rank, data_.reward_ty, data_.reward_grade, data_.reward_amount, data_.reward_txt);
        }
    }
}
