/*
 * Password step: on focus it clears both fields and calls On on both reveal toggles, and the
 * register button validates the pair against the model's email before raising onSubmit with both
 * trimmed values. Any validation failure only shows a toast and keeps the panel open, so the popup
 * sees a submit just once the pair passes.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public abstract class AccountFillPasswordPanel : AccountPanel
    {
		[SerializeField] private InputField _passwordInputField;
		[SerializeField] private ToggleInputFieldContentType _passwordRevealToggle;
		[SerializeField] private InputField _confirmPasswordInputField;
		[SerializeField] private ToggleInputFieldContentType _confirmPasswordRevealToggle;

		[Space]
		[SerializeField] private TorlaNia _registerButton;

        public UnityEngine.Events.UnityEvent<string, string> onSubmit = new UnityEngine.Events.UnityEvent<string, string>();

        /// <summary>
        /// Both values drop leading and trailing zero-width spaces (U+200B), matching the trimming
        /// in the email panel.
        /// </summary>
        public string PasswordTrimmed => _passwordInputField.text.Trim('\u200B');
        public string ConfirmPasswordTrimmed => _confirmPasswordInputField.text.Trim('\u200B');

        protected override void Awake()
        {
            base.Awake();

            _registerButton.onClick.AddListener(OnClickRegister);
        }

        protected override void OnFocused()
        {
            _passwordRevealToggle.On();
            _confirmPasswordRevealToggle.On();

            _passwordInputField.text = string.Empty;
            _confirmPasswordInputField.text = string.Empty;
        }

        private void OnClickRegister()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // CheckChangePassword returns 0 when the pair is acceptable; every nonzero code shows
            // a localized toast and stops here.
            var result = GlobalFunction.CheckChangePassword(_model.Email, PasswordTrimmed, ConfirmPasswordTrimmed);

            if (result != 0)
            {
                switch (result)
                {
                    // -1 shows the mismatch message.
                    case -1:
								FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_password_not_match").ParceNewLine(), true);
								break;
                    case -11:
								FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_account_link_pw").ParceNewLine(), true);
								break;
                    case -12:
								FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_login_incorrect_pw").ParceNewLine(), true);
								break;
                    // Codes without their own case reuse the same text as -12.
                    default:
								FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_login_incorrect_pw").ParceNewLine(), true);
								break;
                }

                return;
            }

            // The analytics event is logged only after validation passes, just before onSubmit
            // hands both passwords to the popup.
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.sign_up2_btn));

			onSubmit?.Invoke(_passwordInputField.text.Trim('\u200B'), _confirmPasswordInputField.text.Trim('\u200B'));
		}
	}
}
