/*
 * Full-screen notice popup with three ways out: a close button, a don't-show-again choice that
 * saves a player preference through GlobalFunction before closing, and a button that opens the
 * membership shop popup and then closes this one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class BraintreeNoticePopup : BasePopupMonoBehaviour
	{

		public BraintreeNoticePopup() : base(PopupController.PopupType.BraintreeNoticePopup)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();

			RectTransform rT = transform.GetComponent<RectTransform>();
			if (rT != null)
			{
				UIUtil.SetOffsets(rT, 0, 0, 0, 0);
			}

			// This check runs after base.ShowPopup and the offsets, so a missing parameter set
			// skips only the sound.
			if (_vParam == null)
			{
				HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
				return false;
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
			return true;
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			if (gameObject == null)
			{
				HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
				return;
			}

			base.ClosePopup(auto_close_);
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup(false);
		}

		public void OnClickDontShow()
		{
			GlobalFunction.BraintreeNotice_SavePrayerPrefStr();
			OnClickClose();
		}

		public void OnClickTryItToday()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowMembershipShopPopup();
			OnClickClose();
		}
	}
}
