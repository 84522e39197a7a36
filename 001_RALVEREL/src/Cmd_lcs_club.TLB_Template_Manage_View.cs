/*
 * Handles club leaderboard packets from the server: leaderboard templates, leaderboard management,
 * the player-facing leaderboard views, club balance, membership and icon updates. Each nested
 * class binds one packet type to LsCommand, and its RunCommand reads the received packet from _pk.
 * Most handlers first check err_cd and pass failures to ErrorCodeHelper.HandleLocalize, returning
 * its result. On success, a handler looks up an open popup with GetPopupByGCKey and hands it the
 * packet, or sends the packet through PopupManager.Publish by popup type. List, detail and ranking
 * data come as Start, Update and End packets, and only the Update handlers draw anything.
 */
using hs_network;
using RALVEREL.ls;
using System;
using DG.Tweening;
using RALVEREL;
using System.Reflection;
using Localization;
using Newtonsoft.Json;

namespace RALVEREL
{
	public static partial class Cmd_lcs_club
    {
		/// <summary>
		/// Handles the reply to saving a leaderboard template: a toast, a refresh of the template
		/// popup, then closing the create-new popup.
		/// </summary>
		public class Club_TLB_Template_Edit_RES : LsCommand<lcs_club.P_Club_TLB_Template_Edit_RES>
        {
			protected override bool RunCommand()
			{
				// Hides the network wait indicator before the error check, so it is dismissed
				// whether the save succeeded or failed.
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();


                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_template_save_complate"));

                // Publish sends the packet to popups of the template-list type, and the lambda
                // passes it to each popup's ResDataInfo so the saved template shows up there.
                FSMonoSingleton<PopupManager>.Instance.Publish(
                (popup, pk) =>
                {
                    popup.ResDataInfo(pk);
                }
                , _pk
                , PopupController.PopupType.ClubLeaderBoardTemplete
                );

                // The create-new popup is closed only if GetPopupByGCKey finds one open; a null
                // result skips the close.
                club_leaderboard_create_new_popup club_leaderboard_create_new = (club_leaderboard_create_new_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);
                if (null != club_leaderboard_create_new)
                    club_leaderboard_create_new.ClosePopup(false);
    

                return true;
            }
        }

		/// <summary>
		/// Handles the reply to viewing one template by opening the create-new popup in create
		/// mode, seeded from that template.
		/// </summary>
		public class Club_TLB_Template_View_RES : LsCommand<lcs_club.P_Club_TLB_Template_View_RES>
        {
			protected override bool RunCommand()
			{
				FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();


                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                // _pk.templ carries the template's saved settings, and club_no ties the new
                // leaderboard to the requesting club.
                FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardCreateNew_Create(_pk.club_no, _pk.templ);


                return true;
            }
        }

        /// <summary>
        /// Handles the reply to deleting a template by pushing the packet to the template-list
        /// popup so the deleted entry can be removed.
        /// </summary>
        public class Club_TLB_Template_Del_RES : LsCommand<lcs_club.P_Club_TLB_Template_Del_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                FSMonoSingleton<PopupManager>.Instance.Publish(
                (popup, pk) =>
                {
                    popup.ResDataInfo(pk);
                }
                , _pk
                , PopupController.PopupType.ClubLeaderBoardTemplete
                );

                return true;
            }
        }

		/// <summary>
		/// Handles the list of clubs a template can be applied to, drawn into the choose-the-clubs
		/// popup.
		/// </summary>
		public class Club_TLB_Template_Select_Clubs_RES : LsCommand<lcs_club.P_Club_TLB_Template_Select_Clubs_RES>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_choose_the_club_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardChooseTheClubs);
                // If that popup is not open the packet is dropped and the handler still reports
                // success.
                if (null != club_leaderboard)
                {
                    club_leaderboard.Draw_P_Club_TLB_Template_Select_Clubs_RES(_pk);
                }
                return true;
            }
        }
        
		/// <summary>
		/// First packet of the admin leaderboard list stream; it lets the main admin popup start
		/// drawing the list.
		/// </summary>
		public class Club_TLB_Manage_List_Start_RES : LsCommand<lcs_club.P_Club_TLB_Manage_List_Start_RES>
        {
			protected override bool RunCommand()
			{

                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMain);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_Manage_List_Start_RES(_pk);

                return true;
            }
        }

		/// <summary>
		/// Row data for the admin leaderboard list, drawn into the same main popup that got the
		/// Start packet.
		/// </summary>
		public class Club_TLB_Manage_List_Update_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_List_Update_INFO>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMain);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_Manage_List_Update_INFO(_pk);

                return true;
            }
        }

		/// <summary>
		/// Declares no RunCommand override, so this packet is handled entirely by LsCommand.
		/// </summary>
		public class Club_TLB_Manage_List_End_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_List_End_INFO>
        {
        }

		/// <summary>
		/// Start of the admin detail stream; on success it does nothing beyond returning true, and
		/// the Update packets carry the content.
		/// </summary>
		public class Club_TLB_Manage_View_Detail_Start_RES : LsCommand<lcs_club.P_Club_TLB_Manage_View_Detail_Start_RES>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                return true;
            }
        }

		/// <summary>
		/// Detail data for one managed leaderboard, drawn into the admin detail popup when it is
		/// open.
		/// </summary>
		public class Club_TLB_Manage_View_Detail_Update_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_View_Detail_Update_INFO>
        {
			protected override bool RunCommand()
			{

                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMainDetail);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_Manage_View_Detail_Update_INFO(_pk);

                return true;
            }
        }

		public class Club_TLB_Manage_View_Detail_End_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_View_Detail_End_INFO>
        {
        }

		/// <summary>
		/// Start of the admin ranking stream.
		/// </summary>
		public class Club_TLB_Manage_View_Ranking_Start_RES : LsCommand<lcs_club.P_Club_TLB_Manage_View_Ranking_Start_RES>
        {
			protected override bool RunCommand()
			{
                // Only negative codes count as errors here; zero and positive codes fall through
                // to success.
                if (_pk.err_cd < 0)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                return true;
            }
        }

		/// <summary>
		/// Ranking rows for the admin detail popup.
		/// </summary>
		public class Club_TLB_Manage_View_Ranking_Update_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_View_Ranking_Update_INFO>
        {
			protected override bool RunCommand()
			{
                // A code is treated as an error only if it is negative and differs from both
                // listed codes. For example, a negative code equal to no_error_value_1 still
                // reaches the drawing step, and any code of zero or above always does.
                if (_pk.err_cd < 0 && _pk.err_cd != _e_err_t.no_error_value_1 && _pk.err_cd != _e_err_t.no_error_value_2)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMainDetail);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_Manage_View_Ranking_Update_INFO(_pk);

                return true;
            }
        }

		/// <summary>
		/// End of the admin ranking stream; it only returns true.
		/// </summary>
		public class Club_TLB_Manage_View_Ranking_End_INFO : LsCommand<lcs_club.P_Club_TLB_Manage_View_Ranking_End_INFO>
        {
            protected override bool RunCommand()
            {
                return true;
            }
        }
        
		/// <summary>
		/// Handles the reply to viewing a managed leaderboard by opening the create-new popup in
		/// edit mode.
		/// </summary>
		public class Club_TLB_Manage_View_RES : LsCommand<lcs_club.P_Club_TLB_Manage_View_RES>
        {
			protected override bool RunCommand()
			{
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();


                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
                

                // Converts the local clock to server time with GlobalTimeManager so it can be
                // compared with the leaderboard's start_dt on the same scale.
                long server_now = GlobalTimeManager.ToSVTime(DateTime.Now);
                // not_started is true only when the current server time is strictly before
                // start_dt. For example, server_now 1000 and start_dt 1500 give true, and equal
                // values give false. The flag goes to the edit popup with the packet.
                bool not_started = server_now < _pk.start_dt ? true : false;

                FSMonoSingleton<PopupManager>.Instance.ShowAdminLeaderBoardCreateNew_Edit(_pk.club_no, _pk, not_started);

                return true;
            }
        }

		/// <summary>
		/// Handles the reply to creating or editing a leaderboard. It refreshes the open list and
		/// detail popups, closes the editor and shows a toast.
		/// </summary>
		public class Club_TLB_Manage_Edit_RES : LsCommand<lcs_club.P_Club_TLB_Manage_Edit_RES>
        {
            protected override bool RunCommand()
			{
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();


                if (_pk.err_cd != _e_err_t.no_error)
                {
                    // Running out of jewels gets its own dialog in place of the generic handler: a
                    // yes/no box with shop and cancel buttons, where the shop choice goes to
                    // callback_DiamondShop.
                    if (_pk.err_cd == _e_err_t.out_of_jewel)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                          E_MESSAGEBOX_TYPE.YESNO, LocalizationService.Instance.GetTextByKey("title_notice"),
                          LocalizationService.Instance.GetTextByKey("msg_lack_diamond").ParceNewLine(),
                          LocalizationService.Instance.GetTextByKey("btn_shop"),
                          LocalizationService.Instance.GetTextByKey("btn_cancel"), FSMonoSingleton<PopupManager>.Instance.callback_DiamondShop);
                        // This branch returns false directly, so HandleLocalize is not called for
                        // this code.
                        return false;
                    }
                    else
                        return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);


                }

                // The three popup updates are independent and each is null-checked, so any of
                // these popups that is not open is skipped.
                var club_leaderboard = (club_leaderboard_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMain);
                if (null != club_leaderboard)
                    club_leaderboard.OnCreateListUpdate();

                var club_leaderboard_detail = (club_leaderboard_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMainDetail);
                if (null != club_leaderboard_detail)
                    club_leaderboard_detail.RefreshPanel();

                // The editor is closed with OnClickClose after the list and detail popups have
                // been refreshed.
                var club_leaderboard_create_new = (club_leaderboard_create_new_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);
                if (null != club_leaderboard_create_new)
                    club_leaderboard_create_new.OnClickClose();

                // is_create picks the toast text, so a new leaderboard and an edit of an existing
                // one get different messages.
                if (_pk.is_create)
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_lb_create_complated"));
                else
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_lb_update_complated"));



                return true;
            }
        }

		/// <summary>
		/// Handles the reply to deleting a managed leaderboard: refresh the list, close the detail
		/// popup and show a removal toast.
		/// </summary>
		public class Club_TLB_Manage_Del_RES : LsCommand<lcs_club.P_Club_TLB_Manage_Del_RES>
        {
			protected override bool RunCommand()
			{
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();


                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMain);
                if (null != club_leaderboard)
                    club_leaderboard.OnCreateListUpdate();

                // The detail popup is closed, not refreshed, because it was showing the
                // leaderboard that was just deleted.
                var club_leaderboard_detail = (club_leaderboard_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardMainDetail);
                if (null != club_leaderboard_detail)
                    club_leaderboard_detail.OnClickClose();

                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_leaderboard_removed"));

                return true;
            }
        }

		/// <summary>
		/// First packet of the player-facing leaderboard list, drawn into the player main popup.
		/// </summary>
		public class Club_TLB_List_Start_RES : LsCommand<lcs_club.P_Club_TLB_List_Start_RES>
        {
			protected override bool RunCommand()
			{

                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_player_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardPlayerMain);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_List_Start_RES(_pk);

                return true;
            }
        }

		/// <summary>
		/// Row data for the player leaderboard list, drawn into the same popup as the Start packet.
		/// </summary>
		public class Club_TLB_List_Update_INFO : LsCommand<lcs_club.P_Club_TLB_List_Update_INFO>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard_player_main = (club_leaderboard_player_main_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardPlayerMain);
                if (null != club_leaderboard_player_main)
                    club_leaderboard_player_main.Draw_P_Club_TLB_List_Update_INFO(_pk);

                return true;
            }
        }

		/// <summary>
		/// Declares no RunCommand override, so this packet is handled entirely by LsCommand.
		/// </summary>
		public class Club_TLB_List_End_INFO : LsCommand<lcs_club.P_Club_TLB_List_End_INFO>
        {
        }

		/// <summary>
		/// Start of the player detail stream; on success it only returns true.
		/// </summary>
		public class Club_TLB_View_Detail_Start_RES : LsCommand<lcs_club.P_Club_TLB_View_Detail_Start_RES>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                return true;
            }
        }

		/// <summary>
		/// Detail data for one leaderboard in the player detail popup.
		/// </summary>
		public class Club_TLB_View_Detail_Update_INFO : LsCommand<lcs_club.P_Club_TLB_View_Detail_Update_INFO>
        {
			protected override bool RunCommand()
			{
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_player_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardPlayerMainDetail);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_View_Detail_Update_INFO(_pk);

                return true;
            }
        }

		/// <summary>
		/// Declares no RunCommand override, so this packet is handled entirely by LsCommand.
		/// </summary>
		public class Club_TLB_View_Detail_End_INFO : LsCommand<lcs_club.P_Club_TLB_View_Detail_End_INFO>
        {
        }

		/// <summary>
		/// Start of the player ranking stream.
		/// </summary>
		public class Club_TLB_View_Ranking_Start_RES : LsCommand<lcs_club.P_Club_TLB_View_Ranking_Start_RES>
        {
			protected override bool RunCommand()
			{
                // Three codes count as success here: no_error and the two listed values. Any other
                // code, positive or negative, goes to the error handler.
                if(_pk.err_cd != _e_err_t.no_error && _pk.err_cd != _e_err_t.no_error_value_1 && _pk.err_cd != _e_err_t.no_error_value_2)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                return true;
            }
        }

		/// <summary>
		/// Ranking rows for the player detail popup; it accepts the same three codes as the Start
		/// handler.
		/// </summary>
		public class Club_TLB_View_Ranking_Update_INFO : LsCommand<lcs_club.P_Club_TLB_View_Ranking_Update_INFO>
        {
			protected override bool RunCommand()
			{

                if (_pk.err_cd != _e_err_t.no_error && _pk.err_cd != _e_err_t.no_error_value_1 && _pk.err_cd != _e_err_t.no_error_value_2)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);

                var club_leaderboard = (club_leaderboard_player_main_detail_popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardPlayerMainDetail);
                if (null != club_leaderboard)
                    club_leaderboard.Draw_P_Club_TLB_View_Ranking_Update_INFO(_pk);

                return true;
            }
        }

		/// <summary>
		/// Declares no RunCommand override, so this packet is handled entirely by LsCommand.
		/// </summary>
		public class Club_TLB_View_Ranking_End_INFO : LsCommand<lcs_club.P_Club_TLB_View_Ranking_End_INFO>
        {
        }

        /// <summary>
        /// When a closed end notice paid out in club chips, asks the server for a new balance for
        /// that club. Club_Get_Balance_RES then updates the cached chip values.
        /// </summary>
        public class Club_TLB_End_Notify_Close_RES : LsCommand<lcs_club.P_Club_TLB_End_Notify_Close_RES>
        {
            protected override bool RunCommand()
            {
                // Other reward currencies send no request.
                if( _pk.reward_ty == _e_currency.club_chip )
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

                return true;
            }
        }

		/// <summary>
		/// Same balance refresh as the close reply, but the reward type comes from the nested
		/// end_notify record.
		/// </summary>
		public class Club_TLB_End_Notify_INFO : LsCommand<lcs_club.P_Club_TLB_End_Notify_INFO>
        {
            protected override bool RunCommand()
            {
                if(_pk.end_notify.reward_ty == _e_currency.club_chip )
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Get_Balance_REQ(_pk.club_no);

                return true;
            }
        }



        /// <summary>
        /// Applies the server's club balances to the client caches and refreshes the lobby.
        /// </summary>
        public class Club_Get_Balance_RES : LsCommand<lcs_club.P_Club_Get_Balance_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);

                
                // First pass: for each club entry, writes both club_balance and club_chip into
                // DataManager's club game info. The write is skipped when that club has no
                // currentClubInfo or user_data.
                foreach ( var d in _pk.datas )
                {
                    DataManager.ClubGameInfo clubGameInfo = FSMonoSingleton<DataManager>.Instance.GetClubGameInfo(d.club_no);

                    if( clubGameInfo.currentClubInfo != null && clubGameInfo.currentClubInfo.user_data != null )
                    {
                        clubGameInfo.currentClubInfo.user_data.club_balance = d.club_balance;
                        clubGameInfo.currentClubInfo.user_data.club_chip = d.club_chip;
                    }

                }

                // The signal carries the whole packet under the key data and is sent after the
                // DataManager pass but before the ClubManager pass. Listeners therefore see the
                // new DataManager values while the lobby records still hold the old chip count.
                FSSignalService.Emit(FSSignalKeys.ClubGetBalance, new HSVariant().AppendObject("data", _pk));


                // Second pass updates only club_chip on ClubManager's lobby records; clubs that
                // GetClubInfoByClubNo cannot find are skipped.
                foreach (var d in _pk.datas)
                {
                    lcs._s_club_lobby_data clubinfo = LazySingleton<ClubManager>.Instance.GetClubInfoByClubNo(d.club_no);
                    if (null != clubinfo)
                    {
                        clubinfo.club_chip = d.club_chip;
                    }
                }

                // The main lobby is redrawn last, after both caches hold the new values.
                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().UpdateMainLobby();
                return true;
            }
        }

        /// <summary>
        /// Applies a membership change for one club and refreshes every view that shows it.
        /// </summary>
        public class Club_Membership_Update_INFO : LsCommand<lcs_club.P_Club_Membership_Update_INFO>
        {
            protected override bool RunCommand()
            {
                // ClubManager is updated first so the lobby refreshes below read the new level and
                // expiry time.
                LazySingleton<ClubManager>.Instance.UpdateMemberShipInfo(_pk.club_no, _pk.membership_level, _pk.membership_expire_time);

                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RefreshMainLobby(false);
                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().RefreshClubLobbyView();


                // The as cast yields null if the popup under the ClubAdmin key is missing or of
                // another type, and then the forward is skipped.
                var club_info_popup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubAdmin) as LobbyClubAdminPopup;
                if (club_info_popup != null)
                    club_info_popup.ResDataInfo(_pk);

                return true;
            }
        }




        /// <summary>
        /// Pushes an icon update command to tournament information popups; this handler has no
        /// error check and always returns true.
        /// </summary>
        public class Club_Autho_List_Update_Icon_CMD : LsCommand<lcs_club.P_Club_Autho_List_Update_Icon_CMD>
        {
            protected override bool RunCommand()
            {
                FSMonoSingleton<PopupManager>.Instance.Publish(
                (popup, pk) =>
                {
                    popup.ResDataInfo(pk);
                }
                , _pk
                , PopupController.PopupType.Tournament_Infomation
                );


                return true;
            }
        }

        /// <summary>
        /// Handles the reply to an icon update. On success it sends the packet through Publish to
        /// both the buy-in popup type and the tournament information popup type.
        /// </summary>
        public class Club_Autho_List_Update_Icon_RES : LsCommand<lcs_club.P_Club_Autho_List_Update_Icon_RES>
        {
            protected override bool RunCommand()
            {
                if (_pk.err_cd != _e_err_t.no_error)
                    return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);


                FSMonoSingleton<PopupManager>.Instance.Publish(
                    (popup, pk) =>
                    {
                        popup.ResDataInfo(pk);
                    }
                    , _pk
                    , PopupController.PopupType.AuthoBuyIn_Popup, PopupController.PopupType.Tournament_Infomation
                );                

                return true;
            }
        }
    }
}
