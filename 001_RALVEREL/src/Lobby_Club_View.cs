/*
 * Drives the club lobby screen that lists a club's games. ShowPopup stores the club and union
 * numbers, asks for the club notice and has the main lobby club panel send its end request. It
 * then calls Refresh, which requests lobby view data and lounge join info and resets the scroll
 * list. Enabling connects two signal listeners. Disabling disconnects them and sends lounge, lobby
 * view and game list end requests. Incoming packets come through ResDataInfo, the signal handlers
 * and the public Draw methods, which filter by club number or list key and forward data to the
 * scroll list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using hs_network;
using RALVEREL.club;
using RALVEREL.tour;
using Util;
using UnityEngine.SceneManagement;

namespace RALVEREL
{
	public class Lobby_Club_View : MonoBehaviour
	{
		[SerializeField] UIBottomBtn _bottom_btn;
		[SerializeField] Lobby_Club_Game_List_Scroll _scroll;

		int _union_no;
		int _clubNo;
		/// <summary>
		/// Last lobby view response; while null, the logo change and share actions return without
		/// doing anything.
		/// </summary>
		lcs_club.P_Club_Lobby_View_Start_RES _lobby_view_pck = null;
		/// <summary>
		/// Key sent with game list requests; 0 means none is allocated. Registered-view responses
		/// are dropped when their view_uid differs from this key's low 16 bits.
		/// </summary>
		int _club_game_list_key = 0;
		/// <summary>
		/// Reset in ShowPopup so the membership expiry check runs at most once per opening, on the
		/// first lobby view response drawn.
		/// </summary>
		bool _clubMemebershipExpireChecked = false;
		/// <summary>
		/// Set by CloseView so that a view closed while inactive is closed again as soon as it is
		/// enabled.
		/// </summary>
		bool _isEnableClose = false;
		void OnDisable()
		{
			Set_Signal_Manager (false);
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(false,_clubNo);
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_End_REQ ();
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_List_End_REQ (_clubNo, _club_game_list_key);
			// Clearing the key makes the next SendUpdate allocate a new one.
			_club_game_list_key = 0;
		}
		void OnEnable()
		{
			Set_Signal_Manager (true);
			if (_isEnableClose) OnClickClose ();
		}
		public void ShowPopup(int club_no_, int union_no_ )
		{
			RectTransform rtm = gameObject.transform.GetComponent<RectTransform> ();
			if(null == rtm)
			{
			}
			else 
			{
				UIUtil.SetOffsets (rtm, 0f, 0f, 0f, 0f);
			}

			LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPopup("ClubView"));

			_clubNo = club_no_;
			_union_no = union_no_;
			
			_scroll.SetClubNo (_clubNo);

			DateTime dt =  System.DateTime.Now;
			// The notice request carries the device's current local time converted to server time.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Popup_Notice_Get_REQ( club_no_, GlobalTimeManager.ToSVTime(dt));
			
			GameObject ObjMainLobby =  FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel( LobbyUISlideController._e_panel_type.club );
			if( null != ObjMainLobby )
			{
				Home_Club_Panel home_Club_P = ObjMainLobby.GetComponent<Home_Club_Panel>();
				// Has the main lobby club panel send its end request before this view refreshes.
				home_Club_P.SendMainLobbyEnd();
			}
			_scroll.ClearVisibleAllItems();
			Refresh ();
			_clubMemebershipExpireChecked = false;
		}
		void CheckClubMemberShipExpire()
		{
			if (_clubMemebershipExpireChecked)
				return;

			_clubMemebershipExpireChecked = true;
			
			// The membership expiry warning applies only to a master or manager of this club.
			if (ModuleClub.IsMasterOrManager (LazySingleton<ClubManager>.Instance.GetRole (_clubNo)))
			{
				int remain_days = LazySingleton<ClubManager>.Instance.GetMemberShipExpireRemainDays (_clubNo);
				// Warns when the membership level is above 0 and 5 or fewer days remain. For
				// example, 3 days left at level 1 shows the alert; 6 days does not.
				if(0 < LazySingleton<ClubManager>.Instance.GetMemberShipLevel (_clubNo) && 5 >= remain_days)
				{
					string today_string = GlobalTimeManager.GetYearMonthDayString (System.DateTime.Now);
					string alert_day = PlayerPrefs.GetString (string.Format ("membership_alert_{0}", _clubNo), "");
					// The last alert date is stored per club in PlayerPrefs, so the popup appears
					// at most once per local calendar day for each club.
					if (today_string != alert_day)
					{
						PlayerPrefs.SetString (string.Format ("membership_alert_{0}", _clubNo), today_string);
						FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpireAlertPopup (_clubNo);
					}
				}
			}
		}
		public void LobbyViewStartREQ()
		{}
		
		public void RefreshBottomBtn()
		{
			_bottom_btn.DisplayAlert (_clubNo);
		}

		public void Refresh()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lobby_View_Start_REQ(_clubNo, _union_no);
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Lounge_Join_INFO(true, _clubNo);
			_scroll.ResetScroll (true);
		}
		public void ResDataInfo(pk_encoder pk)
		{
			// Packets are ignored while the view is inactive in the hierarchy.
			if (gameObject.activeInHierarchy == false) return;

			lcs_sys.P_View_Redraw_INFO pRedraw = pk as lcs_sys.P_View_Redraw_INFO;
			if ( null != pRedraw )
			{
				// A redraw notice refreshes only when its first parameter matches this club, but
				// any redraw packet ends the type checks.
				if( _clubNo == pRedraw.param_1 )
				{
					Refresh();
				}
				return;
			}
			
			lcs_club.P_Club_RG_Detail_Start_RES nomalClub = pk as lcs_club.P_Club_RG_Detail_Start_RES;
			if (null != nomalClub) { Draw_P_Club_RG_Detail_Start_RES(nomalClub); return; }


			lcs_mtt.P_MTT_State_Start_RES mtt = pk as lcs_mtt.P_MTT_State_Start_RES;
			if (null != mtt) { Draw_P_MTT_State_Start_RES(mtt); return; }
			
			lcs_club.P_Club_Check_Password_RES clubCheckPassword = pk as lcs_club.P_Club_Check_Password_RES;
			if (null != clubCheckPassword) { Draw_P_Club_Check_Password_RES(clubCheckPassword); return; }
			
			lcs_mtt.P_Tour_Apply_INFO tourApplyRes = pk as lcs_mtt.P_Tour_Apply_INFO;
			if (null != tourApplyRes) { ResTourApply(tourApplyRes); return; }
		}
		
		void ResTourApply(lcs_mtt.P_Tour_Apply_INFO tourApplyRes)
		{
			// Only applications that need a balance refresh matter, and only for tournaments
			// registered under this club; those trigger a fresh balance request.
			if (!tourApplyRes.should_balance_refresh)
			{
				return;
			}
			
			local.P_Tour_Reg_Info tourRegInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(tourApplyRes.tour_no, _e_reg_state.none);
			if (tourRegInfo.club_no != _clubNo)
			{
				return;
			}
			
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(tourRegInfo.club_no);
		}
		
		public void Draw_P_Club_Lobby_View_Start_RES( lcs_club.P_Club_Lobby_View_Start_RES pk_)
		{
			_lobby_view_pck = pk_;
			// The club number is taken from the response and then pushed to the scroll list and
			// bottom buttons.
			_clubNo = _lobby_view_pck.club_data.club_no;
			_scroll.SetClubNo(_clubNo);
			_bottom_btn.SetClubNo(_lobby_view_pck.club_data.club_no);

			_scroll.UpdateViews_VHHeader1();

			CheckClubMemberShipExpire();
		}
		
		public void ResetScroll()
		{
			_scroll?.ResetScroll();
		}
		
		public void ExpandFilter()
		{
			_scroll?.OnFilterExpandCollapseButtonClicked();
		}
		
		public void RefreshVisibleItems()
		{
			_scroll?.RefreshVisibleItems();
		}
		
		public void CloseExpand(int table_no_)
		{
			_scroll?.Draw_CloseExpand(table_no_);
		}
		
		public void SendUpdate(int s_idx_,int page_size_ , bool is_reg_view_list_, bool is_req_rg_blind_list_ )
		{
			// A zero page size sends no request.
			if ( 0 == page_size_ ) return;

			// A new key is allocated for each registered-view request or when none exists; other
			// requests reuse the current key.
			if( is_reg_view_list_ || 0 == _club_game_list_key )
			{
				_club_game_list_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
			}

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Game_List_Start_REQ(_clubNo,s_idx_, page_size_, is_reg_view_list_, FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter.GetGameType(), _union_no, _club_game_list_key, is_req_rg_blind_list_ );
			// Stores the last listed club in PlayerPrefs under Club_No.
			PlayerPrefs.SetInt("Club_No", _clubNo);
		}
		void Set_Signal_Manager( bool init_ )
		{
			// Called with true from OnEnable and false from OnDisable, pairing the listener setup
			// with the view's active state.
			FSSignalService.Connect( init_, FSSignalKeys.ClubLobbyViewUpdateINFO, new FSSignal.Listen( ClubLobbyUpdate_Lobby_Club_View ) );
			FSSignalService.Connect( init_, FSSignalKeys.UpdateClubName, new FSSignal.Listen( OnSignalClubName ) );		
		}

		public void OnSignalClubName( HSVariant vParam )
		{
			_scroll.RenameClub( vParam.GetInt( "club_no" ) );
		}
		
		public int GetClubNo()
		{
			return _clubNo;
		}

		public void ClubLobbyUpdate_Lobby_Club_View( HSVariant vParam)
		{
			// Keys are tested in order list, add_res, cancel_res, so a parameter set holding
			// several is handled only by the first match.
			if ( vParam.IsExistKey( "list" ) )
			{
				lcs_club.P_Club_Lobby_View_Start_RES pk = (lcs_club.P_Club_Lobby_View_Start_RES)vParam.GetObject( "list" );
				if( pk.club_data.club_no == _clubNo )
				{
					Draw_P_Club_Lobby_View_Start_RES(pk);
				}
			}
			else if ( vParam.IsExistKey( "add_res" ) )
			{
				lcs_club.P_Club_RG_Detail_Wait_List_Add_RES pk = (lcs_club.P_Club_RG_Detail_Wait_List_Add_RES)vParam.GetObject( "add_res" );
				if( pk.club_no == _clubNo && _scroll.IsAssigned())
				{
					_scroll.Draw_P_Club_RG_Detail_Wait_List_Add_RES(pk);
				}
			}
			else if ( vParam.IsExistKey( "cancel_res" ) )
			{
				lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES pk = (lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES)vParam.GetObject( "cancel_res" );
				if( _scroll.IsAssigned())
				{
					_scroll.Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(pk);
				}
			}
		}

		public void Draw_P_Club_Game_List_Start_RES( lcs_club.P_Club_Game_List_Start_RES pk_ )
		{
			// Example: a key of 65537 cast to ushort is 1, so a registered-view packet with
			// view_uid 1 is accepted.
			if( pk_.is_reg_view_list && (ushort)_club_game_list_key != pk_.view_uid )
			{
				return;
			}
			_scroll.SetFilterDisp(pk_);
		}
		public void Draw_P_Club_Game_List_Update_INFO( lcs_club.P_Club_Game_List_Update_INFO info_ )
		{
			if( info_.is_reg_view_list && (ushort)_club_game_list_key != info_.view_uid )
			{
				return;
			}

			// Updates for another club are dropped even when the key matches.
			if( _clubNo != info_.club_no )
			{
				return;
			}
			_scroll.SetFilterDisp(info_);
			_scroll.SetDisp( info_.total_cnt, info_.s_idx, info_.datas );
		}

		void Draw_P_Club_RG_Detail_Start_RES(lcs_club.P_Club_RG_Detail_Start_RES info_)
		{
			if (_scroll.IsAssigned())
			{
				_scroll.ExpandRGItem(info_.table_no);
			}
		}

		public void Draw_P_Club_RG_Detail_Update_INFO(lcs_club.P_Club_RG_Detail_Update_INFO info_)
		{
			if (_scroll.IsAssigned())
			{
				_scroll.Draw_P_Club_RG_Detail_Update_INFO(info_);
			}
		}
		void Draw_P_Club_Check_Password_RES(lcs_club.P_Club_Check_Password_RES info_)
		{
			if (!_scroll.IsAssigned())
			{
				return;
			}
			
			// A tour number of 0 means the password was for a table, which is expanded in the
			// list; otherwise the tournament detail popup opens.
			if (0 == info_.tour_no)
			{
				_scroll.ExpandRGItem(info_.table_no);
			}
			else
			{
				_scroll.TourOpenDetailPopup(info_.tour_no);
			}
		}
		void Draw_P_MTT_State_Start_RES(lcs_mtt.P_MTT_State_Start_RES info_)
		{
			if (_scroll.IsAssigned())
			{
				_scroll.TourOpenDetailPopup(info_.tour_no);
			}
		}

		private IEnumerator ClosePopupRoutine()
		{
			// 모든 팝업 Open 연출 변경으로 인한 Close 연출 처리 추가
			FullScreenPanelOpenAnimator openAnimator = this.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
			if (openAnimator != null)
			{
				// When the animator component exists, waits for the slide-out to finish before
				// closing.
				yield return StartCoroutine(openAnimator.MoveOutFullScreen());
			}

			GameObject ObjMainLobby =  FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobbyPanel( LobbyUISlideController._e_panel_type.club );
			if( null != ObjMainLobby )
			{
				Home_Club_Panel home_Club_P = ObjMainLobby.GetComponent<Home_Club_Panel>();
				// Returns control to the main lobby club panel before the page UI closes this view
				// and the notification request is sent.
				home_Club_P.ClubListMainLobbyInfo();
			}

			FSMonoSingleton<GameUIManager>.Instance.GetPageUI().CloseClubLobbyView();

			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(0, false);
		}

		public void ReconnectClubLobby()
		{
			// Does nothing when no pages are loaded. Otherwise a fresh key makes registered-view
			// responses to earlier requests fail the key check.
			if( 0 == _scroll.GetPageCnt() ) return;
			_club_game_list_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
			_scroll.ResetScroll();
		}

		public void CloseView()
		{
			if (gameObject.activeInHierarchy)
				OnClickClose ();
			_isEnableClose = true;
		}
		
		public void OnClickCreateClubGame()
		{
			// The second argument is true whenever a union number is set.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Create_Game_Before_REQ( _clubNo, 0 == _union_no ? false : true );
		}

		public void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			StartCoroutine(ClosePopupRoutine());
			
		}

		public void OnClickClubMemberList()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubMemberList( _clubNo );
		}

		public void OnClickClubCashier()
		{
			BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCounter);
			// Returns if a club counter popup is already open, so a second one is not shown.
			if (null != popup) return;

			FSMonoSingleton<PopupManager>.Instance.ShowClubCounter( _clubNo );
		}

		public void OnTabSlider(bool right_yn_)
		{
			// The game type tab index stays between 0 and 5; sliding past either end does nothing.
			if(right_yn_ && FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index < 5)
			{
				OnClickGameTypeTab( FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index + 1 );
			}
			else if(!right_yn_ && FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index > 0)
			{
				OnClickGameTypeTab( FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index - 1 );
			}
		}
		
		public void OnClickGameTypeTab( int button_index_ )
		{
			// Choosing the current tab again causes no filter change.
			if(FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index == button_index_)
			{
				return;
			}

			_scroll.SetGameFilterView( button_index_ );
		}

		public void OnClickChangeClubLogoName()
		{
			if (null == _lobby_view_pck) return;
			
			FSMonoSingleton<PopupManager>.Instance.ShowClubNameLogoChangePopup( _clubNo,LazySingleton<ClubManager>.Instance.GetImage(_lobby_view_pck.club_data.club_no),LazySingleton<ClubManager>.Instance.GetImagePrev(_lobby_view_pck.club_data.club_no),LazySingleton<ClubManager>.Instance.GetName(_lobby_view_pck.club_data.club_no),_lobby_view_pck.club_data.club_id, _lobby_view_pck.club_data.club_cover_img,_lobby_view_pck.club_data.club_cover_img_prev  );
		}
		public void OnClickClubData()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubData( _clubNo );
		}
		public void OnClickAdmin()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubAdmin( _clubNo );
		}
		public void OnClickInBox()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowInboxPopup( _clubNo );
		}

		public void OnClickShareClub()
		{
			if (null == _lobby_view_pck) return;

			DLinkFunction.ShareClub(_lobby_view_pck.club_data.club_name, _lobby_view_pck.club_data.club_id );
		}
		private void LateUpdate()
		{
			// Skipped while the club number is -1; otherwise calls OpeningClubPopupOpen every
			// frame with the current club number.
			if( -1 == _clubNo ) return;
			FSMonoSingleton<PopupManager>.Instance.OpeningClubPopupOpen( _clubNo );
		}
    }
} // namespace RALVEREL
