/*
 * Fills one layout variant of a ranking row: the rank, the optional club, nickname and point
 * texts, and the reward currency widget, all coloured by whether the row is the "my" case.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_player_main_detail_scroll_item_sub : MonoBehaviour
    {
        [SerializeField] private Text _rank_text;
        [SerializeField] private Text _club_text;
        [SerializeField] private Text _nickname_text;
        [SerializeField] private Text _point_text;
        [SerializeField] private GGCurrencyClub _currency;
        [SerializeField] private Text _currency_no_text;

        public void SetDisp(int club_no_, lcs_base.P_Club_TLB_Rank data_)
        {
            if (null == data_)
                return;

            // A rank of 0 is treated as the "my" case: the rank shows a dash, and every text uses
            // the highlight colour instead of the normal one.
            bool my = (0 == data_.rank) ? true : false;
            _rank_text.text = my ? "-" : GlobalFunction.DisplayNumerical(data_.rank);
            _rank_text.color = GlobalFunction.GetColor(my ? "#F73717" : "#D5D7DB");

            // Club, nickname and point texts are checked for null so that layouts without them
            // still work; the rank text, currency widget and currency number text are used without
            // a check.
            if (null != _club_text)
            {
            _club_text.text = data_.club_name;
                _club_text.color = GlobalFunction.GetColor(my ? "#F73717" : "#D5D7DB");
            }

            if (null != _nickname_text)
            {
            _nickname_text.text = data_.nickname;
                _nickname_text.color = GlobalFunction.GetColor(my ? "#F73717" : "#D5D7DB");
            }

            if (null != _point_text)
            {
            _point_text.text = GlobalFunction.Leaderboard_GetPointString(data_.lb_point);
                _point_text.color = GlobalFunction.GetColor(my ? "#F73717" : "#D5D7DB");
            }

            _currency.SetDisp(club_no_, data_.rank, data_.reward_ty, data_.reward_grade, data_.reward_amount, data_.reward_txt);
            _currency_no_text.color = GlobalFunction.GetColor(my ? "#F73717" : "#D5D7DB");
        }
    }
}
