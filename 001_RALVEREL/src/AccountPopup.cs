/*
 * Base for the multi-step account popups: Awake creates one Model and hands it to every panel of
 * the group, so all steps share the same email and networking lock. Panels raise events that
 * subclasses wire to the protected handlers here, which validate the email and move the group
 * between steps through SetStep. Subclasses supply SendCodeToEmail, the request that sends the
 * verification code.
 */
using Cysharp.Threading.Tasks;
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
	public abstract class AccountPopup : FullPopupMonoBehaviour
	{
		public enum Step
		{
			FillOut,
			CheckEmail,
			Expired,
			FillPassword,
			Completed
		}

		public class Model
		{
			const int TokenLength = 10;

			public string Email;
			public bool ProcessCompleted;
			private TokenDigitAlphaNumeric _tokenGenerator = new TokenDigitAlphaNumeric(TokenLength);

			/// <summary>
			/// Set around requests; the continue and resend handlers ignore input while it is true.
			/// </summary>
			public bool NetworkingLocked { get; private set; }

			public void LockNetworking() => NetworkingLocked = true;
			public void UnlockNetworking() => NetworkingLocked = false;

			public string CreateClientKey() => _tokenGenerator.Issue();
		}

		[SerializeField]
		protected FullPanelGroup<Step, AccountPanel> _group;

		protected Model _model;

		protected override void Awake()
		{
			base.Awake();

			_model = new Model();
			// Every panel gets the model before the first move, so OnFocused can read
			// _model.Email.
			foreach (var item in _group.All)
			{
				item.Panel.SetModel(_model);
			}

			_group.MoveToFirst();
		}

		protected AccountPopup(PopupController.PopupType type) : base(type)
		{
		}

		public override bool ShowPopup()
		{
			RectTransform rt = gameObject.transform.GetComponent<RectTransform>();
			if (rt != null)
			{
				UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
			}

			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
			LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.show_popup));

			// Each show restarts at FillOut; force makes the move happen even when FillOut is
			// already current.
			SetStep(Step.FillOut, true);

			return base.ShowPopup();
		}

		public override void OnClickClose()
		{
			// Close steps back to FillOut from any middle step, and really closes only from
			// FillOut, from Completed, or once ProcessCompleted is set.
			if (_model.ProcessCompleted || _group.CurrentStep == Step.Completed)
			{
				base.OnClickClose();
				return;
			}

			if (_group.CurrentStep != Step.FillOut)
			{
				SetStep(Step.FillOut, true); // 강제 이동
			}
			else
			{
				base.OnClickClose();
			}
		}

		protected void ForceClose()
		{
			// Setting ProcessCompleted first makes OnClickClose take its real close path whatever
			// step is shown.
			_model.ProcessCompleted = true;

			OnClickClose();
		}

		protected void OnClickContinueButton(string verifiedEmail)
		{
			if (_model.NetworkingLocked)
			{
				return;
			}

			if (!GlobalFunction.IsValidEmail(verifiedEmail))
			{
				FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_incorrect_email"), true);
				_model.Email = string.Empty;
				SetStep(Step.FillOut);
			}
			else
			{
				_model.Email = verifiedEmail;

				LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.get_code));

				SendCodeToEmail().Forget();
			}
		}

		protected void OnClickResendButton()
		{
			if (_model.NetworkingLocked)
			{
				return;
			}

			if (!GlobalFunction.IsValidEmail(_model.Email))
			{
				_model.Email = string.Empty;
				SetStep(Step.FillOut);
			}
			else
			{
				LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.get_code));

				SendCodeToEmail().Forget();
			}
		}

		protected void OnVerificationFailed()
		{
			SetStep(Step.Expired);
		}

		protected void OnVerificationSucceeded()
		{
			SetStep(Step.FillPassword);
		}

		protected void OnClickOpenEmail()
		{
			try
			{
				string emailHostURL = $"https://{_model.Email.Split('@')[1]}";
				Api.OpenBrowser(emailHostURL);
			}
			catch (Exception ex)
			{
				Debug.LogException(ex);
				Application.OpenURL("https://mail.google.com/");
			}
		}

		protected void SetStep(Step step, bool force = false)
		{
			if (!force && _group.CurrentStep == step)
			{
				return;
			}

			// Every step but FillOut needs a valid email; otherwise the email is cleared and
			// FillOut is shown instead.
			if (step != Step.FillOut && !GlobalFunction.IsValidEmail(_model.Email))
			{
				_model.Email = string.Empty;
				step = Step.FillOut;
			}

			_group.MoveTo(step);
		}

		protected abstract UniTaskVoid SendCodeToEmail();
	}
}
