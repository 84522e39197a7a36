/*
 * One row of the leaderboard list, choosing among three sub-panels by leaderboard state: in
 * progress, upcoming and ended. In-progress and ended rows also show the player's own rank, points
 * and prize. Upcoming rows show a countdown, which OnTimeSec refreshes whenever the scroll list
 * calls it on its per-second tick. Clicking a row with data opens the detail popup for its
 * leaderboard number.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace RALVEREL
{

    public class club_leaderboard_player_main_scroll_item : MonoBehaviour
    {
        private enum _e_type
        {
            in_progress = 0,
            upcomming,
            ended
        }

        [SerializeField]
        private club_leaderboard_player_main_scroll _parent = null;

        /// <summary>
        /// Indexed by _e_type: 0 in progress, 1 upcomming, 2 ended; SetDisp and OnTimeSec rely on
        /// that order.
        /// </summary>
        [SerializeField]
        private club_leaderboard_player_main_scroll_item_sub[] _panel_objs;

        [Space(24f)]
        [SerializeField]
        private Text _inprogress_my_rank_text = null;

        [SerializeField]
        private Text _inprogress_my_points_text = null;

        [SerializeField]
        private GGCurrencyClub _inprogress_my_prize = null;

        [Space(24f)]
        [SerializeField]
        private GGTextWithIcn _upcomming_time = null;

        [Space(24f)]
        [SerializeField]
        private Text _ended_my_rank_text = null;

        [SerializeField]
        private Text _ended_my_points_text = null;

        [SerializeField]
        private GGCurrencyClub _ended_my_prize = null;

        /// <summary>
        /// Last data shown; OnTimeSec and OnClick do nothing until it is set.
        /// </summary>
        private lcs.P_Club_TLB_List_Data _info = null;

        void Awake()
        {
            // The countdown stays hidden until OnTimeSec first runs for an upcoming row.
            _upcomming_time.gameObject.SetActive(false);
        }

        public void SetDisp(int club_no_, lcs.P_Club_TLB_List_Data data_)
        {
            // Null data leaves the previous display and _info unchanged.
            if ( null == data_) return;

            _info = data_;

            // Starts as upcomming, so announced and unrecognized states both end up on panel 1;
            // unrecognized states are also logged.
            _e_type type_aprev = _e_type.upcomming;
            if (_e_leaderboard_state.in_progress == _info.lb_state)
            {
                type_aprev = _e_type.in_progress;

                // Own-rank values are shown only when my_rank holds exactly one entry; otherwise
                // dashes and a prize with count 0 and none types are shown.
                if ( 1 == _info.my_rank.Count)
                {
                    _inprogress_my_rank_text.text = GlobalFunction.DisplayNumerical( _info.my_rank[ 0].rank);
                    _inprogress_my_points_text.text = GlobalFunction.Leaderboard_GetPointString( _info.my_rank[ 0].lb_point);

                    _inprogress_my_prize.SetDisp( club_no_, _info.my_rank.Count, _info.my_rank[ 0].reward_ty, _info.my_rank[ 0].reward_grade, _info.my_rank[ 0].reward_amount, _info.my_rank[ 0].reward_txt);
                }
                else
                {
                    _inprogress_my_rank_text.text = "-";
                    _inprogress_my_points_text.text = "-";
                    _inprogress_my_prize.SetDisp(club_no_, 0, _e_currency.none, _e_user_membership.none, 0, "");
                }
            }
            else if (_e_leaderboard_state.ended == _info.lb_state)
            {
                type_aprev = _e_type.ended;

                if (1 == _info.my_rank.Count)
                {
                    _ended_my_rank_text.text = GlobalFunction.DisplayNumerical(_info.my_rank[0].rank);
                    _ended_my_points_text.text = GlobalFunction.Leaderboard_GetPointString(_info.my_rank[0].lb_point);

                    _ended_my_prize.SetDisp(club_no_, _info.my_rank.Count, _info.my_rank[0].reward_ty, _info.my_rank[0].reward_grade, _info.my_rank[0].reward_amount, _info.my_rank[0].reward_txt);
                }
                else
                {
                    _ended_my_rank_text.text = "-";
                    _ended_my_points_text.text = "-";
                    _ended_my_prize.SetDisp(club_no_, 0, _e_currency.none, _e_user_membership.none, 0, "");
                }
            }
            else if (_e_leaderboard_state.announced == _info.lb_state)
            {
                type_aprev = _e_type.upcomming;
            }
            else
            {
                HSDebug.ErrLog("LeaderBoard_test", $"SetDisp state:{_info.lb_state}");
            }

            // Exactly one of the three sub-panels is active, and the chosen one is filled using
            // the enum value as its index.
            _panel_objs[ 0].gameObject.SetActive( _e_type.in_progress == type_aprev);
            _panel_objs[ 1].gameObject.SetActive( _e_type.upcomming == type_aprev);
            _panel_objs[ 2].gameObject.SetActive( _e_type.ended == type_aprev);

            _panel_objs[(int)type_aprev].SetDisp( club_no_, data_);

            // Calling OnTimeSec right away shows the countdown without waiting for the next
            // per-second tick.
            if (type_aprev == _e_type.upcomming)
            {
                OnTimeSec();
            }
        }

        private void GetPrize( int club_no_, out string club_chips_, out string memship_days_, out string merchadise_)
        {
            club_chips_ = "";
            memship_days_ = "";
            merchadise_ = "";

            if (_e_currency.club_chip == _info.my_rank[0].reward_ty)
            {
                club_chips_ = GlobalFunction.DisplayCash( club_no_, _info.my_rank[0].reward_amount);
            }
            else if ( _e_currency.merchandise == _info.my_rank[0].reward_ty)
            {
                merchadise_ = _info.my_rank[0].reward_txt;
            }
            else if ( _e_currency.membership == _info.my_rank[0].reward_ty)
            {
                memship_days_ = DataManager.SendMembership.GetLocalizedString(_e_user_membership.standard, (int)_info.my_rank[0].reward_amount, false, false);
            }
        }

        public void OnTimeSec()
        {
            if (null == _info)
            {
                return;
            }

            // Only the upcoming panel shows a countdown; other states leave the time text as it
            // is.
            if (_panel_objs[1].gameObject.activeSelf)
            {
                if (!_upcomming_time.gameObject.activeSelf)
                {
                    _upcomming_time.gameObject.SetActive(true);
                }
                // Always built with the announced state and the row's start and end times.
                _upcomming_time.SetText(GlobalFunction.Leaderboard_GetTimeMsg(_e_leaderboard_state.announced, _info.start_dt, _info.end_dt), 968, 144);
            }
        }

        public void OnClick()
        {
            if( null == _info)
            {
                return;
            }

            // Club number comes through the scroll list's panel, and lb_no selects the leaderboard
            // to detail.
            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardPlayerMainDetail( _parent.GetClubNo(), _info.lb_no);
        }
    }
}
