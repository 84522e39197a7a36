/*
 * Hosts two switchable panels inside one popup of type InGameMultiTable: a club game list and a
 * system tournament list. ShowPopup sizes the popup to the current page layout. It then binds the
 * club panel to the club given by the "club_no" parameter, or to the first owned club. Packets
 * arrive through ResDataInfo, which dispatches by packet type, or through the public Draw_
 * methods. Almost all are forwarded unchanged to the club panel; only the two MTT list packets go
 * to the system panel. Closing plays the slide-out animation first, then lets the club panel close
 * before the base close runs.
 */
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs_club;
using static RALVEREL.lcs_sys;
using static RALVEREL.lcs_mtt;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class In_Game_Multi_Table_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private In_Game_Multi_Table_Club_Game_Panel _club_game_panel;
        [SerializeField] private In_Game_Multi_Table_System_Game_Panel _system_game_panel;
        [SerializeField] private Button _club_game_btn;
        /// <summary>
        /// Must hold at least two objects: index 0 is shown while the system panel is active, and
        /// index 1 while the club panel is active.
        /// </summary>
        [SerializeField] GameObject[] _game_switch_tabs;

        public In_Game_Multi_Table_Popup() : base(PopupController.PopupType.InGameMultiTable) { }

        /// <summary>
        /// Always reports key 0, because this popup stores no per-table key.
        /// </summary>
        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            PageController page = GameUIManager.Instance.GetPageUI();
            if (page != null)
            {
                bool is_lobby = page.ISLobbyLayoutActive();
                var display = DataManager.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
                if (display != null)
                {
                    // Outside the lobby layout the top edge is lowered by the display table's
                    // _multi_tab_height. For example, with 120 the top offset becomes -120 while
                    // the bottom stays flush, so the popup fills the parent minus that strip. If
                    // the page or the DisplayInfo table is missing, the RectTransform is left as
                    // authored.
                    transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, is_lobby ? 0 : -display._multi_tab_height);
                    transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
                }
            }
            
            // A positive club_no looks up the navigation index for that club, binds the club panel
            // to it and brings the club tab forward. Zero or a negative value falls through to the
            // default handling.
            int club_no = _vParam.GetInt("club_no");
            if(0 < club_no) 
            {   // 클럽 게임 리스트 팝업으로 열었을 경우
                DataManager.Instance.club_navigation_idx = ClubManager.Instance.FindClubIndex(club_no);
                _club_game_panel.SetClubNo(club_no);
                OnClickClubGame();
            }
            else
            {
                // Without a given club, the first owned club (index 0) is bound but no tab switch
                // happens, so whichever panel is already active stays in front. With no clubs, the
                // club tab button is disabled.
                if(0 < ClubManager.Instance.GetClubCount()) 
                { // 가지고 있는 클럽이 있다면, 기본 클럽에 대한 게임 리스트를 표시합갑니다. 
                    DataManager.Instance.club_navigation_idx = 0;
                    lcs._s_club_lobby_data data = ClubManager.Instance.GetClubInfo(0);
                    _club_game_panel.SetClubNo(data.club_no);
                }
                else
                {   // 클럽 게임 리스트 버튼을 막음
                    _club_game_btn.interactable = false;
                }
            }

            return true;
        }
        /// <summary>
        /// Tries each known packet type in order and stops at the first match; packets of any other
        /// type are ignored. The redraw notice's param_1 is narrowed to int before being passed to
        /// Refresh.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            var p_redraw = pk as P_View_Redraw_INFO;
            if(p_redraw != null) { _club_game_panel.Refresh((int)p_redraw.param_1); return; }

            P_Club_RG_Detail_Start_RES detail_start_res = pk as P_Club_RG_Detail_Start_RES;
            if (detail_start_res != null) { Draw_P_Club_RG_Detail_Start_RES(detail_start_res); return; }

            P_MTT_State_Start_RES p = pk as P_MTT_State_Start_RES;
            if (p != null) { Draw_P_MTT_State_Start_RES(p); return; }

            P_Club_Check_Password_RES p_check_pw = pk as P_Club_Check_Password_RES;
            if(p_check_pw != null) { Draw_P_Club_Check_Password_RES(p_check_pw);  return; }
        }

        public void RefreshBottomBtn() { _club_game_panel.RefreshBottomBtn(); }

        /// <summary>
        /// These public Draw_ methods are entry points alongside ResDataInfo and only forward to a
        /// panel. The ones with a null check drop a null packet instead of passing it on.
        /// </summary>
        public void Draw_P_Club_Main_Lobby_InGame_RES(P_Club_Main_Lobby_InGame_RES pk_ ) { _club_game_panel.Draw_P_Club_Main_Lobby_InGame_RES(pk_); }


        public void Draw_P_Club_Lobby_View_Update_INFO(P_Club_Lobby_View_Update_INFO pk_)
        {
            _club_game_panel.Draw_P_Club_Lobby_View_Update_INFO(pk_);
        }

        public void Draw_P_Club_Lobby_View_Start_RES( P_Club_Lobby_View_Start_RES pk_){
            // Only the club data and user data parts of the start response are passed on.
            _club_game_panel.Draw_P_Club_Lobby_View_Start_RES(pk_.club_data, pk_.user_data);
        }

        // 리빌드 이후 추가된 게임 리스트 업데이트
        public void Draw_P_Club_Game_List_Start_RES(P_Club_Game_List_Start_RES pk_)
        {
            if (pk_ == null) return;

            _club_game_panel.Draw_P_Club_Game_List_Start_RES(pk_);
        }
        public void Draw_P_Club_Game_List_Update_INFO(P_Club_Game_List_Update_INFO pk_)
        {
            if (pk_ == null) return;

            _club_game_panel.Draw_P_Club_Game_List_Update_INFO(pk_);
        }

        public void Draw_P_Club_RG_Detail_Update_INFO(P_Club_RG_Detail_Update_INFO pk_)
        {
            if (pk_ == null) return;
            _club_game_panel.Draw_P_Club_RG_Detail_Update_INFO(pk_);
        }

        private void Draw_P_Club_Check_Password_RES(P_Club_Check_Password_RES pk_)
        {
            if (pk_ == null) return;
            _club_game_panel.Draw_P_Club_Check_Password_RES(pk_);
        }

        public void Draw_P_MTT_State_Start_RES(P_MTT_State_Start_RES pk_)
        {
            if (pk_ == null) return;
            _club_game_panel.Draw_P_MTT_State_Start_RES(pk_);
        }
        private void Draw_P_Club_RG_Detail_Start_RES(P_Club_RG_Detail_Start_RES pk_)
        {
            if (pk_ == null) return;

            _club_game_panel.Draw_P_Club_RG_Detail_Start_RES(pk_);
        }

        public void Draw_P_Club_RG_Detail_Wait_List_Add_RES(P_Club_RG_Detail_Wait_List_Add_RES res_)
        {
            if (res_ == null) return;
            _club_game_panel.Draw_P_Club_RG_Detail_Wait_List_Add_RES(res_);
        }

        public void Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(P_Club_RG_Detail_Wait_List_Cancel_RES res_)
        {
            if (res_ == null) return;
            _club_game_panel.Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(res_);
        }

        // MTT LLM, LSSS 처리
        public void Draw_P_MTT_Lists_Update_INFO(P_MTT_Lists_Update_INFO pk_)
        {
            _system_game_panel.Draw_P_MTT_Lists_Update_INFO(pk_);
        }

        public void Draw_P_MTT_Lists_Start_RES(P_MTT_Lists_Start_RES pk_)
        {
            _system_game_panel.Draw_P_MTT_Lists_Start_RES(pk_);
        }

        /// <summary>
        /// Plays the click sound and runs the club panel's own close handling before the base
        /// close. This is reached both from the animation routine and from callers that close
        /// directly.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            _club_game_panel.OnClickClose();
            base.ClosePopup(auto_close_);
        }

        private IEnumerator ClosePopupRoutine() // 팝업이 그려지는 도중 빌드되서 삭제시 에러가 발생
        {
            FullScreenPanelOpenAnimator anim = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (anim != null)
            {
                yield return StartCoroutine(anim.MoveOutFullScreen());
            }
            ClosePopup();
        }

        /// <summary>
        /// Goes through ClosePopupRoutine so the full-screen slide-out finishes before ClosePopup
        /// runs; without an animator component the popup closes at once.
        /// </summary>
        public override void OnClickClose()
        {
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickClubGame()
        {
            // Switches only when the club panel is hidden, so repeated clicks do nothing. Tab
            // visuals and panels are swapped together so exactly one panel is active.
            if(!_club_game_panel.gameObject.activeSelf)
            {
                _game_switch_tabs[0].SetActive(false);
                _game_switch_tabs[1].SetActive(true);
                _system_game_panel.gameObject.SetActive(false);
                _club_game_panel.gameObject.SetActive(true);
            }
        }

        public void OnClickSystemGame()
        {
            // Mirror of OnClickClubGame: returns early when the system panel is already active.
            if(_system_game_panel.gameObject.activeSelf) return;
            _game_switch_tabs[0].SetActive(true);
            _game_switch_tabs[1].SetActive(false);
            _club_game_panel.gameObject.SetActive(false);
            _system_game_panel.gameObject.SetActive(true);
        }

    }
}
