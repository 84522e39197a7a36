/*
 * Holds the signed-in player's account state in one replaceable DataInfo object: login credentials
 * and tokens, profile nickname and avatar, a fixed array of currency balances indexed by
 * CurrencyType, and an optional subscription record. Setters for nickname, avatar, diamonds,
 * balances and subscription also emit FSSignalService signals. When App.IsMultiMain() is true,
 * profile and subscription changes are also pushed to the other processes. Country codes live on
 * the singleton itself rather than in DataInfo, so ProcessLogOut leaves them in place while it
 * discards DataInfo, rebuilds the balances and returns to the Start scene. set_subscription_info
 * restarts a coroutine that waits for membership expiry and then reinitialises in-app purchase
 * state.
 */
namespace RALVEREL
{
	using inapp;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using static local_sys;
	using hs_network;
	using Localization;
	using curr_value_t = System.Int64;

	public class AccountManager : FSMonoSingleton<AccountManager>
	{
		/// <summary>
		/// Handle to the pending subscription_expire coroutine. set_subscription_info stops it
		/// before starting a new one, so at most one expiry wait runs at a time.
		/// </summary>
		private Coroutine _subscription_expire_callback = null;

		/// <summary>
		/// One stored subscription. Its properties can only be written through init and set, so
		/// every change goes through those two methods.
		/// </summary>
		public class subscription_info
		{
			public subscription_info() {}
			public void init()
			{
				membership = _e_user_membership.none;				
				expire_dt = 0L;
				product_id = "";
				purchase_token = "";
				aos_pause_resume_dt = 0L;
				is_auto_renew_cancel = false;
			}

			/// <summary>
			/// Null product id and token are stored as empty strings, so is_ios, is_aos, is_pc and
			/// the multi-process update never read null from them.
			/// </summary>
			public void set(_e_membership membership_ty_, _e_user_membership membership_, long expire_dt_, 
				string product_id_, string purchase_token_ , long pause_resume_dt_ = 0L, bool is_auto_renew_cancel_ = false)
			{
				membership_ty	= membership_ty_;
				membership		= membership_;
				expire_dt		= expire_dt_;
				product_id		= product_id_ ?? "";
				purchase_token	= purchase_token_ ?? "";
				aos_pause_resume_dt = pause_resume_dt_;
				is_auto_renew_cancel = is_auto_renew_cancel_;
			}

			/// <summary>
			/// A none membership type counts as expired whatever expire_dt holds; otherwise the
			/// answer comes from GlobalTimeManager.CheckExpireBySv on expire_dt.
			/// </summary>
			public bool is_expired()
			{
				if (_e_membership.none == membership_ty) return true;
				return GlobalTimeManager.CheckExpireBySv(expire_dt);
			}

			/// <summary>
			/// Unlike is_expired, this compares expire_dt, converted with
			/// GlobalTimeManager.ToLocalTime, against the device clock DateTime.Now. A zero
			/// expire_dt counts as expired.
			/// </summary>
			public bool is_aos_pause_resume_expired()
			{
				if (expire_dt == 0L) return true;
				DateTime _local_time = GlobalTimeManager.ToLocalTime(expire_dt);
				return DateTime.Now > _local_time;
			}

			public bool is_ios() { return IapHelper.is_ios(product_id); }
			public bool is_aos() { return IapHelper.is_aos(product_id); }
			public bool is_pc() { return IapHelper.is_pc(product_id); }			

			public _e_membership membership_ty			{ get; private set; }
			public _e_user_membership membership		{ get; private set; }
			public string product_id					{ get; private set; } = "";
			public string purchase_token				{ get; private set; } = "";
			public long expire_dt						{ get; private set; }
			// 인앱 aos case
			public long aos_pause_resume_dt				{ get; private set; }
			public bool is_auto_renew_cancel			{ get; private set; }
		}

		/// <summary>
		/// Each value is a slot index into DataInfo._balances, and max is the array length. A new
		/// currency must go before max and be mapped in both InitBalanceBuf and SetBalance_proc.
		/// </summary>
		public enum CurrencyType
		{
			tdollar,
			jewel,
			stage_1_ticket,
			stage_2_ticket,
			stage_final_ticket,
			live_ticket,
			max,
		}
		/// <summary>
		/// LoginManager sends a register request for UserID_Sign_Up and a login request for Guest,
		/// UserID, Facebook, Google and Apple; None matches neither.
		/// </summary>
		public enum AccountType
		{
			None		= 0,
			UserID		= 1,
			Facebook	= 2,
			Google		= 3,
			Apple		= 4,

			UserID_Sign_Up		= 20,

			Guest 		= 100
		}
		/// <summary>
		/// Per-account state that ProcessLogOut replaces as a whole. A new instance's balance slots
		/// are only filled by InitBalanceBuf, so that call must follow every new DataInfo.
		/// </summary>
		public class DataInfo
		{
			public AccountType _accountType;
			public _e_login _login_type = _e_login.login;
			public int _login_pw_cnt;
			public bool _processed_lock;

			public string _cid = string.Empty;
			public string _login_id = string.Empty;
			public string _login_pw = string.Empty;
			public string _session_token = string.Empty;
			public string _otp_login_session_key = string.Empty;
			public string _email = string.Empty;
			public string _email_validation_code = string.Empty;
			public string _tracking_code = string.Empty;
			public string _account_linkage_id = string.Empty;

			public string _nft_wallet_address;

			public string _country_code = string.Empty;
			public long _userNo;
			public string _user_ID = "";
			public string _nickname = string.Empty;
			public lcs._s_balance[] _balances = new lcs._s_balance[(int)CurrencyType.max];

			public string _avatarImageName = string.Empty;
			public string _restoreAvatarImageName = string.Empty;
			public int _jewel_seq = -1;
			public int _ticketCount_seq = -1;

			// 구독 정보
			public subscription_info _subscription_info = new subscription_info();
		}

		/// <summary>
		/// These country fields sit on the singleton, not in DataInfo, so they survive
		/// ProcessLogOut.
		/// </summary>
		public string _api_country_code = string.Empty;
		public string _api_country_code_fullname = string.Empty;
		public string _api_country_state_code = string.Empty;
		public string _api_country_subdivision = string.Empty;
		public string _api_country_subdivision_code = string.Empty;
		public string _select_country_subdivision = string.Empty;
		public string _select_country_state_code = string.Empty;
		public string _select_country_code = string.Empty;

		// * Temp account information.    
		public string _temp_id = "";
		public string _temp_pw = "";

		/// <summary>
		/// Replaced by ProcessLogOut. A reference obtained earlier through Data keeps pointing at
		/// the old object.
		/// </summary>
		private AccountManager.DataInfo _data = new DataInfo();	

		public AccountManager() 
		{
			// Fills every balance slot so that getters such as GetDiamond can index the array
			// before any server balance arrives.
			InitBalanceBuf();
		}

		public void ClearTempAccount() 
		{
			_temp_id = "";
			_temp_pw = "";
		}

		public DataInfo Data
		{
			get {return _data;}
		}		

		public string GetImageName()
		{
			return _data._avatarImageName;
		}
		/// <summary>
		/// There is no equality check. Every call emits UpdateMyProfile, and on the multi main
		/// process every call sends both nickname and avatar, so peers always receive the whole
		/// profile.
		/// </summary>
		public void SetImageName(string avatarImageName_)
		{
			_data._avatarImageName = avatarImageName_;

			EmitMyProfileUpdate();

			if (App.IsMultiMain())
			{
				MultiProcessHelper.SendAll(new P_MyProfile_Update()
				{
					nickname = GetNickName(),
					avatarImageName = GetImageName()
				}, false);
			}
		}

		/// <summary>
		/// Returns early whenever TableInfoManager reports any table. Only with a count of zero is
		/// the backup name reapplied through SetImageName, which emits the profile update again.
		/// </summary>
		public void RestoreImageName()
		{
			//테이블 정보 가져오기 실패시
			if (LazySingleton<TableInfoManager>.Instance.GetTableCount() != 0)
			{
				return;
			}

			//프로필 이미지 변경이 성공하지 못했을경우
			if (!string.IsNullOrEmpty(_data._restoreAvatarImageName))
			{
				SetImageName(_data._restoreAvatarImageName);
			}
		}


		/// <summary>
		/// Uses ordinal string inequality, so null and an empty name count as different.
		/// </summary>
		public bool IsChangeImageName(string avatarImageName_)
		{
			return this.GetImageName() != avatarImageName_;
		}
		
		public AccountType GetAccountType()
		{
			return _data._accountType;
		}
		public void SetAccountType(AccountType accountType_)
		{

			_data._accountType = accountType_;
		}

		public _e_login GetLoginType()
		{
			return _data._login_type;
		}
		public void SetLoginType(_e_login login_type_)
		{
			_data._login_type = login_type_;
		}

		public string GetLoginID()
		{
			return _data._login_id;
		}
		public void SetLoginID(string login_id_)
		{
			_data._login_id = login_id_;
		}

		public string GetLoginPW()
		{
			return _data._login_pw;
		}
		public void SetLoginPW(string login_pw_)
		{
			_data._login_pw = login_pw_;
		}
		public int GetLoginPWCnt()
		{
			return _data._login_pw_cnt;
		}
		public void SetLoginPWCnt(int login_pw_cnt_)
		{
			_data._login_pw_cnt = login_pw_cnt_;
		}

		public string GetCID()
		{
			return _data._cid;
		}
		public void SetCID(string cid_)
		{
			_data._cid = cid_;
		}

		public string GetEmail()
		{
			return _data._email;
		}
		public void SetEmail(string email_)
		{
			_data._email = email_;
		}

		public string GetEmailValidationCode()
		{
			return _data._email_validation_code;
		}
		public void SetEmailValidationCode(string email_validation_code_)
		{
			_data._email_validation_code = email_validation_code_;
		}
		
		public string GetTrackingCode()
		{
			return _data._tracking_code;
		}
		public void SetTrackingCode(string tracking_code_)
		{
			_data._tracking_code = tracking_code_;
		}

		public bool IsProcessedLock()
		{
			return _data._processed_lock;
		}
		public void SetProcessedLock(bool processed_lock_)
		{
			_data._processed_lock = processed_lock_;
		}

		public string GetSessionToken()
		{
			return _data._session_token;
		}
		public void SetSessionToken(string sessionToken_)
		{
			_data._session_token= sessionToken_;
		}

		public string GetOtpSessionKey()
		{
			return _data._otp_login_session_key;
		}
		public void SetOtpSessionKey(string key_)
		{
			_data._otp_login_session_key = key_;
		}

		public string GetAccountLinkage()
		{
			return _data._account_linkage_id;
		}
		public void SetAccountLinkage(string account_linkage_id_)
		{
			_data._account_linkage_id = account_linkage_id_;
		}

		public long GetUserNo()
		{
			return _data._userNo;
		}
		public void SetUserNo(long user_no_)
		{
			_data._userNo = user_no_;
		}

		public string GetUserID()
		{
			return _data._user_ID;
		}
		public void SetUserID(string user_id_)
		{
			_data._user_ID = user_id_;
			// Also forwards the id to AnalyticsManager, so analytics follows every change of user
			// id.
			LazySingleton<AnalyticsManager>.Instance.SetUserId(user_id_);
		}

		public string GetNftWalletAddress()
		{
			return _data._nft_wallet_address;
		}
		public void SetNftWalletAddress(string nftWalletAddress)
		{
			_data._nft_wallet_address = nftWalletAddress;
		}

		public curr_value_t GetDiamond()
		{
			return _data._balances[(int)CurrencyType.jewel].value;
		}
		/// <summary>
		/// Overwrites the jewel slot, refreshes the lobby top bar only if one is found in the
		/// loaded scenes, and emits UpdateDai carrying the new total.
		/// </summary>
		public void SetDiamond(curr_value_t diamond_)
		{
			_data._balances[(int)CurrencyType.jewel].value = diamond_;
			if(FindObjectOfType<GGLobbyTopBar>() != null)
				FindObjectOfType<GGLobbyTopBar>().UpdateDiamond();
			FSSignalService.Emit(FSSignalKeys.UpdateDai, new HSVariant().AppendLong("dai", _data._balances[(int)CurrencyType.jewel].value));
		}
		/// <summary>
		/// Adds to the stored long without clamping, so a negative amount lowers the total; for
		/// example, 100 plus -30 leaves 70.
		/// </summary>
		public void AddDiamond(curr_value_t diamond_)
		{
			_data._balances[(int)CurrencyType.jewel].value += diamond_;
			if(FindObjectOfType<GGLobbyTopBar>() != null)
				FindObjectOfType<GGLobbyTopBar>().UpdateDiamond();
			FSSignalService.Emit(FSSignalKeys.UpdateDai, new HSVariant().AppendLong("dai", _data._balances[(int)CurrencyType.jewel].value));
		}

		public curr_value_t GetTDollar()
		{
			return _data._balances[(int)CurrencyType.tdollar].value;
		}

		/// <summary>
		/// Sums only the three stage tickets and leaves out live_ticket; for example, stage values
		/// 2, 1 and 0 give 3.
		/// </summary>
		public curr_value_t GetTicketCnt()
		{
			return _data._balances[(int)CurrencyType.stage_1_ticket].value
				 + _data._balances[(int)CurrencyType.stage_2_ticket].value
				 + _data._balances[(int)CurrencyType.stage_final_ticket].value;
		}

		/// <summary>
		/// Index 0, 1 and 2 map to stage 1, stage 2 and the final stage. Any other index returns 0
		/// without touching the array.
		/// </summary>
		public curr_value_t GetTicketCnt(int idx_)
		{
			if (0 > idx_ || 3 <= idx_)
			{
				return 0;
			}

			if (0 == idx_)
			{ 
				return _data._balances[(int)CurrencyType.stage_1_ticket].value;
			}
			if (1 == idx_)
			{ 
				return _data._balances[(int)CurrencyType.stage_2_ticket].value;
			}

			return _data._balances[(int)CurrencyType.stage_final_ticket].value;
		}

		/// <summary>
		/// Uses the same index mapping as GetTicketCnt. An out-of-range index returns 0, which is
		/// also the ticket_no that InitBalanceBuf sets.
		/// </summary>
		public int GetTicketNo(int idx_)
		{
			if (0 > idx_ || 3 <= idx_)
			{
				return 0;
			}
		
			if (0 == idx_)
			{ 
				return _data._balances[(int)CurrencyType.stage_1_ticket].ticket_no;
			}
			if (1 == idx_)
			{ 
				return _data._balances[(int)CurrencyType.stage_2_ticket].ticket_no;
			}

			return _data._balances[(int)CurrencyType.stage_final_ticket].ticket_no;
		}

		public long GetLiveTicketCnt()
		{
			return _data._balances[(int)CurrencyType.live_ticket].value;
		}

		/// <summary>
		/// Reverse lookup from ticket number to currency, checked in the order stage 1, stage 2,
		/// final, so the first match wins. With every ticket_no still at its initial 0, a lookup of
		/// 0 returns stage_1_ticket.
		/// </summary>
		public _e_currency GetTicketCurrency(int ticket_no_)
		{
			if (_data._balances[(int)CurrencyType.stage_1_ticket].ticket_no == ticket_no_)
				return _e_currency.stage_1_ticket;
			if (_data._balances[(int)CurrencyType.stage_2_ticket].ticket_no == ticket_no_)
				return _e_currency.stage_2_ticket;
			if (_data._balances[(int)CurrencyType.stage_final_ticket].ticket_no == ticket_no_)
				return _e_currency.stage_final_ticket;

			return _e_currency.none;
		}



		/// <summary>
		/// Gives each slot a new balance tagged with the _e_currency matching its CurrencyType
		/// position, with value and ticket_no set to 0. Without this, the tag that SetBalance_proc
		/// relies on would be missing.
		/// </summary>
		private void InitBalanceBuf()
		{						
			for (int i = 0; i < (int)CurrencyType.max; ++i)
			{
				_data._balances[i] = new lcs._s_balance();

				switch (i)
				{
					case (int)CurrencyType.tdollar:
						_data._balances[i].curr_ty = _e_currency.tdollar;
						break;
					case (int)CurrencyType.jewel:
						_data._balances[i].curr_ty = _e_currency.jewel;
						break;
					case (int)CurrencyType.stage_1_ticket:
						_data._balances[i].curr_ty = _e_currency.stage_1_ticket;
						break;
					case (int)CurrencyType.stage_2_ticket:
						_data._balances[i].curr_ty = _e_currency.stage_2_ticket;
						break;
					case (int)CurrencyType.stage_final_ticket:
						_data._balances[i].curr_ty = _e_currency.stage_final_ticket;
						break;
					case (int)CurrencyType.live_ticket:
						_data._balances[i].curr_ty = _e_currency.live_ticket;
						break;
				}

				_data._balances[i].value = 0;
				_data._balances[i].ticket_no = 0;
			}
		}

		/// <summary>
		/// Chooses the slot from data_.curr_ty, not from any index, and replaces the whole slot
		/// with the given balance. Unknown currency types are logged and dropped. No signal is
		/// emitted here; the SetBalance overloads emit it.
		/// </summary>
		public void SetBalance_proc(lcs._s_balance data_)
		{			
			switch (data_.curr_ty)
			{
				case _e_currency.tdollar :
					_data._balances[(int)CurrencyType.tdollar] = data_;
					break;
				case _e_currency.jewel :
					_data._balances[(int)CurrencyType.jewel] = data_;
					break;
				case _e_currency.stage_1_ticket :
					_data._balances[(int)CurrencyType.stage_1_ticket] = data_;
					break;
				case _e_currency.stage_2_ticket :
					_data._balances[(int)CurrencyType.stage_2_ticket] = data_;
					break;
				case _e_currency.stage_final_ticket :
					_data._balances[(int)CurrencyType.stage_final_ticket] = data_;
					break;
				case _e_currency.live_ticket :
					_data._balances[(int)CurrencyType.live_ticket] = data_;
					break;

				default:
					HSDebug.ErrLog("balance", $"no process. type:{data_.curr_ty}");
					break;
			}
		}

		public void SetBalance(lcs._s_balance data_)
		{			
			SetBalance_proc(data_);
			FSSignalService.Emit(FSSignalKeys.UpdateBalance);
		}

		/// <summary>
		/// A null or empty list returns without any signal. Otherwise every entry is applied first
		/// and a single UpdateBalance follows, rather than one signal per entry.
		/// </summary>
		public void SetBalance(ref List<lcs._s_balance> datas_)
		{			
			if (null == datas_ || 0 == datas_.Count) return;

			for (int i = 0; i < datas_.Count; i++)
			{				
				SetBalance_proc(datas_[i]);
			}

			FSSignalService.Emit(FSSignalKeys.UpdateBalance);
		}

		public string GetNickName()
		{
			return _data._nickname;
		}
		/// <summary>
		/// Behaves like SetImageName: there is no equality check, the local signal is emitted, and
		/// on the multi main process the full profile is sent.
		/// </summary>
		public void SetNickName(string nickname_)
		{
			_data._nickname = nickname_;

			EmitMyProfileUpdate();

			if (App.IsMultiMain())
			{
				MultiProcessHelper.SendAll(new P_MyProfile_Update()
				{
					nickname = GetNickName(),
					avatarImageName = GetImageName()
				}, false);
			}
		}
		/// <summary>
		/// Ordinal, case-sensitive comparison against the stored nickname.
		/// </summary>
		public bool IsMineByNickName(string nickName)
		{
			return string.Equals(nickName, _data._nickname);
		}

		public string GetSignUpCountryCode()
		{
			return _data._country_code;
		}
		public void SetSignUpCountryCode(string country_code_)
		{
			_data._country_code = country_code_;
		}

		/// <summary>
		/// Returns true only for the exact upper-case codes US, AU and CA. Null or any other value
		/// gives false.
		/// </summary>
		public bool IsShowState(string country_name_)
		{
			bool result = false;
			if ("US" == country_name_)
				result = true;
			else if ("AU" == country_name_)
				result = true;
			else if ("CA" == country_name_)
				result = true;

			return result;
		}

		public string GetAPICountryCode()
		{
			return _api_country_code;
		}
		public void SetAPICountryCode(string country_code_)
		{
			_api_country_code = country_code_;
		}

		public string GetAPICountryCode_FullName()
		{
			return _api_country_code_fullname;
		}
		public void SetAPICountryCode_FullName(string country_code_nm_)
		{
			_api_country_code_fullname = country_code_nm_;
		}

		public string GetAPICountryStateCode()
		{
			return _api_country_state_code;
		}
		public void SetAPICountryStateCode(string country_state_code_)
		{
			_api_country_state_code = country_state_code_;		
		}

		public string GetAPICountrySubdivision()
		{
			return _api_country_subdivision;
		}
		/// <summary>
		/// Name and code are stored together, so one cannot be updated without the other.
		/// </summary>
		public void SetAPICountrySubdivisionCode(string country_subdivision_, string country_subdivision_code_)
		{
			_api_country_subdivision = country_subdivision_;
			_api_country_subdivision_code = country_subdivision_code_;
		}

		public string GetSelectCountryStateCode()
		{
			return _select_country_state_code;
		}
		public void SetSelectCountryStateCode(string country_state_code_)
		{
			_select_country_state_code = country_state_code_;
		}

		public string GetSelectCountrySubdivision()
		{
			return _select_country_subdivision;
		}
		public void SetSelectCountrySubdivisionCode(string country_subdivision_)
		{
			_select_country_subdivision = country_subdivision_;
		}

		public string GetSelectCountryCode()
		{
			return _select_country_code;
		}
		public void SetSelectCountryCode(string country_code_)
		{
			_select_country_code = country_code_;
		}


		// * Delete player prefs.
		public void DeleteAccountPlayerPrefs()
	    {
			// The user-id key name comes from GlobalFunction.GetPlayerPrefUserId; the other three
			// keys are fixed strings.
			PlayerPrefs.DeleteKey("LoginType");	
			PlayerPrefs.DeleteKey(GlobalFunction.GetPlayerPrefUserId());	
			PlayerPrefs.DeleteKey("Password");
			PlayerPrefs.DeleteKey("PasswordCnt");		
	    }

		/// <summary>
		/// Order matters. The subscription is cleared while the old DataInfo is still in place, so
		/// UpdateMembership fires and the new expiry coroutine ends at once. Only then is DataInfo
		/// replaced and the balances rebuilt, before other managers are cleared, the socket
		/// disconnected, the Start scene loaded and popups closed. With erase_login_info_yn_ false,
		/// the saved credentials stay in PlayerPrefs.
		/// </summary>
		public void ProcessLogOut(bool erase_login_info_yn_ = true)
		{
			if (erase_login_info_yn_)
			{
				DeleteAccountPlayerPrefs();
				SocialLogout();
			}

			set_subscription_info(_e_membership.none);
			
			_data = new AccountManager.DataInfo();
			InitBalanceBuf();

			FSMonoSingleton<DataManager>.Instance.Clear();
			LazySingleton<TableInfoManager>.Instance.ClearData();
			LazySingleton<ClubManager>.Instance.ClearData();
			LazySingleton<TournamentManager>.Instance.CleareData();
			FSMonoSingleton<AlraNoEventManager>.Instance.SetLuckyDrawInit();
			ModuleClub.PrivateGame.Clear();
			LazySingleton<SocketManager>.Instance.Disconnect();
			LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);
			FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups();
			FSMonoSingleton<PopupManager>.Instance.OpeningPopupClear();
		}

		public void SocialLogout()
		{
		}

		/// <summary>
		/// 구독 정보를 설정한다. 단, 구독 유효기간이 지난 경우에는 설정 자체가 안 된다. 단, membership_는 none을 설정할 수 있다(expire_dt에 따름)
		/// 따라서 구독 비활성화 처리 시에는 set_subscription_info(_e_membership.none) 로 호출하면 된다.
		/// </summary>
		public void set_subscription_info(_e_membership membership_ty_, _e_user_membership membership_ = _e_user_membership.none, long expire_dt_ = 0L, string product_id_ = "", 
			string purchase_token_ = "", long pause_resume_dt_ = 0L, bool is_auto_renew_cancel_ = false)
		{
			// Stops any earlier expiry wait first, so replacing or clearing a subscription never
			// leaves an old timer running.
			if (_subscription_expire_callback != null)
			{
				StopCoroutine(_subscription_expire_callback);
				_subscription_expire_callback = null;
			}

			if (membership_ty_ == _e_membership.none || GlobalTimeManager.CheckExpireBySv(expire_dt_))
			{
				_data._subscription_info = null;	
			}
			else
			{
				if (_data._subscription_info == null)
				{
					_data._subscription_info = new AccountManager.subscription_info();
				}

				_data._subscription_info.set(membership_ty_, membership_, expire_dt_, product_id_, purchase_token_, pause_resume_dt_, 
					is_auto_renew_cancel_);
			}

			// StartCoroutine runs subscription_expire up to its first yield straight away, so
			// after a clear it exits at once, having seen a null record.
			EmitSubscriptionUpdate();
			_subscription_expire_callback = StartCoroutine(subscription_expire());
		}

		/// <summary>
		/// The wait length comes from MembershipManager's expire date rather than from _data. If
		/// MembershipManager reports the membership already expired, waiting_secs stays 0 and the
		/// follow-up runs after a zero-second wait.
		/// </summary>
		IEnumerator subscription_expire()
		{
			float waiting_secs = 0f;

			if (_data._subscription_info == null)
				yield break;

			if (MembershipManager.CheckExpire() == false)
			{
				// Adds one second so the wait ends just past expiry. For example, a local expiry
				// 90 s from now gives a wait of 91 s.
				waiting_secs = (float)(GlobalTimeManager.ToLocalTime(MembershipManager.GetExpireDate()) - System.DateTime.Now).TotalSeconds + 1;
			}

			yield return new WaitForSeconds(waiting_secs);
			
			{
				// Clears and reinitialises IapManager, then asks the server to check membership
				// expiry.
				LazySingleton<inapp.IapManager>.Instance.Clear();
				LazySingleton<inapp.IapManager>.Instance.Init();
				LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Membership_Expire_Check_REQ();
			}
		}

		public subscription_info get_subscription_info()
		{
			// Only guards against a null _data; a null subscription record is returned as is.
			if (_data == null)
			{
				return null;
			}
			return _data._subscription_info;
		}

		/// <summary>
		/// Returns none once the stored record has expired, even while the record is still stored,
		/// because set_subscription_info only rejects records that are already expired when given.
		/// </summary>
		public _e_user_membership get_membership()
		{
			if (_data == null) return _e_user_membership.none;
			if (_data._subscription_info == null) return _e_user_membership.none;
			return ((_data._subscription_info.is_expired() == false)? _data._subscription_info.membership : _e_user_membership.none);
		}
		public _e_membership GetMembershipType()
		{
			if (_data == null) return _e_membership.none;
			if (_data._subscription_info == null) return _e_membership.none;
			return ((_data._subscription_info.is_expired() == false) ? _data._subscription_info.membership_ty : _e_membership.none);
		}
		
		/// <summary>
		/// Always emits UpdateMembership locally. On the multi main process it sends a
		/// P_My_Subscription_Update; with no record, that message carries membership_ty none and
		/// leaves every other field at its default.
		/// </summary>
		public void EmitSubscriptionUpdate()
		{
			FSSignalService.Emit(FSSignalKeys.UpdateMembership);
				
			if (App.IsMultiMain())
			{
				P_My_Subscription_Update data_ = new P_My_Subscription_Update();
				data_.membership_ty = (_data._subscription_info == null) ? _e_membership.none : _data._subscription_info.membership_ty;
				if (_data._subscription_info != null)
				{
					data_.membership				= _data._subscription_info.membership;
					data_.expire_dt					= _data._subscription_info.expire_dt;
					data_.product_id				= _data._subscription_info.product_id;
					data_.purchase_token			= _data._subscription_info.purchase_token;
					data_.aos_pause_resume_dt		= _data._subscription_info.aos_pause_resume_dt;
					data_.is_auto_renew_cancel		= _data._subscription_info.is_auto_renew_cancel;
				}
				MultiProcessHelper.SendAll(data_, false);
			}			
		}

		public void EmitMyProfileUpdate()
		{
			FSSignalService.Emit(FSSignalKeys.UpdateMyProfile);
		}
	}
}
