/*
 * Email-entry step: on focus it prefills the field with the model's email when that is valid, and
 * Continue validates the typed text before handing it to onClickContinue. Failed validation shows
 * a toast and leaves the panel in place.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public abstract class AccountFillOutPanel : AccountPanel
    {
		[Header("Email")]
		[SerializeField] private InputField _emailInputField;

		[Space]
		[SerializeField] private Button _continueButton;

		public UnityEngine.Events.UnityEvent<string> onClickContinue = new UnityEngine.Events.UnityEvent<string>();

		protected override void Awake()
        {
			base.Awake();

			_continueButton.onClick.AddListener(OnClickContinue);
		}

        protected override void OnFocused()
        {
            // An empty or invalid stored email clears the field instead, so an address that was
            // rejected earlier is not shown again.
            if(string.IsNullOrWhiteSpace(_model.Email) == false && GlobalFunction.IsValidEmail(_model.Email))
            {
                _emailInputField.text = _model.Email;
            }
            else
            {
                _emailInputField.text = string.Empty;
            }
        }

        private void OnClickContinue()
		{
			if (string.IsNullOrWhiteSpace(_emailInputField.text))
			{
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_signup_account").ParceNewLine(), true);
				return;
			}

			// Zero-width spaces (U+200B) are trimmed from both ends before validation and again
			// for the value passed on, so a pasted address carrying them still passes; the
			// emptiness check above runs on the untrimmed text.
			if (!GlobalFunction.IsValidEmail(_emailInputField.text.Trim('\u200B')))
			{
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_incorrect_email").ParceNewLine(), true);
				return;
			}

			onClickContinue?.Invoke(_emailInputField.text.Trim('\u200B'));
		}
	}
}
