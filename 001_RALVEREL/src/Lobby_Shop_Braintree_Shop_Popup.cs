/*
 * Opens a Braintree checkout page inside an embedded web view, either for a diamond purchase or
 * for a membership purchase, depending on the integer "p" in the popup parameters. ShowPopup fits
 * the popup to its parent and picks which header objects to show. Start then builds the entry URL
 * from the same parameters and initialises the web view. UrlChanged_callback watches navigation
 * and closes the popup once the page reaches the result path. Closing through the web view's own
 * close event is routed to OnClickClose, so it also gets the click sound and the full-screen
 * slide-out. Each step in Start and the URL callback writes a RUM log entry tagged with type
 * "braintree".
 */
using RALVEREL.Rum;
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Shop_Braintree_Shop_Popup : BasePopupMonoBehaviour
    {
        /////////////////////////////////////////////////////////////////////         
        //                          public variable
        /////////////////////////////////////////////////////////////////////         
        #region public variable      
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                          private variable
        /////////////////////////////////////////////////////////////////////  // '
        #region private variable
        [SerializeField] private GameObject _diamond;
        /// <summary>
        /// Only the membership branch of ShowPopup uses this array: index 0 is shown for
        /// non-members and index 1 for members, so the array needs at least two entries.
        /// </summary>
        [SerializeField] private GameObject[] _top_objs;

        [Space]
        [SerializeField] private SimpleWebView _webView = default;

        /// <summary>
        /// Only the membership branch of ShowPopup fills this, from the "exp_dt" parameter. Start
        /// copies it into the exp_dt query value, so if Start builds the URL before ShowPopup has
        /// run, the value sent is empty.
        /// </summary>
        string _expire_date = "";
        #endregion

        /////////////////////////////////////////////////////////////////////         
        //                           init
        /////////////////////////////////////////////////////////////////////         
        #region init
        public Lobby_Shop_Braintree_Shop_Popup() : base(PopupController.PopupType.Braintree_Shop)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        // Start is called before the first frame update
        async void Start()
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(InApp.Minor.Consumable
                    , InApp.Event.Click, EventState.Start)
                    .AddProperty("Type", "braintree"));

                string url = "";
                // A p of 1 selects the diamond flow, which identifies the user with the account
                // session token. Any other value selects the membership flow, which passes email
                // and expiry date instead. Both flows send the item id as id.
                if (1 == _vParam.GetInt("p"))
                {
                    url = string.Format("{0}/braintree?p=1&uid={1}&login_session_key={2}&id={3}"
                    , _vParam.GetString("url")
                    , _vParam.GetString("uid")
                    , FSMonoSingleton<AccountManager>.Instance.GetSessionToken()
                    , _vParam.GetString("item"));
                }
                else
                {
                    url = string.Format("{0}/braintree?uid={1}&email={2}&exp_dt={3}&id={4}"
                        , _vParam.GetString("url")
                        , _vParam.GetString("uid")
                        , _vParam.GetString("email")
                        , _expire_date
                        , _vParam.GetString("item"));
                }

                // The close event may be unset on the component, so it is created before a
                // listener is attached. RemoveAllListeners keeps a reopened popup from stacking
                // handlers.
                if (_webView.OnClosePopup == null)
                {
                    _webView.OnClosePopup = new UnityEngine.Events.UnityEvent();
                }
                _webView.OnClosePopup.RemoveAllListeners();
                _webView.OnClosePopup.AddListener(OnClickClose);

                await _webView.TryInitAsync(new SimpleWebView.Setting
                {
                    EntryUrl = url
                });

                // The navigation listeners are attached only after TryInitAsync completes, so URL
                // changes raised before this point never reach UrlChanged_callback.
                _webView.OnUrlChanged.AddListener(UrlChanged_callback);
                _webView.OnPopupUrlChanged.AddListener(UrlChanged_callback);

                // Only the part before '?' is logged, which keeps the uid, session token and email
                // query values out of the log.
                RumHelper.WriteInfo(RumLogData.Create_InApp(InApp.Minor.Consumable
                    , InApp.Event.Click, EventState.Succeeded)
                    .AddProperty("Message", "url:" + url.Split('?')[0])
                    .AddProperty("Type", "braintree"));
            }
            catch (System.Exception ex)
            {
                // The popup is not closed on failure, so a failed initialisation leaves it open
                // with whatever the web view shows.
                RumHelper.WriteError(RumLogData.Create_InApp(InApp.Minor.Consumable
                        , InApp.Event.ProcessPurchase, EventState.Failed)
                        .AddProperty("Message", "OnClickDiamondShopOpen " + ex.Message)
                        .AddProperty("Trace", ex.StackTrace)
                        .AddProperty("Type", "braintree"));
            }

        }

        private void UrlChanged_callback(Vuplex.WebView.UrlChangedEventArgs e_)
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(InApp.Minor.Consumable
                        , InApp.Event.ProcessPurchase, EventState.Info)
                        .AddProperty("Message", "type:" + e_.Type + " url:" + e_.Url.Split('?')[0])
                        .AddProperty("Type", "braintree"));
                var url = string.Format("{0}/braintree_res", _vParam.GetString("url"));
                // Any URL that begins with the base URL plus "/braintree_res", with or without a
                // query string, ends the flow. This applies whether it appears in the main view or
                // in a web popup.
                if (e_.Url.StartsWith(url))
                {
                    ClosePopup();
                }
            }
            catch (System.Exception ex)
            {
                HSDebug.ErrLog("Lobby_Shop_braintree_Shop_Popup.UrlChanged_callback"
                            , ex.Message);
                // Any exception also closes the popup, for example a null Url in the event
                // arguments, which makes Split or StartsWith throw.
                ClosePopup();
            }
        }

        public override bool ShowPopup()
        {
            RectTransform rTransform = this.transform.GetComponent<RectTransform>();
            if (rTransform != null)
            {
                UIUtil.SetOffsets(rTransform, 0f, 0f, 0f, 0f);
            }

            if (1 == _vParam.GetInt("p"))
            {
                _diamond.gameObject.SetActive(true);
            }
            else
            {
                _expire_date = _vParam.GetString("exp_dt");

                _diamond.gameObject.SetActive(false);
                // A gift subscription counts as membership even when get_membership reports none.
                bool is_vip = FSMonoSingleton<AccountManager>.Instance.get_membership()
                    != _e_user_membership.none;
                if (!is_vip)
                {
                    AccountManager.subscription_info info
                        = FSMonoSingleton<AccountManager>.Instance.get_subscription_info();
                    if (info != null && info.membership_ty == _e_membership.gift)
                    {
                        is_vip = true;
                    }
                }

                _top_objs[0].SetActive(!is_vip);
                _top_objs[1].SetActive(is_vip);
            }

            return true;
        }

        /// <summary>
        /// ClosePopup
        /// </summary>
        IEnumerator ClosePopupRoutine()
        {
            // Waits for the slide-out animation when the object carries a
            // FullScreenPanelOpenAnimator, and closes immediately otherwise.
            FullScreenPanelOpenAnimator fullscreen = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (fullscreen != null)
            {
                yield return StartCoroutine(fullscreen.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
        ///////////////////////////////////////////////////////////////////////
        //****************************** define ******************************//
        ///////////////////////////////////////////////////////////////////////
        #endregion    
    }
}
