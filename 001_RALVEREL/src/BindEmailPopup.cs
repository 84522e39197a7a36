/*
 * Binds an email to the signed-in account: the code is sent by a PostAsync API call carrying the
 * user number and session token, while the final bind goes over the socket and its reply arrives
 * later in ResDataInfo. Awake wires each step panel's events to the base handlers. OnSubmit locks
 * networking and shows a wait screen; the socket reply unlocks it and either shows Completed or
 * closes the popup on error.
 */
using Cysharp.Threading.Tasks;
using static RALVEREL.lcs_sys;
using UnityEngine;
using Localization;

namespace RALVEREL
{
    public class BindEmailPopup : AccountPopup
	{
		public BindEmailPopup() : base(PopupController.PopupType.BindEmail) { }

        protected override void Awake()
        {
            base.Awake();

			// Each step is wired only if the group yields a panel of that type, so a step without
			// a matching panel is left unwired.
			if (_group.TryGetPanel(Step.FillOut, out BindEmailFillOutPanel fillOutStep))
			{
				fillOutStep.onClickContinue.AddListener(OnClickContinueButton);
			}
			if (_group.TryGetPanel(Step.CheckEmail, out BindEmailCheckPanel checkStep))
			{
				checkStep.onClickResend.AddListener(OnClickResendButton);
				checkStep.onVerificationFailed.AddListener(OnVerificationFailed);
				checkStep.onVerificationSucceeded.AddListener(OnVerificationSucceeded);
				checkStep.onClickOpenEmailApp.AddListener(OnClickOpenEmail);
			}
			if (_group.TryGetPanel(Step.Expired, out BindEmailExpiredPanel expiredStep))
			{
				expiredStep.onClickResend.AddListener(OnClickResendButton);
			}
			if (_group.TryGetPanel(Step.FillPassword, out BindEmailFillPasswordPanel fillPasswordStep))
			{
				fillPasswordStep.onSubmit.AddListener(OnSubmit);
			}
			if (_group.TryGetPanel(Step.Completed, out BindEmailCompletedPanel completedStep))
			{
				completedStep.onClickConfirm.AddListener(ForceClose);
			}
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			if (pk is P_Bind_Email_RES response)
			{
				// Only bind replies are handled; the lock is released before the error check so
				// either outcome allows new requests.
				_model.UnlockNetworking();

				if(response.err_cd != ls._e_err_t.no_error)
				{
					ErrorCodeHelper.HandleLocalize(response.err_cd, System.Reflection.MethodBase.GetCurrentMethod().Name);
					// An error closes the whole popup rather than returning to a step.
					ForceClose();
				}
				else
				{
					// On success the bind-recommend notice is removed from PopupManager's opening
					// list before Completed is shown.
					FSMonoSingleton<PopupManager>.Instance.OpeningPopupRemove(PopupManager._e_opening_popup.email_bind_recommend_popup);
					SetStep(Step.Completed);
				}
			}
		}

		protected override async UniTaskVoid SendCodeToEmail()
		{
			// A fresh client key is made for each send and stored in AccountManager before the
			// request.
			var emailClientKey = _model.CreateClientKey();
			FSMonoSingleton<AccountManager>.Instance.SetEmailValidationCode(emailClientKey);

			_model.LockNetworking();

			var response = await Api.ForgotPw.BindEmail.PostAsync(
				FSMonoSingleton<AccountManager>.Instance.GetUserNo().ToString(), FSMonoSingleton<AccountManager>.Instance.GetSessionToken(),
				_model.Email, emailClientKey, false, true);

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
			_model.LockNetworking();

			FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait("", NetworkWaitPopup.EType.None);

			// The password goes out as its MD5 hash together with the model's email.
			LazySingleton<SocketManager>.Instance.Sender.lcs_P_Bind_Email_REQ(_model.Email, GlobalFunction.MD5Hash(password));
		}
	}
}
