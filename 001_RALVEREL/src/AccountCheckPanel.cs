/*
 * Drives the check-your-email step: while focused it polls the server for the email's verification
 * status on a short cooldown, gives up after a longer expiry, and counts down until the resend
 * button unlocks. Refresh runs on every focus and resets all timers and flags, so each showing
 * starts the countdowns anew. Results leave only through the public UnityEvents, which the owning
 * popup wires to its step changes. _checkEnd is shared by Update and the async check, so once one
 * outcome is raised, later checks and the expiry stay silent until the next Refresh.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public abstract class AccountCheckPanel : AccountPanel
    {
		/// <summary>
		/// Cooldowns in seconds, handed to DateTimer: resend unlocks after 60, the open-mail button
		/// takes one click per 1, the server is polled every 3, and polling ends as failed after
		/// 1800.
		/// </summary>
		const float ResendCoolTime = 60f;
		const float OpenEmailAppCoolTime = 1f;
		const float CheckCoolTime = 3f;
		const float ExpireCoolTime = 1800f;

		[SerializeField] private Text _emailLabel;
        [SerializeField] private Button _openEmailAppButton;

        [Header("Resend")]
        [SerializeField] private Text _resendLabel;
        [SerializeField] private Button _resendButton;
        [SerializeField] private Color _colorResendEnabled;
        [SerializeField] private Color _colorResendDisabled;

        private DateTimer _openEmailAppTimer = new DateTimer(OpenEmailAppCoolTime);
        private DateTimer _resendTimer = new DateTimer(ResendCoolTime);
        private DateTimer _checkTimer = new DateTimer(CheckCoolTime);
        private DateTimer _expireTimer = new DateTimer(ExpireCoolTime);
        /// <summary>
        /// _canSend turns true when the resend cooldown ends and stays so until Refresh; _checkEnd
        /// stops both polling and the expiry once an outcome has been raised.
        /// </summary>
        private bool _canSend;
        private bool _checkEnd;

		public UnityEngine.Events.UnityEvent onClickOpenEmailApp = new UnityEngine.Events.UnityEvent();
		public UnityEngine.Events.UnityEvent onClickResend = new UnityEngine.Events.UnityEvent();
        public UnityEngine.Events.UnityEvent onVerificationFailed = new UnityEngine.Events.UnityEvent();
        public UnityEngine.Events.UnityEvent onVerificationSucceeded = new UnityEngine.Events.UnityEvent();

        protected override void Awake()
        {
            base.Awake();

            _openEmailAppButton.onClick.AddListener(OnClickOpenEmailApp);
            _resendButton.onClick.AddListener(OnClickResend);
        }

        protected override void OnFocused()
        {
            Refresh();
        }

        public override void Refresh()
        {
            _canSend = false;
            _checkEnd = false;
            _emailLabel.text = _model.Email;

            // The open-mail timer is made ready so that button works at once, while the resend,
            // expiry and polling timers below restart with SetNow.
            _openEmailAppTimer.SetReady();

            _resendTimer.SetNow();
            // Shows remaining seconds plus one, truncated to long: with 59.3 s left the label
            // reads 60, and with 0.4 s left it reads 1.
            _resendLabel.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_resend_email_limit"), (long)(_resendTimer.RemainSeconds + 1));
            _resendLabel.color = _colorResendDisabled;

            _expireTimer.SetNow();
            _checkTimer.SetNow();
        }

        private void Update()
        {
            // Polling and countdowns pause whenever another step holds focus.
            if (!Focused)
            {
                return;
            }

            // Expiry is tested before polling; once it passes without a result, failure is raised
            // and the resend label is not updated that frame.
            if (!_checkEnd && _expireTimer.IsReady())
            {
                _checkEnd = true;
                onVerificationFailed?.Invoke();
                return;
            }
            else if (!_checkEnd && _checkTimer.IsReady())
            {
                // The poll timer restarts before the request is fired without awaiting, so a new
                // check starts every 3 s even if an earlier one is still pending.
                _checkTimer.SetNow();
                CheckAsync().Forget();
            }

            // The label is rewritten every frame during the cooldown, then switched once to the
            // enabled text and color.
            if (!_canSend)
            {
                if (_resendTimer.IsReady())
                {
                    _canSend = true;
                    _resendLabel.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_resend_email");
                    _resendLabel.color = _colorResendEnabled;
                }
                else
                {
                    _resendLabel.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_resend_email_limit"), (long)(_resendTimer.RemainSeconds + 1));
                    _resendLabel.color = _colorResendDisabled;
                }
            }
        }

        private void OnClickOpenEmailApp()
        {
            if (!_openEmailAppTimer.IsReady())
            {
                return;
            }

            _openEmailAppTimer.SetNow();
            onClickOpenEmailApp?.Invoke();
        }

        private void OnClickResend()
        {
            // Ignored during the cooldown or while a popup request is in flight, so repeated taps
            // do not send several codes.
            if (!_canSend || _model.NetworkingLocked)
            {
                return;
            }

            onClickResend?.Invoke();
        }

        private async UniTaskVoid CheckAsync()
        {
            // _checkEnd is read before and after the await because the expiry or another check may
            // have finished while this request was pending.
            if (_checkEnd)
            {
                return;
            }

            var response = await Api.Register.CheckEmailVerification.PostAsync(_model.Email, false, true);

            if (_checkEnd)
            {
                return;
            }

            // A reply that is still pending (2) returns without setting _checkEnd, so polling
            // continues.
            if (response.IsDone && response.Resp.result == 0 && response.Resp.verify_result == 2)
            {
                return;
            }

            // Every other outcome ends checking before any event fires.
            _checkEnd = true;

            if (!response.IsDone)
            {
                // A request that did not complete is reported with -1, since no server result code
                // exists.
                ErrorCodeHelper.HandleLocalize(-1, System.Reflection.MethodBase.GetCurrentMethod().Name);
                onVerificationFailed?.Invoke();
                return;
            }

            if (response.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(response.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
                onVerificationFailed?.Invoke();
                return;
            }

            switch (response.Resp.verify_result)
            {
                case 0: // 검증 실패
                    onVerificationFailed?.Invoke();
                    break;
                case 1: // 검증 성공
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_link_email_verification_complete"), false);
                    onVerificationSucceeded?.Invoke();
                    break;
                case 2: // 검증 요청
                    break;
                // Unknown verify_result values count as failure.
                default:
                    onVerificationFailed?.Invoke();
                    break;
            }
        }
    }
}
