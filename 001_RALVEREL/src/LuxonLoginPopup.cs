/*
 * Full-screen popup that loads the external luxonpay page for the current user in a web view and
 * closes itself once that page reaches a luxonpay_res result URL. Start connects the web view's
 * close event to OnClickClose, waits for initialisation, then subscribes one URL handler to both
 * main and popup-window URL changes. Any result other than CANCELLED shows a completion message
 * and sends an authorisation info packet to the server. Every result closes the popup, and an
 * exception while handling one closes it through ClosePopup after logging.
 */
using System;
using hs_network;
using Localization;
using UnityEngine;
using Vuplex.WebView;

namespace RALVEREL
{
    public class LuxonLoginPopup : FullPopupMonoBehaviour
    {
        [SerializeField]
        private SimpleWebView _webView;
        protected LuxonLoginPopup() : 
            base(PopupController.PopupType.LuxonLoginPopup)
        {
        }

        protected override async void Start()
        {
            base.Start();

            // Creates the event if it is unset and clears earlier listeners, so OnClickClose is
            // the only handler.
            _webView.OnClosePopup ??= new UnityEngine.Events.UnityEvent();
            _webView.OnClosePopup.RemoveAllListeners();
            _webView.OnClosePopup.AddListener(OnClickClose);
            await _webView.TryInitAsync(new SimpleWebView.Setting
            {
                EntryUrl = $"{Api.Domains.ExternalWebUrl}/luxonpay?uid={FSMonoSingleton<AccountManager>.Instance.GetUserID()}"
            });
            // The URL handlers are attached only after TryInitAsync completes, so navigation
            // before that point is not observed.
            _webView.OnUrlChanged.AddListener(WebViewOnUrlChanged);
            _webView.OnPopupUrlChanged.AddListener(WebViewOnUrlChanged);
        }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform == null)
            {
            }
            else
            {
                UIUtil.SetOffsets(rectTransform, 0.0f, 0.0f, 0.0f, 0.0f);
            }

            return true;
        }

        private void WebViewOnUrlChanged(UrlChangedEventArgs e)
        {
            try
            { 
                // URLs without "luxonpay_res?" are ordinary page navigation and are ignored,
                // leaving the popup open.
                if (e.Url.Contains("luxonpay_res?") == false)
                {
                    return;
                }

                string status = ParseStatus(e.Url);
                
                // Only an exact "CANCELLED" skips the completion message; an empty status or one
                // with trailing parameters takes the default branch.
                switch (status)
                {
                    case "CANCELLED" :
                        break;
                    default :
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK
                            , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_luxon_redeem")
                            , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_luxon_complete").ParceNewLine()
                            , LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                        LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Luxonpay_Autho_INFO();
                        break; 
                }

                OnClickClose();
            }
            catch (Exception e2)
            {
                HSDebug.ErrLog("LuxonLoginPopup.UrlChanged_callback", e2.Message);
                ClosePopup();    
            }
        }

        /// <summary>
        /// Returns everything after the first "status=", not just the value:
        /// ".../luxonpay_res?status=CANCELLED" gives "CANCELLED", while "...?status=OK&amp;x=1"
        /// gives "OK&amp;x=1". A URL without "status=" gives an empty string.
        /// </summary>
        private string ParseStatus(string url)
        {
            string statusStr = "status=";
            int statusIdx = url.IndexOf(statusStr);
            if (statusIdx < 0)
            {
                return string.Empty;
            }

            return url.Remove(0, statusIdx + statusStr.Length);
        }
    }
}
