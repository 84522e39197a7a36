/*
 * Fills the shared part of a leaderboard row: title with ellipsis, union marker, period as start
 * and end dates, total prize chips with membership and merchandise counts, and joined player
 * count. Null data is ignored and the previous display kept.
 */
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_player_main_scroll_item_sub : MonoBehaviour
    {
        [SerializeField]
        private Text _title_text = null;

        [SerializeField]
        private GameObject _union_obj = null;

        [SerializeField]
        private Text _pariod_text = null;

        [SerializeField]
        private GGMultiCurrencyClub _total_rewards = null;

        [SerializeField]
        private Text _participants_text = null;

        private P_Club_TLB_List_Data _info = null;

        public void SetDisp(int club_no_, P_Club_TLB_List_Data data_)
        {
            if (null == data_) return;

            _info = data_;

            UIUtil.SetTextWithEllipsis(_title_text, _info.title);
            _union_obj.SetActive( _info.is_union);
            _pariod_text.text = $"{GlobalTimeManager.GetTimeStringYYMMDDDot_Date(_info.start_dt)} ~ {GlobalTimeManager.GetTimeStringYYMMDDDot_Date(_info.end_dt)}";

            // Chip amount, membership count and merchandise count are shown together by one
            // multi-currency widget.
            _total_rewards.SetDisp( club_no_, _info.total_prize_chip_amount, _info.total_prize_membership_cnt, _info.total_prize_merchandise_cnt);

            _participants_text.text = GlobalFunction.DisplayNumerical( _info.joined_player_cnt );
        }
    }
}
