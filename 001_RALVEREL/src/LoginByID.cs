using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Login screen of the intro UI: e-mail and password fields with the login button, the guest and
    /// social (Google, Facebook, Apple) buttons, sign-up and forgotten password. Each login sets
    /// AccountManager (account type, id, password) and hands over to LoginManager.LobbyTryConnect.
    /// LoginManager asks it for the auto-login in Login_Stand_By (PlayerPrefs LoginType, the user-id
    /// key, Password, PasswordCnt, saved by CONN_Login_RES).
    /// </summary>
    public class LoginByID : MonoBehaviour
    {
        [SerializeField] private InputField _login_id_input;
        [SerializeField] private InputField _login_pw_input;
        [SerializeField] private Button _login_button;

        [Space]
        [SerializeField] private Button _guest_login_button;
        [SerializeField] private Button _google_login_button;
        [SerializeField] private Button _facebook_login_button;
        [SerializeField] private Button _apple_login_button;

        [Space]
        [SerializeField] private Button _sign_up_button;
        [SerializeField] private Button _forgot_password_button;

        // True while the password field shows the stored (already hashed) password as a row of
        // PasswordCnt marks; typing into the field drops it.
        private bool _stored_pw_shown;
        private bool _setting_text;

        private void Awake()
        {
            _login_button.onClick.AddListener(OnClickLogin);
            _guest_login_button.onClick.AddListener(OnClickGuestLogin);
            _google_login_button.onClick.AddListener(() => OnClickGoogleLogin(false));
            _facebook_login_button.onClick.AddListener(() => OnClickFacebookLogin(false));
            _apple_login_button.onClick.AddListener(() => OnClickAppleLogin(false));
            _sign_up_button.onClick.AddListener(OnClickSignUp);
            _forgot_password_button.onClick.AddListener(OnClickForgotPassword);

            _login_pw_input.contentType = InputField.ContentType.Password;
            _login_pw_input.onValueChanged.AddListener(OnPasswordChanged);
        }

        /// <summary>
        /// Reads the saved login. With a login type, an id and a password it fills AccountManager
        /// for an auto-login and returns true; the caller then connects.
        /// </summary>
        public bool CheckAutoLogin()
        {
            // CheckLive builds never save the login (CONN_Login_RES), so there is nothing to reuse.
            if (App.IsCheckLive())
                return false;

            _e_account login_type = (_e_account)(byte)PlayerPrefs.GetInt("LoginType", (int)_e_account.none);
            string login_id = PlayerPrefs.GetString(GlobalFunction.GetPlayerPrefUserId(), string.Empty);
            string login_pw = PlayerPrefs.GetString("Password", string.Empty);
            int login_pw_cnt = PlayerPrefs.GetInt("PasswordCnt", 0);

            AccountManager.AccountType account_type = ToAccountType(login_type);
            if (AccountManager.AccountType.None == account_type || string.IsNullOrEmpty(login_id) || string.IsNullOrEmpty(login_pw))
                return false;

            FSMonoSingleton<AccountManager>.Instance.SetAccountType(account_type);
            FSMonoSingleton<AccountManager>.Instance.SetLoginType(_e_login.auto_login);
            FSMonoSingleton<AccountManager>.Instance.SetLoginID(login_id);
            FSMonoSingleton<AccountManager>.Instance.SetLoginPW(login_pw);
            FSMonoSingleton<AccountManager>.Instance.SetLoginPWCnt(login_pw_cnt);
            FSMonoSingleton<AccountManager>.Instance.SetCID(GlobalFunction.GetDeviceCID());
            return true;
        }

        /// <summary>
        /// Back on the login screen without a login in progress: the loading overlay opened by
        /// LoginManager is closed and the login buttons take input again.
        /// </summary>
        public void CheckLoginButton()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "");

            _login_button.interactable = true;
            _guest_login_button.interactable = true;
            _google_login_button.interactable = true;
            _facebook_login_button.interactable = true;
            _apple_login_button.interactable = true;

            set_login_text();
        }

        /// <summary>
        /// Auto-login of a Google account: the saved token stands for the Google session, so the
        /// account is marked as Google's and the return is logged as the sign-in's.
        /// </summary>
        public void OnGoogleLogin()
        {
            FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Google);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.google_login_return_success));
        }

        /// <summary>
        /// Shows AccountManager's login id in the id field for an e-mail account. The password field
        /// shows the stored password's length only while that password is an auto-login's; after a
        /// failed login (login type none) it is emptied.
        /// </summary>
        public void set_login_text()
        {
            var account = FSMonoSingleton<AccountManager>.Instance;
            bool email_account = AccountManager.AccountType.UserID == account.GetAccountType();

            _setting_text = true;
            if (email_account)
            {
                _login_id_input.text = account.GetLoginID();
            }

            _stored_pw_shown = email_account && _e_login.auto_login == account.GetLoginType() &&
                false == string.IsNullOrEmpty(account.GetLoginPW()) && account.GetLoginPWCnt() > 0;
            _login_pw_input.text = _stored_pw_shown ? new string('*', account.GetLoginPWCnt()) : string.Empty;
            _setting_text = false;
        }

        /// <summary>Puts an e-mail (from sign-up: "this account exists, log in") into the id field.</summary>
        public void SetLoginId(string login_id_)
        {
            _setting_text = true;
            _login_id_input.text = login_id_ ?? string.Empty;
            _login_pw_input.text = string.Empty;
            _stored_pw_shown = false;
            _setting_text = false;
        }

        private void OnPasswordChanged(string value_)
        {
            if (false == _setting_text)
                _stored_pw_shown = false;
        }

        private void OnClickLogin()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.email_pw_login_btn));

            string login_id = _login_id_input.text.Trim('\u200B').Trim();
            string login_pw = _login_pw_input.text.Trim('\u200B');

            if (string.IsNullOrEmpty(login_id))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_empty_email").ParceNewLine(), true);
                return;
            }

            if (false == GlobalFunction.IsValidEmail(login_id))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_incorrect_email").ParceNewLine(), true);
                return;
            }

            if (string.IsNullOrEmpty(login_pw))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_login_incorrect_pw").ParceNewLine(), true);
                return;
            }

            var account = FSMonoSingleton<AccountManager>.Instance;
            // The stored password is already the MD5 hash, with its length kept beside it.
            string pw_hash = _stored_pw_shown ? account.GetLoginPW() : GlobalFunction.MD5Hash(login_pw);
            int pw_cnt = _stored_pw_shown ? account.GetLoginPWCnt() : login_pw.Length;

            account.SetAccountType(AccountManager.AccountType.UserID);
            account.SetLoginType(_e_login.login);
            account.SetLoginID(login_id);
            account.SetLoginPW(pw_hash);
            account.SetLoginPWCnt(pw_cnt);
            account.SetTrackingCode("");
            account.SetAccountLinkage("");
            account.SetCID(GlobalFunction.GetDeviceCID());

            LazySingleton<LoginManager>.Instance.LobbyTryConnect(false, false);
        }

        private void OnClickGuestLogin()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // A guest is known by its device; the server answers with the auto-login password that
            // CONN_Login_RES saves for the next start.
            var account = FSMonoSingleton<AccountManager>.Instance;
            account.SetAccountType(AccountManager.AccountType.Guest);
            account.SetLoginType(_e_login.login);
            account.SetLoginID(GlobalFunction.GetDeviceCID());
            account.SetLoginPW(string.Empty);
            account.SetLoginPWCnt(0);
            account.SetAccountLinkage("");
            account.SetCID(GlobalFunction.GetDeviceCID());

            LazySingleton<LoginManager>.Instance.LobbyTryConnect(false, false);
        }

        /// <summary>link_ is true when AccountLinkage_Popup asks to log in with the linked account; the linkage id it records is kept.</summary>
        public void OnClickGoogleLogin(bool link_)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.google_login_btn));
            SocialLogin(_e_account.google, link_);
        }

        public void OnClickFacebookLogin(bool link_)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.facebook_login_btn));
            SocialLogin(_e_account.facebook, link_);
        }

        public void OnClickAppleLogin(bool link_)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.apple_login_btn));
            SocialLogin(_e_account.apple, link_);
        }

        /// <summary>
        /// The social sign-in runs on the web: the Windows edition in the system browser
        /// (LoginBrowser_PC_Popup), other players in the login web view (Standalone_Login_Popup).
        /// Both set the account and call LobbyTryConnect with the returned id and token.
        /// </summary>
        private void SocialLogin(_e_account account_, bool link_)
        {
            if (false == link_)
                FSMonoSingleton<AccountManager>.Instance.SetAccountLinkage("");

            if (App.IsPc())
                FSMonoSingleton<PopupManager>.Instance.ShowWaitingSNSLogin(account_);
            else
                FSMonoSingleton<PopupManager>.Instance.ShowPCVersionSocialLogin(account_);
        }

        private void OnClickSignUp()
        {
            IntroController intro = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
            if (null != intro)
            {
                intro.OnClickSignUp();
            }
            else
            {
                LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
                FSMonoSingleton<PopupManager>.Instance.ShowSignUpPopup();
            }
        }

        private void OnClickForgotPassword()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.forgot_password_btn));
            FSMonoSingleton<PopupManager>.Instance.ShowForgotPasswordPopup();
        }

        private static AccountManager.AccountType ToAccountType(_e_account login_type_)
        {
            switch (login_type_)
            {
                case _e_account.email: return AccountManager.AccountType.UserID;
                case _e_account.facebook: return AccountManager.AccountType.Facebook;
                case _e_account.google: return AccountManager.AccountType.Google;
                case _e_account.apple: return AccountManager.AccountType.Apple;
                case _e_account.guest: return AccountManager.AccountType.Guest;
                default: return AccountManager.AccountType.None;
            }
        }
    }
}
