/*
 * Shows a membership-complete screen that closes with a slide-out animation. Once closed, it
 * queues follow-up popups: a refer-a-friend reward when the data manager flags one, and an
 * identity-verification prompt when the opening parameters ask for it.
 */
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
	public class GetMemberShipCompletePopup : BasePopupMonoBehaviour
	{
		private bool _kyc_proof_of_identity_popup;

		public GetMemberShipCompletePopup() : base(PopupController.PopupType.GetMemberShipCompletePopup)
		{
		}

		public override long onGetGCKey()
		{
			return 0L;
		}

		public override bool ShowPopup()
		{
			RectTransform component = base.transform.GetComponent<RectTransform>();
			if (component != null)
			{
				UIUtil.SetOffsets(component, 0f, 0f, 0f, 0f);
			}
			// Read at show time and checked in ClosePopup to decide whether to queue the
			// identity-verification popup.
			this._kyc_proof_of_identity_popup = this._vParam.GetBool("kyc_proof_of_identity_popup");
			return true;
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			// The base close runs first and follow-ups are queued after it, with the referral
			// reward ahead of the identity prompt.
			base.ClosePopup(auto_close_);
			if (FSMonoSingleton<DataManager>.Instance.refer_gift_info.show_referee_yn)
			{
				FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriendReward(FSMonoSingleton<DataManager>.Instance.refer_gift_info.referee_reward_cnt);
			}
			if (this._kyc_proof_of_identity_popup)
			{
				FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddKYCVerifyYourIdentity();
			}
		}

		/// <summary>
		/// Waits for the full-screen move-out animation when that component is present, and
		/// otherwise closes at once.
		/// </summary>
		private IEnumerator ClosePopupRoutine()
		{
			FullScreenPanelOpenAnimator component = base.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
			if (component != null)
			{
				yield return base.StartCoroutine(component.MoveOutFullScreen());
			}
			this.ClosePopup(false);
			yield break;
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1L);
			base.StartCoroutine(this.ClosePopupRoutine());
		}

		/// <summary>
		/// Plays the click and then closes through the same animated route as the close button.
		/// </summary>
		public void OnClickGetMembership()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1L);
			this.OnClickClose();
		}
	}
}
