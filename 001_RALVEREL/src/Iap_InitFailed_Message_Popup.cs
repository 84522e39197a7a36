/*
 * Reports a failed in-app purchase initialization, and both buttons start IapManager.Init again.
 * Confirm closes the popup and calls Init right away. The web link button instead queues Init as a
 * SocketManager activation callback, closes the popup and opens the membership manager page.
 */
using Localization;

using UnityEngine;

namespace RALVEREL
{
	public class Iap_InitFailed_Message_Popup : BasePopupMonoBehaviour
	{
		[SerializeField]
		private UnityEngine.UI.Text _contents;

		[SerializeField]
		private GameObject _weblink;

		public Iap_InitFailed_Message_Popup()
			: base(PopupController.PopupType.Iap_InitFailed_Message_Popup)
		{
		}

		public override long onGetGCKey()
		{
			return 0L;
		}

		public override bool ShowPopup()
		{
			GlobalFunction.SetTransform(base.transform);
			// If any serialized reference is missing, the error is logged and ShowPopup returns
			// false without activating the object.
			if (null == base.gameObject || null == _contents || null == _weblink)
			{
				HSDebug.ErrLog("Iap_InitFailed_Message_Popup.ShowPopup", $"gameObject : {base.gameObject}, _contents : {_contents}, _weblink : {_weblink}");
				return false;
			}
			base.gameObject.SetActive(value: true);
			return true;
		}

		public void OnClickWebLink()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
			// Init runs later, through the socket manager's activation callback, and is not called
			// directly here, while the external page is opened.
			LazySingleton<SocketManager>.Instance.add_activated_call(delegate
			{
				LazySingleton<inapp.IapManager>.Instance.Init();
			});
			ClosePopup();
			GlobalFunction.OpenUrlMembershipManagerPage();
		}

		public void OnClickConfirm()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
			ClosePopup();
			LazySingleton<inapp.IapManager>.Instance.Init();
		}
	}
}
