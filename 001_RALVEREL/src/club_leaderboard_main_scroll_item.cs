/*
 * Fills one row of the club leaderboard list from a P_Club_TLB_List_Data_Manage entry, and opens
 * that leaderboard's detail popup when the row is clicked. SetDisp stores the entry in _info and
 * then sets up the whole row: the state label, title colours chosen by state, the union marker,
 * the period, the reward totals and the participant count. OnClickShowDetail reads the same _info,
 * so it does nothing until SetDisp has been given a non-null entry.
 */
using Localization;
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_main_scroll_item : MonoBehaviour
    {
        [SerializeField] private club_leaderboard_main_scroll _parent;

        [SerializeField] private GameObject[] _label_objs;      // 0:in_progress, 1:announced, 2:ended, 3:deleted
        [SerializeField] private Text _title_text;
        [SerializeField] private Image _title_bar_img;
        [SerializeField] private GameObject _union_obj;
        [SerializeField] private Text _pariod_text;
        [SerializeField] private GGMultiCurrencyClub _total_rewards;
        [SerializeField] private Text _participants_text;

        private P_Club_TLB_List_Data_Manage _info;
        private enum _e_type
        {
            in_progress = 0,
            announced,
            ended,
            deleted,
        }

        /// <summary>
        /// A null entry returns early and leaves every view and _info as they were, so the row
        /// keeps whatever the previous entry put there.
        /// </summary>
        public void SetDisp(int club_no_, P_Club_TLB_List_Data_Manage data_)
        {
            if (null == data_)
                return;

            _info = data_;

            // Each label is switched on only when the state matches it, so for these four states
            // exactly one label shows.
            _label_objs[(int)_e_type.in_progress].SetActive(_e_leaderboard_state.in_progress == _info.lb_state);
            _label_objs[(int)_e_type.announced].SetActive(_e_leaderboard_state.announced == _info.lb_state);
            _label_objs[(int)_e_type.ended].SetActive(_e_leaderboard_state.ended == _info.lb_state);
            _label_objs[(int)_e_type.deleted].SetActive(_e_leaderboard_state.deleted == _info.lb_state);

            UIUtil.SetTextWithEllipsis(_title_text, _info.title);

            // A state outside the four cases leaves both colours as the previous entry set them.
            switch (_info.lb_state)
            {
                case _e_leaderboard_state.announced:
                    _title_text.color = GlobalFunction.GetColor("#eaecf0");
                    _title_bar_img.color = GlobalFunction.GetColor("#9c9583");
                    break;
                case _e_leaderboard_state.in_progress:
                    _title_text.color = GlobalFunction.GetColor("#eaecf0");
                    _title_bar_img.color = GlobalFunction.GetColor("#1ba6c8");
                    break;
                case _e_leaderboard_state.ended:
                    _title_text.color = GlobalFunction.GetColor("#b8bec7");
                    _title_bar_img.color = GlobalFunction.GetColor("#6f7274");
                    break;
                case _e_leaderboard_state.deleted:
                    _title_text.color = GlobalFunction.GetColor("#b8bec7");
                    _title_bar_img.color = GlobalFunction.GetColor("#c7340c");
                    break;
            }            
            _union_obj.SetActive(_info.is_union);
            _pariod_text.text = GlobalFunction.Leaderboard_GetPeriod(_info.start_dt, _info.end_dt);
            _total_rewards.SetDisp(club_no_, _info.total_prize_chip_amount, _info.total_prize_membership_cnt, _info.total_prize_merchandise_cnt);

            // Announced and deleted leaderboards show a dash instead of a count; the other states
            // show joined_player_cnt formatted by DisplayNumerical.
            if (_e_leaderboard_state.announced == _info.lb_state || _e_leaderboard_state.deleted == _info.lb_state)
            {
                _participants_text.text = "-";
            }
            else
            {
                _participants_text.text = GlobalFunction.DisplayNumerical(_info.joined_player_cnt);
            }
        }

        public void OnClickShowDetail()
        {
            if (null == _info)
                return;

            // Winners are shown in the detail only for ended or deleted leaderboards; the club
            // number comes from the parent scroll, not from the club_no_ passed to SetDisp.
            bool is_display_winner = (_e_leaderboard_state.ended == _info.lb_state || _e_leaderboard_state.deleted == _info.lb_state) ? true : false;
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardDetail(_parent.GetClubNo(), _info.lb_no, is_display_winner);
        }
    }
}
