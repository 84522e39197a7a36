/*
 * Runs social login on standalone builds through an embedded web view. Awake shows the
 * platform-selection panel. Start builds the login URL with a type query for Facebook, Google or
 * Apple, wires the close event, waits for the web view to initialize, and only then subscribes to
 * URL-change and popup events. When the web view opens a popup, the login panel replaces the
 * selection panel. When a watched URL is recognised as a login result, its query supplies the
 * account type, ID and token, which are stored in AccountManager before a lobby connection starts
 * and the popup closes; any exception while handling it also closes the popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

using Vuplex.WebView;

namespace RALVEREL
{
    public class Standalone_Login_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        GameObject _select_platform;

        [SerializeField]
        GameObject _login;

        [Space]

        [SerializeField]
        SimpleWebView _webView;

        

        public Standalone_Login_Popup() : base(PopupController.PopupType.Standalone_Login_Popup) { }

        public override long onGetGCKey()
        {
            return 0;
        }


        protected override void Awake()
        {
            base.Awake();

            // Starts on the platform selection; PopupRequested_callback switches to the login
            // panel.
            _select_platform.SetActive(true);
            _login.SetActive(false);
        }

        async void Start()
        {
            // The "type" parameter is read as an _e_account; any value other than facebook, google
            // or apple leaves the URL without a type query.
            var _type = (_e_account)_vParam.GetInt("type");
            var url = GameConfig.SocialLogin.GetFullUrl_Login();

            if (_e_account.facebook == _type)
            {
                url += "?type=F";
            }
            else if (_e_account.google == _type)
            {
                url += "?type=G";
            }
            else if (_e_account.apple == _type)
            {
                url += "?type=P";
            }

            // Creates the event when it is null and clears earlier listeners so OnClickClose is
            // attached only once.
            _webView.OnClosePopup ??= new UnityEvent();
            _webView.OnClosePopup.RemoveAllListeners();
            _webView.OnClosePopup.AddListener(OnClickClose);

            // The listeners below are added only after this await completes, so URL changes during
            // initialization are not handled here.
            await _webView.TryInitAsync(new SimpleWebView.Setting
            {
                EntryUrl = url
            });

            _webView.OnUrlChanged.AddListener(UrlChanged_callback);
            _webView.OnPopupRequested.AddListener(PopupRequested_callback);
            // Popup windows use the same handler, so a login result reached inside a popup is also
            // caught.
            _webView.OnPopupUrlChanged.AddListener(UrlChanged_callback);
        }


        void PopupRequested_callback(PopupRequestedEventArgs e_)
        {
            _select_platform.SetActive(false);
            _login.SetActive(true);
        }

        void UrlChanged_callback(UrlChangedEventArgs e_)
        {
            try
            {
                if (GameConfig.SocialLogin.IsLoginResultUrl(e_.Url))
                {
                    Dictionary<string, string> url_data = null;
                    // Splits the query on '&' and each pair at its first '='. A repeated key makes ToDictionary throw,
                    // and a missing key fails the lookups below; both end in the catch block,
                    // which closes the popup.
                    url_data = e_.Url.Substring(e_.Url.IndexOf("?")).Replace("?", "").Split('&').ToDictionary(pair_ => pair_.Split('=').First(), pair_ => Uri.UnescapeDataString(pair_.Substring(pair_.IndexOf('=') + 1)));

                    // Example: a result URL ending in ?type=G&id=a%40b&token=xyz gives type G, id
                    // a@b and token xyz.
                    var type = url_data["type"];
                    var email_id = url_data["id"];
                    var email_pw = url_data["token"];

                    // An unrecognised type keeps _e_login.none, but the ID, token and lobby
                    // connection below still go ahead.
                    var account_type = _e_login.none;
                    if (type.CompareTo("F") == 0)
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.facebook_login_return_success));
                        FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Facebook);

                        account_type = _e_login.login;
                    }
                    else if (type.CompareTo("G") == 0)
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.google_login_return_success));
                        FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Google);
                        account_type = _e_login.login;
                    }
                    else if (type.CompareTo("P") == 0)
                    {
                        LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.apple_login_return_success));
                        FSMonoSingleton<AccountManager>.Instance.SetAccountType(AccountManager.AccountType.Apple);
                        account_type = _e_login.login;
                    }



                    FSMonoSingleton<AccountManager>.Instance.SetLoginType(account_type);
                    FSMonoSingleton<AccountManager>.Instance.SetLoginID(email_id);
                    FSMonoSingleton<AccountManager>.Instance.SetLoginPW(email_pw);
                    // The ID and token are stored with the password count reset to 0 and this
                    // device's CID, all before LobbyTryConnect reads the account state.
                    FSMonoSingleton<AccountManager>.Instance.SetLoginPWCnt(0);

                    FSMonoSingleton<AccountManager>.Instance.SetCID(GlobalFunction.GetDeviceCID());

                    LazySingleton<LoginManager>.Instance.LobbyTryConnect(false);

                    ClosePopup();

                }
            }
            catch (Exception e)
            {
                HSDebug.ErrLog("Standalone_Login_Popup.UrlChanged_callback", e.Message);
                ClosePopup();
            }
        }

        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            if (rect != null)
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);

            return true;
        }

        IEnumerator ClosePopupRoutine()
        {
            var ani = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (ani != null)
                yield return StartCoroutine(ani.MoveOutFullScreen());

            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
    }
}
