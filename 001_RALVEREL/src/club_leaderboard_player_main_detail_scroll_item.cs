/*
 * Shows one ranking row by switching on the sub-view that matches the parent scroll's item type
 * and filling it with the row data; a null row leaves the item unchanged.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_player_main_detail_scroll_item : MonoBehaviour
    {
        [SerializeField] private club_leaderboard_player_main_detail_scroll _parent;
        [SerializeField] private club_leaderboard_player_main_detail_scroll_item_sub[] _sub_objs;

        public void SetDisp(int club_no_, lcs_base.P_Club_TLB_Rank data_)
        {
            if (null == data_)
                return;

            _sub_objs[0].gameObject.SetActive(0 == _parent.item_type);

            _sub_objs[1].gameObject.SetActive(LeaderboardPlayerMainDetail._e_type.inprogress_club == _parent.item_type);
            _sub_objs[2].gameObject.SetActive(LeaderboardPlayerMainDetail._e_type.upcomming == _parent.item_type);

            // The sub-view that gets filled is the one whose array index equals the item type's
            // integer value.
            _sub_objs[(int)_parent.item_type].SetDisp(club_no_, data_);
        }
    }
}
