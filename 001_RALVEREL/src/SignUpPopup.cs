using System;
using Cysharp.Threading.Tasks;
using Loxodon.Framework.Messaging;
using UnityEngine.Events;

namespace RALVEREL
{
    using Localization;
    using Util;

    public class SignUpPopup : AccountPopup
    {
        public SignUpPopup() : base(PopupController.PopupType.SignUp) { }

        protected override void Awake()
        {
            base.Awake();

            if(_group.TryGetPanel(Step.FillOut, out SignUpFillOutPanel signUpFillOutPanel))
            {
                signUpFillOutPanel.onClickContinue.AddListener(OnClickContinueButton);
                signUpFillOutPanel.onClickTermsAndPrivacyPolicy.AddListener(OnClickTermsAndPrivacyPolicy);
            }

            if(_group.TryGetPanel(Step.CheckEmail, out SignUpCheckPanel signUpCheckPanel))
            {
                signUpCheckPanel.onClickResend.AddListener(OnClickResendButton);
                signUpCheckPanel.onVerificationFailed.AddListener(OnVerificationFailed);
                signUpCheckPanel.onVerificationSucceeded.AddListener(OnVerificationSucceeded);
                signUpCheckPanel.onClickOpenEmailApp.AddListener(OnClickOpenEmail);
            }

            if(_group.TryGetPanel(Step.Expired, out SignUpExpiredPanel signUpExpiredPanel))
            {
                signUpExpiredPanel.onClickResend.AddListener(OnClickResendButton);
            }

            
            if(_group.TryGetPanel(Step.FillPassword, out SignUpFillPasswordPanel signUpFillPasswordPanel))
            {
                signUpFillPasswordPanel.onClickTermsAndPrivacyPolicy.AddListener(OnClickTermsAndPrivacyPolicy);
                signUpFillPasswordPanel.onSubmit.AddListener(OnSignUp);
            }
        }

        public override bool ShowPopup()
        {
            return base.ShowPopup();
        }

        // 국가 순서가 재정렬 될 경우 시/Region이 셋팅이 되지 않으므로 셋팅된 ui값으로 표시만 한다.
        public void SetNationalState(string nationalState)
        {
            if (_group.TryGetPanel(Step.FillOut, out SignUpFillOutPanel fillOutPanel)) 
            {
                fillOutPanel.SetNationalState(nationalState);
            }
        }

        protected override async UniTaskVoid SendCodeToEmail()
        {
            string email_validation_code = _model.CreateClientKey();

            FSMonoSingleton<AccountManager>.Instance.SetEmailValidationCode(email_validation_code);
            _model.LockNetworking();
            var result = await Api.Register.SendCodeToEmail.PostAsync(_model.Email, (byte)GlobalFunction.GetPlatform(), email_validation_code, false, true);
            _model.UnlockNetworking();
            if (result.IsDone == false)
            {
                ErrorCodeHelper.HandleLocalize(-1, System.Reflection.MethodBase.GetCurrentMethod().Name, 0, -1);
                return;
            }

            if (result.Resp.result < 0)
            {
                ErrorCodeHelper.HandleLocalize(result.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name, 0, -1);
                return;
            }

            if (this.IsAssigned() == false)
                return;

            switch (result.Resp.result)
            {
                // 있는 아이디
                case 1:
                    {
                        string messageResult = string.Format("<color=#00CFFF>{0}</color>\n\n<color=#303030>{1}</color>",
                            _model.Email,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_email_verfication_alerady").ParceNewLine());

                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                            E_MESSAGEBOX_TYPE.YESNO,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                            messageResult,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_login"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                            (E_BUTTON_TYPE returnCode, object callbackData) =>
                            {
                                if (returnCode != E_BUTTON_TYPE.Yes)
                                    return;

                                var introUI = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
                                if (introUI.IsAssigned())
                                {
                                    var login = introUI.GetComponentInChildren<LoginByID>();
                                    if (login.IsAssigned())
                                    {
                                        login.SetLoginId((string)callbackData);
                                    }
                                }
                                ForceClose();
                            },
                            _model.Email);
                        break;
                    }
                // 연동된 계정
                case 2:
                    if ("F" == result.Resp.type) // facebook 계정
                        FSMonoSingleton<PopupManager>.Instance.ShowAccountLinkagePopup(_e_account.facebook, _model.Email);
                    else if ("G" == result.Resp.type) // google 계정
                        FSMonoSingleton<PopupManager>.Instance.ShowAccountLinkagePopup(_e_account.google, _model.Email);
                    else if ("P" == result.Resp.type) // apple 계정
                        FSMonoSingleton<PopupManager>.Instance.ShowAccountLinkagePopup(_e_account.apple, _model.Email);
                    break;

                // 없는 아이디
                case 0:
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("info_link_email1").ParceNewLine());
                    SetStep(Step.CheckEmail);
                    break;
            }
        }

        private void OnSignUp(string password, string confirmPassword)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
#if RALVEREL_ANALYTICS
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.sign_up2_btn));
#endif
            if (GlobalFunction.CheckChangePassword(_model.Email, password, confirmPassword) is int checkPassword && checkPassword == -1)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_password_not_match"), true);
#if RALVEREL_ANALYTICS
                LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.password_not_match));
#endif
                return;
            }

            FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.UserID_Sign_Up);
            FSMonoSingleton<AccountManager>.Instance.SetLoginID(_model.Email);
            FSMonoSingleton<AccountManager>.Instance.SetLoginPW(GlobalFunction.MD5Hash(password));
            FSMonoSingleton<AccountManager>.Instance.SetLoginPWCnt(password.Length);
            FSMonoSingleton<AccountManager>.Instance.SetTrackingCode("");
            FSMonoSingleton<AccountManager>.Instance.SetCID(GlobalFunction.GetDeviceCID());

            LazySingleton<LoginManager>.Instance.LobbyTryConnect();
        }

        private void OnClickTermsAndPrivacyPolicy()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowTermsService();
#if RALVEREL_ANALYTICS
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsCreateAccount(AnalyticsCreateAccount.Type.terms_privacy));
#endif
        }

    }
}
