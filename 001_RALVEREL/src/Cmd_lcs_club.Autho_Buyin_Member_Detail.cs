/*
 * Handles club server packets about buy-in authorization, automatic SNG table creation, member
 * lists and member detail, menu permissions, roles, game access limits, removal and agent links.
 * Each nested command overrides RunCommand and reads the received packet in _pk. A non-zero err_cd
 * usually goes to ErrorCodeHelper.HandleLocalize. A success usually shows a localized toast and
 * hands the packet to whichever popups are open, through PopupManager.Publish or GetPopupByGCKey.
 * Tournament-related responses also redraw the Tournament_InformationPopup for the packet's tour
 * number, looking first at the system popup and then searching the open popups by TourNo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime;
using DG.Tweening;


namespace RALVEREL
{
	public static partial class Cmd_lcs_club
	{
		/// <summary>
		/// 바이인 권한 옵션 설정 응답
		/// </summary>
		public partial class Club_Autho_Buyin_Edit_INFO : LsCommand<lcs_club.P_Club_Autho_Buyin_Edit_INFO>
		{
		}	
		
		
		/// <summary>
		/// 바인인 신청정보 응답
		/// </summary>
		public class Club_Autho_Buyin_Approve_RES : LsCommand<lcs_club.P_Club_Autho_Buyin_Approve_RES>
		{
			/// <summary>
			/// The packet is published to the AuthoBuyIn popup before err_cd is checked, so that
			/// popup also receives failed responses. On error this handler returns true rather than
			/// the error handler's result, and it skips the tournament redraw.
			/// </summary>
			protected override bool RunCommand()
			{
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Autho_Buyin_Approve_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.AuthoBuyIn_Popup);
				}
				
				if( _pk.err_cd != 0 )
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
					return true;
				}
				
				// A Tournament_InformationPopup is looked up in two stages: first the system popup
				// registered for the tour number, then the first open popup whose TourNo matches.
				// If neither exists, nothing is redrawn.
				var w = Tournament_InformationPopup.GetSystemPopup( _pk.tour_no );
				if( null != w )
				{
					w.Draw_P_Club_Autho_Buyin_Approve_RES( _pk );
				}
				else
				{
					List<Tournament_InformationPopup> objs;
					// When GetPopups reports false, objs is not searched and no redraw happens.
					if ( Tournament_InformationPopup.GetPopups( out objs) )
					{
						// Find returns the first popup with a matching TourNo, or null, which the
						// next check handles.
						w = objs.Find((Tournament_InformationPopup x) => { return x.TourNo == _pk.tour_no; });
						if( null != w )
						{
							w.Draw_P_Club_Autho_Buyin_Approve_RES( _pk );
						}
					}
				}
				return true;
			}
		}	
		
		
		/// <summary>
		/// 테이블 입장 처리 명령
		/// </summary>
		public class Club_Autho_Buyin_Approve_INFO : LsCommand<lcs_club.P_Club_Autho_Buyin_Approve_INFO>
		{
			/// <summary>
			/// Asks the user whether to join the table the packet names, unless that table is
			/// already on screen.
			/// </summary>
			protected override bool RunCommand()
			{
				// 바인인 권한 재요청을 받아 수락 팝업 출력시 같은 테이블일 경우는
				// 넘어가도록 처리.....
				var pageController = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
				// With no page controller, the method returns whatever HSDebug.ErrLog returns and
				// shows no prompt.
				if (pageController == null) return HSDebug.ErrLog(GetType().Name, "Page Controller is null");
				
				// The prompt is skipped only when a game view (not the lobby) shows a table with
				// both the same tour number and the same table number as the packet.
				var isPopup = true;
				if (!pageController.ISLobbyLayoutActive())
				{
					// The active game index is used as the key into TableInfoManager; when no info
					// is found for it, the prompt is still shown.
					var showTableNoInfo = pageController.ActivatedGCIndex;
					var ti = LazySingleton<TableInfoManager>.Instance.GetTableInfo(showTableNoInfo);
					if (ti != null  )
					{
						// Example: the active table is tour 5, table 3. A packet for tour 5, table
						// 3 suppresses the prompt; a packet for tour 5, table 4 still shows it.
						if (ti.get_tour_no() == _pk.tour_no)
						{
							if (ti.GetTableNo() == _pk.table_no) isPopup = false;
						}
					}
				}
				
				
				
				// 팝업출력
				if (isPopup)
				{
					// The title joins the short game-type string, the game name, and the small and
					// big blinds. Only the small blind passes tour_no != 0 as the first argument
					// to DisplayGameChip; the big blind always passes false.
					string strTitle = $"{ModuleGameType.ToGameString_Short(_pk.si_no_)} - {_pk.game_name} ({GlobalFunction.DisplayGameChip(_pk.tour_no != 0, _pk.club_no, _pk.sb)} / {GlobalFunction.DisplayGameChip(false, _pk.club_no, _pk.bb)})";
					string desc = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_buyin_authorization_accept_ring");
					// A YES/NO top message box is keyed by the tour number. Only the Yes button
					// acts; No closes it with no further effect.
					FSMonoSingleton<PopupManager>.Instance.ShowTopMessageBox(E_MESSAGEBOX_TYPE.YESNO, _pk.tour_no, strTitle, desc, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_yes"), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_no"),
					            (result, obj) =>
					            {
						            if (result == E_BUTTON_TYPE.Yes)
						            {
							            // The game is entered with the packet's club, game type,
							            // game, tour, table and seat-count values before any
							            // system popups close.
							            LazySingleton<TableInfoManager>.Instance.EnterGame(_pk.club_no, _pk.si_no_, _pk.gs_no, _pk.tour_no, _pk.table_no, _pk.max_seat);
							            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups();
						            }
					            }
					           );
				}
				return true;
			}
		}	
		
		
		/// <summary>
		/// 클럽 권한요청 토글 변경
		/// </summary>
		public class Club_Autho_Buyin_Edit_RES : LsCommand<lcs_club.P_Club_Autho_Buyin_Edit_RES>
		{
			/// <summary>
			/// A failed response returns the error handler's result at once, so no toast, publish
			/// or redraw happens.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd != 0 )
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The toast text depends on the new state of autho_buyin_yn. The same packet then
				// goes to the buy-in popup and to both host-setting popups, MTT and SNG.
				if(_pk.autho_buyin_yn)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_buyin_authorization_on"));
				}
				else
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_buyin_authorization_off"));
				}
				
				{
					//공통팝업으로 전달
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Autho_Buyin_Edit_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.AuthoBuyIn_Popup, PopupController.PopupType.HostSettingPopup_MTT, PopupController.PopupType.HostSettingPopup_SNG);
				}
				
				// The tournament popup is redrawn with the same two-stage lookup used for approval
				// responses.
				var w = Tournament_InformationPopup.GetSystemPopup( _pk.tour_no );
				if( null != w )
				{
					w.Draw_P_Club_Autho_Buyin_Edit_RES( _pk );
				}
				else
				{
					List<Tournament_InformationPopup> objs;
					if ( Tournament_InformationPopup.GetPopups( out objs) )
					{
						w = objs.Find((Tournament_InformationPopup x) => { return x.TourNo == _pk.tour_no; });
						if( null != w )
						{
							w.Draw_P_Club_Autho_Buyin_Edit_RES( _pk );
						}
					}
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 토너먼트 다음공개 옵션 설정응답
		/// </summary>
		public class Club_Sng_Auto_Create_Edit_RES : LsCommand<lcs_club.P_Club_Sng_Auto_Create_Edit_RES>
		{
			/// <summary>
			/// Confirms the automatic table-creation setting. It follows the same path as the
			/// buy-in toggle response, but the packet is published only to the SNG host-setting
			/// popup.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd != 0 )
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				// The toast key is chosen by auto_create_yn, so on and off give different
				// messages.
				if(_pk.auto_create_yn)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_auto_create_table_on"));
				}
				else
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_auto_create_table_off"));
				}
				
				{
					//공통팝업으로 전달
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Sng_Auto_Create_Edit_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.HostSettingPopup_SNG);
				}
				
				// The Tournament_InformationPopup is redrawn with the two-stage lookup: system
				// popup first, then a TourNo search.
				var w = Tournament_InformationPopup.GetSystemPopup( _pk.tour_no );
				if( null != w )
				{
					w.Draw_P_Club_Sng_Auto_Create_Edit_RES( _pk );
				}
				else
				{
					List<Tournament_InformationPopup> objs;
					if ( Tournament_InformationPopup.GetPopups( out objs) )
					{
						w = objs.Find((Tournament_InformationPopup x) => { return x.TourNo == _pk.tour_no; });
						if( null != w )
						{
							w.Draw_P_Club_Sng_Auto_Create_Edit_RES( _pk );
						}
					}
				}
				return true;
			}
		}	
		
		
		/// <summary>
		/// 신청목록 응답
		/// </summary>
		public class Club_Autho_Ask_List_RES : LsCommand<lcs_club.P_Club_Autho_Ask_List_RES>
		{
			/// <summary>
			/// On success, the request list is forwarded only to the buy-in authorization popup;
			/// nothing else is updated.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd != 0 )
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				{
					//공통팝업으로 전달
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Autho_Ask_List_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.AuthoBuyIn_Popup);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 취소응답
		/// </summary>
		public class Club_Autho_Buyin_Cancel_RES : LsCommand<lcs_club.P_Club_Autho_Buyin_Cancel_RES>
		{
			/// <summary>
			/// A cancelled buy-in request removes the tour from the registration list before the
			/// tournament popup is redrawn.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd != 0 )
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The removal comes before the redraw, so a popup drawn afterwards already sees
				// the updated registration list.
				LazySingleton<TournamentManager>.Instance.RemoveRegistList(_pk.tour_no);
				
				var w = Tournament_InformationPopup.GetSystemPopup( _pk.tour_no );
				if( null != w )
				{
					w.Draw_P_Club_Autho_Buyin_Cancel_RES( _pk );
				}
				else
				{
					List<Tournament_InformationPopup> objs;
					if ( Tournament_InformationPopup.GetPopups( out objs) )
					{
						w = objs.Find((Tournament_InformationPopup x) => { return x.TourNo == _pk.tour_no; });
						if( null != w )
						{
							w.Draw_P_Club_Autho_Buyin_Cancel_RES( _pk );
						}
					}
				}

				return true;
			}
		}
		
		
		/// <summary>
		/// 클럽 멤버조회 응답
		/// </summary>
		public class Club_Counter_Main_RES : LsCommand<lcs_club.P_Club_Counter_Main_RES>
		{
			/// <summary>
			/// On success, the same packet feeds both the club-member popup and the buy-in counter
			/// popup, each only if it is open.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					//클럽멤버
					{
						var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubMember );
						if( null != popup )
						{
							popup.ResDataInfo( _pk );
						}
					}
					
					//바인인횟수 관리
					{
						var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubCounter );
						if( null != popup )
						{
							popup.ResDataInfo( _pk );
						}
					}
				}
				else
				{
					// On failure, both popups close before the localized error is shown, so
					// neither keeps stale member data.
					FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup( PopupController.PopupType.ClubCounter, false );
					FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup( PopupController.PopupType.ClubMember, false );
					
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 회원상세보기 회원정보 응답
		/// </summary>
		public class Club_Member_Detail_RES : LsCommand<lcs_club.P_Club_Member_Detail_RES>
		{
			/// <summary>
			/// The packet reaches the member-detail popup only when the response succeeds and that
			/// popup is open.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubMemberDetail );
					if( null != popup )
					{
						popup.ResDataInfo( _pk );
					}
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 회원상세보기 통계정보 응답
		/// </summary>
		public class Club_Member_Detail_Statistics_RES : LsCommand<lcs_club.P_Club_Member_Detail_Statistics_RES>
		{
			/// <summary>
			/// The statistics are passed to the same member-detail popup that receives the
			/// member-info response.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd != 0 )
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
					return true;
				}
				
				var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubMemberDetail );
				if( null != popup )
				{
					popup.ResDataInfo( _pk );
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버보내기 응답
		/// </summary>
		public class Club_Member_Detail_Send_Membership_RES : LsCommand<lcs_club.P_Club_Member_Detail_Send_Membership_RES>
		{
			/// <summary>
			/// The network-wait indicator is hidden first, for both success and failure.
			/// </summary>
			protected override bool RunCommand()
			{
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
				
				// On success, the account's diamond count is set from the packet before any popups
				// are refreshed. A failed response shows no error message here.
				if( _pk.err_cd == 0 )
				{
					//보유 다이아갯수 설정
					FSMonoSingleton<AccountManager>.Instance.SetDiamond( _pk.diamond_cnt );
					
					// One packet refreshes four popup types: send-membership, member detail,
					// member list and union member search.
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Detail_Send_Membership_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberSendMembership, PopupController.PopupType.ClubMemberDetail, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버별 메뉴별 권한설정 응답(조회)
		/// </summary>
		public class Club_Member_Detail_MenuPermission_Get_RES : LsCommand<lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES>
		{
			/// <summary>
			/// Any network-wait indicator is removed before the result is handled.
			/// </summary>
			protected override bool RunCommand()
			{
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
				
				if( _pk.err_cd == 0 )
				{
					// On success, the fetched permissions go to the permission popup only.
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberPermission);
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버별 메뉴별 권한설정 응답(설정)
		/// </summary>
		public class Club_Member_Detail_MenuPermission_Set_RES : LsCommand<lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES>
		{
			/// <summary>
			/// Saves per-member menu permissions and reports the outcome.
			/// </summary>
			protected override bool RunCommand()
			{
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
				
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "msg_permission_changed" ) );
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The packet is published even after an error, so the permission, detail, list and
				// search popups all receive the outcome.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberPermission, PopupController.PopupType.ClubMemberDetail, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search);
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버 역할 변경 응답
		/// </summary>
		public class Club_Member_Role_Edit_RES : LsCommand<lcs_club.P_Club_Member_Role_Edit_RES>
		{
			/// <summary>
			/// On success, a toast is shown and the list, union search and detail popups are
			/// updated.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "msg_member_change_completed" ) );
					
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Role_Edit_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search, PopupController.PopupType.ClubMemberDetail);
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The role-change popup receives the packet whether or not the change succeeded.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Role_Edit_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberDetailRoleChange);
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버 역할 변경 처리 명령
		/// </summary>
		public class Club_Member_Role_Change_INFO : LsCommand<lcs_club.P_Club_Member_Role_Change_INFO>
		{
			/// <summary>
			/// Applies a role change pushed by the server.
			/// </summary>
			protected override bool RunCommand()
			{
				var lobbyInfo = LazySingleton<ClubManager>.Instance.GetClubInfoByClubNo(_pk.club_no);
				// The cached club role is overwritten only when the affected member is the local
				// user and the club is known. For any other member, the cached role is left
				// unchanged.
				if (lobbyInfo != null && FSMonoSingleton<AccountManager>.Instance.GetUserNo() == _pk.member_user_no)
				{
					lobbyInfo.role = _pk.role;
				}
				
				
				// mtt멀티일 경우 없음
				if (!App.IsMultiGame())
				{
					FSMonoSingleton<GameUIManager>.Instance.GetPageUI().UpdateMainLobby();
					var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubMemberDetailRoleChange );
					if( null != popup ) popup.ResDataInfo( _pk );
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 별명/메모설정 응답
		/// </summary>
		public class Club_Member_Alias_Note_Edit_RES : LsCommand<lcs_club.P_Club_Member_Alias_Note_Edit_RES>
		{
			/// <summary>
			/// Only a successful edit refreshes the member list; a failed one is not reported here.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Alias_Note_Edit_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMember);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 게임 접근제한 목록 응답(조회)
		/// </summary>
		public class Club_Member_AccessGame_Get_RES : LsCommand<lcs_club.P_Club_Member_AccessGame_Get_RES>
		{
			/// <summary>
			/// The game-access list goes to the access-restriction popup only when the request
			/// succeeds.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_AccessGame_Get_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberRestrictAccess);
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 게임 접근제한 목록 응답(설정)
		/// </summary>
		public class Club_Member_AccessGame_Set_RES : LsCommand<lcs_club.P_Club_Member_AccessGame_Set_RES>
		{
			/// <summary>
			/// The outcome is either a saved-changes toast or a localized error.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "msg_changes_saved" ) );
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The packet is published in both cases, reaching the access-restriction, detail,
				// list and search popups.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_AccessGame_Set_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberRestrictAccess, PopupController.PopupType.ClubMemberDetail, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search);
				return true;
			}
		}
		
		
		/// <summary>
		/// 멤버 퇴출 응답
		/// </summary>
		public class Club_Member_Del_RES : LsCommand<lcs_club.P_Club_Member_Del_RES>
		{
			/// <summary>
			/// On success, a toast is shown and the list, union search and detail popups are
			/// updated.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "msg_removal_complete" ) );
					
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Del_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search, PopupController.PopupType.ClubMemberDetail);
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				
				// The removal popup receives the packet whether or not the removal succeeded.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Del_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberDetailRemoval);
				return true;
			}
		}
		
		
		/// <summary>
		/// 퇴장 처리 명령
		/// </summary>
		public class Club_Member_Del_INFO : LsCommand<lcs_club.P_Club_Member_Del_INFO>
		{
			/// <summary>
			/// When the server removes this user from a club, the page UI leaves that club's lobby.
			/// Without a page UI, nothing happens.
			/// </summary>
			protected override bool RunCommand()
			{
				var page = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
				if (page != null)
				{
					page.QuitClubLobby(_pk.club_no);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 에이전트 정보/링크보기 응답
		/// </summary>
		public class Club_Member_Agent_List_RES : LsCommand<lcs_club.P_Club_Member_Agent_List_RES>
		{
			/// <summary>
			/// The agent list goes to the agent-link popup only when the response succeeds and that
			/// popup is open.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey( PopupController.PopupType.ClubMemberDetailAgentLink );
					if( null != popup )
					{
						popup.ResDataInfo( _pk );
					}
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
		
		/// <summary>
		/// 에이전트 상위 링크 설정/해지 응답
		/// </summary>
		public class Club_Member_Agent_Upline_Link_RES : LsCommand<lcs_club.P_Club_Member_Agent_Upline_Link_RES>
		{
			/// <summary>
			/// On success, one packet refreshes both agent link popups (link and unlink), the
			/// detail, the list and the union search popup.
			/// </summary>
			protected override bool RunCommand()
			{
				if( _pk.err_cd == 0 )
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Agent_Upline_Link_RES>((popup, pk) => popup.ResDataInfo(pk), _pk, PopupController.PopupType.ClubMemberDetailAgentLink, PopupController.PopupType.ClubMemberDetailAgentUnLink, PopupController.PopupType.ClubMemberDetail, PopupController.PopupType.ClubMember, PopupController.PopupType.Union_Member_Search);
				}
				else
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name, _pk.club_no, -1);
				}
				return true;
			}
		}
		
	}
}
