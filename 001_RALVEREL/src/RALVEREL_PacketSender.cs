/*
 * Builds every outgoing request packet of the client and passes it to one of two injected send
 * functions: one takes only the packet, the other also takes a long game-connection key for table
 * traffic. Each public method creates a fresh packet, copies its arguments into fields, fills the
 * rest from global singletons such as the account, data, socket, time, GPS, table and club
 * managers, and invokes a send function at most once. The class keeps no state besides the two
 * delegates. Some methods also show a network-wait popup, register relay context with the socket
 * manager, or return early without sending when a key, table number or club membership check
 * fails.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL {
	/// <summary>
	/// Stateless apart from its two send delegates, so one instance can serve the whole client.
	/// Callers choose the method for the packet they need. Every lcs_ and conn_P_CONN_ method goes
	/// through ls_send. The conn_P_Connect, Close and Connect_Version methods, and all game_ and
	/// tgm_ methods, go through session_send with the table's key.
	/// </summary>
	public class RALVEREL_PacketSender {
		/// <summary>
		/// Send path for table-level packets; the first argument picks the game connection, so the
		/// same packet type can go to different tables.
		/// </summary>
		readonly Delegate_send_gs session_send;
		/// <summary>
		/// Send path for packets that carry no connection key. Every lcs_ and conn_P_CONN_ method
		/// in this class uses it.
		/// </summary>
		readonly Delegate_send_ls ls_send;

		/// <summary>
		/// Wraps the two functions in the private delegate types declared at the bottom of the
		/// class. The sender keeps no other reference to them, so whatever socket objects those
		/// functions close over decide where the packets go.
		/// </summary>
		public RALVEREL_PacketSender(System.Func<hs_network.pk_encoder, bool> funcSendLs, System.Func<long, hs_network.pk_encoder, bool> funcSendGs) {
			this.ls_send = new Delegate_send_ls(funcSendLs);
			this.session_send = new Delegate_send_gs(funcSendGs);
		}

		#region conn
		/// <summary>
		/// Assembles the full login packet. Most fields come from the account manager and other
		/// singletons rather than from arguments, so those singletons must be populated before this
		/// runs. Only the login kind and the terminate flag come from the caller.
		/// </summary>
		public void conn_P_CONN_Login_REQ(_e_login login_type_, bool terminate_pre_connection_) {
			var pk = new lcs_sys.P_CONN_Login_REQ();
			pk.login_ty = login_type_;
			// Maps the account manager's account type onto the wire enum, asking the manager again
			// for each comparison. Any type not matched by the four checks ends up as email, so a
			// new account type added to the manager is sent as email until a branch is added here.
			if (AccountManager.AccountType.Facebook == FSMonoSingleton<AccountManager>.Instance.GetAccountType()) {
				pk.login_acc_ty = _e_account.facebook;
			}
			else if (AccountManager.AccountType.Google == FSMonoSingleton<AccountManager>.Instance.GetAccountType()) {
				pk.login_acc_ty = _e_account.google;
			}
			else if (AccountManager.AccountType.Apple == FSMonoSingleton<AccountManager>.Instance.GetAccountType()) {
				pk.login_acc_ty = _e_account.apple;
			}
			else if (AccountManager.AccountType.Guest == FSMonoSingleton<AccountManager>.Instance.GetAccountType()) {
				pk.login_acc_ty = _e_account.guest;
			}
			else {
				pk.login_acc_ty = _e_account.email;
			}
			// A relogin sends the stored session token and user number. Any other login kind sends
			// an empty token and user number 0, so the server only sees resume data on relogin.
			pk.relogin_session_key = pk.login_ty == _e_login.relogin ? FSMonoSingleton<AccountManager>.Instance.GetSessionToken() : "";
			pk.relogin_user_no = pk.login_ty == _e_login.relogin ? FSMonoSingleton<AccountManager>.Instance.GetUserNo() : 0;
			pk.login_id = FSMonoSingleton<AccountManager>.Instance.GetLoginID();
			// The password is blanked on relogin because the session token identifies the user
			// instead. Every other login kind reads the stored password from the account manager.
			pk.login_pw = pk.login_ty == _e_login.relogin ? "" : FSMonoSingleton<AccountManager>.Instance.GetLoginPW();
			pk.lang = Localization.LocalizationService.Instance.GetLanguageId();
			pk.device_id = FSMonoSingleton<AccountManager>.Instance.GetCID();
			pk.platform = GlobalFunction.GetPlatform();
			pk.c_level = _e_client_level.nomal;

			// A relogin always asks the server to terminate the previous connection, whatever the
			// caller passed. For other login kinds the caller's flag is used unchanged.
			pk.terminate_pre_connection = pk.login_ty == _e_login.relogin ? true : terminate_pre_connection_;

			// Client version comes from the Unity application version here, unlike the
			// version-certify and connect-version packets, which send a fixed literal.
			pk.client_version = UnityEngine.Application.version;
			// The push player id is read from PlayerPrefs and defaults to an empty string when the
			// key was never written, so the packet field is never null from this source.
			pk.onesignal_playerId = UnityEngine.PlayerPrefs.GetString("OneSignalUserID", "");
			// The deep-link key and value held by the data manager are forwarded as they are; an
			// empty link simply sends whatever those fields contain.
			pk.firebase_key = FSMonoSingleton<DataManager>.Instance.dlink.key;
			pk.firebase_value = FSMonoSingleton<DataManager>.Instance.dlink.value;
			pk.time_zone_minute = GlobalTimeManager.GetLocalTimeZoneMinute();
			// Local clock converted to server time by the global time manager, sent together with
			// the time-zone offset in minutes computed just above.
			pk.client_time = GlobalTimeManager.ToSVTime(System.DateTime.Now);
			// Both the API domain and the login-server domain currently selected are reported,
			// along with the IP the socket client holds.
			pk.api_domain = Api.Domains.CurrentType;
			pk.ls_domain = LazySingleton<SocketManager>.Instance.Domains.CurrentType;
			pk.client_ip = LazySingleton<SocketManager>.Instance.Client.Ip;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Sends only the push player id, so it can refresh that value after login without
		/// repeating the full login packet.
		/// </summary>
		public void conn_P_CONN_Login_Update_REQ() {
			var pk = new lcs_sys.P_CONN_Login_Update_REQ();
			pk.onesignal_playerId = UnityEngine.PlayerPrefs.GetString("OneSignalUserID", "");
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The wait popup is shown before sending, keyed by the packet's type name, so it is up
		/// even if the send function fails.
		/// </summary>
		public void conn_P_CONN_Logout_REQ() {
			var pk = new lcs_sys.P_CONN_Logout_REQ();
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Registration takes the id, password and email verification code from the caller. Device,
		/// platform, country, state, subdivision, language, version and deep-link data are read
		/// from singletons at call time.
		/// </summary>
		public void conn_P_CONN_Register_REQ(string email_verify_code_, string id_, string pw_) {
			var pk = new lcs_sys.P_CONN_Register_REQ();
			pk.id = id_;
			pk.pw = pw_;

			// Device id here comes from GlobalFunction.GetDeviceCID, while the login and
			// password-set packets use the account manager's GetCID.
			pk.device_id = GlobalFunction.GetDeviceCID();
			pk.platform_type = GlobalFunction.GetPlatform();
			// The country code and its full name both come from the API lookup in the account
			// manager. The state and subdivision come from the user's selected country fields, a
			// different pair of getters.
			pk.country_code = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
			pk.client_version = UnityEngine.Application.version;
			pk.lang = Localization.LocalizationService.Instance.GetLanguageId();
			pk.us_state = FSMonoSingleton<AccountManager>.Instance.GetSelectCountryStateCode();
			pk.subdivision = FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision();
			pk.country_name = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode_FullName();
			pk.email_verify_code = email_verify_code_;
			pk.firebase_key = FSMonoSingleton<DataManager>.Instance.dlink.key;
			pk.firebase_value = FSMonoSingleton<DataManager>.Instance.dlink.value;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The caller supplies the client time. The OS type comes from GlobalFunction. The version
		/// is the literal also sent by conn_P_Connect_Version_REQ, so changing one without the
		/// other sends different versions to the two servers.
		/// </summary>
		public void lcs_P_Version_Certify_REQ(long cl_time_) {
			var pk = new lcs_sys.P_Version_Certify_REQ();
			pk.cl_time = cl_time_;
			pk.os_type = GlobalFunction.GetOSType();
			pk.cl_version = "2.1.6.2";
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_User_Membership_Expire_Check_REQ() {
			var pk = new lcs_sys.P_User_Membership_Expire_Check_REQ();
			// The packet has only a placeholder byte, set to 0 explicitly.
			pk.nothing = 0;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// gc_key_ is written to the relay field gc_key_relay, not to a key the server uses for
		/// routing. The other five arguments are copied directly.
		/// </summary>
		public void lcs_P_GS_Info_REQ(int gs_no_, int gc_index_, long gc_key_, int club_no_, int tour_no_, int table_no_) {
			var pk = new lcs_sys.P_GS_Info_REQ();
			pk.gs_no = gs_no_;
			pk.gc_index = gc_index_;
			pk.gc_key_relay = gc_key_;
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Asks for game-server info before entering a table. The caller's enter-game data is not
		/// sent; it is parked with the socket manager's relay.
		/// </summary>
		public void lcs_P_GS_Info_Before_REQ(int club_no_, int tour_no_, int table_no_, TableInfoManager.EnterGameData enterGameData) {
			var pk = new lcs_sys.P_GS_Info_Before_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			// Relay.Set stores the context object and its return value goes in request_uid, so the
			// reply can be tied back to this entry attempt.
			pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(new lcs_P_GS_Info_Before_Relay() { EnterGameData = enterGameData });
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// req_currency_bits is a flag enum, so one request can ask for several currencies by
		/// OR-ing their bits.
		/// </summary>
		public void lcs_P_Get_Balance_REQ(_e_currency_bit req_currency_bits_) {
			var pk = new lcs_sys.P_Get_Balance_REQ();
			pk.req_currency_bits = req_currency_bits_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The argument page_dx_ is written to the packet field page_idx.
		/// </summary>
		public void lcs_P_Currency_log_REQ(sbyte type_, int page_dx_) {
			var pk = new lcs_sys.P_Currency_log_REQ();
			pk.type = type_;
			pk.page_idx = page_dx_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The statistics period travels as a raw byte in pariod_type, so the caller must pass a
		/// value the server understands; nothing here checks it.
		/// </summary>
		public void lcs_P_Statistics_REQ(bool custom_game_yn_, _e_si_no si_no_, byte pariod_type_) {
			var pk = new lcs_sys.P_Statistics_REQ();
			pk.custom_game_yn = custom_game_yn_;
			pk.si_no = si_no_;
			pk.pariod_type = pariod_type_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Unlike logout, this shows the wait popup after sending, keyed by the packet's type name.
		/// </summary>
		public void lcs_P_Delete_Account_Check_REQ(string login_pw_) {
			var pk = new lcs_sys.P_Delete_Account_Check_REQ();
			pk.login_pw = login_pw_;
			ls_send.Invoke(pk);
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
		}
		public void lcs_P_Delete_Account_REQ() {
			var pk = new lcs_sys.P_Delete_Account_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// DateTime.Now is read once so the seconds-based server time and the millisecond part
		/// describe the same instant. Reading the clock twice could pair a second value with
		/// milliseconds from the next second.
		/// </summary>
		public void lcs_P_Server_Time_REQ() {
			System.DateTime clientLocalNow = System.DateTime.Now;

			var pk = new lcs_sys.P_Server_Time_REQ();
			// In multi-game mode the global game key is attached for relay; otherwise 0L is sent.
			pk.relay_gc_key = App.IsMultiGame() ? App.GcKey : 0L;
			pk.relay_client_time = GlobalTimeManager.ToSVTime(clientLocalNow);
			pk.relay_client_time_millisecond = clientLocalNow.Millisecond;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Both arguments default, so a bare call sends club 0 with the bravonor-bahama refresh
		/// flag off.
		/// </summary>
		public void lcs_P_Notification_REQ(int club_no_ = 0, bool isParadise = false) {
			var pk = new lcs_sys.P_Notification_REQ();
			pk.club_no = club_no_;
			pk.only_refresh_bravonor_event_bahama = isParadise;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Inbox_System_List_REQ(_e_language lang_) {
			var pk = new lcs_sys.P_Inbox_System_List_REQ();
			pk.lang = lang_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Inbox_System_Detail_REQ(int inbox_seq_, _e_language lang_) {
			var pk = new lcs_sys.P_Inbox_System_Detail_REQ();
			pk.inbox_seq = inbox_seq_;
			pk.lang = lang_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Inbox_Club_List_REQ(int club_no_, int s_idx_, int page_size_) {
			var pk = new lcs_sys.P_Inbox_Club_List_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Language is sent twice: once as the enum in new_lang and once as its integer value
		/// inside the JSON settings blob.
		/// </summary>
		public void lcs_P_Setting_Change_REQ() {
			var pk = new lcs_sys.P_Setting_Change_REQ();
			pk.new_lang = Localization.LocalizationService.Instance.GetLanguageId();

			// Builds a JSON object with four properties: language, then the auto top-up use flag,
			// fall-under value and auto-add value from the data manager's auto top-up popup data.
			var value = new Newtonsoft.Json.Linq.JObject(
				new Newtonsoft.Json.Linq.JProperty("language", (int)Localization.LocalizationService.Instance.GetLanguageId()),
				new Newtonsoft.Json.Linq.JProperty("atu_use", FSMonoSingleton<DataManager>.Instance._popup_auto_topup.Use),
				new Newtonsoft.Json.Linq.JProperty("atu_set1", FSMonoSingleton<DataManager>.Instance._popup_auto_topup.FallUnder),
				new Newtonsoft.Json.Linq.JProperty("atu_set2", FSMonoSingleton<DataManager>.Instance._popup_auto_topup.AutoAdd)
			);
			// Formatting.None gives compact single-line JSON, e.g.
			// {"language":1,"atu_use":true,"atu_set1":100,"atu_set2":500} for those sample values.
			pk.setting_json = Newtonsoft.Json.JsonConvert.SerializeObject(value, Newtonsoft.Json.Formatting.None);
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Setting_Get_REQ() {
			var pk = new lcs_sys.P_Setting_Get_REQ();
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Password_Change_REQ(string prevPw_, string newPw_) {
			var pk = new lcs_sys.P_Password_Change_REQ();
			pk.prev_pw = prevPw_;
			pk.new_pw = newPw_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Besides the email and password, device id, platform and client version are filled from
		/// singletons, as in login, so the server receives the same device context.
		/// </summary>
		public void lcs_P_Password_Set_REQ(string email_, string pw_) {
			var pk = new lcs_sys.P_Password_Set_REQ();
			pk.email_relay = email_;
			pk.link_login_pw = pw_;
			pk.device_id = FSMonoSingleton<AccountManager>.Instance.GetCID();
			pk.platform = GlobalFunction.GetPlatform();
			pk.client_version = UnityEngine.Application.version;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The client key sent with the email bind is the email validation code already held by the
		/// account manager, not an argument, so validation must have stored it first.
		/// </summary>
		public void lcs_P_Bind_Email_REQ(string email_, string pw_) {
			var pk = new lcs_sys.P_Bind_Email_REQ();
			pk.email = email_;
			pk.login_pw = pw_;
			pk.client_key = FSMonoSingleton<AccountManager>.Instance.GetEmailValidationCode();
			ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_Change_Before_REQ() {
			var pk = new lcs_sys.P_Profile_Change_Before_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_KYC_Get_REQ() {
			var pk = new lcs_sys.P_Profile_KYC_Get_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_KYC_Reject_Info_REQ() {
			var pk = new lcs_sys.P_Profile_KYC_Reject_Info_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// state_ is written to the subdivision field, and the referrer uid is passed through
		/// unchanged.
		/// </summary>
		public void lcs_P_Profile_Avatar_Nick_Edit_REQ(string img_name_, string state_, string refer_friend_referer_uid_) {
			var pk = new lcs_sys.P_Profile_Avatar_Nick_Edit_REQ();
			pk.new_user_img = img_name_;
			pk.subdivision = state_;
			pk.refer_friend_referer_uid = refer_friend_referer_uid_;
			ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_Nickname_Change_Before_REQ() {
			var pk = new lcs_sys.P_Profile_Nickname_Change_Before_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The wait popup is shown only when the send function returns true. If the send fails, no
		/// spinner is left waiting for a reply that cannot come.
		/// </summary>
		public void lcs_P_Profile_Nickname_Change_REQ(string nick_name_) {
			var pk = new lcs_sys.P_Profile_Nickname_Change_REQ();
			pk.new_nickname = nick_name_;
			if (ls_send.Invoke(pk)) {
				FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			}
		}
		/// <summary>
		/// Both NFT fields default to empty strings, so a plain avatar change sends empty contract
		/// and token values rather than nulls.
		/// </summary>
		public void lcs_P_Profile_Avatar_Change_REQ(string imageName, string nft_contract_address_ = "", string nft_token_id_ = "") {
			var pk = new lcs_sys.P_Profile_Avatar_Change_REQ();
			pk.new_user_img = imageName;
			pk.nft_contract_address = nft_contract_address_;
			pk.nft_token_id = nft_token_id_;
			if (ls_send.Invoke(pk)) {
				FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			}
		}
		/// <summary>
		/// Same send-then-popup rule as the nickname change: the popup appears only on a successful
		/// send.
		/// </summary>
		public void lcs_P_Profile_Avatar_Nft_Disconnect_REQ() {
			var pk = new lcs_sys.P_Profile_Avatar_Nft_Disconnect_REQ();
			if (ls_send.Invoke(pk)) {
				FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			}
		}
		/// <summary>
		/// Wallet, contract and token id are copied as given; the popup appears only when the send
		/// reports success.
		/// </summary>
		public void lcs_P_Profile_Avatar_Nft_Search_REQ(string wallet_address_, string contract_address_, string token_id_) {
			var pk = new lcs_sys.P_Profile_Avatar_Nft_Search_REQ();
			pk.wallet_address = wallet_address_;
			pk.contract_address = contract_address_;
			pk.token_id = token_id_;
			if (ls_send.Invoke(pk)) {
				FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			}
		}
		public void lcs_P_Profile_Load_Labels_REQ() {
			var pk = new lcs_sys.P_Profile_Load_Labels_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The caller's list is assigned by reference, so changing it after this call but before
		/// the packet is encoded could change what is sent.
		/// </summary>
		public void lcs_P_Profile_Save_Labels_REQ(long gc_key_, System.Collections.Generic.List<lcs.P_Profile_Label> _datas) {
			var pk = new lcs_sys.P_Profile_Save_Labels_REQ();
			pk.gc_key_relay = gc_key_;
			pk.data_list = _datas;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The user list is handed over by reference, like the label list in the save request
		/// above.
		/// </summary>
		public void lcs_P_Profile_Player_Label_REQ(long gc_key_, System.Collections.Generic.List<long> list_) {
			var pk = new lcs_sys.P_Profile_Player_Label_REQ();
			pk.gc_key = gc_key_;
			pk.user_list = list_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_Game_Player_Label_Edit_REQ(long gc_key_, long opponent_user_no_, byte label_num_) {
			var pk = new lcs_sys.P_Profile_Game_Player_Label_Edit_REQ();
			pk.gc_key = gc_key_;
			pk.opponent_user_no = opponent_user_no_;
			pk.label_num = label_num_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Profile_Game_Player_Note_Edit_REQ(long gc_key_, long opponent_user_no_, string note_) {
			var pk = new lcs_sys.P_Profile_Game_Player_Note_Edit_REQ();
			pk.gc_key_relay = gc_key_;
			pk.opponent_user_no = opponent_user_no_;
			pk.note = note_;
			this.ls_send.Invoke(pk);
		}
		#region TDollar
		/// <summary>
		/// This popup is keyed by GetType().Name, the sender's own runtime type name, not the
		/// packet's. That key differs from methods that pass pk.GetType().Name.
		/// </summary>
		public void lcs_P_ME_Coupon_Reward_REQ(string coupon_code_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_sys.P_ME_Coupon_Reward_REQ();
			pk.coupon_code = coupon_code_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Paging uses a start index and page size plus db_start_idx, a long cursor from an earlier
		/// page. view_uid identifies the requesting view.
		/// </summary>
		public void lcs_P_ME_TDollar_History_REQ(int view_uid_, _e_filter_tdollar_history ft_history_ty_, int s_idx_, int page_size_, long db_start_idx_) {
			var pk = new lcs_sys.P_ME_TDollar_History_REQ();
			pk.view_uid = view_uid_;
			pk.ft_history_ty = ft_history_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.db_start_idx = db_start_idx_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Shows the sender-keyed wait popup before the send, then requests redemption of the given
		/// amount.
		/// </summary>
		public void lcs_P_ME_TDollar_Redeem_REQ(long tdollar_amount_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_sys.P_ME_TDollar_Redeem_REQ();
			pk.tdollar_amount = tdollar_amount_;
			this.ls_send.Invoke(pk);
		}
		#endregion
		#region Ticket
		/// <summary>
		/// Same paging fields as the history request above, plus a ticket number and a flag asking
		/// the server to include the ticket list.
		/// </summary>
		public void lcs_P_ME_Ticket_History_REQ(int view_uid_, int ticket_no_, _e_filter_ticket_history ft_history_ty_, int s_idx_, int page_size_, long db_start_idx_, bool is_request_ticket_list_) {
			var pk = new lcs_sys.P_ME_Ticket_History_REQ();
			pk.view_uid = view_uid_;
			pk.ticket_no = ticket_no_;
			pk.ft_history_ty = ft_history_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.db_start_idx = db_start_idx_;
			pk.is_request_ticket_list = is_request_ticket_list_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Mirrors the ticket history request but uses the live-ticket number and the live-ticket
		/// filter enum.
		/// </summary>
		public void lcs_P_ME_Live_Ticket_History_REQ(int view_uid_, int live_ticket_no_, _e_filter_live_ticket_history ft_history_ty_, int s_idx_, int page_size_, long db_start_idx_, bool is_request_ticket_list_) {
			var pk = new lcs_sys.P_ME_Live_Ticket_History_REQ();
			pk.view_uid = view_uid_;
			pk.live_ticket_no = live_ticket_no_;
			pk.ft_history_ty = ft_history_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.db_start_idx = db_start_idx_;
			pk.is_request_ticket_list = is_request_ticket_list_;
			this.ls_send.Invoke(pk);
		}
		#endregion
		/// <summary>
		/// Hand-history main list for one club and game type, paged by start index and size.
		/// </summary>
		public void lcs_P_Hnd_Hst_Main_REQ(int club_no_, _e_gametype game_ty_, int s_idx_, int page_size_, int hand_history_list_key_) {
			var pk = new lcs_sys.P_Hnd_Hst_Main_REQ();
			pk.club_no = club_no_;
			pk.game_ty = game_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			// The int list key is cast to UInt16. Under C#'s default unchecked conversion, values
			// above 65535 wrap, e.g. 70000 becomes 4464, so keys must stay within 0 to 65535 to
			// round-trip.
			pk.request_uid = (System.UInt16)hand_history_list_key_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Only the key, variant, club and stage are required; option, hand index and paging
		/// default to 0.
		/// </summary>
		public void lcs_P_Hnd_Hst_Detail_REQ(
			long gc_key_,
			_e_si_no si_no_,
			int club_no_,
			long stage_no_,
			int game_option_no_ = 0,
			int hand_idx_ = 0,
			int s_idx_ = 0,
			int page_size_ = 0
			) {
			var pk = new lcs_sys.P_Hnd_Hst_Detail_REQ();
			pk.si_no = si_no_;
			pk.club_no = club_no_;
			pk.stage_no = stage_no_;
			pk.game_option_no = game_option_no_;
			pk.hand_idx = hand_idx_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			// The game key is sent in the relay field, so the login server handles this request
			// even though it names a table.
			pk.relay_gc_key = gc_key_;
			this.ls_send.Invoke(pk);
		}

		public void lcs_P_Career_Select_Box_Club_REQ() {
			var pk = new lcs_sys.P_Career_Select_Box_Club_REQ();
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Career_Main_REQ(int search_club_no_, _e_gametype game_ty_) {
			var pk = new lcs_sys.P_Career_Main_REQ();
			pk.search_club_no = search_club_no_;
			pk.game_ty = game_ty_;
			this.ls_send.Invoke(pk);
		}

		/// <summary>
		/// Same paging and UInt16 request key as the hand-history list, with the same wrap above
		/// 65535.
		/// </summary>
		public void lcs_P_Career_Game_History_REQ(int search_club_no_, _e_gametype game_ty_, int s_idx_, int page_size_, int career_list_key_) {
			var pk = new lcs_sys.P_Career_Game_History_REQ();
			pk.search_club_no = search_club_no_;
			pk.game_ty = game_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			// The cast truncates like the hand-history key above.
			pk.request_uid = (System.UInt16)career_list_key_;
			this.ls_send.Invoke(pk);
		}
		#region RingGame
		public void lcs_ring_P_RingGame_Table_Info_End_REQ() {
			var pk = new lcs_ring.P_RingGame_Table_Info_End_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Only si_no_ reaches the packet; the two index arguments are not copied into it.
		/// </summary>
		public void lcs_ring_P_RingGame_Group_Info_Start_REQ(int s_idx_, int e_idx_, _e_si_no si_no_) {
			var pk = new lcs_ring.P_RingGame_Group_Info_Start_REQ();
			pk.si_no = si_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_ring_P_RingGame_Group_Info_End_CMD() {
			var pk = new lcs_ring.P_RingGame_Group_Info_End_CMD();
			ls_send.Invoke(pk);
		}
		#endregion
		/// <summary>
		/// The argument name and packet field both spell gameOptinNo; the value is the game option
		/// number.
		/// </summary>
		public void lcs_ring_P_RingGame_GS_Info_REQ(_e_si_no si_no_, int gameOptinNo_) {
			var pk = new lcs_ring.P_RingGame_GS_Info_REQ();
			pk.si_no = si_no_;
			pk.gameOptinNo = gameOptinNo_;
			ls_send.Invoke(pk);
		}
		public void lcs_ring_P_RingGame_Event_History_REQ(int event_no_, int blind_option_no_, int s_idx_) {
			var pk = new lcs_ring.P_RingGame_Event_History_REQ();
			pk.event_no = event_no_;
			pk.blind_option_no = blind_option_no_;
			pk.s_idx = s_idx_;
			ls_send.Invoke(pk);
		}
		public void lcs_ring_P_RingGame_Event_History_End_REQ() {
			var pk = new lcs_ring.P_RingGame_Event_History_End_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Opens the tournament list view identified by key_. A key of 0 returns before any packet
		/// is built, so a view without an allocated key sends nothing.
		/// </summary>
		public void lcs_tgm_P_MTT_Lists_Start_REQ(int s_idx_, int page_size_, tour._e_satellite_stage satl_stage_, bool is_my_eligibility_, bool is_reg_view_list_, int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Lists_Start_REQ() {
				s_idx = s_idx_,
				page_size = page_size_,
				satl_stage = satl_stage_,
				is_reg_view_list = is_reg_view_list_,
				view_uid = key_,
				is_my_tournaments = is_my_eligibility_,
				gps = FSMonoSingleton<GPSManager>.Instance.GetLastInfoLS(true)
			};
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Closes the list view with the same view_uid and the same zero-key guard as the start
		/// request.
		/// </summary>
		public void lcs_tgm_P_MTT_Lists_End_REQ(int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Lists_End_REQ() {
				view_uid = key_
			};
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// gc_index_ defaults to -1 when the caller has no table index. The wait popup is shown
		/// after the send, keyed by the packet name.
		/// </summary>
		public void lcs_tgm_P_MTT_Registration_REQ(int club_no_, int tournament_id_, int cnt_, bool re_entry_yn_, int gc_index_ = -1) {
			var pk = new lcs_mtt.P_MTT_Registration_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tournament_id_;
			pk.buyin_cnt = cnt_;
			pk.re_entry_yn = re_entry_yn_;
			pk.relay_gc_index = gc_index_;
			pk.gps = FSMonoSingleton<GPSManager>.Instance.GetLastInfoLS(false);
			this.ls_send.Invoke(pk);
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
		}
		/// <summary>
		/// The parameter named gc_key_ is an int and is written to relay_gc_index, so callers pass
		/// the table index here, not the long game key.
		/// </summary>
		public void lcs_tgm_P_MTT_Registration_Cancel_REQ(int tournament_id_, int gc_key_, int club_no_) {
			var pk = new lcs_mtt.P_MTT_Registration_Cancel_REQ() {
				tour_no = tournament_id_,
				relay_gc_index = gc_key_,
				club_no = club_no_,
			};
			ls_send.Invoke(pk);
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
		}
		/// <summary>
		/// Pre-registration check for a tournament. The table index is looked up from the game key,
		/// and re-entry, key and display name are parked with the socket relay for the reply.
		/// </summary>
		public void lcs_tgm_P_MTT_Registration_Before_REQ(int club_no_, int tour_no_, string display_title_name_, bool re_entry_ = false, long gc_key_ = -1L) {
			var pk = new lcs_mtt.P_MTT_Registration_Before_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			// Starts at -1 and stays there when no table info matches gc_key_. With the default
			// gc_key_ of -1L, the lookup still runs and -1 is kept unless some table is registered
			// under that key.
			int gc_idx = -1;
			var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
			if (tableInfo != null) {
				gc_idx = tableInfo.GetGCIndex();
			}
			pk.relay_gc_index = gc_idx;
			pk.gps = FSMonoSingleton<GPSManager>.Instance.GetLastInfoLS(false);
			// The context object is stored with the relay and its return value becomes
			// request_uid. The display name and re-entry flag never travel in the packet itself.
			pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(new lcs_mtt_P_MTT_Registration_Before_Relay() {
				ReEntry = re_entry_,
				GcKey = gc_key_,
				DisplayName = display_title_name_
			});
			ls_send.Invoke(pk);
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
		}
		public void lcs_tgm_P_MTT_Autho_Buyin_Registration_REQ(int club_no_, int tour_no_, int union_no_, int gc_index_ = -1) {
			var pk = new lcs_mtt.P_MTT_Autho_Buyin_Registration_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			pk.tour_no = tour_no_;
			pk.relay_gc_index = gc_index_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Returns without sending when either the view key or the tournament number is 0, so a
		/// detail view needs both.
		/// </summary>
		public void lcs_tgm_P_MTT_Detail_Info_Start_REQ(int gc_key_, int tour_no_, byte entry_no_, int club_no_, bool manager_yn_, int key_) {
			if (key_ == 0 || tour_no_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Detail_Info_Start_REQ();
			// In multi-game mode the global game key overrides the caller's gc_key_. Otherwise the
			// int argument is widened into the relay key.
			pk.relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_;
			pk.tour_no = tour_no_;
			pk.entry_no = entry_no_;
			pk.club_no = club_no_;
			pk.manager_yn = manager_yn_;
			pk.view_uid = key_;
			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Detail_Info_End_REQ(int gc_key_, int touridx_, int key_) {
			if (key_ == 0) return;

			// The end request applies the same multi-game key rule as its start counterpart, but
			// only the view key is checked for zero.
			var pk = new lcs_mtt.P_MTT_Detail_Info_End_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				tour_no = touridx_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Opens the tournament state view. Zero tour or key skips the send. The last two
		/// parameters choose which relay context, if any, goes with the request.
		/// </summary>
		public void lcs_tgm_P_MTT_State_Start_REQ(int gc_key_, int tour_no_, byte entry_no_, _e_si_no si_no_, bool is_club_manager_, int union_no_, int club_no_, int key_, bool is_in_lobby_ = false, bool check_private_game_yn_ = false, ClubTourGameEntryData clubGameData = null) {
			if (tour_no_ == 0 || key_ == 0) return;
			var pk = new lcs_mtt.P_MTT_State_Start_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				tour_no = tour_no_,
				entry_no = entry_no_,
				si_no = si_no_,
				is_club_manager = is_club_manager_,
				union_no = union_no_,
				club_no = club_no_,
				view_uid = key_,
				is_in_lobby = is_in_lobby_,
			};

			// A private-game check wins over entry data. If both are given, only CheckPrivateGame
			// is stored. If neither is given, request_uid keeps the packet's initial value and no
			// relay context is registered.
			if (check_private_game_yn_)
				pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(new lcs_tgm_P_MTT_State_Start_Relay() { CheckPrivateGame = true });
			else if (clubGameData != null)
				pk.request_uid = LazySingleton<SocketManager>.Instance.Relay.Set(new lcs_tgm_P_MTT_State_Start_Relay() { EntryData = clubGameData });

			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_State_End_REQ(int gc_key_, int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_State_End_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Player-list view; ended_tour_view is always false from this method, whatever tournament
		/// is shown.
		/// </summary>
		public void lcs_tgm_P_MTT_Players_Start_REQ(int gc_key_, int tour_no_, int s_idx_, int page_size_, bool is_reg_view_list_, bool is_exist_data_in_res_, bool is_club_, int key_) {
			if (tour_no_ == 0 || key_ == 0) return;

			// The multi-game key override applies to the relay key here. The tables request below
			// instead copies gc_key_ into relay_gc_index with no override.
			var pk = new lcs_mtt.P_MTT_Players_Start_REQ() {
				tour_no = tour_no_,
				s_idx = s_idx_,
				page_size = page_size_,
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				ended_tour_view = false,
				is_reg_view_list = is_reg_view_list_,
				is_exist_data_in_res = is_exist_data_in_res_,
				is_club = is_club_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Players_End_REQ(int gc_key_, int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Players_End_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Here gc_key_ goes into relay_gc_index unchanged; App.GcKey is not consulted even in
		/// multi-game mode.
		/// </summary>
		public void lcs_tgm_P_MTT_Tables_Start_REQ(int tour_no_, int gc_key_, int s_idx_, int page_size_, bool is_reg_view_list_, bool is_exist_data_in_res_, bool is_club_, int key_) {
			if (tour_no_ == 0 || key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Tables_Start_REQ() {
				tour_no = tour_no_,
				relay_gc_index = gc_key_,
				s_idx = s_idx_,
				page_size = page_size_,
				is_reg_view_list = is_reg_view_list_,
				is_exist_data_in_res = is_exist_data_in_res_,
				is_club = is_club_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Tables_End_REQ(int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Tables_End_REQ() {
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// No zero guard: blinds info is requested for whatever tour number is given, with the
		/// multi-game key override applied.
		/// </summary>
		public void lcs_tgm_P_Tour_Blinds_Info_REQ(bool is_club_game_, int tour_no_, int gc_key_) {
			var pk = new lcs_mtt.P_Tour_Blinds_Info_REQ() {
				is_club_game = is_club_game_,
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				tour_no = tour_no_
			};
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// gc_key_ defaults to -1, which is what gets relayed outside multi-game mode when the
		/// caller omits it.
		/// </summary>
		public void lcs_tgm_P_Tour_Blinds_Detail_Info_REQ(int tour_no, int blind_no_, int gc_key_ = -1, bool is_club_game_ = false) {
			var pk = new lcs_mtt.P_Tour_Blinds_Detail_Info_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				blind_set_no = blind_no_,
				tour_no = tour_no,
				is_club_game = is_club_game_
			};
			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_Tour_Blinds_Latest_REQ(_e_si_no si_no_) {
			var pk = new lcs_mtt.P_Tour_Blinds_Latest_REQ() {
				si_no = si_no_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Prize view start; like the other tournament views, a zero tour number or key suppresses
		/// the send.
		/// </summary>
		public void lcs_tgm_P_MTT_Prize_Start_REQ(int club_no_, int tour_no_, int key_, int gc_key_) {
			if (tour_no_ == 0 || key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Prize_Start_REQ() {
				tour_no = tour_no_,
				club_no = club_no_,
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Prize_End_REQ(int key_, int gc_key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_MTT_Prize_End_REQ() {
				relay_gc_key = App.IsMultiGame() ? App.GcKey : gc_key_,
				view_uid = key_
			};
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// tableNo_ and relay_open_new_ go to relay fields. With the defaults, table 0 and in-game
		/// false are sent.
		/// </summary>
		public void lcs_tgm_P_MTT_Tour_Enter_REQ(int club_no_, int tour_no_, int tableNo_ = 0, bool relay_open_new_ = false) {
			var pk = new lcs_mtt.P_MTT_Tour_Enter_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			pk.relay_table_no = tableNo_;
			pk.relay_in_game = relay_open_new_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Tables_Detail_REQ(int tour_no_, int table_no_, int relay_gc_index_) {
			var pk = new lcs_mtt.P_MTT_Tables_Detail_REQ();
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			pk.relay_gc_index = relay_gc_index_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_MTT_Tables_Detail_End_REQ(int tour_no_, int table_no_) {
			var pk = new lcs_mtt.P_MTT_Tables_Detail_End_REQ();
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_Tour_Auto_Payout_Latest_REQ(bool is_club_sng) {
			var pk = new lcs_mtt.P_Tour_Auto_Payout_Latest_REQ();
			pk.is_club_sng = is_club_sng;
			// The relay key is the global game key in multi-game mode and 0 otherwise; the caller
			// cannot supply one.
			pk.relay_gc_key = App.IsMultiGame() ? App.GcKey : 0;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_Tour_Auto_Payout_Detail_REQ(int award_set_no_) {
			var pk = new lcs_mtt.P_Tour_Auto_Payout_Detail_REQ();
			pk.award_set_no = award_set_no_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// enroll_start is a UInt16 chosen by the caller, so values above 65535 cannot be
		/// requested.
		/// </summary>
		public void lcs_tgm_P_Tour_Auto_Payout_Detail_Step2_REQ(int award_set_no_, UInt16 enroll_start_) {
			var pk = new lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_REQ();
			pk.award_set_no = award_set_no_;
			pk.enroll_start = enroll_start_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_Result_Rank_INFO_REQ(int tour_no_, int table_no_) {
			var pk = new lcs_mtt.P_Result_Rank_INFO_REQ();
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_tgm_P_Result_Rank_REQ(int tour_no_, int table_no_, int s_idx_, int page_size_) {
			var pk = new lcs_mtt.P_Result_Rank_REQ();
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}

		/// <summary>
		/// Opens the table connection for gckey_. It goes through session_send, not the
		/// login-server path, and carries the one-time login session key from the account manager.
		/// </summary>
		public void conn_P_Connect_REQ(
			long gckey_,
			RALVEREL._e_si_no si_no_,
			int tour_no_,
			int tableNo_,
			long userNumber_,
			int clubNumber_,
			int gameOption_,
			_e_gps gpsType_ = _e_gps.none,
			double latitude_ = 0,
			double longititude_ = 0,
			bool tour_reg_yn = false) {

			// Only the variant, tour, table, club, user, game option and registration flag are
			// copied. The GPS type and coordinates taken by the signature are not written to the
			// packet.
			var pk = new gcs_conn.P_Connect_REQ();
			pk.si_no = si_no_;
			pk.tour_no = tour_no_;
			pk.tableNo = tableNo_;
			pk.my_club_no = clubNumber_;
			pk.userNo = userNumber_;
			pk.otp_login_session_key = FSMonoSingleton<AccountManager>.Instance.GetOtpSessionKey();
			pk.gameOptionNo = gameOption_;
			pk.tour_reg_yn = tour_reg_yn;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// Placeholder byte set to 0; the key alone tells session_send which connection to close.
		/// </summary>
		public void conn_P_Close_REQ(long gckey_) {
			var pk = new gcs_conn.P_Close_REQ();
			pk.nothing = 0;
			this.session_send.Invoke(gckey_, pk);
		}
		public void conn_P_Connect_Version_REQ(long gckey_) {
			var pk = new gcs_conn.P_Connect_Version_REQ();
			// Same hard-coded version literal as the version-certify packet above. Keep the two
			// equal when the client version changes.
			pk.clientVer = "2.1.6.2";
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// Seat changes carry the latest game-server GPS info, taken with the false flag, along
		/// with the seat index, seat state bits and seat command.
		/// </summary>
		public void game_P_Seat_REQ(long gckey_, bool isAdd_, sbyte seatIdx_, uint actSeatState_, _e_seat_cmd sead_cmd_) {
			var pk = new gcs_play.P_Seat_REQ();
			pk.isAdd = isAdd_;
			pk.seatIdx = seatIdx_;
			pk.actSeatState = actSeatState_;
			pk.gps = FSMonoSingleton<GPSManager>.Instance.GetLastInfoGS(false);
			pk.sead_cmd = sead_cmd_;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// Besides the buy-in type and amount, the client's current server-converted time and the
		/// measured server latency are sent so the server can relate the request to its own clock.
		/// </summary>
		public void game_P_Buyin_REQ(long gckey_, RALVEREL._e_buyin_t buyinTy_, long buyinCurrency_) {
			var pk = new gcs_play.P_Buyin_REQ();
			pk.buyinTy = buyinTy_;
			pk.buyinCurrency = buyinCurrency_;
			pk.client_curr_time = GlobalTimeManager.ToSVTime(System.DateTime.Now);
			pk.client_time_gap = GlobalTimeManager.SVLatency;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Profile_Self_Get_REQ(long gckey_) {
			var pk = new gcs_play.P_Profile_Self_Get_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Profile_Player_Get_REQ(long gckey_, long user_no_) {
			var pk = new gcs_play.P_Profile_Player_Get_REQ();
			pk.user_no = user_no_;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// The menu name sent with the kick is used by the server side; this method copies it
		/// without checks.
		/// </summary>
		public void game_P_Profile_Kick_Out_REQ(long gckey_, long user_no_, string menu_name_) {
			var pk = new gcs_play.P_Profile_Kick_Out_REQ();
			pk.user_no = user_no_;
			pk.menu_name = menu_name_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Chat_Before_REQ(long gc_key_) {
			var pk = new gcs_play.P_Chat_Before_REQ();
			session_send.Invoke(gc_key_, pk);
		}
		/// <summary>
		/// Returns whether a chat packet was sent. False means either no table is known for gc_key_
		/// or a previous chat on that table is still marked as sending.
		/// </summary>
		public bool game_P_Chat_REQ(long gc_key_, RALVEREL.gcd._e_chat type_, string chatMsg_) {
			var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gc_key_);
			if (tableInfo == null) return false;

			// A per-table flag blocks a second message while the first is in flight. The user sees
			// a localized toast with its line breaks expanded, and nothing is sent.
			if (tableInfo._chat_sending_yn) {
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_chat_processed")), true);
				return false;
			}
			// The flag is set before sending and is not cleared anywhere in this class. Until
			// other code resets it, every later call for this table is refused.
			tableInfo._chat_sending_yn = true;

			var pk = new gcs_play.P_Chat_REQ();
			pk.type = type_;
			pk.msg = chatMsg_;
			// The send result is ignored; once the flag is set the method reports true even if
			// session_send fails.
			session_send.Invoke(gc_key_, pk);
			return true;
		}
		/// <summary>
		/// total_hnd_hst_cnt_ is written to the packet's total_stage_cnt field.
		/// </summary>
		public void game_P_Hnd_Hst_Info_V2_REQ(long gckey_, long stage_no_, int stage_idx_, int total_hnd_hst_cnt_) {
			var pk = new gcs_play.P_Hnd_Hst_Info_V2_REQ();
			pk.stage_no = stage_no_;
			pk.stage_idx = stage_idx_;
			pk.total_stage_cnt = total_hnd_hst_cnt_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Realtime_Result_REQ(long gckey_) {
			var pk = new gcs_play.P_Realtime_Result_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Wait_List_Add_Wait_REQ(long gckey_) {
			var pk = new gcs_play.P_Wait_List_Add_Wait_REQ();
			session_send.Invoke(gckey_, pk);
		}
		public void game_P_Wait_List_Cancel_Wait_REQ(long gckey_) {
			var pk = new gcs_play.P_Wait_List_Cancel_Wait_REQ();
			session_send.Invoke(gckey_, pk);
		}
		public void game_P_Club_Game_Start_REQ(long gckey_) {
			var pk = new gcs_play.P_Club_Game_Start_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Club_Option_REQ(long gckey_) {
			var pk = new gcs_play.P_Club_Option_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// Each change comes as an update flag plus a value, e.g. authorized_buyin_update true with
		/// authorized_buyin false turns authorized buy-in off. With the defaults only table_disband
		/// carries the caller's choice.
		/// </summary>
		public void game_P_Club_Option_Change_REQ(long gckey_, bool table_disband_, bool authorized_buyin_update_ = false, bool authorized_buyin_ = false, bool auto_extension_update_ = false, byte auto_extension_cnt_ = 0, UInt16 extend_duration_add_minute_ = 0) {
			var pk = new gcs_play.P_Club_Option_Change_REQ();
			pk.table_disband = table_disband_;
			pk.authorized_buyin_update = authorized_buyin_update_;
			pk.authorized_buyin = authorized_buyin_;
			pk.auto_extension_update = auto_extension_update_;
			pk.auto_extension_cnt = auto_extension_cnt_;
			pk.extend_duration_add_minute = extend_duration_add_minute_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Club_Auth_Buyin_List_REQ(long gckey_) {
			var pk = new gcs_play.P_Club_Auth_Buyin_List_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Club_Auth_Buyin_Process_REQ(long gckey_, long user_no_, bool is_approve_) {
			var pk = new gcs_play.P_Club_Auth_Buyin_Process_REQ();
			pk.user_no = user_no_;
			pk.is_approve = is_approve_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Club_MenuPermission_Check_REQ(long gcKey_, string menu_name_) {
			var pk = new gcs_play.P_Club_MenuPermission_Check_REQ();
			pk.menu_name = menu_name_;
			this.session_send.Invoke(gcKey_, pk);
		}
		public void game_P_Stage_End_Complete_REQ(long gckey_, long _stageNo_) {
			var pk = new gcs_play.P_Stage_End_Complete_REQ();
			pk.stageNo = _stageNo_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Change_User_Option_REQ(long gckey_, RALVEREL.gcd._e_user_option optionType_, bool on_) {
			var pk = new gcs_play.P_Change_User_Option_REQ();
			pk.changeTy = optionType_;
			pk.flag = on_;
			session_send.Invoke(gckey_, pk);
		}
		public void game_P_App_Background_INFO(long gckey_, bool is_background_) {
			var pk = new gcs_play.P_App_Background_INFO();
			pk.is_background = is_background_;
			session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// round_no and the time-bank flag are sent with the blind action and the blind data, so
		/// the server can match the action to the current round.
		/// </summary>
		public void game_P_Blind_REQ(long gckey_, RALVEREL._e_bet_action betActionTy_, int round_no_, bool time_bank, gcs.P_Blind rBlind_) {
			var pk = new gcs_co.P_Blind_REQ();
			pk.betActionTy = betActionTy_;
			pk.rBlind = rBlind_;
			pk.round_no = round_no_;
			pk.time_bank_mode = time_bank;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// tableState_ and btnFlags_ are raw bit values echoed from the client's view of the table,
		/// with the bet amount and seconds of time bank used.
		/// </summary>
		public void game_P_Select_REQ(long gckey_, UInt32 tableState_, RALVEREL._e_bet_action betActionTy_, uint btnFlags_, long betChip_, UInt16 time_bank_use_time_) {
			var pk = new gcs_co.P_Select_REQ();
			pk.tableState = tableState_;
			pk.betActionTy = betActionTy_;
			pk.btnFlags = btnFlags_;
			pk.betChip = betChip_;
			pk.time_bank_use_time = time_bank_use_time_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Select_Reserve_Save_INFO(long gckey_, RevBtn_t revBtnFlag_) {
			var pk = new gcs_co.P_Select_Reserve_Save_INFO();
			pk.revBtnFlag = revBtnFlag_;
			session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// The table-state enum is cast to uint for the packet's numeric field.
		/// </summary>
		public void game_P_Timeout_REQ(long gckey_, _e_table_state_t tableState) {
			var pk = new gcs_play.P_Timeout_REQ();
			pk.tableState = (uint)tableState;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// The select flag enum is cast to uint. The card value list is assigned by reference into
		/// the packet's card holder.
		/// </summary>
		public void game_P_Show_PCard_Open_REQ(long gckey_, _e_select_flag flag_, System.Collections.Generic.List<UInt16> openCardValList_) {
			var pk = new gcs_co.P_Show_PCard_Open_REQ();
			pk.btnFlag = (uint)flag_;
			pk.rPCards.cards = openCardValList_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Show_Rabbit_Card_REQ(long gckey_, byte nothing_) {
			var pk = new gcs_co.P_Show_Rabbit_Card_REQ();
			pk.nothing = nothing_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_RIT_PROPOSE_REQ(long gckey_, _e_rit ritTy_) {
			var pk = new gcs_co.P_RIT_PROPOSE_REQ();
			pk.ritTy = ritTy_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_RIT_CONFIRM_REQ(long gckey_, bool isAccept_) {
			var pk = new gcs_co.P_RIT_CONFIRM_REQ();
			pk.isAccept = isAccept_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_RIT_Buy_Add_Time_REQ(long gckey_, long curJewel_) {
			var pk = new gcs_co.P_RIT_Buy_Add_Time_REQ();
			pk.curJewel = curJewel_;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// premium_ defaults to 0 and the exclusion list is optional.
		/// </summary>
		public void game_P_AII_Propose_REQ(long gckey_, byte potIdx_, _e_aii_buy buy_type_, long premium_ = 0, List<UInt16> excludeCardValList_ = null) {
			var pk = new gcs_co.P_AII_Propose_REQ();
			pk.potIdx = potIdx_;
			pk.buy_ty = buy_type_;
			pk.premium = premium_;
			// A null exclusion list becomes a new empty list, so the packet never carries null
			// there.
			pk.excludeCardValList = (excludeCardValList_ == null) ? new List<UInt16>() : excludeCardValList_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Time_Bank_Select_REQ(long gckey_) {
			var pk = new gcs_co.P_Time_Bank_Select_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Card_Squeeze_End_CMD(long gckey_) {
			var pk = new gcs_co.P_Card_Squeeze_End_CMD();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Time_Bank_Start_CMD(long gckey_) {
			var pk = new gcs_co.P_Time_Bank_Start_CMD();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Splash_Item_Prepare_REQ(long gckey_) {
			var pk = new gcs_play.P_Splash_Item_Prepare_REQ();
			this.session_send.Invoke(gckey_, pk);
		}
		public void game_P_Splash_Item_Use_REQ(long gckey_, _e_splash_item item_ty_) {
			var pk = new gcs_play.P_Splash_Item_Use_REQ();
			pk.item_ty = item_ty_;
			this.session_send.Invoke(gckey_, pk);
		}
		/// <summary>
		/// Rebuy, addon and addon check all send only their type enum over the table connection
		/// given by gckey_.
		/// </summary>
		public void tgm_P_TGM_Rebuy_REQ(long gckey_, _e_mtt_rebuy_type type_) {
			var pk = new gcs_tco.P_TGM_Rebuy_REQ();
			pk.type = type_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void tgm_P_TGM_Addon_REQ(long gckey_, _e_mtt_addon_type type_) {
			var pk = new gcs_tco.P_TGM_Addon_REQ();
			pk.type = type_;
			this.session_send.Invoke(gckey_, pk);
		}
		public void tgm_P_TGM_AddonCheck_REQ(long gckey_, _e_mtt_addon_type type_) {
			var pk = new gcs_tco.P_TGM_AddonCheck_REQ();
			pk.type = type_;
			this.session_send.Invoke(gckey_, pk);
		}
		#endregion 
		/// <summary>
		/// Opens the club main lobby. With no club given it centres on the club last saved in
		/// PlayerPrefs, if the user still belongs to one.
		/// </summary>
		public void lcs_club_P_Club_Main_Lobby_Start_REQ(int club_no_ = 0, int union_no_ = 0, bool is_request_list_ = true) {
			int club_no = club_no_;
			int union_no = union_no_;

			// The saved-club lookup runs only when the user has at least one club and no club
			// number was passed. An explicit club_no_ always wins.
			if (LazySingleton<ClubManager>.Instance.GetClubCount() > 0 && club_no_ == 0) {
				// PlayerPrefs returns 0 when the key is absent. Example: with 3 clubs and a saved
				// value of 120, club 120 and its union are used. If no club 120 is found, club 0
				// and the passed union_no_ are sent.
				var clubInfo = LazySingleton<ClubManager>.Instance.GetClubInfoByClubNo(UnityEngine.PlayerPrefs.GetInt("Opt_Lobby_Club_No", 0));
				if (clubInfo != null) {
					club_no = clubInfo.club_no;
					union_no = clubInfo.union_no;
				}
			}
			var pk = new lcs_club.P_Club_Main_Lobby_Start_REQ();
			pk.center_club_no = club_no;
			pk.center_union_no = union_no;
			// The argument is_request_list_ is written to the packet field is_requset_club_list.
			pk.is_requset_club_list = is_request_list_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Main_Lobby_End_REQ() {
			var pk = new lcs_club.P_Club_Main_Lobby_End_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Create_Before_REQ() {
			var pk = new lcs_club.P_Club_Create_Before_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The wait popup, keyed by the sender's type name, appears before the send. Notice and
		/// cover image default to empty strings.
		/// </summary>
		public void lcs_club_P_Club_Create_REQ(string club_name_, string club_img_, string club_notice_ = "", string club_cover_img_ = "") {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_Create_REQ();
			pk.club_name = club_name_;
			pk.club_img = club_img_;
			pk.club_notice = club_notice_;
			pk.club_cover_img = club_cover_img_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Create_Step2_REQ(string club_name_, string club_img_, string club_notice_ = "") {
			var pk = new lcs_club.P_Club_Create_Step2_REQ();
			pk.club_name = club_name_;
			pk.club_img = club_img_;
			pk.club_notice = club_notice_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Join_Search_REQ(string name_or_id_, string referrer_user_id_) {
			var pk = new lcs_club.P_Club_Join_Search_REQ();
			pk.club_name_or_id = name_or_id_;
			pk.referrer_user_id = referrer_user_id_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Join_REQ(int club_no_, string apply_memo_, string referrer_id_) {
			var pk = new lcs_club.P_Club_Join_REQ();
			pk.club_no = club_no_;
			pk.club_Apply_memo = apply_memo_;
			pk.referrer_user_id = referrer_id_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Notice_Edit_REQ(int club_no_, string club_notice_) {
			var pk = new lcs_club.P_Club_Notice_Edit_REQ();
			pk.club_no = club_no_;
			pk.club_notice = club_notice_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Name and image are edited together in one packet, after the sender-keyed wait popup is
		/// shown.
		/// </summary>
		public void lcs_club_P_Club_Name_Edit_REQ(int clubNo,string clubName,string clubImg) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_Name_Edit_REQ();
			pk.club_no = clubNo;
			pk.club_name = clubName;
			pk.club_img = clubImg;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Logo_Edit_REQ(int club_no_, string img_, string cover_img_) {
			var pk = new lcs_club.P_Club_Logo_Edit_REQ();
			pk.club_no = club_no_;
			pk.img = img_;
			pk.cover_img = cover_img_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Lobby_View_Start_REQ(int club_no_, int union_no_) {
			var pk = new lcs_club.P_Club_Lobby_View_Start_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Lobby_View_End_REQ() {
			var pk = new lcs_club.P_Club_Lobby_View_End_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Admin_Game_History_REQ(int club_no_, _e_gametype game_type_, int s_idx_, int page_size_, int game_history_list_key_) {
			var pk = new lcs_club.P_Club_Admin_Game_History_REQ();
			pk.club_no = club_no_;
			pk.game_ty = game_type_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			// Same UInt16 cast as the other list keys: values above 65535 wrap.
			pk.request_uid = (System.UInt16)game_history_list_key_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Game_Result_Detail_RG_REQ(long gc_key_, int game_option_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Game_Result_Detail_RG_REQ();
			pk.gc_key = gc_key_;
			pk.game_option_no = game_option_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Game_Result_Detail_TG_REQ(long gc_key_, int tour_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Game_Result_Detail_TG_REQ();
			pk.gc_key = gc_key_;
			pk.tour_no = tour_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Admin_Gift_Membership_Log_REQ(int club_no_, string search_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Admin_Gift_Membership_Log_REQ();
			pk.club_no = club_no_;
			pk.search = search_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The time zone is a signed 16-bit count of minutes, so negative offsets are valid and the
		/// range is limited to Int16.
		/// </summary>
		public void lcs_club_P_Club_Admin_Time_Zone_Edit_REQ(int club_no_, System.Int16 time_zone_minute_) {
			var pk = new lcs_club.P_Club_Admin_Time_Zone_Edit_REQ();
			pk.club_no = club_no_;
			pk.time_zone_minute = time_zone_minute_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Shows the wait popup before requesting the union main data.
		/// </summary>
		public void lcs_club_P_Club_Union_Main_Before_REQ(int club_no_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_Union_Main_Before_REQ();
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Main_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Union_Main_REQ();
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Create_REQ(int club_no_, string union_name_) {
			var pk = new lcs_club.P_Club_Union_Create_REQ();
			pk.club_no = club_no_;
			// The packet field is spelled uinon_name, and the join requests below use uinon_id and
			// uinon_no the same way.
			pk.uinon_name = union_name_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Create_Cancel_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Union_Create_Cancel_REQ();
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Join_Before_REQ(int club_no_, string union_id_) {
			var pk = new lcs_club.P_Club_Union_Join_Before_REQ();
			pk.club_no = club_no_;
			pk.uinon_id = union_id_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Join_REQ(int club_no_, int union_no_) {
			var pk = new lcs_club.P_Club_Union_Join_REQ();
			pk.club_no = club_no_;
			pk.uinon_no = union_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Join_Cancel_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Union_Join_Cancel_REQ();
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}

		/// <summary>
		/// Member list with role filter, order field and direction byte, paging and free-text
		/// search, optionally narrowed to one member club.
		/// </summary>
		public void lcs_club_P_Club_Union_Member_List_REQ(int club_no_, string search_role_, string order_field_, byte order_, int s_idx_, int page_size_, string search_, int search_club_no_) {
			var pk = new lcs_club.P_Club_Union_Member_List_REQ();
			pk.club_no = club_no_;
			pk.search_role = search_role_;
			pk.order_field = order_field_;
			pk.order = order_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.search = search_;
			pk.search_club_no = search_club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Applicant_REQ(int club_no_, int s_idx, int page_size_) {
			var pk = new lcs_club.P_Club_Union_Applicant_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Applicant_Approve_REQ(int club_no_, int target_club_no_, bool is_approve_) {
			var pk = new lcs_club.P_Club_Union_Applicant_Approve_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			pk.is_approve = is_approve_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Select_Box_Club_REQ(int club_no_, bool include_my_club_) {
			var pk = new lcs_club.P_Club_Union_Select_Box_Club_REQ();
			pk.club_no = club_no_;
			pk.include_my_club = include_my_club_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Club_List_REQ(int club_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Union_Club_List_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Club_List_All_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Union_Club_List_All_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Club_Detail_REQ(int club_no_, int target_club_no_) {
			var pk = new lcs_club.P_Club_Union_Club_Detail_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Club_RestrictGame_Get_REQ(int clubNo, int targetClubNo) {
			var pk = new lcs_club.P_Club_Union_Club_RestrictGame_Get_REQ();
			pk.club_no = clubNo;
			pk.target_club_no = targetClubNo;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The restriction list is passed by reference along with the club, union and target club
		/// numbers.
		/// </summary>
		public void lcs_club_P_Club_Union_Club_RestrictGame_Set_REQ(int clubNo, int unionNo, int targetClubNo, System.Collections.Generic.List<lcs.P_Club_RestrictGame> datas) {
			var pk = new lcs_club.P_Club_Union_Club_RestrictGame_Set_REQ();
			pk.club_no = clubNo;
			pk.union_no = unionNo;
			pk.target_club_no = targetClubNo;
			pk.datas = datas;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Auth_CreateTable_REQ(int club_no_, int target_club_no_, bool can_create_union_game_) {
			var pk = new lcs_club.P_Club_Union_Auth_CreateTable_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			pk.can_create_union_game = can_create_union_game_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Club_Suspend_REQ(int club_no_, int target_club_no_, bool suspend_yn_) {
			var pk = new lcs_club.P_Club_Union_Club_Suspend_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			pk.suspend_yn = suspend_yn_;
			ls_send.Invoke(pk);
		}

		public void lcs_club_P_Club_Union_Data_REQ(int club_no_, int s_idx_, int page_size_, string from_date_, string to_date_, int search_club_no_) {
			var pk = new lcs_club.P_Club_Union_Data_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.from_date = from_date_;
			pk.to_date = to_date_;
			pk.search_club_no = search_club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Credit_Main_REQ(int club_no_, byte order_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Union_Credit_Main_REQ();
			pk.club_no = club_no_;
			pk.order = order_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Credit_Check_REQ(int club_no_, System.Collections.Generic.List<int> club_list_) {
			var pk = new lcs_club.P_Club_Union_Credit_Check_REQ();
			pk.club_no = club_no_;
			pk.club_list = club_list_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The same chip amount is sent with the whole list of target clubs; how it is applied to
		/// each club is left to the server.
		/// </summary>
		public void lcs_club_P_Club_Union_Send_Out_REQ(int club_no_, System.Collections.Generic.List<int> club_list_, Int64 club_chip_) {
			var pk = new lcs_club.P_Club_Union_Send_Out_REQ();
			pk.club_no = club_no_;
			pk.club_list = club_list_;
			pk.club_chip = club_chip_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Claim_Back_REQ(int club_no_, System.Collections.Generic.List<int> club_list_, Int64 club_chip_) {
			var pk = new lcs_club.P_Club_Union_Claim_Back_REQ();
			pk.club_no = club_no_;
			pk.club_list = club_list_;
			pk.club_chip = club_chip_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The argument newest_yn_ is written to the packet's order field.
		/// </summary>
		public void lcs_club_P_Club_Union_Trade_Record_REQ(int club_no_, Int64 start_time_, Int64 end_time_, RALVEREL.club._e_filter_trade trade_ty_, byte newest_yn_, int s_idx_, int page_size_, int search_club_no_) {
			var pk = new lcs_club.P_Club_Union_Trade_Record_REQ();
			pk.club_no = club_no_;
			pk.start_time = start_time_;
			pk.end_time = end_time_;
			pk.trade_ty = trade_ty_;
			pk.order = newest_yn_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.search_club_no = search_club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Remove_Club_REQ(int club_no_, int target_club_no_, string target_club_id_) {
			var pk = new lcs_club.P_Club_Union_Remove_Club_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			pk.target_club_id = target_club_id_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Leave_Union_REQ(int club_no_, string union_id_) {
			var pk = new lcs_club.P_Club_Union_Leave_Union_REQ();
			pk.club_no = club_no_;
			pk.union_id = union_id_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Union_Disband_REQ(int club_no_, string union_id_) {
			var pk = new lcs_club.P_Club_Union_Disband_REQ();
			pk.club_no = club_no_;
			pk.union_id = union_id_;
			this.ls_send.Invoke(pk);
		}
		#region TimeLeaderboard
		/// <summary>
		/// The caller builds the whole template packet and this method sends it unchanged. ref lets
		/// the caller keep using the same instance, which this method does not modify.
		/// </summary>
		public void lcs_club_P_Club_TLB_Template_Edit_REQ(ref lcs_club.P_Club_TLB_Template_Edit_REQ pk_) {
			ls_send.Invoke(pk_);
		}
		public void lcs_club_P_Club_TLB_Template_View_REQ(int club_no_, int tmp_no_) {
			var pk = new lcs_club.P_Club_TLB_Template_View_REQ();
			pk.club_no = club_no_;
			pk.tmp_no = tmp_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_Edit_REQ(int club_no, bool is_create, int lb_no, lcs.P_Club_TLB_Data lb_data) {
			var pk = new lcs_club.P_Club_TLB_Manage_Edit_REQ();
			pk.club_no = club_no;
			pk.is_create = is_create;
			pk.lb_no = lb_no;
			pk.lb_data = lb_data;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Template_Del_REQ(int club_no_, int tmp_no_) {
			var pk = new lcs_club.P_Club_TLB_Template_Del_REQ();
			pk.club_no = club_no_;
			pk.tmp_no = tmp_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Template_Select_Clubs_REQ(int club_no_, int s_idx, int page_size, string search) {
			var pk = new lcs_club.P_Club_TLB_Template_Select_Clubs_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx;
			pk.page_size = page_size;
			pk.search = search;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Management list view for time leaderboards, tied to view_uid. Unlike the tournament
		/// views, a zero key is not checked here.
		/// </summary>
		public void lcs_club_P_Club_TLB_Manage_List_Start_REQ(int view_uid_, int club_no_, int s_idx_, int page_size_, bool is_create_tab_) {
			var pk = new lcs_club.P_Club_TLB_Manage_List_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.is_create_tab = is_create_tab_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The End_INFO packets close a view by view_uid. Most also carry the club number, but the
		/// detail-end variant below sends only the view key.
		/// </summary>
		public void lcs_club_P_Club_TLB_Manage_List_End_INFO(int view_uid_, int club_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_List_End_INFO();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_View_Detail_Start_REQ(int view_uid_, int club_no_, int lb_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_View_Detail_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_View_Detail_End_INFO(int view_uid_, int club_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_View_Detail_End_INFO();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_View_Ranking_Start_REQ(int view_uid_, int club_no_, int lb_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_TLB_Manage_View_Ranking_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_View_Ranking_End_INFO(int view_uid_, int club_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_View_Ranking_End_INFO();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_View_REQ(int club_no_, int lb_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_View_REQ();
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_Manage_Del_REQ(int club_no_, int lb_no_) {
			var pk = new lcs_club.P_Club_TLB_Manage_Del_REQ();
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_List_Start_REQ(int view_uid_, int club_no_, int s_idx_, int page_size_, bool is_in_progress_) {
			var pk = new lcs_club.P_Club_TLB_List_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.is_in_progress = is_in_progress_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_List_End_INFO(int view_uid_, int club_no_) {
			var pk = new lcs_club.P_Club_TLB_List_End_INFO();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_View_Detail_Start_REQ(int view_uid_, int club_no_, int lb_no_) {
			var pk = new lcs_club.P_Club_TLB_View_Detail_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_View_Detail_End_INFO(int view_uid_) {
			var pk = new lcs_club.P_Club_TLB_View_Detail_End_INFO();
			pk.view_uid = view_uid_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_View_Ranking_End_INFO(int view_uid_, int club_no_) {
			var pk = new lcs_club.P_Club_TLB_View_Ranking_End_INFO();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_End_Notify_Close_REQ(int club_no_, int lb_no_) {
			var pk = new lcs_club.P_Club_TLB_End_Notify_Close_REQ();
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_TLB_View_Ranking_Start_REQ(int view_uid_, int club_no_, int lb_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_TLB_View_Ranking_Start_REQ();
			pk.view_uid = view_uid_;
			pk.club_no = club_no_;
			pk.lb_no = lb_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		#endregion
		/// <summary>
		/// The relay key is the global game key in multi-game mode, else 0L.
		/// </summary>
		public void lcs_club_P_Club_Get_Balance_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Get_Balance_REQ();
			pk.relay_gc_key = App.IsMultiGame() ? App.GcKey : 0L;
			// The club is appended to the packet's club list, so one call asks for a single club's
			// balance.
			pk.club_no_list.Add(club_no_);
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Tells the server the user joined or left a club lounge. Club 0 is ignored.
		/// </summary>
		public void lcs_club_P_Club_Lounge_Join_INFO(bool is_join_, int club_no_) {
			if (club_no_ == 0) return;

			// A leave is suppressed while any table slot still belongs to that club, so the lounge
			// stays joined while the user is seated in one of its games.
			if (is_join_ == false) {
				// Checks the five slots 0 to 4 inclusive. Example: if slot 2 holds a table of club
				// 55, leaving club 55 returns here and nothing is sent.
				for (int i_type = 0; i_type <= 4; i_type++) {
					var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(i_type);
					if (tableInfo != null && tableInfo.GetClubNo() == club_no_) {
						return;
					}
				}
			}
			var pk = new lcs_club.P_Club_Lounge_Join_INFO();
			pk.is_join = is_join_;
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Builds the club game-list request from the caller's paging plus filter settings stored
		/// per club in the club manager. A zero view key skips the request.
		/// </summary>
		public void lcs_club_P_Club_Game_List_Start_REQ(int clubNo_, int s_idx_, int page_size_, bool is_reg_view_list_, _e_filter_club_gametype game_type_, int union_no_, int key_, bool is_req_rg_blind_list_) {
			if (key_ == 0) {
				return;
			}
			var pk = new lcs_club.P_Club_Game_List_Start_REQ();
			pk.club_no = clubNo_;
			pk.union_no = union_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.is_reg_view_list = is_reg_view_list_;
			pk.view_uid = key_;
			// The hide setting depends on the filter type: all, nlh and sho use their own ring
			// settings. Every other type, including mtt and sng, reads the PLO full-table setting.
			if (game_type_ == _e_filter_club_gametype.all) {
				pk.hide = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_all(clubNo_);
			}
			else if (game_type_ == _e_filter_club_gametype.nlh) {
				pk.hide = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_nlh(clubNo_);
			}
			else if (game_type_ == _e_filter_club_gametype.sho) {
				pk.hide = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_6plus(clubNo_);
			}
			else {
				pk.hide = LazySingleton<ClubManager>.Instance.get_Plo_Full_Table_Hide(clubNo_);
			}
			pk.gametype = game_type_;
			// For plo4 the gametype is replaced by the PLO selection saved for this club. If that
			// selection is 0, plo_group is sent instead. Example: plo4 with nothing saved goes out
			// as plo_group.
			if (game_type_ == _e_filter_club_gametype.plo4) {
				pk.gametype = LazySingleton<ClubManager>.Instance.get_PLO_select_gametypes(clubNo_);
				if (pk.gametype == 0) {
					pk.gametype = _e_filter_club_gametype.plo_group;
				}
			}
			// The create-type filter is always all from this method.
			pk.createtype = _e_filter_club_createtype.all;
			// Tournament buy-in filter, game-type filter and table-hide flag are filled only for
			// mtt and sng. Other types leave those fields at the packet's initial values.
			switch (game_type_) {
				case _e_filter_club_gametype.mtt: {
						pk.tour_buyin = LazySingleton<ClubManager>.Instance.get_Mtt_Filter(clubNo_);
						pk.tour_gametype = LazySingleton<ClubManager>.Instance.get_Mtt_Filter_Gametype(clubNo_);
						pk.tg_hide = LazySingleton<ClubManager>.Instance.get_Mtt_Full_Table_Hide(clubNo_);
						break;
					}
				case _e_filter_club_gametype.sng: {
						pk.tour_buyin = LazySingleton<ClubManager>.Instance.get_Sng_Filter(clubNo_);
						pk.tour_gametype = LazySingleton<ClubManager>.Instance.get_Sng_Filter_Gametype(clubNo_);
						pk.tg_hide = LazySingleton<ClubManager>.Instance.get_Sng_Full_Table_Hide(clubNo_);
						break;
					}
			}
			// Stake lists follow the same split as the hide setting. all, nlh and sho have their
			// own lists and every other type, mtt and sng included, gets the PLO list.
			switch (game_type_) {
				case _e_filter_club_gametype.all: {
						pk.rg_stake_bb_list = LazySingleton<ClubManager>.Instance.get_All_Game_Filter_List(clubNo_);
						break;
					}
				case _e_filter_club_gametype.nlh: {
						pk.rg_stake_bb_list = LazySingleton<ClubManager>.Instance.get_NLH_Game_Filter_List(clubNo_);
						break;
					}
				case _e_filter_club_gametype.sho: {
						pk.rg_stake_bb_list = LazySingleton<ClubManager>.Instance.get_SHO_Game_Filter_List(clubNo_);
						break;
					}
				default: {
						pk.rg_stake_bb_list = LazySingleton<ClubManager>.Instance.get_PLO_Game_Filter_List(clubNo_);
						break;
					}
			}
			pk.is_req_rg_blind_list = is_req_rg_blind_list_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Main_Lobby_InGame_REQ() {
			var pk = new lcs_club.P_Club_Main_Lobby_InGame_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Game_List_End_REQ(int clubNo_, int key_) {
			if (key_ == 0) return;

			var pk = new lcs_club.P_Club_Game_List_End_REQ();
			pk.club_no = clubNo_;
			pk.view_uid = key_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The request key is allocated from the data manager before anything else, so the out
		/// parameter is set even when nothing is sent.
		/// </summary>
		public void lcs_club_P_Club_RG_Detail_Start_REQ(int club_no_, int table_no_, out System.UInt16 request_uid_) {
			request_uid_ = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key_2();
			// With table number 0 the key is still handed back, but no popup is shown and no
			// packet goes out.
			if (table_no_ == 0) return;

			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_RG_Detail_Start_REQ();
			pk.request_uid = request_uid_;
			pk.club_no = club_no_;
			pk.table_no = table_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Closes the detail view using the request key returned by the start call.
		/// </summary>
		public void lcs_club_P_Club_RG_Detail_End_REQ(UInt16 request_uid_) {
			var pk = new lcs_club.P_Club_RG_Detail_End_REQ();
			pk.request_uid = request_uid_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_RG_Detail_Wait_List_Add_REQ(int club_no_, int table_no_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_RG_Detail_Wait_List_Add_REQ();
			pk.club_no = club_no_;
			pk.table_no = table_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_RG_Detail_Wait_List_Cancel_REQ(int table_no_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_RG_Detail_Wait_List_Cancel_REQ();
			pk.table_no = table_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Checks the club's membership expiry first. An expired club gets the expiry popup and no
		/// request, so the wait popup is never shown in that case.
		/// </summary>
		public void lcs_club_P_Club_Create_Game_Before_REQ(int club_no_, bool is_union_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(club_no_)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(club_no_);
				return;
			}
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_Create_Game_Before_REQ();
			pk.club_no = club_no_;
			pk.is_union = is_union_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Check_Password_REQ(int club_no_, int tour_no_, int table_no_, string private_pwd_) {
			var pk = new lcs_club.P_Club_Check_Password_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			pk.table_no = table_no_;
			pk.private_pwd = private_pwd_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Same expiry gate as game creation. The caller's option struct is sent whole as data.
		/// </summary>
		public void lcs_club_P_Club_Ring_Create_Game_REQ(lcs._s_club_ringgame_option pk_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(pk_.club_no)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(pk_.club_no);
				return;
			}
			var pk = new lcs_club.P_Club_Ring_Create_Game_REQ();
			pk.data = pk_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Template-based creation behind the same expiry gate; count_ is written to create_cnt.
		/// </summary>
		public void lcs_club_P_Club_Ring_Templ_Create_Game_REQ(int club_no_, _e_si_no si_no_, int template_no_, int count_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(club_no_)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(club_no_);
				return;
			}
			var pk = new lcs_club.P_Club_Ring_Templ_Create_Game_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.template_no = template_no_;
			pk.create_cnt = count_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Templ_List_REQ(int club_no_, _e_templ_gametype templ_game_ty_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Templ_List_REQ();
			pk.club_no = club_no_;
			pk.templ_game_ty = templ_game_ty_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Ring_Templ_Detail_REQ(int club_no_, int template_no_) {
			var pk = new lcs_club.P_Club_Ring_Templ_Detail_REQ();
			pk.club_no = club_no_;
			pk.template_no = template_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Ring_Templ_Save_REQ(int club_no_, _e_si_no si_no_, bool is_create_, lcs._s_club_rg_templ rg_data_) {
			var pk = new lcs_club.P_Club_Ring_Templ_Save_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.is_create = is_create_;
			pk.temp = rg_data_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Templ_Delete_REQ(int club_no_, _e_si_no si_no_, int template_no_) {
			var pk = new lcs_club.P_Club_Templ_Delete_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.template_no = template_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Sng_Create_Game_REQ(lcs._s_club_sng_option pk_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(pk_.club_no)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(pk_.club_no);
				return;
			}
			var pk = new lcs_club.P_Club_Sng_Create_Game_REQ();
			pk.data = pk_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Same expiry gate. Only club, variant and template number are copied; the start and
		/// registration times taken by the signature are not written to the packet.
		/// </summary>
		public void lcs_club_P_Club_Sng_Templ_Create_Game_REQ(int club_no_, _e_si_no si_no_, int template_no_, Int64 start_dt_, Int64 reg_start_dt_ = 0) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(club_no_)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(club_no_);
				return;
			}
			var pk = new lcs_club.P_Club_Sng_Templ_Create_Game_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.template_no = template_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Sng_Templ_Detail_REQ(int club_no_, int template_no_) {
			var pk = new lcs_club.P_Club_Sng_Templ_Detail_REQ();
			pk.club_no = club_no_;
			pk.template_no = template_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Sng_Templ_Save_REQ(int club_no_, _e_si_no si_no_, bool is_create_, lcs._s_club_sng_templ rg_data_) {
			var pk = new lcs_club.P_Club_Sng_Templ_Save_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.is_create = is_create_;
			pk.temp = rg_data_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Mtt_Create_Game_REQ(lcs._s_club_mtt_option pk_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(pk_.club_no)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(pk_.club_no);
				return;
			}
			var pk = new lcs_club.P_Club_Mtt_Create_Game_REQ();
			pk.data = pk_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Unlike the sit-and-go version above, this copies both the start time and the
		/// registration start time, which defaults to 0.
		/// </summary>
		public void lcs_club_P_Club_Mtt_Templ_Create_Game_REQ(int club_no_, _e_si_no si_no_, int template_no_, long start_dt_, Int64 reg_start_dt_ = 0) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(club_no_)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(club_no_);
				return;
			}
			var pk = new lcs_club.P_Club_Mtt_Templ_Create_Game_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.template_no = template_no_;
			pk.start_dt = start_dt_;
			pk.reg_start_dt = reg_start_dt_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Mtt_Templ_Detail_REQ(int club_no_, int template_no_) {
			var pk = new lcs_club.P_Club_Mtt_Templ_Detail_REQ();
			pk.club_no = club_no_;
			pk.template_no = template_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Mtt_Templ_Save_REQ(int club_no_, _e_si_no si_no_, bool is_create_, lcs._s_club_mtt_templ rg_data_) {
			var pk = new lcs_club.P_Club_Mtt_Templ_Save_REQ();
			pk.club_no = club_no_;
			pk.si_no = si_no_;
			pk.is_create = is_create_;
			pk.temp = rg_data_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Satellite candidate view opened under view_uid. The End_INFO below closes it with the
		/// same key.
		/// </summary>
		public void lcs_club_P_Club_Satellite_Candidate_Start_REQ(int club_no_, int union_no, int s_idx, int page_size, int view_uid) {
			var pk = new lcs_club.P_Club_Satellite_Candidate_Start_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no;
			pk.s_idx = s_idx;
			pk.page_size = page_size;
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Satellite_Candidate_End_INFO(int view_uid) {
			var pk = new lcs_club.P_Club_Satellite_Candidate_End_INFO();
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Satellite_Upcoming_Start_REQ(int club_no_, int union_no, int tour_no, int s_idx, int page_size, int view_uid) {
			var pk = new lcs_club.P_Club_Satellite_Upcoming_Start_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no;
			pk.tour_no = tour_no;
			pk.s_idx = s_idx;
			pk.page_size = page_size;
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Satellite_Upcoming_End_INFO(int view_uid) {
			var pk = new lcs_club.P_Club_Satellite_Upcoming_End_INFO();
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Multiday_Day1_Start_REQ(int club_no_, int union_no, int tour_no, int s_idx, int page_size, int view_uid) {
			var pk = new lcs_club.P_Club_Multiday_Day1_Start_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no;
			pk.tour_no = tour_no;
			pk.s_idx = s_idx;
			pk.page_size = page_size;
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Multiday_Day1_End_INFO(int view_uid) {
			var pk = new lcs_club.P_Club_Multiday_Day1_End_INFO();
			pk.view_uid = view_uid;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// gc_key_ is an int written to relay_gc_index. reg_start_time_ defaults to 0 when the
		/// caller gives none.
		/// </summary>
		public void lcs_club_P_Club_Set_StartTime_REQ(int tour_no_, int gc_key_, int club_no_, Int64 time_, Int64 reg_start_time_ = 0) {
			var pk = new lcs_club.P_Club_Set_StartTime_REQ();
			pk.tour_no = tour_no_;
			pk.relay_gc_index = gc_key_;
			pk.club_no = club_no_;
			pk.time = time_;
			pk.reg_start_time = reg_start_time_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Stop_MTT_REQ(int tour_no_, int club_no_, bool is_cancel_) {
			var pk = new lcs_club.P_Club_Stop_MTT_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.is_cancel = is_cancel_;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// The variant enum is written to the packet's game_type field.
		/// </summary>
		public void lcs_club_P_Club_Blind_Struct_REQ(_e_si_no si_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Blind_Struct_REQ();
			pk.game_type = si_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Prize_Pool_REQ(_e_si_no game_type_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Prize_Pool_REQ();
			pk.game_type = game_type_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Autho_Buyin_Approve_REQ(int tour_no_, int club_no_, int union_no_, long target_user_no_, bool is_approve_) {
			var pk = new lcs_club.P_Club_Autho_Buyin_Approve_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			pk.target_user_no = target_user_no_;
			pk.is_approve = is_approve_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Autho_Buyin_Edit_REQ(int tour_no_, int club_no_, bool autho_buyin_yn) {
			var pk = new lcs_club.P_Club_Autho_Buyin_Edit_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.autho_buyin_yn = autho_buyin_yn;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_PinOfTop_Edit_REQ(int tour_no_, int club_no_, bool pin_of_top) {
			var pk = new lcs_club.P_Club_PinOfTop_Edit_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.pin_of_top = pin_of_top;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Club_Sng_Auto_Create_Edit_REQ(int tour_no_, int club_no_, bool auto_create_yn) {
			var pk = new lcs_club.P_Club_Sng_Auto_Create_Edit_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.auto_create_yn = auto_create_yn;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Autho_Ask_List_REQ(int tour_no_, int club_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Autho_Ask_List_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Autho_Buyin_Cancel_REQ(int tour_no_, int club_no_, int union_no_) {
			var pk = new lcs_club.P_Club_Autho_Buyin_Cancel_REQ();
			pk.tour_no = tour_no_;
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			this.ls_send.Invoke(pk);
		}
		#region member
		/// <summary>
		/// cashier_yn_ goes to is_cashier_tap and search_level_ to search_role. The remaining
		/// filters and paging are copied directly.
		/// </summary>
		public void lcs_club_P_Club_Counter_Main_REQ(int club_no_, bool cashier_yn_, string search_level_, string order_field_, byte order_, int s_index_, int page_size_, string search_, bool is_request_of_club_counter_) {
			var pk = new lcs_club.P_Club_Counter_Main_REQ();
			pk.club_no = club_no_;
			pk.is_cashier_tap = cashier_yn_;
			pk.search_role = search_level_;
			pk.order_field = order_field_;
			pk.order = order_;
			pk.s_idx = s_index_;
			pk.page_size = page_size_;
			pk.search = search_;
			pk.is_request_of_club_counter = is_request_of_club_counter_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_REQ(int club_no_, int member_club_no_, long member_user_no_) {
			var pk = new lcs_club.P_Club_Member_Detail_REQ();
			pk.club_no = club_no_;
			pk.member_club_no = member_club_no_;
			pk.member_user_no = member_user_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// This overload asks for a preset period.
		/// </summary>
		public void lcs_club_P_Club_Member_Detail_Statistics_REQ(int club_no_, long member_user_no_, int member_club_no_, _e_club_stat_period period_) {
			var pk = new lcs_club.P_Club_Member_Detail_Statistics_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.member_club_no = member_club_no_;
			pk.period = period_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// This overload sends an explicit date range and sets the period to none.
		/// </summary>
		public void lcs_club_P_Club_Member_Detail_Statistics_REQ(int club_no_, long member_user_no_, int member_club_no_, string from_date_, string to_date_) {
			var pk = new lcs_club.P_Club_Member_Detail_Statistics_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.member_club_no = member_club_no_;
			pk.period = _e_club_stat_period.none;
			pk.from_date = from_date_;
			pk.to_date = to_date_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_Send_Membership_REQ(int club_no_, long member_user_no_, int member_club_no_, int grade_, int day_) {
			var pk = new lcs_club.P_Club_Member_Detail_Send_Membership_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.member_club_no = member_club_no_;
			// The grade is cast to byte, so values above 255 wrap, e.g. 256 becomes 0.
			pk.grade = (byte)grade_;
			pk.day = day_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Role_Edit_REQ(int club_no_, long member_user_no_, string role_) {
			var pk = new lcs_club.P_Club_Member_Role_Edit_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.role = role_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_MenuPermission_Get_REQ(int club_no_, long member_user_no_) {
			var pk = new lcs_club.P_Club_Member_Detail_MenuPermission_Get_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_MenuPermission_Set_REQ(int club_no_, long member_user_no_, System.Collections.Generic.List<lcs.P_Menu_Permission> datas_) {
			var pk = new lcs_club.P_Club_Member_Detail_MenuPermission_Set_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.datas = datas_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Alias_Note_Edit_REQ(int club_no_, long member_user_no_, int member_club_no_, string alias_ ,string note_) {
			var pk = new lcs_club.P_Club_Member_Alias_Note_Edit_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = member_user_no_;
			pk.alias = alias_;
			pk.note = note_;
			pk.member_club_no = member_club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_AccessGame_Get_REQ(int club_no_, long target_user_no, int target_club_no_) {
			var pk = new lcs_club.P_Club_Member_AccessGame_Get_REQ();
			pk.club_no = club_no_;
			pk.target_user_no = target_user_no;
			pk.target_club_no = target_club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_AccessGame_Set_REQ(int club_no_, int union_no_, long target_user_no, int target_club_no_, System.Collections.Generic.List<lcs.P_Club_RestrictGame> datas_) {
			var pk = new lcs_club.P_Club_Member_AccessGame_Set_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			pk.target_user_no = target_user_no;
			pk.target_club_no = target_club_no_;
			pk.datas = datas_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Del_REQ(int club_no_, long target_user_no_) {
			var pk = new lcs_club.P_Club_Member_Del_REQ();
			pk.club_no = club_no_;
			pk.member_user_no = target_user_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Agent_List_REQ(int club_no_, int s_idx_, int page_size_, string search_, long target_user_no_) {
			var pk = new lcs_club.P_Club_Member_Agent_List_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.search = search_;
			pk.target_user_no = target_user_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Agent_Upline_Link_REQ(int club_no_, bool is_link_, long member_user_no_, long agent_user_no_) {
			var pk = new lcs_club.P_Club_Member_Agent_Upline_Link_REQ();
			pk.club_no = club_no_;
			pk.is_link = is_link_;
			pk.member_user_no = member_user_no_;
			pk.agent_user_no = agent_user_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Trace_Start_REQ(int club_no_, int union_no_, long member_user_no_, int member_club_no_) {
			var pk = new lcs_club.P_Club_Member_Trace_Start_REQ();
			pk.club_no = club_no_;
			pk.union_no = union_no_;
			pk.member_user_no = member_user_no_;
			pk.member_club_no = member_club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Trace_End_REQ() {
			var pk = new lcs_club.P_Club_Member_Trace_End_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_ChatBlock_Set_REQ(int club_no_, int member_club_no_, long member_user_no_, _e_chat_block_period period_) {
			var pk = new lcs_club.P_Club_Member_Detail_ChatBlock_Set_REQ();
			pk.club_no = club_no_;
			pk.member_club_no = member_club_no_;
			pk.member_user_no = member_user_no_;
			pk.period = period_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_Detail_ChatBlock_Before_REQ(int club_no_, int target_club_no_, long target_user_no_, string menu_name_) {
			var pk = new lcs_club.P_Club_Member_Detail_ChatBlock_Before_REQ();
			pk.club_no = club_no_;
			pk.target_club_no = target_club_no_;
			pk.target_user_no = target_user_no_;
			pk.menu_name = menu_name_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Member_MenuPermission_Check_REQ(int club_no_, string menu_name_) {
			var pk = new lcs_club.P_Club_Member_MenuPermission_Check_REQ();
			pk.club_no = club_no_;
			pk.menu_name = menu_name_;
			ls_send.Invoke(pk);
		}
		#endregion
		/// <summary>
		/// Agent statistics carry the client's local time text and its time-zone offset in minutes
		/// from the time manager.
		/// </summary>
		public void lcs_club_P_Club_Agent_Statistics_REQ(int club_no_, long agent_user_no_, int agent_club_no_, string client_time_) {
			var pk = new lcs_club.P_Club_Agent_Statistics_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			// An agent in the caller's own club is sent as club 0. Example: club 10 with agent
			// club 10 sends 0; agent club 12 sends 12. The filter request below does not apply
			// this rule.
			pk.agent_club_no = (club_no_ == agent_club_no_) ? 0 : agent_club_no_;
			pk.client_local_time = client_time_;
			pk.time_zone_minute = GlobalTimeManager.GetLocalTimeZoneMinute();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Statistics_Filter_REQ(int club_no_, long agent_user_no_, int agent_club_no_, RALVEREL._e_gametype game_ty_, string client_time_) {
			var pk = new lcs_club.P_Club_Agent_Statistics_Filter_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			pk.agent_club_no = agent_club_no_;
			pk.game_ty = game_ty_;
			pk.client_local_time = client_time_;
			pk.time_zone_minute = GlobalTimeManager.GetLocalTimeZoneMinute();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Member_REQ(int club_no_, long agent_user_no_, string order_field_, byte order_, int s_idx_, int page_size_, string search_) {
			var pk = new lcs_club.P_Club_Agent_Member_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			pk.order_field = order_field_;
			pk.order = order_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.search = search_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Downline_Search_REQ(int club_no_, long agent_user_no_, int s_idx_, int page_size_, bool is_hide_downline_, string search_) {
			var pk = new lcs_club.P_Club_Agent_Downline_Search_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.is_hide_downline = is_hide_downline_;
			pk.search = search_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Downline_Edit_REQ(int club_no_, long agent_user_no_, string agent_user_id_, System.Collections.Generic.List<lcs._s_club_agent_downline_select_user> edit_user_list_) {
			var pk = new lcs_club.P_Club_Agent_Downline_Edit_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			pk.agent_user_id = agent_user_id_;
			pk.edit_user_list = edit_user_list_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Get_Balance_REQ(int club_no_, long agent_user_no_) {
			var pk = new lcs_club.P_Club_Agent_Get_Balance_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Grant_Credit_REQ(int club_no_, long agent_user_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Agent_Grant_Credit_REQ();
			pk.club_no = club_no_;
			pk.agent_user_no = agent_user_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Send-out and claim-back for agents take a caller-built data struct and add nothing to
		/// it.
		/// </summary>
		public void lcs_club_P_Club_Agent_Send_Out_REQ(lcs._s_club_agent_sendout_claimback_data data_) {
			var pk = new lcs_club.P_Club_Agent_Send_Out_REQ();
			pk.data = data_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Agent_Claim_Back_REQ(lcs._s_club_agent_sendout_claimback_data data_) {
			var pk = new lcs_club.P_Club_Agent_Claim_Back_REQ();
			pk.data = data_;
			ls_send.Invoke(pk);
		}
		#region Auto-Approve
		public void lcs_club_P_Club_Applicants_REQ(int club_no_, int s_index_, int page_size_) {
			var pk = new lcs_club.P_Club_Applicants_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_index_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Applicants_Approve_REQ(int club_no_, long target_user_no_, RALVEREL.club._e_approve approve_) {
			var pk = new lcs_club.P_Club_Applicants_Approve_REQ();
			pk.club_no = club_no_;
			pk.target_user_no = target_user_no_;
			pk.approve_ty = approve_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Shows the sender-keyed wait popup, then sends the auto-approve flag for the club.
		/// </summary>
		public void lcs_club_P_Club_Set_Auto_Approve_REQ(int club_no_, bool is_auth_join_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_club.P_Club_Set_Auto_Approve_REQ();
			pk.club_no = club_no_;
			pk.is_auto_approve = is_auth_join_;
			ls_send.Invoke(pk);
		}
		#endregion
		#region /Sendout/Claimback
		/// <summary>
		/// Pre-checks a send-out for a list of user numbers, without the membership gate the actual
		/// send-out uses.
		/// </summary>
		public void lcs_club_P_Club_Send_Out_Pretest_REQ(int club_no_, System.Collections.Generic.List<Int64> user_no_lists_) {
			var pk = new lcs_club.P_Club_Send_Out_Pretest_REQ();
			pk.club_no = club_no_;
			pk.user_no_list = user_no_lists_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// An expired membership stops the send-out and shows the expiry popup instead.
		/// </summary>
		public void lcs_club_P_Club_Send_Out_REQ(lcs._s_club_sendout_claimback_data pk_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(pk_.club_no)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(pk_.club_no);
				return;
			}
			var pk = new lcs_club.P_Club_Send_Out_REQ();
			pk.data = pk_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Claim_Back_Pretest_REQ(int club_no_, System.Collections.Generic.List<Int64> user_no_lists_) {
			var pk = new lcs_club.P_Club_Claim_Back_Pretest_REQ();
			pk.club_no = club_no_;
			pk.user_no_list = user_no_lists_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Claim_Back_REQ(lcs._s_club_sendout_claimback_data pk_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(pk_.club_no)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(pk_.club_no);
				return;
			}
			var pk = new lcs_club.P_Club_Claim_Back_REQ();
			pk.data = pk_;
			ls_send.Invoke(pk);
		}
		#endregion
		#region TRalverelClubCounterTradeRecord
		public void lcs_club_P_Club_Trade_Record_REQ(int club_no_, Int64 start_time_, Int64 end_time_, RALVEREL.club._e_filter_trade trade_ty_, byte order_, int s_idx_, int page_size_, string search_) {
			var pk = new lcs_club.P_Club_Trade_Record_REQ();
			pk.club_no = club_no_;
			pk.start_time = start_time_;
			pk.end_time = end_time_;
			pk.trade_ty = trade_ty_;
			pk.order = order_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.search = search_;
			ls_send.Invoke(pk);
		}
		#endregion
		public void lcs_club_P_Club_Chip_Request_List_REQ(int club_no_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Chip_Request_List_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Chip_Request_REQ(int club_no_, RALVEREL.club._e_chip_request req_ty_, long req_balance_) {
			var pk = new lcs_club.P_Club_Chip_Request_REQ();
			pk.club_no = club_no_;
			pk.req_ty = req_ty_;
			pk.req_balance = req_balance_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Approving chip requests is gated on membership expiry like send-out and claim-back.
		/// </summary>
		public void lcs_club_P_Club_Chip_Request_Approve_REQ(int club_no_, bool is_apply_all_, int chip_request_idx_, RALVEREL.club._e_approve approve_ty_) {
			if (LazySingleton<ClubManager>.Instance.IsMemberShipExpiration(club_no_)) {
				FSMonoSingleton<PopupManager>.Instance.ShowMemberShipExpiration(club_no_);
				return;
			}
			var pk = new lcs_club.P_Club_Chip_Request_Approve_REQ();
			pk.club_no = club_no_;
			pk.is_apply_all = is_apply_all_;
			pk.chip_request_idx = chip_request_idx_;
			pk.approve_ty = approve_ty_;
			ls_send.Invoke(pk);
		}
		#region Lounge/LB/Royalty
		public void lcs_club_P_Club_Data_List_REQ(int club_no_, int s_idx_, int page_size_, string from_date_, string to_date_) {
			var pk = new lcs_club.P_Club_Data_List_REQ();
			pk.club_no = club_no_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.from_date = from_date_;
			pk.to_date = to_date_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_RG_Game_REQ(int club_no_, int table_option_no_, string date_) {
			var pk = new lcs_club.P_Club_Data_RG_Game_REQ();
			pk.club_no = club_no_;
			pk.table_option_no = table_option_no_;
			pk.date = date_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_RG_Rank_REQ(int club_no_, int table_option_no_, string order_field_, int s_idx_, int page_size_, string date_) {
			var pk = new lcs_club.P_Club_Data_RG_Rank_REQ();
			pk.club_no = club_no_;
			pk.table_option_no = table_option_no_;
			pk.order_field = order_field_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.date = date_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_TG_Game_REQ(int club_no_, int tour_no_) {
			var pk = new lcs_club.P_Club_Data_TG_Game_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_TG_Rank_REQ(int club_no_, int tour_no_, string order_field_, int s_idx_, int page_size_) {
			var pk = new lcs_club.P_Club_Data_TG_Rank_REQ();
			pk.club_no = club_no_;
			pk.tour_no = tour_no_;
			pk.order_field = order_field_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_Export_EMail_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Data_Export_EMail_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Each sel_ flag picks one section of the export. The email, date range and time zone are
		/// copied directly.
		/// </summary>
		public void lcs_club_P_Club_Data_Export_REQ(int club_no_, string email_, string from_date_, string to_date_, short time_zone_minute_, bool sel_club_member_balance_, bool sel_union_data_, bool sel_union_member_balance_, bool sel_trade_record_, bool sel_diamond_statement_, bool sel_leaderboard_result_) {
			var pk = new lcs_club.P_Club_Data_Export_REQ();
			pk.club_no = club_no_;
			pk.email = email_;
			pk.from_date = from_date_;
			pk.to_date = to_date_;
			pk.time_zone_minute = time_zone_minute_;
			pk.sel_club_member_balance = sel_club_member_balance_;
			pk.sel_trade_record = sel_trade_record_;
			pk.sel_diamond_statement = sel_diamond_statement_;
			pk.sel_union_data = sel_union_data_;
			pk.sel_union_member_balance = sel_union_member_balance_;
			pk.sel_leaderboard_result = sel_leaderboard_result_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_Export_History_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Data_Export_History_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Data_Export_History_Resend_REQ(int club_no_, int export_no_, string email_) {
			var pk = new lcs_club.P_Club_Data_Export_History_Resend_REQ();
			pk.club_no = club_no_;
			pk.export_no = export_no_;
			pk.email = email_;
			ls_send.Invoke(pk);
		}
		#endregion
		public void lcs_club_P_Club_Admin_Main_REQ(int club_no_, _e_gametype game_ty_) {
			var pk = new lcs_club.P_Club_Admin_Main_REQ();
			pk.club_no = club_no_;
			pk.game_ty = game_ty_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Admin_Main_Member_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Admin_Main_Member_REQ();
			pk.club_no = club_no_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Popup_Notice_Load_REQ(int club_no_) {
			var pk = new lcs_club.P_Club_Popup_Notice_Load_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Popup_Notice_Edit_REQ(int club_no_, string title_, string body_, Int64 start_time_, Int64 end_time_) {
			var pk = new lcs_club.P_Club_Popup_Notice_Edit_REQ();
			pk.club_no = club_no_;
			pk.title = title_;
			pk.body = body_;
			pk.start_time = start_time_;
			pk.end_time = end_time_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Only the club number is copied; cur_time_ is not written to the packet.
		/// </summary>
		public void lcs_club_P_Club_Popup_Notice_Get_REQ(int club_no_, Int64 cur_time_) {
			var pk = new lcs_club.P_Club_Popup_Notice_Get_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Disband_REQ(int club_no_, string club_id_) {
			var pk = new lcs_club.P_Club_Disband_REQ();
			pk.club_no = club_no_;
			pk.club_id = club_id_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Leave_Club_REQ(int club_no_, string club_id_) {
			var pk = new lcs_club.P_Club_Leave_Club_REQ();
			pk.club_no = club_no_;
			pk.club_id = club_id_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Edit_Currency_Symbol_REQ(int club_no_, _e_currency_symbol sysbol_) {
			var pk = new lcs_club.P_Club_Edit_Currency_Symbol_REQ();
			pk.club_no = club_no_;
			pk.curr_symbol = sysbol_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Subscription and purchase requests in this group show the sender-keyed wait popup before
		/// sending.
		/// </summary>
		public void lcs_club_P_Purchase_Subscription_Before_REQ() {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_Purchase_Subscription_Before_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Purchase_Subscription_Step1_REQ(string productID, _e_sbsc_buy buyTy) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_Purchase_Subscription_Step1_REQ();
			pk.platform = GlobalFunction.GetPlatform();
			pk.product_id = productID;
			pk.buy_ty = buyTy;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Purchase_Subscription_StepReset_REQ() {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_Purchase_Subscription_StepReset_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Purchase_Before_REQ() {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_Purchase_Before_REQ();
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// request_uid comes from the caller, so the purchase flow must keep it to match the reply.
		/// </summary>
		public void lcs_club_P_Purchase_AOS_REQ(System.UInt16 requestUid, string transactionId, string productId, string purchaseToken) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_Purchase_AOS_REQ();
			pk.request_uid = requestUid;
			pk.transaction_id = transactionId;
			pk.product_id = productId;
			pk.purchase_token = purchaseToken;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_AOS_Purchase_Subscription_REQ(System.UInt16 requestUid, string productId, string purchaseToken, string sbscPurchaseKey, _e_sbsc_buy buyTy = _e_sbsc_buy.none) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_AOS_Purchase_Subscription_REQ();
			pk.request_uid = requestUid;
			// Null or empty product id and token are both sent as empty strings, so the packet
			// never carries null for them.
			pk.product_id = string.IsNullOrEmpty(productId) ? "" : productId;
			pk.purchase_token = string.IsNullOrEmpty(purchaseToken) ? "" : purchaseToken;
			pk.buy_ty = buyTy;
			// Country, subdivision and city come from the API-derived location in the account
			// manager. The city field receives the state code getter's value.
			pk.country = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
			pk.subdivision = FSMonoSingleton<AccountManager>.Instance.GetAPICountrySubdivision();
			pk.city = FSMonoSingleton<AccountManager>.Instance.GetAPICountryStateCode();
			pk.sbsc_purchase_key = sbscPurchaseKey;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Renewal sends the same location fields but shows no wait popup, unlike the purchase
		/// requests around it.
		/// </summary>
		public void lcs_club_P_IOS_Subscription_Renew_REQ(System.UInt16 requestUid, string transactionId, string productId, string sbscPurchaseKey) {
			var pk = new lcs_shop.P_IOS_Subscription_Renew_REQ();
			pk.request_uid = requestUid;
			pk.transaction_id = transactionId;
			pk.product_id = productId;
			pk.country = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
			pk.subdivision = FSMonoSingleton<AccountManager>.Instance.GetAPICountrySubdivision();
			pk.city = FSMonoSingleton<AccountManager>.Instance.GetAPICountryStateCode();
			pk.sbsc_purchase_key = sbscPurchaseKey;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// A receipt can span several packets. receiptIsLast marks the final one, and
		/// receiptCurrSize is written to receipt_sent_total_size.
		/// </summary>
		public void lcs_club_P_IOS_Purchase_REQ(System.UInt16 requestUid, string transactionId, string productId, Boolean receiptIsLast, int receiptCurrSize, string receiptData) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_IOS_Purchase_REQ();
			pk.request_uid = requestUid;
			pk.transaction_id = transactionId;
			pk.product_id = productId;
			pk.receipt_is_last = receiptIsLast;
			pk.receipt_sent_total_size = receiptCurrSize;
			pk.receipt_data = receiptData;
			this.ls_send.Invoke(pk);
		}
		/// <summary>
		/// Combines the chunked receipt fields of the purchase request with subscription type and
		/// location; buyTy defaults to none.
		/// </summary>
		public void lcs_club_P_IOS_Purchase_Subscription_REQ(System.UInt16 requestUid, string transactionId, string productId, string sbscPurchaseKey, Boolean receiptIsLast, int receiptCurrSize, string receiptData, _e_sbsc_buy buyTy = _e_sbsc_buy.none) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_shop.P_IOS_Purchase_Subscription_REQ();
			pk.request_uid = requestUid;
			pk.transaction_id = transactionId;
			pk.product_id = productId;
			pk.buy_ty = buyTy;
			pk.receipt_is_last = receiptIsLast;
			pk.receipt_sent_total_size = receiptCurrSize;
			pk.receipt_data = receiptData;
			pk.country = FSMonoSingleton<AccountManager>.Instance.GetAPICountryCode();
			pk.subdivision = FSMonoSingleton<AccountManager>.Instance.GetAPICountrySubdivision();
			pk.city = FSMonoSingleton<AccountManager>.Instance.GetAPICountryStateCode();
			pk.sbsc_purchase_key = sbscPurchaseKey;
			this.ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Membership_Info_REQ(int club_no_) {
			var pk = new lcs_shop.P_Club_Membership_Info_REQ();
			pk.club_no = club_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The relay_ values are echoed for the reply and are not checked here.
		/// </summary>
		public void lcs_club_P_Club_Membership_Purchase_Step1_REQ(int club_no_, byte membership_level_, int relay_cur_member_limit_, int relay_new_price_, int relay_new_member_limit_, int relay_new_day_) {
			var pk = new lcs_shop.P_Club_Membership_Purchase_Step1_REQ();
			pk.club_no = club_no_;
			pk.membership_level = membership_level_;
			pk.relay_cur_member_limit = relay_cur_member_limit_;
			pk.relay_new_price = relay_new_price_;
			pk.relay_new_member_limit = relay_new_member_limit_;
			pk.relay_new_day = relay_new_day_;
			ls_send.Invoke(pk);
		}
		public void lcs_club_P_Club_Membership_Purchase_REQ(int club_no_, byte membership_level_, int days_, int relay_new_member_limit_) {
			var pk = new lcs_shop.P_Club_Membership_Purchase_REQ();
			pk.club_no = club_no_;
			pk.membership_level = membership_level_;
			pk.days = days_;
			pk.relay_new_member_limit = relay_new_member_limit_;
			ls_send.Invoke(pk);
		}
		public void lcs_msg_P_Banner_List_REQ() {
			var pk = new lcs_msg.P_Banner_List_REQ();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// link_txt_ defaults to an empty string; the satellite stage is sent as the tour enum.
		/// </summary>
		public void lcs_msg_P_Banner_Get_Tour_REQ(_e_banner banner_, int link_no_, tour._e_satellite_stage link_stage_, string link_txt_ = "") {
			var pk = new lcs_msg.P_Banner_Get_Tour_REQ();
			pk.banner_ty = banner_;
			pk.link_no = link_no_;
			pk.link_stage = link_stage_;
			pk.link_txt = link_txt_;
			ls_send.Invoke(pk);
		}
		#region Ticket
		public void lcs_mtt_P_My_Ticket_List_REQ(int s_idx_, int page_size_) {
			var pk = new lcs_mtt.P_My_Ticket_List_REQ();
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		#endregion
		public void lcs_mtt_P_Live_Tour_List_Start_REQ(int view_uid_, int s_idx_, int page_size_, string brand_2_, bool is_reg_view_list_, bool is_req_filter_brand_list_, bool is_req_register_tour_list_, bool only_register_tour_) {
			var pk = new lcs_mtt.P_Live_Tour_List_Start_REQ();
			pk.view_uid = view_uid_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.brand_2 = brand_2_;
			pk.is_reg_view_list = is_reg_view_list_;
			pk.is_req_filter_brand_list = is_req_filter_brand_list_;
			pk.is_req_register_tour_list = is_req_register_tour_list_;
			pk.only_register_tour = only_register_tour_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_List_End_INFO() {
			var pk = new lcs_mtt.P_Live_Tour_List_End_INFO();
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_List_Detail_REQ(int live_tour_no_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_List_Detail_REQ();
			pk.live_tour_no = live_tour_no_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// The redeem enum travels as its integer value in relay_client_val.
		/// </summary>
		public void lcs_mtt_P_Live_Tour_Redeem_Before_REQ(eRedeem redeem) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Redeem_Before_REQ();
			pk.relay_client_val = (int)redeem;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Needs both a source tour number and a view key; either being 0 stops the send.
		/// </summary>
		public void lcs_mtt_P_Satellite_Upcoming_List_Start_REQ(int source_tour_no_, int gc_key_, int s_idx_, int page_size_, bool ended_tour_view_, int key_) {
			if (source_tour_no_ == 0 || key_ == 0) return;

			var pk = new lcs_mtt.P_Satellite_Upcoming_List_Start_REQ();
			pk.source_tour_no = source_tour_no_;
			pk.relay_gc_index = gc_key_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			pk.ended_tour_view = ended_tour_view_;
			pk.view_uid = key_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Satellite_Upcoming_List_End_REQ(int key_) {
			if (key_ == 0) return;

			var pk = new lcs_mtt.P_Satellite_Upcoming_List_End_REQ();
			pk.view_uid = key_;
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// Here the wait popup is keyed by the packet's type name and shown before sending.
		/// </summary>
		public void lcs_mtt_P_Ended_Tour_Load_REQ(int tour_no_) {
			var pk = new lcs_mtt.P_Ended_Tour_Load_REQ();
			pk.tour_no = tour_no_;
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(pk.GetType().Name);
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_Redeem_Amazon_REQ(string email_, long select_amount_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Redeem_Amazon_REQ();
			pk.email = email_;
			pk.tdollar_amount = select_amount_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_Redeem_Luxon_REQ(long tdollar_amount_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Redeem_Luxonpay_REQ();
			pk.tdollar_amount = tdollar_amount_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_Luxonpay_Autho_INFO() {
			var pk = new lcs_mtt.P_Live_Tour_Luxonpay_Autho_INFO();
			ls_send.Invoke(pk);
		}
		/// <summary>
		/// buyin_ticket_ defaults to false; the wait popup is shown before the send.
		/// </summary>
		public void lcs_mtt_P_Live_Tour_Register_REQ(int tour_no_, bool buyin_ticket_ = false) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Register_REQ();
			pk.live_tour_no = tour_no_;
			pk.buyin_ticket = buyin_ticket_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_Cancel_REQ(int live_tour_no_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Cancel_REQ();
			pk.live_tour_no = live_tour_no_;
			ls_send.Invoke(pk);
		}
		public void lcs_mtt_P_Live_Tour_Register_RALVEREL_REQ(string ralverel_nickname_, long ralverel_select_amount_) {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_mtt.P_Live_Tour_Register_RALVEREL_REQ();
			pk.ralverel_nickname = ralverel_nickname_;
			pk.tdollar_amount = ralverel_select_amount_;
			ls_send.Invoke(pk);
		}

		#region /Paradise/Bahama
		public void lcs_P_Pub_Hnd_Hst_Main_REQ() {
			var pk = new lcs_sys.P_Pub_Hnd_Hst_Main_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_P_Pub_Hnd_Hst_List_REQ(bool itm_only_, int s_idx_, int page_size_) {
			var pk = new lcs_sys.P_Pub_Hnd_Hst_List_REQ();
			pk.itm_only = itm_only_;
			pk.s_idx = s_idx_;
			pk.page_size = page_size_;
			ls_send.Invoke(pk);
		}
		#endregion

		#region Draw Event For BRAVONOR
		public void lcs_P_BRAVONOR_Draw_Event_Apply_REQ() {
			var pk = new lcs_msg.P_BRAVONOR_Draw_Event_Apply_REQ();
			this.ls_send.Invoke(pk);
		}
		#endregion

		#region Refer a friend Event
		public void lcs_P_Refer_Friend_Event_Get_REQ() {
			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
			var pk = new lcs_msg.P_Refer_Friend_Event_Get_REQ();
			ls_send.Invoke(pk);
		}
		public void lcs_P_Refer_Friend_Event_Referrer_Reward_REQ(int friend_cnt_, string email_ = "") {
			var pk = new lcs_msg.P_Refer_Friend_Event_Referrer_Reward_REQ();
			pk.friend_cnt = friend_cnt_;
			pk.email = email_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Refer_Friend_Event_Referee_Reward_REQ(string email_ = "") {
			var pk = new lcs_msg.P_Refer_Friend_Event_Referee_Reward_REQ();
			pk.email = email_;
			this.ls_send.Invoke(pk);
		}
		public void lcs_P_Refer_Friend_Event_Bahama_Get_REQ() {
			var pk = new lcs_msg.P_Refer_Friend_Event_Bahama_Get_REQ();
			this.ls_send.Invoke(pk);
		}
		#endregion
		
		#region User Config
		/// <summary>
		/// Sets one user config entry; value defaults to empty and the club number to 0.
		/// </summary>
		public void lcs_P_User_Config_Set_REQ(_e_user_config confTy, string value = "", int clubNo = 0) {
			var pk = new lcs_msg.P_User_Config_Set_REQ();
			pk.user_conf.conf_ty = confTy;
			pk.user_conf.value = value;
			pk.club_no = clubNo;
			this.ls_send.Invoke(pk);
		}
		#endregion

		public void lcs_P_Club_Autho_List_Update_Icon_REQ(int tour_no, int club_no) {
			var pk = new lcs_club.P_Club_Autho_List_Update_Icon_REQ();
			pk.tour_no = tour_no;
			pk.club_no = club_no;
			this.ls_send.Invoke(pk);
		}

		/// <summary>
		/// startIdx is written to start_tmp_no, so paging here goes by template number, not by row
		/// index.
		/// </summary>
		public void lcs_P_Club_TLB_Template_List_REQ(int club_no, int startIdx, int page_size) {
			var pk = new lcs_club.P_Club_TLB_Template_List_REQ();
			pk.club_no = club_no;
			pk.start_tmp_no = startIdx;
			pk.page_size = page_size;
			this.ls_send.Invoke(pk);
		}

		/// <summary>
		/// Both delegates return bool. Only the four profile methods above that test the result
		/// read it; every other caller ignores it.
		/// </summary>
		private delegate bool Delegate_send_gs(long gcKey, hs_network.pk_encoder pk);
		private delegate bool Delegate_send_ls(hs_network.pk_encoder pk);
	}
}
