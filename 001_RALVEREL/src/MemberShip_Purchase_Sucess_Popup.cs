/*
 * Shows the membership-purchase success popup, then queues follow-up popups when it closes.
 * ShowPopup copies the KYC flag from the popup parameters. ClosePopup clears the stored membership
 * trial info and shows a loyalty bonus if a ticket count was passed. It then opens either the
 * identity-verification popup or, if one is pending, the refer-a-friend reward.
 */
using UnityEngine;

namespace RALVEREL
{
	public class MemberShip_Purchase_Sucess_Popup : BasePopupMonoBehaviour
	{
		#region Unity Editor
		[SerializeField] private bool _kyc_proof_of_identity_popup;
		#endregion

		public MemberShip_Purchase_Sucess_Popup() : base(PopupController.PopupType.Braintree_Membership_Shop)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			RectTransform root_rect = transform.GetComponent<RectTransform>();
			if (!ReferenceEquals(root_rect, null))
			{
				RALVEREL.UIUtil.SetOffsets(root_rect, 0, 0, 0, 0);
			}

			// Overwrites any value set in the inspector; only the parameter matters from this
			// point on.
			_kyc_proof_of_identity_popup = _vParam.GetBool("kyc_proof_of_identity_popup");
			return base.ShowPopup();
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);

			FSMonoSingleton<DataManager>.Instance._membership_trial_info = null;

			// The loyalty bonus is shown only when the caller supplied "ticket_cnt".
			if (_vParam.IsExistKey("ticket_cnt"))
			{
				FSMonoSingleton<PopupManager>.Instance.ShowMembershipLoyaltyBonus(_vParam.GetInt("ticket_cnt"));
			}

			// Identity verification takes precedence; the referee reward is offered only when no
			// KYC popup is requested.
			if (_kyc_proof_of_identity_popup)
			{
				FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddKYCVerifyYourIdentity();
			}
			else
			{
				if (FSMonoSingleton<DataManager>.Instance.refer_gift_info.show_referee_yn)
				{
					FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriendReward(FSMonoSingleton<DataManager>.Instance.refer_gift_info.referee_reward_cnt);
				}
			}
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup(false);
		}

		public void OnClickAccessTournament()
		{
			GameUIManager gameUiManager = FSMonoSingleton<GameUIManager>.Instance;
			// Switches the main lobby to page 2 before closing, so the tournament page is already
			// showing when the popup is gone.
			gameUiManager.GetPageUI().GetMainLobby().SetPage(2, false);

			OnClickClose();
		}
	}
}
