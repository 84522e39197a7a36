/*
 * One tab of the club leaderboard popup, feeding its scroll list with leaderboard pages. Each
 * InitPanel call takes a fresh view uid from DataManager and requests the first range. Scroll
 * requests go to the server tagged with that uid, the club number and the panel's in-progress
 * flag. Incoming update packets are drawn only when both uid and flag match. Disabling the panel
 * sends an end message for the same uid.
 */
using RALVEREL.LeaderboardPlayerMain;
using UnityEngine;

namespace RALVEREL {
    public class club_leaderboard_player_main_panel : MonoBehaviour {

        [SerializeField]
        private club_leaderboard_player_main_popup _parent = null;

        [SerializeField]
        private club_leaderboard_player_main_scroll _list_scroll = null;

        private int _view_uid = 0;

        public bool _inprogress_yn = true;

        private bool _init_yn = false;

        void Awake()
        {
        }

        public void InitPanel()
        {
            if( !_init_yn)
            {
                _init_yn = true;
                // Page count is computed only once per panel, on first initialization.
                _list_scroll.InitScroll();
            }
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            _list_scroll.SendUpdate(true);
        }
        public int GetClubNo()
        {
            return _parent.club_no;
        }

        public void OnDisable()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_List_End_INFO( _view_uid, _parent.club_no);
        }
        public void SendLiveEventList(int s_idx_, int page_size_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_List_Start_REQ(_view_uid, _parent.club_no, s_idx_, page_size_, _inprogress_yn);
            
        }
        public void Draw_P_Club_TLB_List_Update_INFO( lcs_club.P_Club_TLB_List_Update_INFO pk_)
        {
            if (pk_.view_uid != _view_uid)
                return;

            if (_inprogress_yn != pk_.is_in_progress)
                return;

            _list_scroll.SetDisp(_view_uid, pk_.total_cnt, pk_.s_idx, pk_.datas);
        }
    }
}
