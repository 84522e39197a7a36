/*
 * Links the detail popup to its ranking scroll. It opens a ranking view session with its own
 * sequential view id, forwards page requests from the scroll to the socket sender, passes matching
 * ranking packets down to the scroll and ends the session when disabled. InitPanel must run first,
 * because it allocates the view id that every request and the packet filter use.
 */
using UnityEngine;

namespace RALVEREL
{
    public class club_leaderboard_player_main_detail_panel : MonoBehaviour
    {
        [SerializeField] private club_leaderboard_player_main_detail_popup _parent;
        [SerializeField] private club_leaderboard_player_main_detail_scroll _list_scroll;
                                             
        public bool init_yn { get; private set; }
        private int _view_uid;

        private void Awake()
        {

        }

        public void InitPanel(bool is_union_, _e_leaderboard_state lb_state_)
        {
            init_yn = true;
            _list_scroll.InitScroll(is_union_, lb_state_);

            // The id is allocated before SendUpdate(true), which calls back into SendLiveEventList
            // and sends this id with the first request.
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            _list_scroll.SendUpdate(true);
        }

        public int GetClubNo()
        {
            return _parent.club_no;
        }

        public void OnDisable()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_View_Ranking_End_INFO(_view_uid, _parent.club_no);
        }
        public void SendLiveEventList(int s_idx_, int page_size_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_View_Ranking_Start_REQ(_view_uid, _parent.club_no, _parent.lb_no, s_idx_, page_size_);
        }
        public void Draw_P_Club_TLB_View_Ranking_Update_INFO(lcs_club.P_Club_TLB_View_Ranking_Update_INFO pk_, _e_leaderboard_state lb_state_)
        {
            // Packets that belong to another view session are dropped.
            if (pk_.view_uid != _view_uid)
                return;
            // counting_yn_ is true only when err_cd equals ls._e_err_t.no_error_value_2; the
            // scroll uses it to choose the empty-list message.
            SetScroll(_view_uid, pk_.total_cnt, pk_.s_idx, ref pk_.datas, lb_state_, (ls._e_err_t.no_error_value_2 == pk_.err_cd));
        }
        public void SetScroll(int view_uid_, int total_cnt_, int start_idx_, ref System.Collections.Generic.List<lcs_base.P_Club_TLB_Rank> lists_, _e_leaderboard_state lb_state_, bool counting_yn_)
        {
            // The panel's own _view_uid is passed, so rows handed in by the popup land in the
            // current session's list.
            _list_scroll.SetDisp(_view_uid, total_cnt_, start_idx_, lists_, lb_state_, counting_yn_);
        }

        public void OnSecTime()
        {
            _list_scroll.OnSecTime();
        }
    }
}
