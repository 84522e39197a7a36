/*
 * Resets a password by email: a code is sent with a fresh client key, the check panel polls until
 * the email is verified, and the new password is then submitted with that stored key. Both
 * requests hold the model's networking lock while awaiting. A successful change shows a toast and
 * closes the popup through ForceClose.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using Localization;

namespace RALVEREL
{
	public class ForgotPasswordPopup : AccountPopup
	{
		public ForgotPasswordPopup() : base(PopupController.PopupType.ForgotPassword) { }

		protected override void Awake()
		{
			base.Awake();

			if (_group.TryGetPanel(Step.FillOut, out ForgotPasswordFillOutPanel fillOutStep))
			{
				fillOutStep.onClickContinue.AddListener(OnClickContinueButton);
			}
			if (_group.TryGetPanel(Step.CheckEmail, out ForgotPasswordCheckPanel checkStep))
			{
				checkStep.onClickResend.AddListener(OnClickResendButton);
				checkStep.onVerificationFailed.AddListener(OnVerificationFailed);
				checkStep.onVerificationSucceeded.AddListener(OnVerificationSucceeded);
				checkStep.onClickOpenEmailApp.AddListener(OnClickOpenEmail);
			}
			if (_group.TryGetPanel(Step.Expired, out ForgotPasswordExpiredPanel expiredStep))
			{
				expiredStep.onClickResend.AddListener(OnClickResendButton);
			}
			// No Completed panel is wired here; a successful change closes the popup instead.
			if (_group.TryGetPanel(Step.FillPassword, out ForgotPasswordFillPasswordPanel fillPasswordStep))
			{
				fillPasswordStep.onSubmit.AddListener(OnSubmit);
			}
		}

		protected override async UniTaskVoid SendCodeToEmail()
		{
			var emailClientKey = _model.CreateClientKey();
			// OnSubmitAsync reads this stored key back as the validation code for ChangePassword,
			// so it has to be set before any submit.
			FSMonoSingleton<AccountManager>.Instance.SetEmailValidationCode(emailClientKey);

			_model.LockNetworking();

			var response = await Api.ForgotPw.SendCodeToEmail.PostAsync(_model.Email, emailClientKey, false, true);

			_model.UnlockNetworking();

			if (!response.IsDone)
			{
				ErrorCodeHelper.HandleLocalize(-1, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return;
			}

			if (response.Resp.result != 0)
			{
				ErrorCodeHelper.HandleLocalize(response.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_send_authentication_code").ParceNewLine(), false);

			// force lets a resend from CheckEmail still call MoveTo for that same step.
			SetStep(Step.CheckEmail, true);
		}

		void OnSubmit(string password, string confirmPassword)
		{
			// Taps while a request is pending are dropped before the async call starts.
			if (_model.NetworkingLocked)
			{
				return;
			}

			OnSubmitAsync(password, confirmPassword).Forget();
		}

		private async UniTaskVoid OnSubmitAsync(string password, string confirmPassword)
		{
			_model.LockNetworking();

			// The new password is sent as an MD5 hash along with the email and the stored key.
			var response = await Api.ForgotPw.ChangePassword.PostAsync(_model.Email,
				FSMonoSingleton<AccountManager>.Instance.GetEmailValidationCode(), GlobalFunction.MD5Hash(password), false, true);

			_model.UnlockNetworking();

			// An unfinished request just returns, keeping the password step open.
			if (!response.IsDone)
			{
				return;
			}

			if (response.Resp.result != 0)
			{
				ErrorCodeHelper.HandleLocalize(response.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
				return;
			}

			FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_change_pw_complete").ParceNewLine(), false);

			ForceClose();
		}
	}
}
