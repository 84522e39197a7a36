/*
 * Shows a popup registered as the KYCVerifyYourIdentity type with a gc key of 0; on show it resets
 * its RectTransform offsets and plays the show sound, and the close button plays a click sound
 * before closing.
 */
using UnityEngine;

namespace RALVEREL
{
public class popup_center : BasePopupMonoBehaviour
{
	public popup_center() : base(PopupController.PopupType.KYCVerifyYourIdentity)
	{ }

	public override long onGetGCKey()
	{
		return 0;
	}

	public override bool ShowPopup()
	{
		base.ShowPopup();

		var rTransform = transform.GetComponent<RectTransform>();
        rTransform?.SetOffsets ();

		// This check comes after base.ShowPopup and the offset reset; returning false makes
		// PopupController.TryCreatePopupByUnity destroy the popup and report FailToShow.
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
		if(gameObject == null)
		{
			HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
			return;
		}

		base.ClosePopup(auto_close_);
	}

	/// <summary>
	/// 취소 버튼을 터치했을 때 호출
	/// </summary>
	public override void OnClickClose()
	{
		LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
		ClosePopup();
	}
}
}
