/*
 * Drives one tab of a club's leaderboard list, chosen by _is_create_tab. InitPanel sets up the
 * scroll once, then opens a new view session and asks the scroll for its first window; the scroll
 * calls back SendLiveEventList, which sends a start request tagged with the session id, club and
 * tab. Update packets that match both session and tab go to the scroll's SetDisp, and disabling
 * the panel ends the session. The create and template buttons first ask for a permission check and
 * open their popup only when the response reports no error.
 */
using RALVEREL;
using static RALVEREL.lcs_club;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class club_leaderboard_main_panel : MonoBehaviour
    {
        [SerializeField]
        private club_leaderboard_main_popup _parent = null;
        [SerializeField]
        private club_leaderboard_main_scroll _list_scroll = null;

        private enum _e_create_state
        {
            none,
            create,
            template,
        }

        /// <summary>
        /// Sent with every list request and compared with incoming updates, so two panels on
        /// different tabs never take each other's data.
        /// </summary>
        public bool _is_create_tab = true;

        /// <summary>
        /// Holds the pending button action; while it is marked, further create or template clicks
        /// are ignored until a permission response clears it.
        /// </summary>
        private Marker<_e_create_state> _markerBefore = new Marker<_e_create_state>(_e_create_state.none);


        /// <summary>
        /// Id of the current list session; updates carrying another id are dropped, and a new id
        /// makes the scroll clear and refill its list.
        /// </summary>
        private int _view_uid = 1;
        private bool _init_yn = false;

        private void Awake()
        {
        }

        public void InitPanel()
        {
            if (_init_yn == false)
            {
                _init_yn = true;
                _list_scroll.InitScroll();
            }

            // A fresh key on each open means packets still arriving from an earlier session are
            // ignored.
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            _list_scroll.SendUpdate(true);
        }

        public void RefreshCurrentView()
        {
            _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();

            // The scroll re-requests its last sent window under the new id, so the next update
            // clears and rebuilds the list.
            _list_scroll.RefreshCurrentView(_view_uid);
        }

        public int GetClubNo()
        {
            return _parent.club_no;
        }

        public void ResDataInfo(hs_network.pk_encoder pk)
        {
            P_Club_Member_MenuPermission_Check_RES res = pk as P_Club_Member_MenuPermission_Check_RES;
            if (res != null)
            {
                // The popup forwards every response to both panels, so only the create-tab panel
                // with a pending click opens a popup.
                if (_is_create_tab && _markerBefore.Marked && res.err_cd == 0)
                {
                    switch (_markerBefore.Stamp)
                    {
                        case _e_create_state.create:
                            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardCreateNew_Create(_parent.club_no);
                            break;
                        case _e_create_state.template:
                            FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardTempleteList(_parent.club_no);
                            break;
                        default:
                            break;
                    }
                }
                // Cleared on any permission response, success or failure, so the buttons work
                // again.
                _markerBefore.Unmark();
            }
        }

        public void OnDisable()
        {
            // Uses the same session id that the list requests carried.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_List_End_INFO(_view_uid, _parent.club_no);
        }


        public void SendLiveEventList(int s_idx_, int page_size_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_TLB_Manage_List_Start_REQ(_view_uid, _parent.club_no, s_idx_, page_size_, _is_create_tab);
        }

        public void Draw_P_Club_TLB_Manage_List_Update_INFO(lcs_club.P_Club_TLB_Manage_List_Update_INFO pk_)
        {
            if (pk_.view_uid != _view_uid)
                return;

            if (_is_create_tab != pk_.is_create_tab)
                return;

            _list_scroll.SetDisp(_view_uid, pk_.total_cnt, pk_.s_idx, pk_.datas);
        }

        public void OnClickCreate()
        {
            if (_markerBefore.Marked == true) return;

            _markerBefore.Mark(_e_create_state.create);

            // The answer comes back through ResDataInfo, which reads the marked action.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_parent.club_no, "p8");
        }

        public void OnClickTemplete()
        {
            if (_markerBefore.Marked == true) return;

            _markerBefore.Mark(_e_create_state.template);

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_parent.club_no, "p8");
        }
    }

}
