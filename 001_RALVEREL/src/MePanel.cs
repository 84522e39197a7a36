/*
 * Shows the lobby "Me" panel: avatar, nickname, club ID, membership badge, inbox and
 * refer-a-friend alerts, and balances of T-dollars, live tickets and three stage-ticket types.
 * OnEnable connects the signal handlers and redraws everything from AccountManager and
 * DataManager. OnDisable disconnects them, so the panel only reacts to profile, membership, alert
 * and balance signals while it is enabled. When the lobby activates the panel, SetActivePanel asks
 * the server for all balances and logs an analytics event. The remaining methods are button
 * handlers that open the matching popups through PopupManager or send a request.
 */
using Cysharp.Threading.Tasks;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class MePanel : MonoBehaviour, ILobbyPanel
	{
		#region Unity Editor
		[SerializeField] private UIAvatar _avatarUi = null;
		[SerializeField] private Text _user_nickname_text = null;
		[SerializeField] private Text _user_id_text = null;
		[SerializeField] private GameObject[] _membership_objs = null;
		[SerializeField] private GameObject _inbox_alert = null;
		[SerializeField] private GameObject _refer_a_friend_btn_obj = null;
		[SerializeField] private GameObject _refer_a_friend_alert_obj = null;

		[SerializeField] private GGTextWithIcn _currency_dollar_text = null;
		[SerializeField] private GGTextWithIcn _currency_livetickets_text = null;
		[SerializeField] private GGTextWithIcn _currency_stage_1_tickets_text = null;
		[SerializeField] private GGTextWithIcn _currency_stage_2_tickets_text = null;
		[SerializeField] private GGTextWithIcn _currency_stage_final_tickets_text = null;
		[SerializeField] private GameObject _coupon_obj = null;
		#endregion

		private void Start()
		{
			// When App.IsCheckLive() is true, both the refer-a-friend button (if assigned) and the
			// coupon entry are hidden; otherwise they are shown.
			if (null != _refer_a_friend_btn_obj)
			{
				_refer_a_friend_btn_obj.SetActive(App.IsCheckLive() == false);
			}
			_coupon_obj.SetActive(App.IsCheckLive() == false);
		}

		public void InitPanel(int pane_idx_)
		{
		}

		private void OnEnable()
		{
			// Connects before drawing, so a signal that arrives after the first draw is not missed
			// while the panel is visible.
			Set_Signal_Manager(true);

			ShowProfile();

			DispMyCurrency();
			UpdateReferAFriendAlert();
		}

		private void OnDisable()
		{
			// Disconnects with the same handlers OnEnable connected, so a disabled panel receives
			// no updates.
			Set_Signal_Manager(false);
		}

		/// <summary>
		/// The flag chooses between connecting (true) and disconnecting (false) all five handlers;
		/// keep the enable and disable lists identical when adding a signal.
		/// </summary>
		void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.UpdateMyProfile, OnSignalUpdateMyProfile);
			FSSignalService.Connect(init_, FSSignalKeys.UpdateMembership, OnSignalUpdateMembership);
			FSSignalService.Connect(init_, FSSignalKeys.UpdateAlert, Slot_OnSignal_InBox);
			FSSignalService.Connect(init_, FSSignalKeys.UpdateReferAFriendAlert, UpdateReferAFriendAlert);
			FSSignalService.Connect(init_, FSSignalKeys.UpdateBalance, OnSignalUpdateBalance);
		}

		public void Slot_OnSignal_InBox(HSVariant vParam)
		{
			_inbox_alert?.gameObject.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnInbox());
		}

		public void OnSignalUpdateBalance(HSVariant vParam)
		{
			DispMyCurrency();
		}

		public void OnSignalUpdateMyProfile(HSVariant vParam)
		{
			UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
			if (Util.UnityObjectExtensions.IsAssigned(_avatarUi))
			{
				_avatarUi.SetAvatar(
					FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(),
					FSMonoSingleton<AccountManager>.Instance.get_membership()
				);
				_avatarUi.SetFlag(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
			}
		}

		/// <summary>
		/// Redraws the badges first, then the avatar, which also shows the membership level.
		/// </summary>
		public void OnSignalUpdateMembership(HSVariant vParam)
		{
			DispMembershipInfo();
			OnSignalUpdateMyProfile(vParam);
		}

		/// <summary>
		/// The parameter defaults to null so this can be called directly as well as used as a
		/// signal slot.
		/// </summary>
		public void UpdateReferAFriendAlert(HSVariant vParam = null)
		{
			_refer_a_friend_alert_obj?.SetActive(FSMonoSingleton<DataManager>.Instance.refer_gift_info.is_enable_refer_friend_referrer_reward);
		}

		/// <summary>
		/// The T-dollar line gets a wider limit (452, with 82 spare) than the ticket lines (350).
		/// GetTicketCnt indices 0, 1 and 2 are stage 1, stage 2 and the final stage.
		/// </summary>
		public void DispMyCurrency()
		{
			_currency_dollar_text.SetText(GlobalFunction.DisplayTDollorNumerical(FSMonoSingleton<AccountManager>.Instance.GetTDollar()), maxWidth_: 452, spareWidth_: 82);
			_currency_livetickets_text.SetText(GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetLiveTicketCnt()), maxWidth_: 350);
			_currency_stage_1_tickets_text.SetText(GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetTicketCnt(0)), maxWidth_: 350);
			_currency_stage_2_tickets_text.SetText(GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetTicketCnt(1)), maxWidth_: 350);
			_currency_stage_final_tickets_text.SetText(GlobalFunction.DisplayNumerical(FSMonoSingleton<AccountManager>.Instance.GetTicketCnt(2)), maxWidth_: 350);
		}

		public void ShowProfile()
		{
			//플레이어 이미지 Flag 출력
			if (Util.UnityObjectExtensions.IsAssigned(_avatarUi))
			{
				_avatarUi.SetAvatar(
					FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(),
					FSMonoSingleton<AccountManager>.Instance.get_membership()
				);
				_avatarUi.SetFlag(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
			}

			// Unity object truthiness is used here, so a destroyed Text is skipped as well as a
			// null one.
			if (_user_nickname_text)
			{
				GlobalFunction.SetNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName(), _user_nickname_text);
			}

			if (_user_id_text)
			{
				_user_id_text.text = GlobalFunction.GetClubIDString(FSMonoSingleton<AccountManager>.Instance.GetUserID());
			}

			UpdatePasswordButton();
			DispMembershipInfo();
			UpdateNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName());
			_inbox_alert?.gameObject.SetActive(FSMonoSingleton<DataManager>.Instance.Alert_IsOnInbox());
		}

		public void UpdatePasswordButton()
		{
		}

		public void UpdateNickName(string nick_name_)
		{
			if (null != _user_nickname_text)
			{
				GlobalFunction.SetNickName(nick_name_, _user_nickname_text);
			}
		}

		/// <summary>
		/// Needs three badge objects in the order platinum, standard, none; any other grade leaves
		/// all three hidden.
		/// </summary>
		private void DispMembershipInfo()
		{
			_e_user_membership grade = MembershipManager.GetGrade();
			_membership_objs[0].SetActive(grade == _e_user_membership.platinum);
			_membership_objs[1].SetActive(grade == _e_user_membership.standard);
			_membership_objs[2].SetActive(grade == _e_user_membership.none);
		}

		public void SetActivePanel(bool active_yn_)
		{
			if (active_yn_)
			{
				// Requests every currency balance each time the panel is activated.
				LazySingleton<SocketManager>.Instance.Sender.lcs_P_Get_Balance_REQ(_e_currency_bit.eALL);
				LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsPanel(GetType()));
			}
		}

		public void OnClickEditProfile()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowUserEditUserInfo(false);
		}

		public void OnClickHandHistory()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMyTournamentPopup();
		}

		public void OnClickGameSetting()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowTableSettingPopup();
		}

		public void OnClickChangePassword()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowChangePassword();
		}

		public void OnClickShowInbox()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowInboxPopup();
		}

		public void OnClickLanguage()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowLanguage();
		}

		public void OnClickHelp()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowHelp();
		}

		public void OnClickLogOut()
		{
			// Logging out is refused with a "table in progress" toast while any valid game process
			// is counted.
			if (0 < MultiProcessHelper.GetValidProcessCount())
			{
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_progress_table"), false);
				return;
			}
			
			FSMonoSingleton<PopupManager>.Instance.ShowLogoutPopup();
		}

		public void OnClickMembership()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
		}

		public void OnClickShareTest()
		{
		}

		public void OnClickQRCodePop()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowQRCodePopup();
		}

		public void OnClickShowReferAFriendEvent()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Get_REQ();
		}

		public void OnClickTDollarHistoryPopup()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowTDollarHistory();
		}

		/// <summary>
		/// Converts the slot index (0–2) to that slot's ticket number and passes both to the
		/// history popup.
		/// </summary>
		public void OnClickTicketHistoryPopup(int ticket_idx_)
		{
			FSMonoSingleton<PopupManager>.Instance.ShowTicketHistory(
				FSMonoSingleton<AccountManager>.Instance.GetTicketNo(ticket_idx_), ticket_idx_);
		}

		public void OnClickLiveTicketHistoryPopup()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowLiveTicketHistory();
		}
		public void OnClickCoupon()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowCouponInput();
		}
	}
}
