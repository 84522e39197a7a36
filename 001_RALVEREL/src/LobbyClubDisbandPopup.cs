/*
 * Asks for a six-digit keypad entry and sends it with the club number as a disband request. The
 * popup closes only when the server's disband response arrives.
 */
using UnityEngine;

namespace RALVEREL
{
	/// <summary>
	/// 클럽 해체
	/// </summary>
	public class LobbyClubDisbandPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private UISimpleKeyPad_Number _keypad;
		private int _clubNo;

		public LobbyClubDisbandPopup() : base(PopupController.PopupType.ClubDisband)
		{
		}
		
		protected override void Start()
		{
			base.Start();
			_keypad.max_digit = 6;
			_keypad.min_digit = 6;
			_keypad.onComplete.AddListener(OnClickConfirm);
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
				case lcs_club.P_Club_Disband_RES _:
				{
					// Any other packet is left to the base class, and no failure response is
					// handled here, so the popup stays open until a disband response comes.
					ClosePopup(false);
					break;
				}
			}
		}

		private void OnClickConfirm(string clubId, long _)
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Disband_REQ(_clubNo, clubId);
		}
	}
}
