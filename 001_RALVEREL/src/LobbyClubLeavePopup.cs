/*
 * Asks for a six-digit keypad entry and sends it with the club number as a leave-club request. The
 * popup closes only when the server's leave response arrives.
 */
using UnityEngine;

namespace RALVEREL
{
	/// <summary>
	/// 클럽 탈퇴
	/// </summary>
	public class LobbyClubLeavePopup : FullPopupMonoBehaviour
	{
		[SerializeField] private UISimpleKeyPad_Number _keypad;
		private int _clubNo;

		public LobbyClubLeavePopup() : base(PopupController.PopupType.LeaveClub)
		{
		}
		
		protected override void Start()
		{
			base.Start();
			_keypad.max_digit = 6;
			_keypad.min_digit = 6;
			_keypad.onComplete.AddListener(OnClickLeaveClub);
			_keypad.Clear();
		}

		public override bool ShowPopup()
		{
			var rectTransform = transform.GetComponent<RectTransform>();
			if (null != rectTransform)
			{
				UIUtil.SetOffsets(rectTransform, 0f, 0f, 0f, 0f);
			}

			_clubNo = _vParam.GetInt("club_no");

			return true;
		}
		
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);
			switch (pk)
			{
				case lcs_club.P_Club_Leave_Club_RES _:
				{
					// Other packets only reach the base handler, so without a leave response the
					// popup stays open.
					ClosePopup(false);
					break;
				}
			}
		}

		private void OnClickLeaveClub(string text_, long _)
		{
			// The keypad's second callback value is ignored; only the entered text is sent.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Leave_Club_REQ(_clubNo, text_);
		}
	}
}
