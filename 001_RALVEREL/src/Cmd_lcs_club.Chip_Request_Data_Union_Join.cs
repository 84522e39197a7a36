/*
 * Handles server replies and notices for club chip requests, club data and export screens, admin
 * pages, popup notices, disbanding or leaving a club, the club currency symbol and union creation
 * and joining. Each nested class binds one packet type through LsCommand and overrides RunCommand,
 * which reads the received packet from _pk. Many handlers treat err_cd zero as success and either
 * hand the packet to an open popup (found by its PopupManager key) through ResDataInfo, show a
 * localized toast, or send follow-up requests through SocketManager's Sender. Nonzero codes
 * usually go to ErrorCodeHelper.HandleLocalize. Where the target popup isn't open, that step is
 * skipped.
 */
using System.Reflection;
using UnityEngine;
using Util;

namespace RALVEREL
{
    public static partial class Cmd_lcs_club
    {
        /// <summary>
        /// Reply to a chip request: on success it closes the chip application popup and confirms
        /// with a toast, and on failure it reports the localized error.
        /// </summary>
        public class Club_Chip_Request_RES : LsCommand<lcs_club.P_Club_Chip_Request_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    // 칩 요청 팝업 닫기
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCounterChipApplication);
                    // The toast sits inside the popup check, so a success reply that arrives after
                    // the application popup was already closed shows no message at all.
                    if (null != popup)
                    {
                        popup.OnClickClose();
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("mag_chip_request_completed"));
                    }
                    
                }
                else
                {
                    // The error path ignores HandleLocalize's return value and still reaches the
                    // final return true.
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }
                
                return true;
            }
        }

        /// <summary>
        /// Pushed notice of a new chip request. Any req_ty other than none raises the chip request
        /// alert for the club and broadcasts it; a none value is ignored.
        /// </summary>
        public class Club_Chip_Request_Noti_INFO : LsCommand<lcs_club.P_Club_Chip_Request_Noti_INFO>
        {
            protected override bool RunCommand()
            {
                // The alert flag is stored in DataManager before the UpdateAlert signal fires, so
                // listeners that react to the signal (keyed by the club_no in the HSVariant
                // payload) read the new state.
                if(_pk.req_ty != club._e_chip_request.none)
                {
                    // 운영자 클럽관리 Enable
                    FSMonoSingleton<DataManager>.Instance.Alert_SetChipRequest(_pk.club_no, true);

                    // Home이면서 로비가 Activate일때 갱신
                    FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _pk.club_no));
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to an operator approving or rejecting a chip request; it reports failures,
        /// confirms the decision and refreshes the open request list.
        /// </summary>
        public class Club_Chip_Request_Approve_RES : LsCommand<lcs_club.P_Club_Chip_Request_Approve_RES>
        {
            protected override bool RunCommand()
            {
                // 실패
                if (_pk.err_cd != 0)
                {
                    // RG잔액 부족
                    if (System.Convert.ToInt32(_pk.err_cd) == -200576)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_req_chip_not_enough"));
                    }

                    // 요청한 클럽의 RG에 아직 칩이 남아 있는데, 승인 시도한 경우
                    else if (System.Convert.ToInt32(_pk.err_cd) == -200750)
                    {
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                    }
                    else
                    {
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                    }

                    // Failure stops here, so neither the approve or reject toast nor the request
                    // list refresh runs after an error.
                    return true;
                }

                // 성공에 따른 메시지
                if (_pk.approve_ty == club._e_approve.approve)
                {
                    // Only the approve and reject values of approve_ty produce a toast; any other
                    // value still falls through to the list refresh below.
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_req_approve"));
                }

                else if (_pk.approve_ty == club._e_approve.reject)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_req_reject"));
                }


                // 요청 리스트 갱신
                FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Chip_Request_Approve_RES>((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.ClubCounter);

                return true;
            }
        }

        /// <summary>
        /// Pushed result of a chip request decision. Approval triggers a club balance request and a
        /// ClubCounter list refresh; a notification request for the club is sent whatever
        /// approve_ty holds.
        /// </summary>
        public class Club_Chip_Request_Approve_INFO : LsCommand<lcs_club.P_Club_Chip_Request_Approve_INFO>
        {
            protected override bool RunCommand()
            {
                if (_pk.approve_ty == club._e_approve.approve)
                {
                    // 승인의 경우 잔액 갱신. 여러대 팝업이 열려 있을 수 있으므로, 잔액은 요청 INFO에서 요청
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

                    // 요청 리스트 갱신
                    FSMonoSingleton<PopupManager>.Instance.Publish<lcs_club.P_Club_Chip_Request_Approve_INFO>((popup, pk) => { popup.ResDataInfo(pk); }, _pk, PopupController.PopupType.ClubCounter);
                }

                ///////////////// 각각 요청을 보냄
                // 클럽 내 운영진 Notification 갱신을 위해 요청 보냄
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(_pk.club_no);

                // Every decision, rejection included, reaches the notification request above
                // before this return.
                return true;
            }
        }

        /// <summary>
        /// Hands the club data list to the ClubData popup if it is open; there is no err_cd check,
        /// so the popup gets every reply as is.
        /// </summary>
        public class Club_Data_List_RES : LsCommand<lcs_club.P_Club_Data_List_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// One of four handlers that feed the same ClubData_Detail popup; it receives RG game, RG
        /// rank, TG game and TG rank packets, so that popup's ResDataInfo must accept each of these
        /// types.
        /// </summary>
        public class Club_Data_RG_Game_RES : LsCommand<lcs_club.P_Club_Data_RG_Game_RES>
		{
			protected override bool RunCommand()
			{
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Detail);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
		}

        /// <summary>
        /// Routes RG rank data to the ClubData_Detail popup, again with no error check.
        /// </summary>
        public class Club_Data_RG_Rank_RES : LsCommand<lcs_club.P_Club_Data_RG_Rank_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Detail);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Routes TG game data to the ClubData_Detail popup when it is open.
        /// </summary>
        public class Club_Data_TG_Game_RES : LsCommand<lcs_club.P_Club_Data_TG_Game_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Detail);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Routes TG rank data to the ClubData_Detail popup when it is open.
        /// </summary>
        public class Club_Data_TG_Rank_RES : LsCommand<lcs_club.P_Club_Data_TG_Rank_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Detail);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to the e-mail step of a data export: success goes to the export popup, failure
        /// returns HandleLocalize's result instead of true.
        /// </summary>
        public class Club_Data_Export_EMail_RES : LsCommand<lcs_club.P_Club_Data_Export_EMail_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Export);
                    if (null != popup)
                    {
                        popup.ResDataInfo(_pk);
                    }
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Final reply of a data export. The network wait indicator is hidden and the export popup
        /// closed before err_cd is checked, so both happen on success and on failure.
        /// </summary>
        public class Club_Data_Export_RES : LsCommand<lcs_club.P_Club_Data_Export_RES>
        {
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                // The null-conditional call skips the close when no ClubData_Export popup is open.
                FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Export)?.OnClickClose();

                // On success the jewel balance is requested again through Sender and a sent-mail
                // toast is shown; on error the handler returns the result of HandleLocalize.
                if (_pk.err_cd == 0)
                {
                    // 보유 jewel 갱신 요청
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.jewel);
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_sent_email"));
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Passes the export history list to the export popup when it is open, without checking
        /// err_cd.
        /// </summary>
        public class Club_Data_Export_History_RES : LsCommand<lcs_club.P_Club_Data_Export_History_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_Export);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to resending a past export by mail: shows a completion toast on success or returns
        /// HandleLocalize's result on error; no popup is touched.
        /// </summary>
        public class Club_Data_Export_History_Resend_RES : LsCommand<lcs_club.P_Club_Data_Export_History_Resend_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_send_email_complete"));
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Admin main page data. The popup is fetched with "as", so a missing popup or one of
        /// another type gives null and the packet is dropped; nonzero err_cd is ignored without any
        /// message.
        /// </summary>
        public class Club_Admin_Main_RES : LsCommand<lcs_club.P_Club_Admin_Main_RES>
        {
            protected override bool RunCommand()
            {
                if(_pk.err_cd == 0)
                {
                    var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin) as LobbyClubAdminPopup;
                    if(popup != null)
                    {
                        popup.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Member data for the admin page, routed to the same LobbyClubAdminPopup as the main page
        /// data; errors are dropped silently here too.
        /// </summary>
        public class Club_Admin_Main_Member_RES : LsCommand<lcs_club.P_Club_Admin_Main_Member_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    var popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin) as LobbyClubAdminPopup;
                    if (popup != null)
                    {
                        popup.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Loads the stored popup notice into the notice editor; an error returns early through
        /// HandleLocalize before any popup lookup.
        /// </summary>
        public class Club_Popup_Notice_Load_RES : LsCommand<lcs_club.P_Club_Popup_Notice_Load_RES>
        {
            protected override bool RunCommand()
            {
                if(_pk.err_cd != 0)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.EditPopupNotice);
                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to saving the popup notice: success closes the editor with ClosePopup, while an
        /// error leaves it open and shows nothing.
        /// </summary>
        public class Club_Popup_Notice_Edit_RES : LsCommand<lcs_club.P_Club_Popup_Notice_Edit_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.EditPopupNotice);
                    if (null != popup)
                    {
                        popup.ClosePopup();
                    }
                }

                return true;
            }
        }

        // 팝업공지사항 불러오기(원격)
        public class Club_Popup_Notice_Get_RES : LsCommand<lcs_club.P_Club_Popup_Notice_Get_RES>
        {
            /// <summary>
            /// Shows the club's popup notice only when err_cd is zero and the server reports one
            /// exists; notice_ver is passed with club_no, title and body to
            /// OpeningClubPopupAddNotice. Errors are not reported.
            /// </summary>
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    if (_pk.is_exist_popup_notice == true)
                    {
                        FSMonoSingleton<PopupManager>.Instance.OpeningClubPopupAddNotice(_pk.club_no, _pk.title, _pk.body, _pk.notice_ver);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to disbanding a club. On success it confirms with a toast, asks for the club lobby
        /// data again and tears down the club screens that are open.
        /// </summary>
        public class Club_Disband_RES : LsCommand<lcs_club.P_Club_Disband_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != 0)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    // string.Format is called with only the localized text and no arguments, so
                    // the text is shown as returned.
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(
                        string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_club_disband_complete"))
                    );

                    // The lobby start request is sent before the views are closed; the reply
                    // arrives later through its own handler.
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ();

                    // 로비 클럽 메인 갱신
                    Lobby_Club_View clubView = GameObject.FindObjectOfType<Lobby_Club_View>();
                    // FindObjectOfType returns the first active Lobby_Club_View in the scene, or
                    // null if none, so only that one view is closed.
                    if (clubView != null)
                    {
                        clubView.OnClickClose();
                    }

                    // 운영자페이지 닫기
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin);
                    if (null != popup)
                    {
                        // The admin page is closed through CloseSystemPopup by type once it is
                        // known to exist.
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubAdmin, false);
                    }

                    // 클럽해산 팝업닫기
                    BasePopupMonoBehaviour popupDisband = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubDisband);
                    if (null != popupDisband)
                    {
                        // The disband popup gets the packet through ResDataInfo rather than being
                        // closed here, so what it does next is up to that popup.
                        popupDisband.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to leaving a club; it follows the same steps as the disband handler, with the
        /// leave toast and the LeaveClub popup in place of the disband ones.
        /// </summary>
        public class Club_Leave_Club_RES : LsCommand<lcs_club.P_Club_Leave_Club_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != 0)
                {
                    ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_club_leave_complete"));

                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ();

                    // 로비 클럽 메인 갱신
                    Lobby_Club_View clubView = GameObject.FindObjectOfType<Lobby_Club_View>();
                    if (clubView != null)
                    {
                        clubView.OnClickClose();
                    }

                    // 운영자원페이지 닫기
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin);
                    if (null != popup)
                    {
                        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubAdmin, false);
                    }

                    // 클럽탈퇴 팝업닫기
                    BasePopupMonoBehaviour popupDisband = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.LeaveClub);
                    if (null != popupDisband)
                    {
                        // The variable keeps the name popupDisband but holds the LeaveClub popup.
                        popupDisband.ResDataInfo(_pk);
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to changing the club chip symbol. On error the club's currency is set back to
        /// relay_prev_symbol from the packet before the error is reported; success shows a fixed
        /// English toast that is not localized.
        /// </summary>
        public class Club_Edit_Currency_Symbol_RES : LsCommand<lcs_club.P_Club_Edit_Currency_Symbol_RES>
        {
            protected override bool RunCommand()
			{
                if (_pk.err_cd != 0)
                {
                    //symbol rollback 
                    LazySingleton<ClubManager>.Instance.set_club_currency(_pk.club_no, _pk.relay_prev_symbol);

                    // 홈화면 error 코드 대응
                    if (ls._e_err_t.club_exist_home_game == _pk.err_cd)
					{
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chip_display_error"), true);
                    }
					else
					{
                        ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                    }

                    return true;
                }

                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage("Club chip display has been changed.");

                return true;
            }
        }

        /// <summary>
        /// Pushed symbol change: sets the currency symbol in ClubManager, using the packet's
        /// union_no as the key, with no error check.
        /// </summary>
        public class Club_Edit_Currency_Symbol_INFO : LsCommand<lcs_club.P_Club_Edit_Currency_Symbol_INFO>
        {
            protected override bool RunCommand()
            {
                //클럽 임의 가변심볼
                LazySingleton<ClubManager>.Instance.set_club_currency(_pk.union_no, _pk.curr_symbol);

                return true;
            }
        }


        /// <summary>
        /// Game history for the ClubData_History popup; an error returns HandleLocalize's result
        /// before the popup lookup.
        /// </summary>
        public class Club_Admin_Game_History_RES : LsCommand<lcs_club.P_Club_Admin_Game_History_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != 0)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubData_History);

                if (null != popup)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// RG game result detail, looked up by popup type and the packet's gc_key so the reply
        /// reaches the result popup that asked for it.
        /// </summary>
        public class Club_Game_Result_Detail_RG_RES : LsCommand<lcs_club.P_Club_Game_Result_Detail_RG_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != 0)
                {
                    // -1 is passed where other handlers pass a club number, since this packet's
                    // club number is not used here.
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, -1);
                }

                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameGameResult, _pk.gc_key);

                if (popup != null)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// TG counterpart of the result detail handler; it has no err_cd check and forwards every
        /// packet to the matching result popup.
        /// </summary>
        public class Club_Game_Result_Detail_TG_RES : LsCommand<lcs_club.P_Club_Game_Result_Detail_TG_RES>
        {
            protected override bool RunCommand()
            {
                BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameGameResult, _pk.gc_key);

                if (popup != null)
                {
                    popup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Membership gift log. The lookup result is cast directly, so a popup of another type
        /// under that key would throw instead of giving null; the log is passed to
        /// ClubMembershipSendHistory.
        /// </summary>
        public class Club_Admin_Gift_Membership_Log_RES : LsCommand<lcs_club.P_Club_Admin_Gift_Membership_Log_RES>
        {
            protected override bool RunCommand()
            {

                var popup = (Lobby_Club_Admin_MembershipSendHistory_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin_MembershipSendHistory);
                if (popup != null)
                {
                    popup.ClubMembershipSendHistory(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to a time zone change. The time zone popup is closed first, with OnRequest
        /// cleared, whatever the outcome, so it does not stay waiting for a reply.
        /// </summary>
        public class Club_Admin_Time_Zone_Edit_RES : LsCommand<lcs_club.P_Club_Admin_Time_Zone_Edit_RES>
        {
            protected override bool RunCommand()
            {
                var popup = (LobbyTimeZonePopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubTimeZone);
                if (popup.IsAssigned())
                {
                    popup.OnRequest = false;
                    popup.OnClickClose();
                }

                // On error it returns HandleLocalize's result; the toast and the admin page update
                // below run only on success.
                if (_pk.err_cd != 0)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, -1);
                }

                // The toast formats the localized text with the new offset, which
                // ToString_TimeZoneUTC builds from time_zone_minute.
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_time_zone_change_completed"),
                    GlobalTimeManager.ToString_TimeZoneUTC(_pk.time_zone_minute)));

                // The admin page gets the packet so it can show the new time zone if it is open.
                var adminPopup = (LobbyClubAdminPopup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin);
                if (adminPopup.IsAssigned())
                {
                    adminPopup.ResDataInfo(_pk);
                }

                return true;
            }
        }

        /// <summary>
        /// Entry reply for the union screen. The wait indicator is hidden first, then state picks
        /// the screen: 0 shows the description, 1 the union main page, 2 the pending creation popup
        /// and 3 the pending join popup. Any other value opens nothing.
        /// </summary>
        public class Club_Union_Main_Before_RES : LsCommand<lcs_club.P_Club_Union_Main_Before_RES>
        {
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                if (_pk.err_cd == 0)
                {
                    if (_pk.state == 0)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowUnionDescriptionPopup(_pk);
                    }
                    else if (_pk.state == 1)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowUnionMainPopup(_pk);
                    }
                    else if (_pk.state == 2)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowUnionCreatePendingPopup(_pk);
                    }
                    else if (_pk.state == 3)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowUnionJoinPendingPopup(_pk);
                    }
                }
                else
                {
                    // On error the indicator has already been hidden, so only the localized error
                    // remains on screen.
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Union main page data, passed to the Union_Main popup on success or reported through
        /// HandleLocalize on error.
        /// </summary>
        public class Club_Union_Main_RES : LsCommand<lcs_club.P_Club_Union_Main_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    BasePopupMonoBehaviour popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Main);
                    if (popup != null)
                    {
                        popup.ResDataInfo(_pk);
                    }
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to creating a union. After a successful create it closes the description and
        /// create popups, then opens the completion popup with the club number and the name from
        /// uinon_name.
        /// </summary>
        public class Club_Union_Create_RES : LsCommand<lcs_club.P_Club_Union_Create_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != 0)
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                // 팝업 닫기
                Lobby_Club_Union_Description_Popup descriptionPopup = (Lobby_Club_Union_Description_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Description);
                if (descriptionPopup != null)
                {
                    descriptionPopup.ClosePopup();
                }

                Lobby_Club_Union_Create_Popup createPopup = (Lobby_Club_Union_Create_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Create);
                if (createPopup != null)
                {
                    createPopup.ClosePopup();
                }

                // The completion popup opens even when neither earlier popup was found, because
                // the lookups only decide whether to close.
                FSMonoSingleton<PopupManager>.Instance.ShowUnionCreateCompletePopup(_pk.club_no, _pk.uinon_name);

                return true;
            }
        }

        /// <summary>
        /// Reply to cancelling a pending union creation; success closes the pending popup, failure
        /// returns HandleLocalize's result.
        /// </summary>
        public class Club_Union_Create_Cancel_RES : LsCommand<lcs_club.P_Club_Union_Create_Cancel_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    Lobby_Club_Union_Create_Pending_Popup popup = (Lobby_Club_Union_Create_Pending_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Create_Pending);
                    if (popup != null)
                    {
                        popup.ClosePopup();
                    }
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        
        /// <summary>
        /// First step of joining a union: on success the Join1 popup is closed and Join2 opened
        /// with the packet, so the two popups are not shown at once.
        /// </summary>
        public class Club_Union_Join_Before_RES : LsCommand<lcs_club.P_Club_Union_Join_Before_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    Lobby_Club_Union_Join1_Popup popup = (Lobby_Club_Union_Join1_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Join1);
                    if (popup != null)
                    {
                        popup.ClosePopup();
                    }

                    FSMonoSingleton<PopupManager>.Instance.ShowUnionJoin2Popup(_pk);
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to a union join. Success closes the Join2 and description popups by type and shows
        /// an OK message box with empty button labels and no callback.
        /// </summary>
        public class Club_Union_Join_RES : LsCommand<lcs_club.P_Club_Union_Join_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Union_Join2, false);
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Union_Description, false);
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                                                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_union_join_popup"),
                                                                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_join_complete"),
                                                                        callback_: null,
                                                                        btn_ok_: "",
                                                                        btn_cancel_: "",
                                                                        size_: E_MESSAGEBOX_Size.Small);
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }

        /// <summary>
        /// Reply to cancelling a pending union join; success closes the pending join popup, failure
        /// returns HandleLocalize's result.
        /// </summary>
        public class Club_Union_Join_Cancel_RES : LsCommand<lcs_club.P_Club_Union_Join_Cancel_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd == 0)
                {
                    Lobby_Club_Union_Join_Pending_Popup popup = (Lobby_Club_Union_Join_Pending_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Join_Pending);
                    if (popup != null)
                    {
                        popup.ClosePopup();
                    }
                }
                else
                {
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, _pk.club_no);
                }

                return true;
            }
        }
    }


}
