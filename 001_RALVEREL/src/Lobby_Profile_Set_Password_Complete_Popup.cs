/*
 * Shows the confirmation popup after a password is set, putting the account identifier it was
 * given into the email label. Closing it plays the click sound and then runs the base close.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Lobby_Profile_Set_Password_Complete_Popup : BasePopupMonoBehaviour
	{
		#region Unity Editor
		[SerializeField] private Text _email_text = null;
		#endregion

		public Lobby_Profile_Set_Password_Complete_Popup() : base(PopupController.PopupType.SetPasswordComplete)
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

			// The label reads the "id" parameter, not "email" as the set-password popup does, so
			// the caller must pass the address under "id".
			_email_text.text = _vParam.GetString("id");
			return base.ShowPopup();
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup(false);
		}
	}
}
