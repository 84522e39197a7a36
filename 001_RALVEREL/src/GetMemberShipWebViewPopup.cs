/*
 * Shows a membership checkout or management web page inside an embedded web view as a full-screen
 * popup, and closes itself when the page reaches a result or contact-us address. ShowPopup reads
 * the membership, action type, downgrade-reservation and PSP flags from the popup parameters, sets
 * the title and background colours, and activates the web view object. Start builds the entry URL
 * from the same parameters, attaches the close handler, waits for the web view to initialise and
 * only then subscribes to console and URL-change events. The URL callback compares each new
 * address against prefixes built from Domains.ExternalWebUrl, using the PSP flag read in
 * ShowPopup. Each stage is reported through RumHelper, and a loading gradient spins every frame.
 */
using System;
using System.Runtime.CompilerServices;
using static RALVEREL.Api;
using Image = UnityEngine.UI.Image;
using RALVEREL;
using RALVEREL.Rum;
using JoshH.UI;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vuplex.WebView;
using Event = RALVEREL.Rum.InApp.Event;
using Minor = RALVEREL.Rum.InApp.Minor;

namespace RALVEREL
{
    public class GetMemberShipWebViewPopup : FullPopupMonoBehaviour
    {
        [SerializeField] private GameObject _webviewObj;
        [SerializeField] private GameObject _loadingUIGradient;
        [SerializeField] private Image _webviewTitleImg;       
        [SerializeField] private Text _webviewTitleTxt;        
        [SerializeField] private SimpleWebView _webView;
        
        private _e_user_membership _membership;

        /// <summary>
        /// Purchase selects the "get memberships" title; any other action type selects the manage
        /// title.
        /// </summary>
        private GetMemberShipBuyPopup.EBtnActionType _actionType;

        private bool _downReserve = false;  //다운그레이드 예약기능
        
        /// <summary>
        /// Chooses which result path GetPCShopResUrl matches: braintree_res when true, xsolla_res
        /// when false.
        /// </summary>
        private bool _isBraintreeOfPsp = true;

        protected GetMemberShipWebViewPopup() : base(PopupController.PopupType.GetMemberShipWebViewPopup)
        {
        }

        /// <summary>
        /// Declared async void, so the caller does not wait for it. Every exception from URL
        /// building or web view initialisation is caught and logged as a failed event rather than
        /// thrown.
        /// </summary>
        protected override async void Start()
        {
            base.Start();
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Click, EventState.Start)
                    .AddProperty("Type", "braintree"));
                string pcShopReqUrl = GlobalFunction.GetPCShopReqUrl(_vParam);
                var entryUrl = $"{Domains.ExternalWebUrl}/braintree?{pcShopReqUrl}";
                
                // The close event is created when missing and cleared before OnClickClose is
                // added, so the page's close request ends up with exactly one handler from this
                // popup.
                if (null == _webView.OnClosePopup)
                {
                    _webView.OnClosePopup = new UnityEvent();
                }
                _webView.OnClosePopup.RemoveAllListeners();
                _webView.OnClosePopup.AddListener(OnClickClose);
                
                var sw = _webView.TryInitAsync(new SimpleWebView.Setting{EntryUrl = entryUrl});
                // The console and URL listeners below are attached only after initialisation
                // finishes; if TryInitAsync throws, they are never attached and only the failure
                // event is written.
                await sw;
            
                _webView.OnConsoleMessageEvent.AddListener(ConsoleMessageLogged_callback);
                _webView.OnUrlChanged.AddListener(UrlChanged_callback);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Click, EventState.Succeeded)
                    .AddProperty("Message",entryUrl)
                    .AddProperty("Type", "braintree"));
            }
            catch (Exception e)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Click, EventState.Failed)
                    .AddProperty("Message", e.Message)
                    .AddProperty("Trace", e.StackTrace)
                    .AddProperty("Type", "braintree"));
            }
        }
        
        public override bool ShowPopup()
        {
            var rect = transform.GetComponent<RectTransform>();
            rect?.SetOffsets(0, 0, 0, 0);

            // The parameter bag must carry membership, actionType, isDownReserve and
            // isBraintreeOfPsp; the integers are cast straight to their enums with no range check.
            _membership = (_e_user_membership)_vParam.GetInt("membership");
            _actionType = (GetMemberShipBuyPopup.EBtnActionType)_vParam.GetInt("actionType");
            _downReserve = _vParam.GetBool("isDownReserve");

            _isBraintreeOfPsp = _vParam.GetBool("isBraintreeOfPsp");
            _webviewTitleTxt.text = (_actionType == GetMemberShipBuyPopup.EBtnActionType.Purchase) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_get_memberships") : LazySingleton<LocalizationService>.Instance.GetTextByKey("title_manage_membership");

            // Only the manage page served through Braintree gets the first colour pair; a purchase
            // or a non-Braintree PSP gets the second pair, on both the title image and the web
            // view background.
            if (_actionType == GetMemberShipBuyPopup.EBtnActionType.ManagePage && _isBraintreeOfPsp)
            {
                _webviewTitleImg.color = GlobalFunction.GetColor("#E7F1F9", "#000000FF");
                _webviewObj.GetComponent<Image>().color = GlobalFunction.GetColor("#E7F1F9","#000000FF");
            }
            else 
            {
                _webviewTitleImg.color = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
                _webviewObj.GetComponent<Image>().color = GlobalFunction.GetColor("#FFFFFF", "#000000FF");    
            }
            
            _webviewObj.SetActive(true);
            return true;
        }

        /// <summary>
        /// Turns the loading gradient by 200 degrees per second, about 3.3 degrees per frame at 60
        /// fps. Once the angle passes 360 it restarts at 0 rather than wrapping, so it stays
        /// between 0 and 360 plus one frame's step.
        /// </summary>
        public void LateUpdate()
        {
            float angle =   _loadingUIGradient.GetComponent<UIGradient>().Angle;
            
            angle += Time.deltaTime * 200;
            if (360 < angle)
            {
                angle = 0;
            }

            _loadingUIGradient.GetComponent<UIGradient>().Angle = angle;
        }

        /// <summary>
        /// Forwards each browser console line to RUM as a ProcessPurchase start event; a logging
        /// failure is written to the debug log and does not reach the web view.
        /// </summary>
        private void ConsoleMessageLogged_callback(ConsoleMessageEventArgs e_)
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.ProcessPurchase, EventState.Start)
                    .AddProperty("Message", $"level : {e_.Level}, message : {e_.Message}, source : {e_.Source}, line : {e_.Line}")
                    .AddProperty("Type", "braintree"));
            }
            catch (Exception ex)
            {
                HSDebug.ErrLog("Lobby_Shop_braintree_Shop_Popup.ConsoleMessageLogged_callback", ex.Message);
            }
        }

        /// <summary>
        /// Returns a prefix, not a full address, because the callback matches it with StartsWith,
        /// so query strings after it still match.
        /// </summary>
        private string GetPCShopResUrl()
        {
            string pcShopResUrl = _isBraintreeOfPsp ? "braintree_res" : "xsolla_res";
            return $"{Domains.ExternalWebUrl}/{pcShopResUrl}";
        }

        private string GetPCContactus()
        {
            return $"{Domains.ExternalWebUrl}/contactus_res";
        }
        
        /// <summary>
        /// Every URL change is logged first. The result prefix is checked before the contact-us
        /// prefix, and an address matching neither leaves both popups open.
        /// </summary>
        private void UrlChanged_callback(UrlChangedEventArgs e_)
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.ProcessPurchase, EventState.Start)
                    .AddProperty("Message", "Type:" + e_.Type + " Url:" + e_.Url)
                    .AddProperty("Type", "braintree"));
                
                if (e_.Url.StartsWith(GetPCShopResUrl()))
                {
                    // The underlying buy popup is closed before this one, so the user does not
                    // fall back to the purchase screen after the payment page finishes.
                    GetMemberShipBuyPopup popup = (GetMemberShipBuyPopup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup);
                    if (null != popup)
                    {
                        popup.OnClickClose();
                    }
                    OnClickClose();
                }
                else if (e_.Url.StartsWith(GetPCContactus()))
                {
                    GetMemberShipBuyPopup popup = (GetMemberShipBuyPopup)PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.GetMemberShipBuyPopup);
                    if (null != popup)
                    {
                        popup.OnClickClose();
                    }
                    OnClickClose();
                    // Live chat opens only after both popups have been closed.
                    PopupManager.Instance.ShowLiveChatPopup(true, "UrlChanged_callback");
                }
            }
            catch (Exception ex)
            {
                HSDebug.ErrLog("Lobby_Shop_braintree_Shop_Popup.UrlChanged_callback", ex.Message);
                // On any error the popup closes through ClosePopup instead of OnClickClose.
                ClosePopup();
            }
        }
    }
}
