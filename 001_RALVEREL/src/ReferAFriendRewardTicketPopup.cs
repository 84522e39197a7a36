/*
 * Shows the ticket count of a referral reward and claims that reward on confirm. ShowPopup reads
 * the referrer flag, friend count and ticket count from the popup parameters. Confirm sends the
 * referrer reward request with the friend count, or the referee reward request otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class ReferAFriendRewardTicketPopup : CenterPopupMonoBehaviour
	{
		[SerializeField]
		private Text _rewardCountText;

		private bool _isReferer;
		/// <summary>
		/// Stays at -1 until ShowPopup reads "friend_cnt".
		/// </summary>
		private int _friendCount = -1;

        public override long onGetGCKey()
        {
            return 0;
        }
        public ReferAFriendRewardTicketPopup() : base(PopupController.PopupType.ReferAFriendRewardTicket)
		{
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();
			_isReferer = _vParam.GetBool("referer_yn");
			_friendCount = _vParam.GetInt("friend_cnt");
			var count = _vParam.GetInt("ticket_cnt");
			// The ticket count is formatted into the localized label_fs_ticket text.
			_rewardCountText.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_fs_ticket"), count);

			return true;
		}

		protected override void OnClickConfirm()
		{
			base.OnClickConfirm();

			if (_isReferer)
				LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Referrer_Reward_REQ(_friendCount);
			else
				LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Referee_Reward_REQ();
		}
	}
}
