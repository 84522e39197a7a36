/*
 * Handles the client side of club replies and notices about members, agents and chip transfers.
 * There is one LsCommand subclass per packet type, and each one overrides RunCommand to read the
 * packet held in _pk. Most handlers test err_cd first: a failure code goes to
 * ErrorCodeHelper.HandleLocalize, while success shows a toast, asks again for the club balance
 * through SocketManager's Sender, or hands the packet to open popups through ResDataInfo. Popups
 * are reached either by PopupManager.Publish with a list of popup types or by GetPopupByGCKey
 * followed by a null check, so a screen that is not open is not touched. Every RunCommand shown
 * returns true on all of its paths.
 */
using System.Reflection;

namespace RALVEREL
{
	public static partial class Cmd_lcs_club
	{
		/// <summary>
		/// Handles the reply to starting a member trace. Only a failure has an effect here; a
		/// successful reply is not passed to any popup by this handler.
		/// </summary>
		public class Club_Member_Trace_Start_RES : LsCommand<lcs_club.P_Club_Member_Trace_Start_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					// MethodBase.GetCurrentMethod().Name gives "RunCommand" inside this override,
					// so every handler in this file passes that same string as its context. Here
					// club_no is also passed as an extra argument.
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// Passes trace updates to the ClubMemberDetailTracePlayer popup. There is no err_cd check,
		/// so the packet is forwarded exactly as received.
		/// </summary>
		public class Club_Member_Trace_Update_INFO : LsCommand<lcs_club.P_Club_Member_Trace_Update_INFO>
		{
			protected override bool RunCommand()
			{
				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Trace_Update_INFO>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubMemberDetailTracePlayer);

				return true;
			}
		}
		/// <summary>
		/// Unlike the start reply, the error call for the end reply passes no club_no.
		/// </summary>
		public class Club_Member_Trace_End_RES : LsCommand<lcs_club.P_Club_Member_Trace_End_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
				}

				return true;
			}
		}
		/// <summary>
		/// Reports the result of setting a member's chat block. On success the toast text is chosen
		/// by is_chat_block: true picks the enforced message and false picks the lifted one. Any
		/// other err_cd is localized instead of showing a toast.
		/// </summary>
		public class Club_Member_Detail_ChatBlock_Set_RES : LsCommand<lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					if (_pk.is_chat_block == true)
					{
						FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chat_ban_enforced"));
					}
					else
					{
						FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chat_ban_lifted"));
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
				}


				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES>((popup, pk) => {
					// The publish sits after the if/else, so ClubMemberBanChat,
					// ClubMemberBanChatUnBlock and ClubMemberDetail are all handed the packet
					// whether err_cd reports success or failure.
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubMemberBanChat, PopupController.PopupType.ClubMemberBanChatUnBlock, PopupController.PopupType.ClubMemberDetail);

				return true;
			}
		}
		/// <summary>
		/// An error is localized but does not stop processing: the packet is still published to
		/// ClubMemberDetail afterwards, so that popup also receives failed replies.
		/// </summary>
		public class Club_Member_Detail_ChatBlock_Before_RES : LsCommand<lcs_club.P_Club_Member_Detail_ChatBlock_Before_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
				}

				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_Detail_ChatBlock_Before_RES>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubMemberDetail);
				return true;
			}
		}
		/// <summary>
		/// Routes a menu permission reply by its menu_name. The error check does not return early,
		/// so after a failure is localized the switch still runs and the popup for that menu
		/// receives the failed reply as well.
		/// </summary>
		public class Club_Member_MenuPermission_Check_RES : LsCommand<lcs_club.P_Club_Member_MenuPermission_Check_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
				}

				// p1 and p2 go to ClubMemberGrantCredit, p3 goes to ClubMember, p4 through p6 go
				// to ClubMemberDetail, and p8 goes to ClubLeaderBoardMain. Any other menu_name,
				// null included, matches no case, so nothing is published.
				switch (_pk.menu_name)
				{
					case "p1":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMemberGrantCredit);
						}
						break;
					case "p2":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMemberGrantCredit);
						}
						break;
					case "p3":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMember);
						}
						break;
					case "p4":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMemberDetail);
						}
						break;
					case "p5":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMemberDetail);
						}
						break;
					case "p6":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubMemberDetail);
						}
						break;
					case "p8":
						{
							// 팝업이 존재해야만 응답을 처리함.
							FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Member_MenuPermission_Check_RES>((popup, pk) => {
								popup.ResDataInfo(pk);
							}, _pk, PopupController.PopupType.ClubLeaderBoardMain);
						}
						break;
				}

				return true;
			}
		}
		/// <summary>
		/// Forwards statistics only on success, and only to a ClubMemberAgentStatistics popup found
		/// by key. If that popup is closed the null check skips the call, and the reply is dropped.
		/// </summary>
		public class Club_Agent_Statistics_RES : LsCommand<lcs_club.P_Club_Agent_Statistics_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberAgentStatistics);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// Filtered statistics go to the same popup type as the unfiltered reply, so that popup's
		/// ResDataInfo receives both packet types.
		/// </summary>
		public class Club_Agent_Statistics_Filter_RES : LsCommand<lcs_club.P_Club_Agent_Statistics_Filter_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberAgentStatistics);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// On error this returns at once, so neither popup sees a failed reply. On success
		/// ClubMemberDownline is updated before ClubMemberDetail, and each one only if it is open.
		/// </summary>
		public class Club_Agent_Member_RES : LsCommand<lcs_club.P_Club_Agent_Member_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
					return true;
				}

				BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberDownline);
				if (null != popup)
				{
					popup.ResDataInfo(_pk);
				}
				BasePopupMonoBehaviour popup2 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberDetail);
				if (null != popup2)
				{
					popup2.ResDataInfo(_pk);
				}

				return true;
			}
		}
		public class Club_Agent_Downline_Search_RES : LsCommand<lcs_club.P_Club_Agent_Downline_Search_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					// The search result goes only to the downline popup, unlike the member reply
					// above, which also feeds the detail popup.
					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberDownline);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// On success this shows the saved toast and then publishes to four popup types: downline,
		/// member detail, member list and union member search. A failure publishes nothing, so
		/// those popups keep their previous data.
		/// </summary>
		public class Club_Agent_Downline_Edit_RES : LsCommand<lcs_club.P_Club_Agent_Downline_Edit_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_change_saved"));

					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Agent_Downline_Edit_RES>((popup, pk) => {
						popup.ResDataInfo(pk);
					}, _pk, PopupController.PopupType.ClubMemberDownline, PopupController.PopupType.ClubMemberDetail, PopupController.PopupType.ClubMember,PopupController.PopupType.Union_Member_Search);
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}

		/// <summary>
		/// Balance replies are only checked for errors here; no success data is forwarded by this
		/// handler.
		/// </summary>
		public class Club_Agent_Get_Balance_RES : LsCommand<lcs_club.P_Club_Agent_Get_Balance_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// The grant credit result reaches only an open ClubMemberGrantCredit popup, and only on
		/// success.
		/// </summary>
		public class Club_Agent_Grant_Credit_RES : LsCommand<lcs_club.P_Club_Agent_Grant_Credit_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberGrantCredit);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// Completes an agent send-out in a fixed order: toast, balance request for club_no, then
		/// updates to the grant credit, agent statistics and member detail popups, each only when
		/// it is open.
		/// </summary>
		public class Club_Agent_Send_Out_RES : LsCommand<lcs_club.P_Club_Agent_Send_Out_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				else
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_sendout_complete"));
					// Requests a fresh balance for the same club so the shown balance follows the
					// transfer. The popups below are updated straight away, without waiting for
					// that reply.
					LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberGrantCredit);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
					BasePopupMonoBehaviour popup2 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberAgentStatistics);
					if (null != popup2)
					{
						popup2.ResDataInfo(_pk);
					}
					BasePopupMonoBehaviour popup3 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberDetail);
					if (null != popup3)
					{
						popup3.ResDataInfo(_pk);
					}
				}

				return true;
			}
		}
		/// <summary>
		/// Has the same shape as the send-out handler above, with the claim-back toast text; the
		/// balance request and the popup update order are identical.
		/// </summary>
		public class Club_Agent_Claim_Back_RES : LsCommand<lcs_club.P_Club_Agent_Claim_Back_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}
				else
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_calimback_complete"));
					LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberGrantCredit);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
					BasePopupMonoBehaviour popup2 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberAgentStatistics);
					if (null != popup2)
					{
						popup2.ResDataInfo(_pk);
					}
					BasePopupMonoBehaviour popup3 = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMemberDetail);
					if (null != popup3)
					{
						popup3.ResDataInfo(_pk);
					}
				}

				return true;
			}
		}
		/// <summary>
		/// The applicant list goes to the ClubMember popup only on success; a failure leaves that
		/// popup as it was.
		/// </summary>
		public class Club_Applicants_RES : LsCommand<lcs_club.P_Club_Applicants_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubMember);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// The approve result is published to ClubMember after any error is localized, so that
		/// popup receives both successful and failed replies.
		/// </summary>
		public class Club_Applicants_Approve_RES : LsCommand<lcs_club.P_Club_Applicants_Approve_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Applicants_Approve_RES>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubMember);

				return true;
			}
		}
		public class Club_Set_Auto_Approve_RES : LsCommand<lcs_club.P_Club_Set_Auto_Approve_RES>
		{
			protected override bool RunCommand()
			{
				// The network wait indicator is hidden before err_cd is tested, so it is cleared
				// on both the success path and the failure path.
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					// 팝업이 존재해야만 응답을 처리함.
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Set_Auto_Approve_RES>((popup, pk) => {
						popup.ResDataInfo(pk);
					}, _pk, PopupController.PopupType.ClubMember);
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}

		/// <summary>
		/// Handles a send-out pretest. Only a successful reply reaches ClubCounterSendOut, but
		/// ClubCounter receives every reply.
		/// </summary>
		public class Club_Send_Out_Pretest_RES : LsCommand<lcs_club.P_Club_Send_Out_Pretest_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Send_Out_Pretest_RES>((popup, pk) => {
						popup.ResDataInfo(pk);
					}, _pk, PopupController.PopupType.ClubCounterSendOut);
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}


				// This runs after the if/else, so ClubCounter gets the pretest packet on success
				// and on failure alike, while ClubCounterSendOut sees only successful ones.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Send_Out_Pretest_RES>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubCounter);

				return true;
			}
		}
		/// <summary>
		/// A finished counter send shows its toast and asks again for the club balance before
		/// updating ClubCounter. Failures only localize the error.
		/// </summary>
		public class Club_Send_Out_RES : LsCommand<lcs_club.P_Club_Send_Out_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_send_complete"));
					LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCounter);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}
		/// <summary>
		/// Has the same shape as the send-out pretest: success also publishes to
		/// ClubCounterClaimBack, and ClubCounter is always published to afterwards.
		/// </summary>
		public class Club_Claim_Back_Pretest_RES : LsCommand<lcs_club.P_Club_Claim_Back_Pretest_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Claim_Back_Pretest_RES>((popup, pk) => {
						popup.ResDataInfo(pk);
					}, _pk, PopupController.PopupType.ClubCounterClaimBack);
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Claim_Back_Pretest_RES>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubCounter);
				
				return true;
			}
		}
		/// <summary>
		/// Has the same order as the counter send reply, using the claim toast text.
		/// </summary>
		public class Club_Claim_Back_RES : LsCommand<lcs_club.P_Club_Claim_Back_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd == ls._e_err_t.no_error)
				{
					FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_claim_complete"));
					LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

					BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCounter);
					if (null != popup)
					{
						popup.ResDataInfo(_pk);
					}
				}
				else
				{
					// 기본 에러처리
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
				}

				return true;
			}
		}

		/// <summary>
		/// A pushed notice with no err_cd check: the packet goes to ClubCounter first, and then a
		/// balance refresh for club_no is requested.
		/// </summary>
		public class Club_SendOut_ClaimBack_INFO : LsCommand<lcs_club.P_Club_SendOut_ClaimBack_INFO>
		{
			protected override bool RunCommand()
			{
				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_SendOut_ClaimBack_INFO>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubCounter);
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);


				return true;
			}
		}

		/// <summary>
		/// Only starts a balance refresh for club_no; no other field of this notice is read.
		/// </summary>
		public class Club_SendOut_ClaimBack_Manage_INFO : LsCommand<lcs_club.P_Club_SendOut_ClaimBack_Manage_INFO>
		{
			protected override bool RunCommand()
			{
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

				return true;
			}
		}
		/// <summary>
		/// Trade records go to an open ClubCounter popup only when err_cd reports success; the
		/// early return keeps failed replies away from it.
		/// </summary>
		public class Club_Trade_Record_RES : LsCommand<lcs_club.P_Club_Trade_Record_RES>
		{
			protected override bool RunCommand()
			{
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
					return true;
				}
				
				BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCounter);
				if (null != popup)
				{
					popup.ResDataInfo(_pk);
				}
				return true;
			}
		}
		/// <summary>
		/// On error this returns before both the publish and the balance request. On success the
		/// list is published to ClubCounter first, and the balance refresh for club_no follows.
		/// </summary>
		public class Club_Chip_Request_List_RES : LsCommand<lcs_club.P_Club_Chip_Request_List_RES>
		{
			protected override bool RunCommand()
			{
				// 기본 에러처리
				if (_pk.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
					return true;
				}

				// 팝업이 존재해야만 응답을 처리함.
				FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Chip_Request_List_RES>((popup, pk) => {
					popup.ResDataInfo(pk);
				}, _pk, PopupController.PopupType.ClubCounter);
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

				return true;
			}
		}
	}
}
