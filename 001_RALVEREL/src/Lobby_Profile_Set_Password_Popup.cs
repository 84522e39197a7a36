/*
 * Runs the set-password form, which asks for a new password twice and sends its hash to the server
 * with the account email. ShowPopup fills the header with the avatar, flag and nickname from
 * AccountManager and the email from the popup parameters. It masks both fields and then runs
 * OnValueChangeInput once, so the change button starts in the right state. OnValueChangeInput runs
 * again on each edit and is the only thing that enables the button. Each field has its own pair of
 * show/hide buttons, and only one button of a pair is active at a time.
 */
using hs_network;
using Localization;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Lobby_Profile_Set_Password_Popup : BasePopupMonoBehaviour
	{
		#region Unity Editor
		[SerializeField] private UIAvatar _avatarUi = null;
		[SerializeField] private Text _nickname_text = null;
		[SerializeField] private Text _email_text = null;
		[SerializeField] private InputField _new_password_inputField = null;
		[SerializeField] private InputField _new_password_confirm_inputField = null;
		[SerializeField] private GameObject _password_visible_button = null;
		[SerializeField] private GameObject _password_invisible_button = null;
		[SerializeField] private GameObject _confirm_password_visible_button = null;
		[SerializeField] private GameObject _confirm_password_invisible_button = null;
		[SerializeField] private GGButtonEx _change_btn = null;
		#endregion

		public Lobby_Profile_Set_Password_Popup() : base(PopupController.PopupType.SetPassword)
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

			if (Util.UnityObjectExtensions.IsAssigned(_avatarUi))
			{
				_avatarUi.SetAvatar(
					FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(),
					FSMonoSingleton<AccountManager>.Instance.get_membership()
				);
				_avatarUi.SetFlag(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
			}

			_nickname_text.text = FSMonoSingleton<AccountManager>.Instance.GetNickName();
			_email_text.text = _vParam.GetString("email");

			// Sets the change button's initial state from whatever text the fields already hold.
			OnValueChangeInput();

			// 새 패스워드 초기화
			_password_visible_button.SetActive(false);
			_password_invisible_button.SetActive(true);
			_new_password_inputField.contentType = InputField.ContentType.Password;

			// 확인 패스워드 초기화
			_confirm_password_visible_button.SetActive(false);
			_confirm_password_invisible_button.SetActive(true);
			_new_password_confirm_inputField.contentType = InputField.ContentType.Password;

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

			return base.ShowPopup();
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
		}

		/// <summary>
		/// Disables the change button unless both entries, after trimming U+200B zero-width spaces
		/// from their ends, are at least 8 characters long and GlobalFunction.CheckPassword returns
		/// COMPLETE. For example, "passwor" (7 chars) disables it at once, while "password" in both
		/// fields passes the length checks and leaves the decision to CheckPassword.
		/// </summary>
		public void OnValueChangeInput()
		{
			string newPassword = _new_password_inputField.text.Trim('\u200B');
			string newPasswordConfirm = _new_password_confirm_inputField.text.Trim('\u200B');

			bool isError = false;

			if (newPassword.Length < 8)
			{
				isError = true;
			}

			if (newPasswordConfirm.Length < 8)
			{
				isError = true;
			}

			if (GlobalFunction.CheckPassword(newPassword, newPasswordConfirm) != _e_input_field_error.COMPLETE)
			{
				isError = true;
			}

			_change_btn.SetDisable(isError);
		}

		public void OnClickPasswordVisible()
		{
			_password_visible_button.SetActive(true);
			_password_invisible_button.SetActive(false);
			// Plain content type shows the typed characters; ForceLabelUpdate redraws the label so
			// the change appears at once, not on the next edit.
			_new_password_inputField.contentType = InputField.ContentType.Standard;

			_new_password_inputField.ForceLabelUpdate();
		}

		public void OnClickPasswordInvisible()
		{
			_password_visible_button.SetActive(false);
			_password_invisible_button.SetActive(true);
			// Switching back to Password masks the text again, and the forced update redraws it
			// masked straight away.
			_new_password_inputField.contentType = InputField.ContentType.Password;

			_new_password_inputField.ForceLabelUpdate();
		}

		public void OnClickConfirmPasswordVisible()
		{
			// Mirrors OnClickPasswordVisible for the confirm field; the two fields toggle
			// independently.
			_confirm_password_visible_button.SetActive(true);
			_confirm_password_invisible_button.SetActive(false);
			_new_password_confirm_inputField.contentType = InputField.ContentType.Standard;

			_new_password_confirm_inputField.ForceLabelUpdate();
		}

		public void OnClickConfirmPasswordInvisible()
		{
			_confirm_password_visible_button.SetActive(false);
			_confirm_password_invisible_button.SetActive(true);
			_new_password_confirm_inputField.contentType = InputField.ContentType.Password;

			_new_password_confirm_inputField.ForceLabelUpdate();
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup(false);
		}

		/// <summary>
		/// Uses the same zero-width-space trim as validation and submission, so all three see the
		/// same string.
		/// </summary>
		public string GetNewPassword()
		{
			return _new_password_inputField.text.Trim('\u200B');
		}

		/// <summary>
		/// Runs no length or match check itself. It sends the "email" parameter and an MD5 hash of
		/// the trimmed new password; the server's answer is handled elsewhere.
		/// </summary>
		public void OnClickChangePassword()
		{
			string newPassword = _new_password_inputField.text.Trim('\u200B');
			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Password_Set_REQ(_vParam.GetString("email"), GlobalFunction.MD5Hash(newPassword));
		}
	}
}
