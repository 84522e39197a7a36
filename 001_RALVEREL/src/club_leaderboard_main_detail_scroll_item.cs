/*
 * Shows one leaderboard rank row by turning on the sub view that matches the parent scroll's item
 * type and handing the row data to it; null data leaves the row unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

namespace RALVEREL
{
    public class club_leaderboard_main_detail_scroll_item : MonoBehaviour
    {
        [SerializeField]
        private club_leaderboard_main_detail_scroll _parent = null;
        [SerializeField]
        private club_leaderboard_main_detail_scroll_item_sub[] _sub_objs = null;

        private lcs_base.P_Club_TLB_Rank _info = null;

        public void SetDisp(int club_no_, lcs_base.P_Club_TLB_Rank data_)
        {
            if (data_ == null)
                return;

            _info = data_;
            _sub_objs[0].gameObject.SetActive(_parent.item_type == 0);
            _sub_objs[1].gameObject.SetActive(LeaderboardMainDetail._e_type.inprogress_club == _parent.item_type);
            _sub_objs[2].gameObject.SetActive(LeaderboardMainDetail._e_type.upcomming == _parent.item_type);
            // The item type's enum value is used directly as the array index, so _sub_objs must be
            // ordered to match those values.
            _sub_objs[(int)_parent.item_type].SetDisp(club_no_, data_);
        }
    }
}
