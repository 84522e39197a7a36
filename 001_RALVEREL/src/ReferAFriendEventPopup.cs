/*
 * A full-screen popup that hosts the referral event panel. ShowPopup passes the club number to the
 * panel's Init and Enter and updates the lobby's referral mark. Responses go to the panel after
 * the base handler, and closing sends a notification request with 0 and false.
 */
using hs_network;

namespace RALVEREL
{
	public class ReferAFriendEventPopup : FullPopupMonoBehaviour
	{
		#region Inspector Fields

		[UnityEngine.SerializeField]
		private ReferAFriendEventPanel _panel;

		#endregion

		protected ReferAFriendEventPopup() : base(PopupController.PopupType.ReferAFriendEvent)
		{
		}

		public override bool ShowPopup()
		{
			var clubNo = _vParam.GetInt("club_no");
			_panel.Init(clubNo);
			_panel.Enter();

			FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().SetReferAFriendMark();
			return true;
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			base.ResDataInfo(pk);
			_panel.ResDataInfo(pk);
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);

			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Notification_REQ(0, false);
		}
	}
}
