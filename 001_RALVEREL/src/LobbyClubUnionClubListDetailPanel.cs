/*
 * Shows the detail view of one member club of a union, as seen by the club in `_clubNo`, which is
 * the panel's own club. `Init` must run before `Refresh`. `Init` stores the two club numbers and
 * restores both toggles from PlayerPrefs. `Refresh` then asks the server for details.
 * `ResDataInfo` routes the replies so that the texts, icon and toggles get filled. Changing a
 * toggle opens a yes/no box. Yes sends a request, and the reply sets the toggle again. No puts the
 * toggle back to where it was. Both toggle states are mirrored in PlayerPrefs, under keys built
 * from the player prefix and both club numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
	public class LobbyClubUnionClubListDetailPanel : BasePanel
	{
		[SerializeField] private UIClub _clubImg = null;
		[SerializeField] private Button _removalButton = null;
		[SerializeField] private Text _clubNameText = null;
		[SerializeField] private Text _clubIDText = null;
		[SerializeField] private Text _clubJoinDateText = null;
		[SerializeField] private Text _clubMasterNameText = null;
		[SerializeField] private Text _clubTotalPlayerCountText = null;
		[SerializeField] private Text _clubPlayedHandsText = null;
		[SerializeField] private Text _clubFeeText = null;
		[SerializeField] private Text _clubInsuranceText = null;
		[SerializeField] private Text _clubProfitLossText = null;
		[Header("Management")]
		[SerializeField] private GameObject _newObj = null;
		[SerializeField] private Button _restrictButton = null;
		[SerializeField] private Image _restrictIcon = null;
		[SerializeField] private ToggleEffect2 _authCreateToggle = null;
		[SerializeField] private ToggleEffect2 _suspendClubToggle = null;
		[SerializeField] private GameObject _masterObj = null;

		/// <summary>
		/// Number of the union member club this panel shows; it is set only by `Init`.
		/// </summary>
		private int _targetClub = 0;

		void Start()
		{
			_removalButton.onClick.AddListener(OnClickClubRemoval);
			_restrictButton.onClick.AddListener(OnClickRestrict);
		}

		public void Init(int clubNo, int targetClub)
		{
			_clubNo = clubNo;
			_targetClub = targetClub;
			// The management block is shown only when the viewed club is not the viewer's own
			// club.
			_masterObj.SetActive(_clubNo != _targetClub);
			// The removal button is hidden when the target club created the union.
			bool isTargetMaster = LazySingleton<ClubManager>.Instance.IsUnionCreator(_targetClub);
			_removalButton.gameObject.SetActive(!isTargetMaster);
			// The key has the form prefix + clubNo + "_" + targetClub + suffix, so each pair of
			// clubs keeps its own toggle state. A missing key reads as 0, which means not
			// selected.
			int authCreateToggle = PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + _clubNo.ToString() + "_" + _targetClub.ToString() + "_union_auth_create_game_toggle", 0);
			int suspendClubToggle = PlayerPrefs.GetInt(GlobalFunction.GetPlayerPrevHead() + _clubNo.ToString() + "_" + _targetClub.ToString() + "_union_suspend_club_toggle", 0);
			_authCreateToggle.SetSelect(authCreateToggle > 0);
			_suspendClubToggle.SetSelect(suspendClubToggle > 0);
		}

		/// <summary>
		/// Uses whatever numbers `Init` stored last, so `Init` must run first. The answer arrives
		/// later through `ResDataInfo`.
		/// </summary>
		public void Refresh()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_Detail_REQ(_clubNo, _targetClub);
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			switch (pk)
			{
				case lcs_club.P_Club_Union_Club_Detail_RES res:
					ResDetail(res);
					break;
				case lcs_club.P_Club_Union_Auth_CreateTable_RES res:
					ResAuth(res);
					break;
				case lcs_club.P_Club_Union_Club_Suspend_RES res:
					ResSuspend(res);
					break;
				// A change to the game restriction re-fetches the whole detail, so the restrict
				// icon is redrawn from server data.
				case lcs_club.P_Club_Union_Club_RestrictGame_Set_RES _:
					Refresh();
					break;
			}
		}

		private void ResDetail(lcs_club.P_Club_Union_Club_Detail_RES res)
		{
			// Every text is set only if its reference is assigned, so a layout may leave any of
			// them out.
			_newObj.SetActive(false);

			if (_clubImg.IsAssigned())
			{
				_clubImg.SetClubImg(res.data.data.club_no, res.data.data.club_img);
				_clubImg.SetMembershipGrade(res.data.data.membership_level);
			}

			if (_clubNameText)
			{
				_clubNameText.text = res.data.data.club_name;
			}

			if (_clubIDText)
			{
				_clubIDText.text = GlobalFunction.GetClubIDString(res.data.data.club_id);
			}

			if (_clubJoinDateText)
			{
				// The server join date is converted to local time before it is formatted.
				_clubJoinDateText.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(res.data.join_date));
			}

			if (_clubMasterNameText)
			{
				_clubMasterNameText.text = string.Format("{0} <color=#8b909a><Size=26>{1}</size></color>", res.data.data.master_nickname, GlobalFunction.GetClubIDString(res.data.data.master_user_id));
			}

			if (_clubTotalPlayerCountText)
			{
				_clubTotalPlayerCountText.text = GlobalFunction.DisplayNumerical(res.data.data.member_cnt);
			}

			if (_clubPlayedHandsText)
			{
				_clubPlayedHandsText.text = GlobalFunction.DisplayNumerical(res.data.hands_cnt);
			}

			if (_clubFeeText)
			{
				// Fee, insurance and profit/loss are formatted with the viewer's `_clubNo`, not
				// the target club.
				_clubFeeText.text = GlobalFunction.DisplayCash(_clubNo, res.data.fee);
			}

			if (_clubInsuranceText)
			{
				_clubInsuranceText.text = GlobalFunction.DisplayCash(_clubNo, res.data.insurance);
			}

			if (_clubProfitLossText)
			{
				_clubProfitLossText.text = GlobalFunction.DisplayWinLoseGame(false, _clubNo, res.data.winloss);
			}

			_restrictIcon.gameObject.SetActive(res.data.data.is_restrict_game);

			// These calls overwrite the PlayerPrefs copies with the server's values, so the stored
			// state follows the latest reply.
			DispAuthCreateGameToggle(res.data.can_create_union_game);

			DispSuspendClubToggle(res.data.data.suspend_yn);

			// The change callbacks are hooked only after both toggles have been set from the
			// reply.
			_authCreateToggle.SetSelectChangeCallback(OnClickAuthCreateGame);
			_suspendClubToggle.SetSelectChangeCallback(OnClickSuspendClub);
		}

		private void ResAuth(lcs_club.P_Club_Union_Auth_CreateTable_RES res)
		{
			// The toggle is shown as selected whenever the reply value is anything other than 1.
			DispAuthCreateGameToggle(!(1 == res.can_create_union_game));
		}

		private void ResSuspend(lcs_club.P_Club_Union_Club_Suspend_RES res)
		{
			DispSuspendClubToggle(!res.suspend_yn);
		}

		/// <summary>
		/// Writes the state to PlayerPrefs before showing it, so a later `Init` for the same club
		/// pair starts from this value.
		/// </summary>
		private void DispAuthCreateGameToggle(bool check_)
		{
			int toggle = check_ ? 1 : 0;
			PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + _clubNo.ToString() + "_" + _targetClub.ToString() + "_union_auth_create_game_toggle", toggle);
			_authCreateToggle.SetSelect(toggle > 0);
		}

		private void DispSuspendClubToggle(bool check_)
		{
			int toggle = check_ ? 1 : 0;
			PlayerPrefs.SetInt(GlobalFunction.GetPlayerPrevHead() + _clubNo.ToString() + "_" + _targetClub.ToString() + "_union_suspend_club_toggle", toggle);
			_suspendClubToggle.SetSelect(toggle > 0);
		}

		/// <summary>
		/// `isOn` is the toggle's new state. The request is sent only on Yes. Any other button sets
		/// the toggle back to `!isOn` and stores that state again.
		/// </summary>
		private void OnClickAuthCreateGame(bool isOn)
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_union_authority_game"),
				isOn ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_authority_game_on").ParceNewLine() : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_authority_game_off").ParceNewLine(),

				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
				(returnCode, data) =>
				{
					if (returnCode == E_BUTTON_TYPE.Yes)
					{
						LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Auth_CreateTable_REQ(_clubNo, _targetClub, isOn);
					}
					else
					{
						DispAuthCreateGameToggle(!isOn);
					}
				});

		}

		/// <summary>
		/// Works the same way as `OnClickAuthCreateGame`, but for suspending the target club.
		/// </summary>
		private void OnClickSuspendClub(bool isOn)
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_union_member_suspend"),
				isOn ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_on").ParceNewLine() : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_off").ParceNewLine(),

				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"),
				LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
				(returnCode, data) =>
				{
					if (returnCode == E_BUTTON_TYPE.Yes)
					{
						LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_Suspend_REQ(_clubNo, _targetClub, isOn);
					}
					else
					{
						DispSuspendClubToggle(!isOn);
					}
				});
		}

		private void OnClickClubRemoval()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowUnionRemovalClub(_clubNo, _targetClub);
		}

		private void OnClickRestrict()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubRestrictAccessPopup(_clubNo, 0, _targetClub, true);
		}
	}
}
