/*
 * Drives an in-game panel that shows one club's game list, chosen by `_clubNo`. It sends requests
 * through the socket sender and draws the server's replies into `_scroll`. Most `Draw_*` handlers
 * drop packets whose club number differs from `_clubNo` and forward the rest to the scroll view.
 * Club navigation steps the shared navigation index and switches `_clubNo` through `SetClubNo`. It
 * then calls `DisplayClubInfo` with the old club number, so the old club's lounge, lobby-view and
 * game-list subscriptions end before the new club's start. `_club_game_list_key` pairs a game-list
 * start request with its end request, and the bottom button is created lazily and destroyed on
 * disable or on a club change.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class In_Game_Multi_Table_Club_Game_Panel : MonoBehaviour
    {
        [SerializeField]
        private Lobby_Club_Game_List_Scroll _scroll;
        [SerializeField]
        private Transform _bottom_btn_pos;
        [SerializeField]
        private UIBottomBtn _bottom_btn_prefab;
        private lcs_club.P_Club_Main_Lobby_InGame_RES _pk;
        private UIBottomBtn _bottom_btn_inst;
        /// <summary>
        /// Key sent with each game-list start request and with the matching end request; zero means
        /// no list is open, and the next `SendUpdate` then allocates a fresh key.
        /// </summary>
        private int _club_game_list_key;
        /// <summary>
        /// Selected game-type tab, which `SetGameType` maps onto `_game_type`; 0, or any index
        /// outside 1 to 5, means all types.
        /// </summary>
        private int _game_type_button_index;
        private _e_filter_club_gametype _game_type = _e_filter_club_gametype.all;
        /// <summary>
        /// Throttle for `OnClickClubNavigation`, built with 0.2f: a click is ignored unless
        /// `IsReady` is true, and each accepted click restarts it with `SetNow`.
        /// </summary>
        private DateTimer _dateTimer = new DateTimer(0.2f);
        /// <summary>
        /// -1 means no club is selected; while it stays -1, `DisplayClubInfo` stops before touching
        /// the scroll or sending any start request.
        /// </summary>
        private int _clubNo = -1;
        public void OnEnable()
        {
            // Called with no previous club number, so it only starts the current club's
            // subscriptions and ends none.
            DisplayClubInfo();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_InGame_REQ();
        }
        private void OnDisable()
        {
            if (null != _bottom_btn_inst)
            {
                Destroy(_bottom_btn_inst.gameObject);
                _bottom_btn_inst = null;
            }
        }
        public void SendUpdate(int s_idx_, int page_size_, bool is_reg_view_list_, bool is_req_rg_blind_list_)
        {
            // A zero page size sends nothing and leaves the key unchanged.
            if (page_size_ == 0)
            {
                return;
            }
            // The key is reused across paging requests of one list, and a new one is allocated
            // when none is open or when `is_reg_view_list_` is true; for example, the first call
            // allocates key K and later non-registering calls keep sending K.
            if ((_club_game_list_key == 0) || (is_reg_view_list_))
            {
                _club_game_list_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            }
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_List_Start_REQ(
                _clubNo,
                s_idx_,
                page_size_,
                is_reg_view_list_,
                _game_type,
                LazySingleton<ClubManager>.Instance.get_club_union(_clubNo),
                _club_game_list_key,
                is_req_rg_blind_list_
            );
        }

        public void RefreshBottomBtn()
        {
	        // Only updates a button that already exists; before `InitBottomButton` has created
	        // one, this does nothing.
	        if (null != _bottom_btn_inst)
	        {
		        _bottom_btn_inst.DisplayAlert(_clubNo);
	        }
        }
        public void Refresh(int clubNo)
        {
            // A refresh aimed at another club is ignored.
            if (clubNo != _clubNo)
            {
                return;
            }
            // Re-requests the lobby view and re-announces the lounge join for the same club, then
            // resets the scroll.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_Start_REQ(_clubNo, 0);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(true, _clubNo);
            _scroll.ResetScroll();
        }

        public void Draw_P_Club_Main_Lobby_InGame_RES(lcs_club.P_Club_Main_Lobby_InGame_RES pk_)
        {
            _pk = pk_;
            _scroll.Draw_P_Club_Main_Lobby_InGame_RES(pk_);
        }

        public void Draw_P_Club_Lobby_View_Update_INFO(lcs_club.P_Club_Lobby_View_Update_INFO pk_)
        {
	        if (pk_.club_no != _clubNo)
	        {
		        return;
	        }
	        if (null != _bottom_btn_inst)
	        {
		        _bottom_btn_inst.DisplayAlert(pk_.club_no);
	        }
        }
        public void Draw_P_Club_Game_List_Start_RES(lcs_club.P_Club_Game_List_Start_RES pk_)
        {
            if (pk_ == null)
            {
                return;
            }
            // Replies for a club other than the displayed one are dropped, since the player may
            // have navigated away before the reply arrived.
            if (pk_.club_no != _clubNo)
            {
                return;
            }
            _scroll.SetFilterDisp(pk_);
        }

        public void Draw_P_Club_Game_List_Update_INFO(lcs_club.P_Club_Game_List_Update_INFO pk_)
        {
            if (pk_ == null)
            {
                return;
            }
            if (pk_.club_no != _clubNo)
            {
                return;
            }
            _scroll.SetFilterDisp(pk_);
            // The filter display is updated before the rows are drawn from `total_cnt`, `s_idx`
            // and `datas`.
            _scroll.SetDisp(pk_.total_cnt, pk_.s_idx, pk_.datas);
        }
        public void Draw_P_Club_RG_Detail_Update_INFO(lcs_club.P_Club_RG_Detail_Update_INFO pk_)
        {
            if (pk_ == null)
            {
                return;
            }
            _scroll.Draw_P_Club_RG_Detail_Update_INFO(pk_);
        }
        public void Draw_P_Club_Check_Password_RES(lcs_club.P_Club_Check_Password_RES pk_)
        {
        }
        public void Draw_P_MTT_State_Start_RES(lcs_mtt.P_MTT_State_Start_RES pk_)
        {
            if (pk_ == null)
            {
                return;
            }
            _scroll.TourOpenDetailPopup(pk_.tour_no);
        }
        public void Draw_P_Club_RG_Detail_Start_RES(lcs_club.P_Club_RG_Detail_Start_RES pk_)
        {
            if (pk_ == null)
            {
                return;
            }
            // Detail replies for another club are ignored so that no row of the displayed club
            // gets expanded.
            if (_clubNo != pk_.club_no)
            {
                return;
            }
            _scroll.ExpandRGItem(pk_.table_no);
        }
        public void Draw_P_Club_RG_Detail_Wait_List_Add_RES(lcs_club.P_Club_RG_Detail_Wait_List_Add_RES res_)
        {
            if (res_ == null)
            {
                return;
            }
            _scroll.Draw_P_Club_RG_Detail_Wait_List_Add_RES(res_);
        }
        public void Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES res_)
        {
            if (res_ == null)
            {
                return;
            }
            _scroll.Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(res_);
        }

        public void DisplayClubInfo(int prev_club_no_ = -1)
        {
            // A navigation index at or past the club count (e.g. index 3 with 3 clubs) returns
            // before anything is ended or started.
            if (FSMonoSingleton<DataManager>.Instance.club_navigation_idx >= LazySingleton<ClubManager>.Instance.GetClubCount())
            {
                return;
            }
            // When a previous club is given, its lounge, lobby view and game list are ended first,
            // and the key is cleared so the next `SendUpdate` allocates a new one.
            if (-1 != prev_club_no_)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(false, prev_club_no_);
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_End_REQ();
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_List_End_REQ(prev_club_no_, _club_game_list_key);
                _club_game_list_key = 0;
            }
            if (-1 == _clubNo)
            {
				return;
			}
            _scroll.ResetScroll();

            // With cached detail info the header is drawn from it; otherwise `PrevDisp` is shown
            // until the lobby view reply calls `UpdateViews_VHHeader1`.
            if (LazySingleton<ClubManager>.Instance.IsExistClubDetailInfo(_clubNo))
            {
                _scroll.UpdateViews_VHHeader1();
            }
            else
            {
                _scroll.PrevDisp_VHHeader1();
            }

            InitBottomButton();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_Start_REQ(_clubNo, 0);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(true, _clubNo);
        }
        private void InitBottomButton()
        {
            // Skips creation when an instance exists, so calls from both `DisplayClubInfo` and the
            // lobby-view reply leave a single button.
            if (_bottom_btn_inst.IsAssigned())
            {
                return;
            }
            _bottom_btn_inst = Instantiate(_bottom_btn_prefab);
            // The button is parented under the placeholder, then given a zero anchored position
            // and unit scale so it sits at the placeholder's anchor.
            _bottom_btn_inst.transform.SetParent(_bottom_btn_pos);
            _bottom_btn_inst.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            _bottom_btn_inst.GetComponent<RectTransform>().localScale = Vector3.one;
            _bottom_btn_inst.gameObject.SetActive(true);
            _bottom_btn_inst?.SetClubNo(_clubNo);
        }

        public void SetClubNo(int clubNo)
        {
            _clubNo = clubNo;
            _scroll.SetClubNo(clubNo);
            // The club's saved filter tab decides `_game_type` here, before any later game-list
            // request sends it.
            SetGameType(FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(clubNo).filter._game_type_button_index);
        }
        public void Draw_P_Club_Lobby_View_Start_RES(lcs._s_club_info club_data_, lcs._s_club_user_info user_data_)
        {
            if (_clubNo != club_data_.club_no)
            {
                return;
            }
            _scroll.UpdateViews_VHHeader1();
            // The lobby-view reply also creates the button if navigation has destroyed it.
            InitBottomButton();
        }

        public void OnClickCreateClubGame()
        {
            // The union flag is true whenever `get_club_union` returns non-zero.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Create_Game_Before_REQ(_clubNo, (0 == LazySingleton<ClubManager>.Instance.get_club_union(_clubNo)) ? false : true);
        }

        public void OnClickClose()
        {
            // Ends the current club's lounge, lobby view and game list, the same three steps
            // `DisplayClubInfo` takes for a previous club.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(false, _clubNo);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_End_REQ();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_List_End_REQ(_clubNo, _club_game_list_key);
            _club_game_list_key = 0;
        }

        private void SetGameType(int game_type_button_index_)
        {
			_game_type_button_index = game_type_button_index_;
			// Mapping: 1 is nlh, 2 is plo4, 3 is sho, 4 is sng, 5 is mtt, and any other value is
			// all.
			if (game_type_button_index_ == 1)
            {
				_game_type = _e_filter_club_gametype.nlh;
			}
			else if (game_type_button_index_ == 2)
			{
				_game_type = _e_filter_club_gametype.plo4;
			}
			else if (game_type_button_index_ == 3)
			{
				_game_type = _e_filter_club_gametype.sho;
			}
			else if (game_type_button_index_ == 4)
			{
				_game_type = _e_filter_club_gametype.sng;
			}
			else if (game_type_button_index_ == 5)
			{
				_game_type = _e_filter_club_gametype.mtt;
			}
			else
			{
				_game_type = _e_filter_club_gametype.all;
			}

		}
        public void OnClickGameTypeTab(int button_index_)
        {
			// Clicking the tab already selected does nothing, so the scroll filter is not rebuilt.
			if (_game_type_button_index == button_index_)
			{
                return;
			}
			SetGameType(button_index_);
			_scroll.SetGameFilterView(_game_type_button_index);
        }

		public void OnTabSlider(bool right_yn_)
		{
			// Slides move one tab at a time and stay within 0 to 4; e.g. at index 4 a right slide
			// does nothing, and at 0 a left slide does nothing.
			if (right_yn_ && (4 > _game_type_button_index))
			{
				OnClickGameTypeTab(_game_type_button_index + 1);
			}
			else if (!right_yn_ && (0 < _game_type_button_index))
			{
				OnClickGameTypeTab(_game_type_button_index - 1);
			}
		}
        public void OnClickClubNavigation(int direction_)
        {
            if (!_dateTimer.IsReady())
            {
	            return;
            }
            else
            {
	            _dateTimer.SetNow();
            }
            
            // `direction_` is added to the shared index; e.g. index 0 with -1 gives -1 and is
            // rejected, and with 3 clubs, index 2 with +1 gives 3 and is rejected.
            int navigation_idx = FSMonoSingleton<DataManager>.Instance.club_navigation_idx + direction_;
            if (0 > navigation_idx || LazySingleton<ClubManager>.Instance.GetClubCount() <= navigation_idx)
            {
                return;
            }
            lcs._s_club_lobby_data club_data = LazySingleton<ClubManager>.Instance.GetClubInfo(navigation_idx);
            if (club_data == null)
            {
                return;
            }
            // The shared index is committed only after club data for it has been found.
            FSMonoSingleton<DataManager>.Instance.club_navigation_idx = navigation_idx;
			_scroll.ResetFilterExpand();
			_scroll.ResetGameExpand();
			// The old number is saved before `SetClubNo` overwrites `_clubNo`, so
			// `DisplayClubInfo` can end the old club's subscriptions.
			int prev_club_no = _clubNo;
            SetClubNo(club_data.club_no);
            _scroll.UpdateNavigationBtn();
            DisplayClubInfo(prev_club_no);
            // `InitBottomButton` inside `DisplayClubInfo` kept the existing button set to the old
            // club; destroying it lets the lobby-view reply build one for the new club.
            if (null != _bottom_btn_inst)
            {
                Destroy(_bottom_btn_inst.gameObject);
                _bottom_btn_inst = null;
            }
        }
    }
}
