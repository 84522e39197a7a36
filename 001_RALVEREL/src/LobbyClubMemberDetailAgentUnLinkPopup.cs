/*
 * Shows a confirmation popup with two profiles: the "from" entry fills the agent widgets and the
 * "to" entry fills the player widgets. ShowPopup fills both sides from _vParam, and OnClickUnlink
 * sends one link request for the "to" user under a tap throttle. The matching link response shows
 * a localized toast and closes the popup.
 */
using hs_network;
using static RALVEREL.lcs_club;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
	public class LobbyClubMemberDetailAgentUnLinkPopup : BottomPopupMonoBehaviour
	{
		/// <summary>
		/// Wraps a role name in angle brackets with spaces, so a role name N is shown as "&lt; N
		/// &gt;".
		/// </summary>
		private const string RoleFormat = "< {0} >";

		[SerializeField] private Button _unLinkButton;
		[SerializeField] private UIAvatar _avatarAgentUi;
		[SerializeField] private Text _agentNicknameText;
		[SerializeField] private Text _agentIDText;
		[SerializeField] private Text _agentRoleText;

		[SerializeField] private UIAvatar _avatarPlayerUi;
		[SerializeField] private Text _playerNicknameText;
		[SerializeField] private Text _playerIDText;
		[SerializeField] private Text _playerRoleText;

		private int _clubNo;
		private long _playerNo;

		/// <summary>
		/// Throttles the unlink button: a tap while the timer is not ready is dropped, and each tap
		/// that sends restarts the timer.
		/// </summary>
		private DateTimer _dateTimer = new DateTimer(0.5f, true, true);

		public LobbyClubMemberDetailAgentUnLinkPopup() : base(PopupController.PopupType.ClubMemberDetailAgentUnLink)
		{
			// Set ready here so the first tap goes through.
			_dateTimer.SetReady();
		}

		protected override void Start()
		{
			base.Start();
			_unLinkButton.onClick.AddListener(OnClickUnlink);
		}

		public override bool ShowPopup()
		{
			var rect = transform.GetComponent<RectTransform>();
			if ((object)rect != null)
				UIUtil.SetOffsets(rect, 0f, 0f, 0f, 0f);

			_clubNo = _vParam.GetInt("club_no");
			var from = (PopupData.UnlinkPlayer)_vParam.GetObject("from");
			var to = (PopupData.UnlinkPlayer)_vParam.GetObject("to");

			// Only the "to" user's number is kept, because it is the target of the request.
			_playerNo = to.UserNo;

			// The image falls back from AvatarImg to AvatarImgPrev, then to the default name; the
			// same fallback is repeated for the "to" side.
			var img = "avata_02";
			if (!string.IsNullOrEmpty(from.AvatarImg)) img = from.AvatarImg;
			else if (!string.IsNullOrEmpty(from.AvatarImgPrev)) img = from.AvatarImgPrev;

			if (_avatarAgentUi.IsAssigned())
			{
				_avatarAgentUi.SetAvatar(from.Nickname, img, from.MemberShip);
				_avatarAgentUi.SetFlag(from.FlagImg);
				_avatarAgentUi.SetGrade(from.Role);
			}

			if (_agentNicknameText)
			{
				_agentNicknameText.text = from.Nickname;
			}

			if (_agentIDText)
			{
				_agentIDText.text = GlobalFunction.GetClubIDString(from.Id);
			}

			_agentRoleText.text = string.Format(RoleFormat, ModuleClub.GetString_RoleName(from.Role));
			_agentRoleText.color = GlobalFunction.GetColor(ModuleClub.GetColorRole(from.Role));

			// Reset to the default before the "to" side, so the "from" image does not carry over.
			img = "avata_02";
			if (!string.IsNullOrEmpty(to.AvatarImg)) img = to.AvatarImg;
			else if (!string.IsNullOrEmpty(to.AvatarImgPrev)) img = to.AvatarImgPrev;

			if (_avatarPlayerUi.IsAssigned())
			{
				_avatarPlayerUi.SetAvatar(to.Nickname, img, to.MemberShip);
				_avatarPlayerUi.SetFlag(to.FlagImg);
				_avatarPlayerUi.SetGrade(to.Role);
			}

			if (_playerNicknameText)
			{
				_playerNicknameText.text = to.Nickname;
			}

			if (_playerIDText)
			{
				_playerIDText.text = GlobalFunction.GetClubIDString(to.Id);
			}

			_playerRoleText.text = string.Format(RoleFormat, ModuleClub.GetString_RoleName(to.Role));
			_playerRoleText.color = GlobalFunction.GetColor(ModuleClub.GetColorRole(to.Role));

			return true;
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			base.ResDataInfo(pk);

			if (pk is P_Club_Member_Agent_Upline_Link_RES)
			{
				ResLink((P_Club_Member_Agent_Upline_Link_RES)pk);

				// Closes after the toast regardless of the response's content, since ResLink does
				// not read it.
				OnClickClose();
			}
		}

		private void ResLink(P_Club_Member_Agent_Upline_Link_RES res)
		{
			FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_unlink_complete"), false);
		}

		private void OnClickUnlink()
		{
			if (!_dateTimer.IsReady())
				return;
			_dateTimer.SetNow();

			// Sends the link request with false as its flag and the player's number; the last
			// argument is passed as 0L.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Agent_Upline_Link_REQ(_clubNo, false, _playerNo, 0L);
		}
	}
}
