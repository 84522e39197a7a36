/*
 * Ranking list inside the leaderboard detail popup. InitPanel is called once by the parent: it
 * sets up the scroll, allocates a view id and asks the scroll to refresh. Ranking packets count
 * only when they carry this panel's view id, and disabling the panel sends an end notice for that
 * view.
 */
using System.Collections.Generic;
using UnityEngine;

using Localization;
using static RALVEREL.lcs_base;
using static RALVEREL.lcs_club;

namespace RALVEREL
{
    public class club_leaderboard_main_detail_panel : MonoBehaviour
    {
        /// <summary>
        /// Set on the first InitPanel; the parent checks it so the panel is set up only once.
        /// </summary>
        public bool init_yn { get; private set; } = false;

        [SerializeField] private club_leaderboard_main_detail_popup _parent = null;
        [SerializeField] private club_leaderboard_main_detail_scroll _list_scroll = null;
        private int _view_uid = 0;

        private void Awake()
        {
        }

        public void InitPanel(bool is_union_, _e_leaderboard_state lb_state_)
        {
            init_yn = true;
            _list_scroll.InitScroll(is_union_, lb_state_);
            // The view id is allocated before SendUpdate so that ranking requests from this panel
            // carry it and their replies pass the check in the update handler.
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            _list_scroll.SendUpdate(true);
        }

        public int GetClubNo()
        {
            return _parent.club_no;
        }

        public void OnDisable()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_Ranking_End_INFO(_view_uid, _parent.club_no);
        }

        public void SendLiveEventList(int s_idx_, int page_size_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_View_Ranking_Start_REQ(_view_uid, _parent.club_no, _parent.lb_no, s_idx_, page_size_);
        }

        public void Draw_P_Club_TLB_Manage_View_Ranking_Update_INFO(P_Club_TLB_Manage_View_Ranking_Update_INFO pk_)
        {
            // Drops packets whose view id belongs to another view or to an earlier request.
            if (pk_.view_uid != _view_uid)
                return;

            SetScroll(_view_uid, pk_.total_cnt, pk_.s_idx, ref pk_.datas, pk_.err_cd);
        }


        /// <summary>
        /// Hands rows to the scroll under the panel's own _view_uid; start_idx_ gives the position
        /// of the first row in the full list.
        /// </summary>
        public void SetScroll(int view_uid_, int total_cnt_, int start_idx_, ref List<P_Club_TLB_Rank> lists_, RALVEREL.ls._e_err_t err_cd_ = RALVEREL.ls._e_err_t.no_error)
        {
            _list_scroll.SetDisp(_view_uid, total_cnt_, start_idx_, lists_, err_cd_);
        }
    }
}
