/*
 * Turns union-related server packets into UI updates. Each nested class is an LsCommand for one
 * packet type, and its RunCommand reads the received packet `_pk`. Most handlers first check
 * err_cd. On failure they hand the code to ErrorCodeHelper.HandleLocalize and return its result.
 * On success they pass the packet to popups found by PopupController.PopupType key, show toasts,
 * close finished dialogs, or send a follow-up request through SocketManager. The union info notice
 * is different: it needs the matching club lobby view and an active lobby layout, and its message
 * box callback tears the view down and restarts the main lobby.
 */
using RALVEREL.Credit;
using hs_network;
using Localization;
using System.Reflection;
using UnityEngine;

namespace RALVEREL
{
	public static partial class Cmd_lcs_club
	{
		//'union_info'.
		public class Club_Union_INFO : LsCommand<lcs_club.P_Club_Union_INFO>
		{
			/// <summary>
			/// Runs three checks in order, each ending the command with false when it fails. First,
			/// the club lobby view must exist and belong to the packet's club. Second, the lobby
			/// layout must be active. Only then does it pick one notice popup based on `_pk.type`.
			/// </summary>
			protected override bool RunCommand()
			{
				Lobby_Club_View club_ui = GameUIManager.Instance.GetPageUI().GetClubLobbyView();
				// A missing view or a different club number means the notice is not for what is on
				// screen. Instead of showing it, the handler sends a main lobby start request with
				// both arguments 0 and stops.
				if (null == club_ui || club_ui.GetClubNo() != _pk.club_no)
				{
					SocketManager.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0);
					return false;
				}
				// This check runs only after the view is known to match. So the view closed here
				// is always the one for the packet's club.
				if (false == GameUIManager.Instance.GetPageUI().ISLobbyLayoutActive())
				{
					club_ui.CloseView(); // 인메모리!
					return false; // Lobby 활성화 상태에서만, 유니온기능 유효하다_20211201_
				}
				// Joining and creating a union share the approved-union text. Disband, leave and
				// remove each open an OK box with the same keys. Every branch passes
				// DeleteCallback, so all of them end in the same teardown.
				if (_e_union_info_type.join_union == _pk.type || _e_union_info_type.new_union == _pk.type)
				{
					PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, "title_approved_union_popup".GetText().ParceNewLine(), "msg_approved_union_msg_popup".GetText().ParceNewLine(), "btn_confirm".GetText().ParceNewLine(), "", DeleteCallback);
				}
				else if (_e_union_info_type.disband_union == _pk.type)
				{
					PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, "title_notice_popup".GetText(), "msg_union_leave_notice".GetText().ParceNewLine(), "btn_confirm".GetText().ParceNewLine(), "", DeleteCallback);
				}
				else if (_e_union_info_type.leave_union == _pk.type)
				{
					PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, "title_notice_popup".GetText(), "msg_union_leave_notice".GetText().ParceNewLine(), "btn_confirm".GetText().ParceNewLine(), "", DeleteCallback);
				}
				else if (_e_union_info_type.remove_union == _pk.type)
				{
					PopupManager.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, "title_notice_popup".GetText(), "msg_union_leave_notice".GetText().ParceNewLine(), "btn_confirm".GetText().ParceNewLine(), "", DeleteCallback);
				}
				// Returns true whenever the view and layout checks pass, even if `_pk.type`
				// matches none of the branches and no popup is shown.
				return true;
			}

			/// <summary>
			/// Runs when the message box closes and acts only when the returned button is Yes. It
			/// fetches the club view again because the screen may have changed while the popup was
			/// open.
			/// </summary>
			public void DeleteCallback(E_BUTTON_TYPE returnCode, object callback_data_)
			{
				if (returnCode == E_BUTTON_TYPE.Yes)
				{
					Lobby_Club_View club_ui = GameUIManager.Instance.GetPageUI().GetClubLobbyView();
					// Popups and the view are closed only if the current view still belongs to the
					// packet's club. A view opened for another club in the meantime is left alone.
					if (null != club_ui && club_ui.GetClubNo() == _pk.club_no)
					{
						// System popups are closed before the club view is closed.
						PopupManager.Instance.CloseSystemPopups(0, 0);
						club_ui.CloseView(); // 인메모리!
					}
					// Checked independently of the view test above. So the main lobby is
					// re-requested whenever the layout is active, even when no view was closed.
					if (GameUIManager.Instance.GetPageUI().ISLobbyLayoutActive())
						SocketManager.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0);
				}
			}
		}

		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Member_List_RES : LsCommand<lcs_club.P_Club_Union_Member_List_RES>
		{
			/// <summary>
			/// Forwards a successful member list to the Union_Member_Search popup type.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					// Publish receives the packet and a lambda that calls ResDataInfo with it, so
					// each popup type decides how to read the data.
					PopupManager.Instance.Publish(
						(popup, pk) => { popup.ResDataInfo(pk); }
					, _pk, PopupController.PopupType.Union_Member_Search);
				}
				else
				{
					// The name passed comes from the running method, so it is "RunCommand" here
					// and in every other handler of this file.
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Applicant_RES : LsCommand<lcs_club.P_Club_Union_Applicant_RES>
		{
			/// <summary>
			/// Same pattern as the member list, aimed at the Union_Applicants popup type.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.Publish(
						(popup, pk) => { popup.ResDataInfo(pk); }
					, _pk, PopupController.PopupType.Union_Applicants);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Popup Union_ApplicantItem.
		/// </summary>
		public class Club_Union_Applicant_Approve_RES : LsCommand<lcs_club.P_Club_Union_Applicant_Approve_RES>
		{
			/// <summary>
			/// The error branch returns early. So the toast, the applicants refresh and the
			/// follow-up union main request all happen only on success.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				else
				{
					// The toast text depends on is_approve. The rejection toast passes an extra
					// true argument to ShowToastMessage.
					if( _pk.is_approve )
						PopupManager.Instance.ShowToastMessage("msg_union_applicants1".GetText());
					else PopupManager.Instance.ShowToastMessage("msg_union_applicants2".GetText(), true);

					PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.Union_Applicants);
				}
				// Asks the server for fresh union main data for the same club, so views that
				// depend on it update after the approval changes membership.
				SocketManager.Instance.Sender.lcs_club_P_Club_Union_Main_REQ(_pk.club_no); // 팝업 리프레쉬(Home, applicant).
				return true;
			}
		}

		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Select_Box_Club_RES : LsCommand<lcs_club.P_Club_Union_Select_Box_Club_RES>
		{
		}

		#region [Club list].
		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Club_List_RES : LsCommand<lcs_club.P_Club_Union_Club_List_RES>
		{
			/// <summary>
			/// Sends successful club list data to the Union_Club_List popup type only.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.Union_Club_List);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Club_List_All_RES : LsCommand<lcs_club.P_Club_Union_Club_List_All_RES>
		{
			/// <summary>
			/// One packet feeds four popup types at once (member search, club list, union data and
			/// grant credit), since each may show the full club list.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.Union_Member_Search, PopupController.PopupType.Union_Club_List, PopupController.PopupType.Union_Data, PopupController.PopupType.Union_Grant_Credit);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}
		#endregion
		#region [Club detail].
		/// <summary>
		/// Popup Union_Club.
		/// </summary>
		public class Club_Union_Club_Detail_RES : LsCommand<lcs_club.P_Club_Union_Club_Detail_RES>
		{
			/// <summary>
			/// Forwards club detail to the Union_Club_List_Detail popup type.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.Union_Club_List_Detail);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Popup Union_Club.
		/// </summary>
		public class Club_Union_Club_RestrictGame_Get_RES : LsCommand<lcs_club.P_Club_Union_Club_RestrictGame_Get_RES>
		{
			/// <summary>
			/// Fills the ClubMemberRestrictAccess popup with the current game restrictions for a
			/// club.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.ClubMemberRestrictAccess);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Popup Union_Club.
		/// </summary>
		public class Club_Union_Club_RestrictGame_Set_RES : LsCommand<lcs_club.P_Club_Union_Club_RestrictGame_Set_RES>
		{
			/// <summary>
			/// Unlike most handlers, the Publish call sits after the if/else. Because the error
			/// branch returns, it still runs only on success, after the saved toast.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.ShowToastMessage("msg_changes_saved".GetText());
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				// Refreshes the restriction popup and both the detail and list popups, which may
				// also show restriction state.
				PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.ClubMemberRestrictAccess, PopupController.PopupType.Union_Club_List_Detail, PopupController.PopupType.Union_Club_List);
				return true;
			}
		}

		//'union_auth_create_table'.
		public class Club_Union_Auth_CreateTable_RES : LsCommand<lcs_club.P_Club_Union_Auth_CreateTable_RES>
		{
			/// <summary>
			/// On error, the detail popup gets the packet before the error is handled. This lets
			/// the popup react to a failed request, for example by restoring its own controls.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Club_List_Detail);
					if (popup != null) popup.ResDataInfo(_pk);
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				// Only the exact value 1 counts as enabled. Any other value, including 0 or 2,
				// shows the "off" toast.
				if (1 == _pk.can_create_union_game)
				{
					PopupManager.Instance.ShowToastMessage("info_union_authority_game_on_complete".GetText().ParceNewLine());
				}
				else
				{
					PopupManager.Instance.ShowToastMessage("info_union_authority_game_off_complete".GetText().ParceNewLine());
				}
				// A direct cast is used here, not `as`. A null lookup passes through as null, but
				// a popup of another class under this key would throw.
				var tempView = (Lobby_Club_Union_Authority_MSG_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Auth_Create_Game_Msg);
				if (null != tempView)
				{
					// Closes the confirmation message popup once the server has confirmed the
					// change.
					tempView.ClosePopup(false);
				}
				return true;
			}
		}

		//'union_club_suspend'.
		public class Club_Union_Club_Suspend_RES : LsCommand<lcs_club.P_Club_Union_Club_Suspend_RES>
		{
			/// <summary>
			/// Follows the same shape as the create-table handler: on error, the detail popup sees
			/// the packet first, then the error is handled.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Club_List_Detail);
					if (popup != null) popup.ResDataInfo(_pk);

					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				// suspend_yn picks between the suspend-on and suspend-off toasts.
				if (true == _pk.suspend_yn)
				{
					PopupManager.Instance.ShowToastMessage("msg_union_member_suspend_on".GetText().ParceNewLine());
				}
				else
				{
					PopupManager.Instance.ShowToastMessage("msg_union_member_suspend_off".GetText().ParceNewLine());
				}
				// Closes the suspend confirmation message, then updates the club list so the list
				// shows the new suspended state.
				var tempView = (Lobby_Club_Union_Suspend_MSG_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Suspend_Msg);
				if (null != tempView)
				{
					tempView.ClosePopup(false);
				}
				var popupParent = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Club_List);
				if (popupParent != null)
				{
					popupParent.ResDataInfo(_pk);
				}
				return true;
			}
		}
		#endregion [Club detail].

		/// <summary>
		/// Popup Union_Data.
		/// </summary>
		public class Club_Union_Data_RES : LsCommand<lcs_club.P_Club_Union_Data_RES>
		{
			/// <summary>
			/// Passes union data only to an open Union_Data popup. No popup is created when none is
			/// found.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Data);
					if (popup != null) popup.ResDataInfo(_pk);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		#region [Credit].
		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Credit_Main_RES : LsCommand<lcs_club.P_Club_Union_Credit_Main_RES>
		{
			/// <summary>
			/// The truth test relies on the popup type's implicit bool conversion rather than a
			/// null comparison.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					// Main credit data goes only to the Union_Grant_Credit popup.
					var credit = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_Credit);
					if (credit)
						credit.ResDataInfo(_pk);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Credit_Check_RES : LsCommand<lcs_club.P_Club_Union_Credit_Check_RES>
		{
			/// <summary>
			/// One check result may serve either the send-out or the claim-back popup, so both are
			/// looked up and each present one is updated.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					// The `as` cast yields null if the popup under this key is not of the expected
					// class. The bool test then skips it.
					var send_out = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_SendOut) as CreditUnionSendOutPopup;
					if (send_out)
						send_out.ResDataInfo(_pk);
					
					var claim_back = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_ClaimBack) as CreditUnionClaimBackPopup;
					if (claim_back)
						claim_back.ResDataInfo(_pk);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}

		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Send_Out_RES : LsCommand<lcs_club.P_Club_Union_Send_Out_RES>
		{
			/// <summary>
			/// The error branch returns early. So both popups are refreshed only after a successful
			/// send and its toast.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				else
				{
					PopupManager.Instance.ShowToastMessage("msg_credit_send_complete".GetText());
				}

				// The send-out popup is updated first, then the main credit popup, from the same
				// packet.
				var send_out = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_SendOut);
				if (send_out)
					send_out.ResDataInfo(_pk);

				var main = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_Credit);
				if (main)
					main.ResDataInfo(_pk);

				return true;
			}
		}

		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Claim_Back_RES : LsCommand<lcs_club.P_Club_Union_Claim_Back_RES>
		{
			/// <summary>
			/// Mirrors the send-out handler, using the claim-back popup and its own completion
			/// toast.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				else
				{
					PopupManager.Instance.ShowToastMessage("msg_union_claim_complete".GetText());
				}
				var claim_back = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_ClaimBack);
				if (claim_back)
					claim_back.ResDataInfo(_pk);

				var main = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_Credit);
				if (main)
					main.ResDataInfo(_pk);

				return true;
			}
		}

		/// <summary>
		/// Popup Union_CreditInfo.
		/// </summary>
		public class Club_Union_Grant_Credit_INFO : LsCommand<lcs_club.P_Club_Union_Grant_Credit_INFO>
		{
			/// <summary>
			/// Checks no error code. Every arrival of this notice triggers a balance request for
			/// the packet's club.
			/// </summary>
			protected override bool RunCommand()
			{
				SocketManager.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);
				return true;
			}
		}

		/// <summary>
		/// Lobby.
		/// </summary>
		public class Club_Union_Trade_Record_RES : LsCommand<lcs_club.P_Club_Union_Trade_Record_RES>
		{
			/// <summary>
			/// Trade records go to the Union_Grant_Credit popup, which also receives the main
			/// credit data.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Grant_Credit);
					if (popup != null) popup.ResDataInfo(_pk);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}
		#endregion

		#region [Remove].
		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Remove_Club_RES : LsCommand<lcs_club.P_Club_Union_Remove_Club_RES>
		{
			/// <summary>
			/// After a successful removal, the toast is shown and the detail and removal popups are
			/// closed. Then the club list is refreshed so the removed club no longer appears.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					PopupManager.Instance.ShowToastMessage("msg_removal_club_complete".GetText());
					PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Union_Club_List_Detail);
					PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.Union_Removal_Club);

					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Club_List);
					if (popup != null) popup.ResDataInfo(_pk);
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}
		#endregion

		#region [Leave].
		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Leave_Union_RES : LsCommand<lcs_club.P_Club_Union_Leave_Union_RES>
		{
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error == _pk.err_cd)
				{
					// Refreshes the union main popup before closing the leave dialog and showing
					// the toast. All three steps run only on success.
					var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Main);
					if (popup != null) popup.ResDataInfo(_pk);

					// A direct cast: null is fine, but a different popup class under this key
					// would throw.
					var leave = (Lobby_Club_Union_Leave_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Leave);
					if (leave != null) leave.ClosePopup();

					PopupManager.Instance.ShowToastMessage("msg_leave_union1".GetText());
				}
				else
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				return true;
			}
		}
		#endregion

		#region [Disband].
		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_Union_Disband_RES : LsCommand<lcs_club.P_Club_Union_Disband_RES>
		{
			/// <summary>
			/// Uses an early return on error. The success steps then run in the same order as the
			/// leave handler: refresh union main, close the dialog, show the toast.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				var popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Main);
				if (popup != null) popup.ResDataInfo(_pk);

				var disband = (Lobby_Club_Union_Disband_Popup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Disband);
				if (disband != null) disband.ClosePopup();

				PopupManager.Instance.ShowToastMessage("msg_disband_union1".GetText());
				return true;
			}
		}
		#endregion

		#region [TLB Template]
		/// <summary>
		/// Popup.
		/// </summary>
		public class Club_TLB_Template_List_RES : LsCommand<lcs_club.P_Club_TLB_Template_List_RES>
		{
			/// <summary>
			/// Leaderboard template lists are published only to the ClubLeaderBoardTemplete popup
			/// type, after the error check passes.
			/// </summary>
			protected override bool RunCommand()
			{
				if (ls._e_err_t.no_error != _pk.err_cd)
				{
					return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				PopupManager.Instance.Publish((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.ClubLeaderBoardTemplete);

				return true;
			}
		}
		#endregion
	}
}
//'Cmd_lcs_club_Union'.
