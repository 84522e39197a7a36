/*
 * Runs in-app purchases of diamonds (consumables) and memberships (subscriptions) through Unity
 * IAP on Android and iOS, while PC counts as initialised and never touches a store. Init builds
 * the store catalog from the lists given to SetCatalog, and the store then calls back into
 * OnInitialized, ProcessPurchase and the failure handlers. Each validated purchase is queued in
 * the model under a freshly issued verify key and sent over the socket, and its store transaction
 * stays pending until a caller passes that key and product to ConfirmPendingPurchaseDiamond,
 * ConfirmPendingPurchaseSubscription or DeleteSubsPurchaseList. Subscription buys pass through
 * AsyncReadSubscriptionInfo, which checks store receipts against the account's membership before
 * sending the step 1 request, and SubscriptionPurchaseStep2, which starts the store purchase or
 * the upgrade or downgrade. Most errors are caught and written to the RUM log, often after a
 * popup, rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using RALVEREL;
using RALVEREL.Rum;
using static RALVEREL.Rum.InApp;

using Localization;

using Newtonsoft.Json;

using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using UnityEngine.Purchasing.Security;

using Event = RALVEREL.Rum.InApp.Event;

namespace inapp
{
    /// <summary>
    /// Acts as the single store listener. It holds the store controller and the platform extension
    /// handles only between a successful OnInitialized and the next Clear, and it keeps every
    /// queued purchase in _model so the queued requests can be sent again.
    /// </summary>
    public class IapManager : LazySingleton<IapManager>, IDetailedStoreListener
    {
        /// <summary>
        /// Holds the catalog, the subscription infos read from store receipts, the per-platform
        /// purchase queues, the subscription purchase key and the last Google purchase token. It
        /// also issues the verify keys. Clear empties it along with the store handles.
        /// </summary>
        private readonly IapModel _model = new IapModel();

        /// <summary>
        /// PC has no store, so IsInit reports true there while _isInit stays false. The methods
        /// here test _isInit directly, so store operations still refuse to run on PC.
        /// </summary>
        public bool IsInit => _isInit || App.IsPc();
        private bool _isInit = false;
        /// <summary>
        /// True from the moment the store is asked to initialise until OnInitialized or Clear
        /// resets it. While it is set, repeated Init calls return early instead of starting a
        /// second initialisation.
        /// </summary>
        private bool _onProceeding = false;
        /// <summary>
        /// This and _selectMembership carry the caller's choice from AsyncReadSubscriptionInfo
        /// across the asynchronous product fetch to CallbackFetchAdditionalProductsSuccess, which
        /// sends them in the step 1 request.
        /// </summary>
        private _e_sbsc_buy _buyType = _e_sbsc_buy.none;
        private _e_user_membership _selectMembership = _e_user_membership.freeroll;
        /// <summary>
        /// Set in OnInitialized and nulled by Clear. _extensionProvider is assigned only on Android
        /// and _appleExtensions only on iOS, so code for one platform must not rely on the other's
        /// handle.
        /// </summary>
        private IStoreController _storeController = null;
        private IExtensionProvider _extensionProvider = null;
        private IAppleExtensions _appleExtensions = null;

        /// <summary>
        /// Starts store initialisation. It needs a logged-in socket and a catalog with at least one
        /// diamond and one subscription, all non-null. Success is reported later through
        /// OnInitialized or OnInitializeFailed, not by this call.
        /// </summary>
        public void Init()
        {
            if (App.IsPc())
                return;
            
            // A finished or running initialisation makes the call a no-op. Clear resets both flags
            // so Init can run again.
            if (_isInit || _onProceeding)
                return;

            try
            {
                // Store setup needs the user ID and server catalog, so login must come first.
                // Without it the attempt is only logged and the flags stay false.
                if (false ==LazySingleton<SocketManager>.Instance.IsLogined())
                {
                    throw new Exception("login fail");
                }

                // SetCatalog must have been called with non-empty lists. An empty diamond or
                // subscription list aborts initialisation before any store work.
                if (IapHelper.IsNullOrEmpty(_model.Catalog.Diamonds))
                {
                    throw new Exception("return no diamond");
                }

                if (IapHelper.IsNullOrEmpty(_model.Catalog.Subscriptions))
                {
                    throw new Exception("return no subscription");
                }

                // A single null subscription entry rejects the whole catalog, and the list is
                // serialised into the log message to show which entry failed.
                foreach (subscription item in _model.Catalog.Subscriptions)
                {
                    if (null == item)
                    {
                        throw new Exception($"Invalid Catalog.Subscriptions {JsonConvert.SerializeObject(_model.Catalog.Subscriptions)}");
                    }
                }

                ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance(), Array.Empty<IPurchasingModule>());
                // On Android the user ID goes to Google Play as both the account and the profile
                // identifier. The deferred upgrade/downgrade and deferred purchase listeners are
                // also registered here, so they exist before the store starts.
                if (true == App.IsAos())
                {
                    IGooglePlayConfiguration googlePlayConfiguration = builder.Configure<IGooglePlayConfiguration>();
                    googlePlayConfiguration.SetObfuscatedAccountId(FSMonoSingleton<AccountManager>.Instance.GetUserID());
                    googlePlayConfiguration.SetObfuscatedProfileId(FSMonoSingleton<AccountManager>.Instance.GetUserID());

                    builder.Configure<IGooglePlayConfiguration>().SetDeferredProrationUpgradeDowngradeSubscriptionListener(OnDeferredProrationUpgradeDowngradeSubscription);
                    builder.Configure<IGooglePlayConfiguration>().SetDeferredPurchaseListener(OnPurchaseDeferred);
                }

                // Diamonds are registered as consumables and memberships as subscriptions.
                // OnInitialized rejects any other product type.
                foreach (diamond item in _model.Catalog.Diamonds)
                {
                    // The catalog id doubles as the store product id on both Google Play and the
                    // Apple App Store, so catalog ids must match the store listings exactly.
                    builder.AddProduct(item.id, ProductType.Consumable, new IDs()
                    {
                    {item.id, "GooglePlay"},
                    {item.id, "AppleAppStore"}
                    });
                }

                foreach (subscription item in _model.Catalog.Subscriptions)
                {
                    builder.AddProduct(item.id, ProductType.Subscription, new IDs()
                    {
                    {item.id, "GooglePlay"},
                    {item.id, "AppleAppStore"}
                    });
                }

                // In the editor the store is never initialised. _onProceeding is still set below,
                // so later Init calls return early until Clear runs, and _isInit never becomes
                // true there.
                if (false == App.IsEditor())
                {
                    UnityPurchasing.Initialize(this, builder);
                }

                // Reached only when every check passed. A throw above leaves the flag false, so a
                // failed attempt can simply be retried.
                _onProceeding = true;
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.Init, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }

        #region Implements IDetailedStoreListener methods
        /// <summary>
        /// Store callback after a successful initialisation. It validates the returned products,
        /// keeps the controller and the platform extension, reads the active subscription receipts,
        /// and only then marks the manager ready. Any failure clears all state.
        /// </summary>
        void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extension)
        {
            try
            {
                // Cleared first so that, whether this callback succeeds or fails, Init is no
                // longer blocked by a running attempt.
                _onProceeding = false;

                _storeController = controller ?? throw new Exception("IStoreController is null");

                if (null == _storeController.products)
                {
                    throw new Exception("storeController.products is null");
                }

                if (null == _storeController.products.all)
                {
                    throw new Exception("products.all is null");
                }

                // An empty product list is treated as a failed initialisation, because nothing
                // could be bought.
                Product[] products = _storeController.products.all;
                if (0 == products.Length)
                    throw new Exception("products count is zero");

                foreach (Product product in products)
                {
                    if (null == product)
                    {
                        throw new Exception("product is null.");
                    }

                    // Every product needs a definition and a non-blank id, and a non-consumable
                    // means the catalog and store disagree. One bad product fails the whole
                    // initialisation.
                    if (null == product.definition || string.IsNullOrWhiteSpace(product.definition.id) || ProductType.NonConsumable == product.definition.type)
                    {
                        throw new Exception($"product check failed. id:{JsonConvert.SerializeObject(product)}");
                    }
                }

                // The raw provider is kept on Android because MembershipPurchase and
                // RestoreTransactionForAos look up the Google Play extension from it later. iOS
                // keeps only the Apple extension.
                if (App.IsAos())
                {
                    _extensionProvider = extension ?? throw new Exception("IExtensionProvider is null");
                }
                else if (App.IsIos())
                {
                    _appleExtensions = extension?.GetExtension<IAppleExtensions>() ?? throw new Exception("IExtensionProvider is null");
                    // Refreshes the receipt asynchronously and registers the Apple
                    // deferred-purchase listener. A receipt that arrives before _isInit is set
                    // further down is only logged as a failure by OnRefreshAppReceipt.
                    _appleExtensions.RefreshAppReceipt(OnRefreshAppReceipt, OnRefreshAppReceiptFailed);
                    _appleExtensions.RegisterPurchaseDeferredListener(OnPurchaseDeferred);
                }

                // Subscription infos are filled before _isInit becomes true, so any check that
                // runs after readiness sees the store's current receipts.
                ReadSubscriptionInfo();
                _isInit = true;

                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Init, Event.InitResult, EventState.Succeeded));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.InitResult, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
                // On failure the product list the store returned is also logged when available, to
                // show which product broke the checks.
                var productCollection = _storeController?.products;
                if (null != productCollection && null != productCollection.all)
                    RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.InitResult, EventState.Info).AddProperty("Message", JsonConvert.SerializeObject(_storeController.products.all)));

                // Drops the controller, the extensions and the model state, so Init must run again
                // before anything can be bought.
                Clear();
            }
            finally
            {
            }
        }

        void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
        {
            // The older callback form without a message. Both overloads log and clear the same
            // way, so a failed initialisation always leaves the manager uninitialised and ready
            // for a new Init.
            RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.InitResult, EventState.Failed).AddProperty("Message", string.Format($"errorReason:{error}")));
            Clear();
        }

        void IStoreListener.OnInitializeFailed(InitializationFailureReason error, string message)
        {
            RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.InitResult, EventState.Failed).AddProperty("Message", string.Format($"errorReason:{error} message{message}")));
            Clear();
        }

        #endregion

        #region Implements Google Play Deferred Purchases methods
        /// <summary>
        /// Google Play reports a subscription change whose proration is deferred. It is accepted
        /// only while the account's membership type is subscription and the product is a
        /// subscription.
        /// </summary>
        private void OnDeferredProrationUpgradeDowngradeSubscription(Product product)
        {
            try
            {
                if (null == product)
                {
                    throw new Exception("product is null.");
                }

                if (false == _isInit)
                {
                    throw new Exception("init failed");
                }

                if (_e_membership.subscription != MembershipManager.GetTy() || ProductType.Subscription != product.definition.type)
                {
                    throw new Exception($"product check error Membership:{MembershipManager.GetTy()} product:{JsonConvert.SerializeObject(product)}");
                }

                // Queues the change under a new verify key and sends only that entry.
                // CallSubsPurchaseList sends deferred-proration entries with an empty token and
                // the downgrade_reserve buy type.
                var key = _model.IssueVerifyToken();
                _model.Purchase.SubsAosDeferredProration.Add(new inapp.subs_aos_purchase_deferred_proration(key, product.definition.id));
                CallSubsPurchaseList(key);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Init, Event.Receipt, EventState.Succeeded).AddProperty("Message", JsonConvert.SerializeObject(product)));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.Receipt, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Message", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// A deferred (pending) purchase is confirmed with the store at once, with no server
        /// request. The store controller is used only after _isInit confirms it is set.
        /// </summary>
        private void OnPurchaseDeferred(Product product)
        {
            try
            {
                if (null == product)
                {
                    throw new Exception("product is null.");
                }

                if (false == _isInit)
                {
                    throw new Exception("init failed");
                }

                _storeController.ConfirmPendingPurchase(product);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Init, Event.Deferred, EventState.Succeeded).AddProperty("Message", JsonConvert.SerializeObject(product)));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.Deferred, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }
        #endregion

        #region Implements Apple Deferred Purchases methods
        /// <summary>
        /// Callback of the iOS receipt refresh started in OnInitialized. A non-empty receipt
        /// re-reads the active subscription infos, and the receipt text is written to the log.
        /// </summary>
        private void OnRefreshAppReceipt(string receipt)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(receipt))
                {
                    throw new Exception("receipt is empty.");
                }

                if (false == _isInit)
                {
                    throw new Exception("init failed");
                }

                ReadSubscriptionInfo();
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Init, Event.Receipt, EventState.Succeeded).AddProperty("Message", receipt));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.Receipt, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Message", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Only logs. The subscription infos read during OnInitialized stay as they were.
        /// </summary>
        private void OnRefreshAppReceiptFailed(string message)
        {
            RumHelper.WriteError(RumLogData.Create_InApp(Minor.Init, Event.Receipt, EventState.Failed).AddProperty("Message", message));
        }


        #endregion

        #region Implements reset etc.
        /// <summary>
        /// Resets everything set by Init and OnInitialized, including the model. Any queued
        /// purchases not yet confirmed are lost from memory, and the store will report them again
        /// as pending purchases.
        /// </summary>
        public void Clear()
        {
            _isInit = false;
            _onProceeding = false;
            _storeController = null;
            _extensionProvider = null;
            _appleExtensions = null;
            _model.Clear();
        }

        /// <summary>
        /// The stored key is attached to every subscription request sent by CallSubsPurchaseList
        /// and SendSubsPurchaseIos, so it must be set before those run.
        /// </summary>
        public void SetSbscPurchaseKey(string sbscPurchaseKey)
        {
            _model.SetSbscPurchaseKey(sbscPurchaseKey);
        }

        public List<diamond> GetCatalogDiamond()
        {
            return _model.Catalog.Diamonds;
        }

        /// <summary>
        /// Must be called before Init, which rejects an empty or missing catalog.
        /// </summary>
        public void SetCatalog(List<diamond> diamonds, List<subscription> subscriptions)
        {
            _model.Catalog.Init(diamonds, subscriptions);
        }

        /// <summary>
        /// True when the last ReadSubscriptionInfo found no available, receipted and unexpired
        /// subscription in the store.
        /// </summary>
        public bool IsEmptySubscriptionInfos()
        {
            return _model.Subscription.IsEmpty();
        }

        public string GetProductIdSubscription(_e_user_membership membership)
        {
            return _model.Catalog.GetProductIdSubscription(membership);
        }

        public string GetFirstSubscriptionProductId()
        {
            return _model.Subscription.GetFirstProductId();
        }
        #endregion

        #region Subscription Purchase
        /// <summary>
        /// Decides whether a subscription purchase may proceed by comparing the account's
        /// membership record with the store's subscription receipts on this device. It returns true
        /// or throws RumInfoException after showing a notice popup. The caller treats that
        /// exception as an expected stop and logs it as info.
        /// </summary>
        private bool SubscriptionPurchaseEnableCheck()
        {
            _e_os_t osType = GlobalFunction.GetOSType();
            AccountManager.subscription_info si = MembershipManager.GetSubscriptoinInfo();
            // With no membership record on the account, any live store subscription on a phone
            // belongs to some other account. The user is pointed to the store's subscription
            // management page for the first such product.
            if (null == si)
            {
                if ((_e_os_t.android == osType || _e_os_t.ios == osType) && (false == IsEmptySubscriptionInfos()))
                {
                    string linkedProductID = GetFirstSubscriptionProductId();
                    if (_e_os_t.android == osType)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                               type: E_MESSAGEBOX_TYPE.OK,
                               title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice")
                               , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_platform_id_aos").ParceNewLine()
                               , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm")
                               , callback_: ShowMembershipPlatform
                               , callback_data_: linkedProductID
                               , size_: E_MESSAGEBOX_Size.Small);
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                               type: E_MESSAGEBOX_TYPE.OK,
                               title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice")
                               , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_platform_id_ios").ParceNewLine()
                               , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm")
                               , callback_: ShowMembershipPlatform
                               , callback_data_: linkedProductID
                               , size_: E_MESSAGEBOX_Size.Small);
                    }

                    // Thrown after the popup so the caller stops before sending the step 1
                    // request.
                    throw new RumInfoException($"subscription is none. but has subs in os account. productID:{linkedProductID}");
                }
            }
            else
            {
                if (_e_membership.gift == si.membership_ty) // 멤버십이 Gift일 때는 로컬 결제가 가능하다.
                    return true;

                // A membership bought on another platform cannot be changed here. For example, an
                // iOS membership seen from an Android phone shows the iOS notice and stops. The PC
                // check below works the same way.
                if (_e_os_t.ios != osType && si.is_ios())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                        type: E_MESSAGEBOX_TYPE.OK,
                        title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup")
                        , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_ios").ParceNewLine()
                        , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok")
                        , callback_: null
                        , callback_data_: null
                        , size_: E_MESSAGEBOX_Size.Small);
                    throw new RumInfoException($"server and store do not match  subscription id:{si.product_id}");
                }

                if (_e_os_t.android != osType && si.is_aos())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                        type: E_MESSAGEBOX_TYPE.OK,
                        title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup")
                        , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_aos").ParceNewLine()
                        , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok")
                        , callback_: null
                        , callback_data_: null
                        , size_: E_MESSAGEBOX_Size.Small);
                    throw new RumInfoException($"server and store do not match  subscription id:{si.product_id}");
                }

                if (_e_os_t.pc != osType && si.is_pc())
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                        type: E_MESSAGEBOX_TYPE.OK,
                        title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup")
                        , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_pc").ParceNewLine()
                        , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_ok")
                        , callback_: null
                        , callback_data_: null
                        , size_: E_MESSAGEBOX_Size.Small);
                    throw new RumInfoException($"server and store do not match  subscription id:{si.product_id}");
                }

                // On phones the account's record must also match one of the store receipts on the
                // device. Otherwise the subscription on this store account is tied to a different
                // game account.
                if (_e_os_t.android == osType || _e_os_t.ios == osType)
                {
                    // IsSubscriptionInfosSetLink also returns false when the device has no
                    // subscription receipts or the record has no purchase token, so both of those
                    // cases show this popup too.
                    if (false == IsSubscriptionInfosSetLink(si))
                    {
                        string linkedProductID = GetFirstSubscriptionProductId();
                        if (_e_os_t.android == osType)
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                    type: E_MESSAGEBOX_TYPE.OK,
                                    title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice")
                                    , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_platform_id_aos").ParceNewLine()
                                    , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm")
                                    , callback_: ShowMembershipPlatform
                                    , callback_data_: linkedProductID
                                    , size_: E_MESSAGEBOX_Size.Small);
                        }
                        else
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                    type: E_MESSAGEBOX_TYPE.OK,
                                    title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice")
                                    , strMessage: LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_membership_platform_id_ios").ParceNewLine()
                                    , btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm")
                                    , callback_: ShowMembershipPlatform
                                    , callback_data_: linkedProductID
                                    , size_: E_MESSAGEBOX_Size.Small);
                        }

                        throw new RumInfoException($"subscription is linked to another account. curId:{si.product_id} linkedId:{linkedProductID}");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Message box callback. It opens the store's membership management page for the product id
        /// passed as callback data, then closes the membership buy popup whatever button was
        /// pressed.
        /// </summary>
        private void ShowMembershipPlatform(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            GlobalFunction.OpenUrlMembershipManagerPage((string)callback_data_);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.GetMemberShipBuyPopup);
        }

        /// <summary>
        /// Second step of a subscription purchase. It stores the purchase key and maps the buy type
        /// to an old and a new product id. It then starts the store flow, and any failure shows the
        /// membership purchase fail popup.
        /// </summary>
        public void SubscriptionPurchaseStep2(string sbscPurchaseKey, string productID, _e_sbsc_buy buyTy)
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Iap, EventState.Start).AddProperty("Message", $"sbscPurchaseKey :{sbscPurchaseKey} product_id:{productID} buy_ty:{buyTy}"));
                SetSbscPurchaseKey(sbscPurchaseKey);
                bool upgradYn = false;
                string oldProductName = "";
                string newProductName = "";
                // none buys productID directly with no old product. downgrade_cancel and upgrade
                // both go from the standard to the platinum product, but only upgrade sets the
                // flag that makes Google Play charge a prorated price immediately instead of
                // deferring. downgrade_reserve goes from platinum to standard.
                switch (buyTy)
                {
                case _e_sbsc_buy.none:
                    newProductName = productID;
                    break;
                case _e_sbsc_buy.downgrade_cancel:
                    oldProductName = GetProductIdSubscription(_e_user_membership.standard);
                    newProductName = GetProductIdSubscription(_e_user_membership.platinum);
                    break;
                case _e_sbsc_buy.upgrade:
                    upgradYn = true;
                    oldProductName = GetProductIdSubscription(_e_user_membership.standard);
                    newProductName = GetProductIdSubscription(_e_user_membership.platinum);
                    break;
                case _e_sbsc_buy.downgrade_reserve:
                    oldProductName = GetProductIdSubscription(_e_user_membership.platinum);
                    newProductName = GetProductIdSubscription(_e_user_membership.standard);
                    break;
                default:
                    throw new Exception($"buyTy:{buyTy}");
                }

                // A success log here means only that the store flow was started. The outcome
                // arrives later in ProcessPurchase or a purchase-failure callback.
                MembershipPurchase(oldProductName, newProductName, upgradYn);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Iap, EventState.Succeeded).AddProperty("Message", $"oldProductName:{oldProductName} newProductName:{newProductName} upgradYn:{upgradYn}"));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Iap, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
                FSMonoSingleton<PopupManager>.Instance.ShowMembershipPurchaseFailPopup(IapError.ExceptionMembershipPurchase);
            }
            finally
            {
            }
        }



        #endregion

        #region purchase etc.
        /// <summary>
        /// Store callback for every completed purchase. The receipt is validated locally, the
        /// matching receipt is queued, and a server request is sent for it. The method always
        /// answers Pending, so the store keeps each transaction open until
        /// ConfirmPendingPurchaseDiamond or ConfirmPendingPurchaseSubscription confirms it.
        /// </summary>
        PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs e)
        {
            // Defaults to Subscription so that a failure before the product is known is still
            // logged under a category. Both the category and the type are set from the product
            // once it is present.
            Minor minor = Minor.Subscription;
            try
            {
                ProductType type = ProductType.Subscription;
                if (null != e && null != e.purchasedProduct)
                {
                    type = e.purchasedProduct.definition.type;
                    minor = ProductType.Subscription == type ? Minor.Subscription : Minor.Consumable;
                    RumHelper.WriteInfo(RumLogData.Create_InApp(minor, Event.ProcessPurchase, EventState.Start).AddProperty("Message", JsonConvert.SerializeObject(e)));
                }
                else
                {
                    throw new Exception("PurchaseEventArgs is null.");
                }

                // Hides the network wait shown by MembershipPurchase before the receipt work
                // starts, so the wait closes even when validation throws.
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();

                var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
                if (null == validator)
                {
                    throw new Exception("validator is null.");
                }

                // Validation covers both store formats and throws IAPSecurityException for an
                // invalid receipt. That exception is caught separately below but logged the same
                // way, and nothing is queued.
                IPurchaseReceipt[] receipts = validator.Validate(e.purchasedProduct.receipt);
                if (null == receipts || 0 == receipts.Length)
                {
                    throw new Exception("receipts is null.");
                }

                for (int i = 0, isize = receipts.Length; i < isize; ++i)
                {
                    // On Android, every validated receipt must be a Google Play receipt. Only the
                    // one whose purchase token equals the product's transaction id is queued, and
                    // the others are skipped silently.
                    if (true == App.IsAos())
                    {
                        if (receipts[i] is not GooglePlayReceipt google || null == google)
                        {
                            throw new Exception("google is null.");
                        }

                        if (false == string.IsNullOrEmpty(google.purchaseToken) && e.purchasedProduct.transactionID == google.purchaseToken)
                        {
                            // The same token arriving twice in a row is refused, so one purchase
                            // cannot be queued and sent to the server twice. Only the most recent
                            // token is remembered.
                            if (true == google.purchaseToken.Equals(_model.LastGooglePurchaseToken))
                            {
                                throw new Exception($"recv same token. token:{google.purchaseToken}");
                            }

                            _model.LastGooglePurchaseToken = google.purchaseToken;

                            // Each queued purchase gets a new verify key. Subscriptions are sent
                            // by that key alone, while queuing a diamond sends every diamond still
                            // waiting.
                            var key = _model.IssueVerifyToken();
                            if (ProductType.Subscription == type)
                            {
                                _model.Purchase.SubsAos.Add(new subs_aos_purchase(key, google.productID, google.purchaseToken, _e_sbsc_buy.none));
                                CallSubsPurchaseList(key);
                                continue;
                            }
                            else if (ProductType.Consumable == type)
                            {
                                _model.Purchase.DiasAos.Add(new dia_aos_purchase(key, google.transactionID, google.productID, google.purchaseToken));
                                CallDiaPurchaseList();
                                continue;
                            }

                            // Reached only for a product type that is neither subscription nor
                            // consumable.
                            throw new Exception($"type:{type}");
                        }
                    }
                    else if (true == App.IsIos())
                    {
                        if (receipts[i] is not AppleInAppPurchaseReceipt apple || null == apple)
                        {
                            throw new Exception("apple is null.");
                        }

                        // On iOS the receipt and the product must both carry a transaction id.
                        // Only the receipt whose id equals the purchased product's is queued.
                        if (string.IsNullOrEmpty(receipts[i].transactionID))
                        {
                            throw new Exception("receipt_.transactionID is null.");
                        }

                        if (string.IsNullOrEmpty(e.purchasedProduct.transactionID))
                        {
                            throw new Exception("e_.purchasedProduct.transactionID is null.");
                        }

                        if (e.purchasedProduct.transactionID.Equals(receipts[i].transactionID))
                        {
                            // The raw receipt for this transaction is what SendSubsPurchaseIos or
                            // SendDiaPurchaseIos later splits into 5000-character pieces.
                            string rawReceipt = _appleExtensions.GetTransactionReceiptForProduct(e.purchasedProduct);
                            if (ProductType.Consumable == type || ProductType.Subscription == type)
                            {
                                // The Apple product type read from the receipt decides the queue,
                                // not the Unity product type. A Unity subscription must appear as
                                // an auto-renewing subscription, and a consumable as a consumable.
                                if ((int)AppleStoreProductType.AutoRenewingSubscription == apple.productType)
                                {
                                    DateTime now = DateTime.UtcNow;
                                    // An expiration with zero ticks counts as no date and is
                                    // queued. A past date, for example one hour before UtcNow, is
                                    // skipped without queuing or sending, yet the method still
                                    // logs success and answers Pending.
                                    if (!(apple.subscriptionExpirationDate.Ticks > 0 && apple.subscriptionExpirationDate.Ticks < now.Ticks))
                                    {
                                        var key = _model.IssueVerifyToken();
                                        _model.Purchase.SubsIos.Add(new subs_ios_purchase(key, receipts[i].transactionID, apple.productID, rawReceipt, type, _e_sbsc_buy.none));
                                        CallSubsPurchaseList(key);
                                    }
                                }
                                else if ((int)AppleStoreProductType.Consumable == apple.productType)
                                {
                                    var key = _model.IssueVerifyToken();
                                    _model.Purchase.DiasIos.Add(new dia_ios_purchase(key, receipts[i].transactionID, apple.productID, rawReceipt, type, _e_sbsc_buy.none));
                                    CallDiaPurchaseList();
                                }
                                else
                                    throw new Exception($"apple.productType : {apple.productType}");
                            }
                            else
                                throw new Exception($"ios type error. type:{type}");
                        }
                    }
                }

                // Logged once after all receipts, even when none matched and nothing was queued.
                RumHelper.WriteInfo(RumLogData.Create_InApp(ProductType.Subscription == type ? Minor.Subscription : Minor.Consumable, Event.ProcessPurchase, EventState.Succeeded).AddProperty("Message", "ProcessPurchase"));
            }
            catch (IAPSecurityException ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(minor, Event.ProcessPurchase, EventState.Failed).AddProperty("Message", "ProcessPurchase " + ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(minor, Event.ProcessPurchase, EventState.Failed).AddProperty("Message", "ProcessPurchase " + ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }

            // Even errors answer Pending. The transaction then stays open in the store until one
            // of the confirm methods closes it.
            return PurchaseProcessingResult.Pending;
        }

        void IDetailedStoreListener.OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription)
        {
            // The detailed callback forwards the reason and the store's message. The older form
            // below passes an empty message, so both follow the same path.
            _OnPurchaseFailed(product, failureDescription.reason, failureDescription.message);
        }

        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            _OnPurchaseFailed(product, reason, string.Empty);
        }

        /// <summary>
        /// Handles a failed store purchase. It closes the wait UI and emits the purchase-failed
        /// signal. A DuplicateTransaction is treated as an already owned purchase and sent to the
        /// server again, and any other reason resets the server's subscription steps and, unless
        /// the user cancelled, shows a fail popup.
        /// </summary>
        private void _OnPurchaseFailed(Product product, PurchaseFailureReason reason, string msg)
        {
            try
            {
                if (product != null)
                {
                    RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.ProcessPurchaseFailed, EventState.Start).AddProperty("Message", $"PurchaseFailureReason:{reason} msg:{msg} product:{JsonConvert.SerializeObject(product)}  "));
                }
                else
                {
                    throw new Exception("product is null.");
                }

                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                // The signal is emitted for every failure, including the DuplicateTransaction case
                // that then sends the purchase on to the server.
                FSSignalService.Emit(FSSignalKeys.NoticePurchaseEvent, new HSVariant().AppendBool("fail", true));
                if (null == product)
                {
                    throw new Exception("product is null.");
                }

                // A duplicate needs the product's transaction id and receipt, because the server
                // request is built from them.
                if (PurchaseFailureReason.DuplicateTransaction.Equals(reason))
                {
                    if (string.IsNullOrEmpty(product.transactionID))
                    {
                        throw new Exception("receipt_.transactionID is null.");
                    }

                    if (false == product.hasReceipt)
                    {
                        throw new Exception("receipt empty");
                    }

                    var key = _model.IssueVerifyToken();
                    switch (product.definition.type)
                    {
                    case ProductType.Subscription:
                    {
                        // The product decides the buy type, since only downgrade flows are
                        // expected to hit a duplicate. For example, a duplicate on the standard
                        // product becomes downgrade_reserve, a duplicate on platinum becomes
                        // downgrade_cancel, and any other product id throws.
                        string standardProductID = GetProductIdSubscription(_e_user_membership.standard);
                        string platinumProductID = GetProductIdSubscription(_e_user_membership.platinum);
                        _e_sbsc_buy buyty = _e_sbsc_buy.none;
                        if (standardProductID.Equals(product.definition.id))
                        {
                            buyty = _e_sbsc_buy.downgrade_reserve;
                        }
                        else if (platinumProductID.Equals(product.definition.id))
                        {
                            buyty = _e_sbsc_buy.downgrade_cancel;
                        }
                        else
                        {
                            throw new Exception($"must be downgrade reserve/cancel when DuplicateTransaction. productId:{product.definition.id}");
                        }

                        // The queued entry carries no receipt. SendSubsPurchaseIos therefore takes
                        // its empty-receipt branch and sends a single subscription request with
                        // this buy type, and on Android the entry has an empty token.
                        if (App.IsIos())
                            _model.Purchase.SubsIos.Add(new subs_ios_purchase(key, product.transactionID ?? string.Empty, product.definition.id, string.Empty, ProductType.Subscription, buyty));
                        else if (App.IsAos())
                            _model.Purchase.SubsAos.Add(new subs_aos_purchase(key, product.definition.id, string.Empty, buyty));

                        CallSubsPurchaseList(key);
                    }
                        break;
                    // A duplicate diamond purchase is queued with the product's own receipt, and
                    // every waiting diamond is sent again.
                    case ProductType.Consumable:
                        if (App.IsIos())
                            _model.Purchase.DiasIos.Add(new dia_ios_purchase(key, product.transactionID, product.definition.id, product.receipt, product.definition.type, _e_sbsc_buy.none));
                        else if (App.IsAos())
                            _model.Purchase.DiasAos.Add(new dia_aos_purchase(key, product.transactionID ?? string.Empty, product.definition.id, product.receipt));

                        CallDiaPurchaseList();
                        break;
                    default:
                        throw new Exception($"must be downgrade reserve/cancel when DuplicateTransaction. productId:{product.definition.id} type:{product.definition.type}");
                    }
                }
                else
                {
                    // Every non-duplicate failure resets the server's subscription purchase steps,
                    // a user cancel included.
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Subscription_StepReset_REQ();

                    if (false == PurchaseFailureReason.UserCancelled.Equals(reason))
                    {
                        // Whether the product is in the subscription catalog decides the popup.
                        // The membership message box passes the product id as data, and its Yes
                        // button opens the store's membership page for that product.
                        if (_model.Catalog.Subscriptions.Exists(x => { return x.id == product.definition.id; }))
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(
                                  E_MESSAGEBOX_TYPE.OK,
                                  LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice_popup"),
                                  LazySingleton<LocalizationService>.Instance.GetTextByKey("info_purchase_fail_membership").ParceNewLine(),
                                  LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                                  "",
                                  new OnCloseMessageBox(delegate (E_BUTTON_TYPE returnCode, object data)
                                  {
                                      if (E_BUTTON_TYPE.Yes == returnCode)
                                      {
                                          GlobalFunction.OpenUrlMembershipManagerPage((string)data);
                                      }
                                  }),
                                  product.definition.id,
                                  E_MESSAGEBOX_Size.Small
                            );
                            // Thrown after the popup so the failure is logged as an error. A user
                            // cancel skips this block and reaches the success log below.
                            throw new Exception($"Subscription Purchase Fail Popup. productId:{product.definition.id}");
                        }
                        else
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowDiamondPurchaseFailPopup(IapError.NoErr);
                            throw new Exception($"Diamond Purchase Fail Popup. productId:{product.definition.id}");
                        }
                    }
                }

                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.ProcessPurchaseFailed, EventState.Succeeded));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.ProcessPurchaseFailed, EventState.Failed).AddProperty("Message", "msg:" + ex.Message).AddProperty("Trace", ex.StackTrace ?? ""));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sends queued subscription purchases across all three subscription queues. A reqKey of 0
        /// sends every entry, and any other value sends only entries with that verify key. Entries
        /// stay queued until DeleteSubsPurchaseList removes them.
        /// </summary>
        public void CallSubsPurchaseList(UInt16 reqKey = 0)
        {
            // Throws when the socket is not logged in. Callers in this class call it inside their
            // own try blocks, so the failure is logged there.
            if (false == LazySingleton<SocketManager>.Instance.IsLogined())
                throw new Exception("is not Logined.");

            foreach (var item in _model.Purchase.SubsAos)
            {
                // Android entries always go out with buy type none and the stored subscription
                // purchase key.
                if (0 == reqKey || reqKey == item.verify_purchase_process_key)
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_AOS_Purchase_Subscription_REQ(item.verify_purchase_process_key, item.product_id, item.purchase_token, _model.SbscPurchaseKey, _e_sbsc_buy.none);
            }

            foreach (var item in _model.Purchase.SubsAosDeferredProration)
            {
                // Deferred-proration entries carry no token and are always sent as
                // downgrade_reserve.
                if (0 == reqKey || reqKey == item.verify_purchase_process_key)
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_AOS_Purchase_Subscription_REQ(item.verify_purchase_process_key, item.product_id, string.Empty, _model.SbscPurchaseKey, _e_sbsc_buy.downgrade_reserve);
            }

            foreach (var item in _model.Purchase.SubsIos)
            {
                if (0 == reqKey || reqKey == item.verify_purchase_process_key)
                    SendSubsPurchaseIos(item.verify_purchase_process_key, item.transaction_id, item.product_id, item.transaction_receipt, item.product_type, item.buyTy);
            }
        }

        /// <summary>
        /// Sends every queued diamond purchase again, on both platforms, with no key filter. Each
        /// call can therefore repeat requests for entries still waiting for
        /// ConfirmPendingPurchaseDiamond.
        /// </summary>
        public void CallDiaPurchaseList()
        {
            if (false == LazySingleton<SocketManager>.Instance.IsLogined())
                throw new Exception("is not Logined.");

            foreach (var item in _model.Purchase.DiasAos)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_AOS_REQ(item.verify_purchase_process_key, item.transaction_id, item.product_id, item.purchase_token);
            }

            foreach (var item in _model.Purchase.DiasIos)
            {
                SendDiaPurchaseIos(item.verify_purchase_process_key, item.transaction_id, item.product_id, item.transaction_receipt, item.product_type);
            }
        }

        /// <summary>
        /// Removes a subscription purchase that the server has handled. In each of the three queues
        /// at most one entry is removed, the first with this product id, and a key of 0 matches any
        /// key. Finding no entry in any queue is logged as a failure.
        /// </summary>
        public void DeleteSubsPurchaseList(UInt16 verifyPurchaseProcessKey, string productID)
        {
            try
            {
                if (string.IsNullOrEmpty(productID))
                {
                    throw new Exception("productId is null");
                }

                bool isRemove = false;
                var purchaseSubsAi = _model.Purchase.SubsAos.FindIndex(x => x.product_id == productID && (0 == verifyPurchaseProcessKey || x.verify_purchase_process_key == verifyPurchaseProcessKey));
                if (-1 < purchaseSubsAi)
                {
                    _model.Purchase.SubsAos.RemoveAt(purchaseSubsAi);
                    isRemove = true;
                }

                var purchaseSubsDpi = _model.Purchase.SubsAosDeferredProration.FindIndex(x => x.product_id == productID && (0 == verifyPurchaseProcessKey || x.verify_purchase_process_key == verifyPurchaseProcessKey));
                if (-1 < purchaseSubsDpi)
                {
                    _model.Purchase.SubsAosDeferredProration.RemoveAt(purchaseSubsDpi);
                    isRemove = true;
                }

                var purchaseSubsIi = _model.Purchase.SubsIos.FindIndex(x => x.product_id == productID && (0 == verifyPurchaseProcessKey || x.verify_purchase_process_key == verifyPurchaseProcessKey));
                if (-1 < purchaseSubsIi)
                {
                    _model.Purchase.SubsIos.RemoveAt(purchaseSubsIi);
                    isRemove = true;
                }

                if (false == isRemove)
                    throw new Exception($"removeFailed productID{productID} verifyPurchaseProcessKey:{verifyPurchaseProcessKey}");

                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.RemoveItem, EventState.Succeeded).AddProperty("Message", "productID:" + productID));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.RemoveItem, EventState.Failed).AddProperty("Message", ex.Message ?? "").AddProperty("Trace", ex.StackTrace ?? ""));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Closes the pending store transaction for a subscription product. It leaves the
        /// subscription queues as they are, so DeleteSubsPurchaseList has to remove the queued
        /// entry separately.
        /// </summary>
        public void ConfirmPendingPurchaseSubscription(string productID)
        {
            try
            {
                if (string.IsNullOrEmpty(productID))
                {
                    throw new Exception("productId is null");
                }

                if (false == _isInit)
                {
                    throw new Exception("is_init is false");
                }

                if (null == _storeController)
                {
                    throw new Exception("store_controller is null");
                }

                if (null == _storeController.products)
                {
                    throw new Exception("store_controller.products is null");
                }

                // An id missing from the store's product list is logged and nothing is confirmed.
                Product product = _storeController.products.WithID(productID);
                if (null == product)
                {
                    throw new Exception($"can't find product. productId:{productID}");
                }

                _storeController.ConfirmPendingPurchase(product);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Consume, EventState.Succeeded).AddProperty("Message", $"productId:{productID}"));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Consume, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// Finishes a diamond purchase. It removes the first matching entry from each diamond
        /// queue, and a key of 0 matches any key. When isConfirm is true it also confirms the store
        /// transaction. With isConfirm false the entry is dropped from the queues but the store
        /// transaction stays pending.
        /// </summary>
        public void ConfirmPendingPurchaseDiamond(UInt16 verifyPurchaseProcessKey, string productID, bool isConfirm = true)
        {
            try
            {
                // Without a store the player sees the init-failed popup, and the queues are left
                // as they are.
                if (null == _storeController || false == _isInit)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowIapInitFailedMessagePopup();
                    throw new Exception("Init failed");
                }

                if (string.IsNullOrEmpty(productID))
                {
                    throw new Exception($"product_id_ is null. {verifyPurchaseProcessKey} {productID} {isConfirm})");
                }

                bool isRemove = false;

                var dai = _model.Purchase.DiasAos.FindIndex(x => x.product_id == productID && (0 == verifyPurchaseProcessKey || x.verify_purchase_process_key == verifyPurchaseProcessKey));
                if (-1 < dai)
                {
                    _model.Purchase.DiasAos.RemoveAt(dai);
                    isRemove = true;
                }

                var dii = _model.Purchase.DiasIos.FindIndex(x => x.product_id == productID && (0 == verifyPurchaseProcessKey || x.verify_purchase_process_key == verifyPurchaseProcessKey));
                if (-1 < dii)
                {
                    _model.Purchase.DiasIos.RemoveAt(dii);
                    isRemove = true;
                }

                // Nothing is confirmed unless a queued entry was removed, so a product can only be
                // consumed after it was queued here.
                if (false == isRemove)
                {
                    throw new Exception($"verify_purchase_complete no in list.:{verifyPurchaseProcessKey} productId:{productID}");
                }

                if (false == isConfirm)
                {
                    return;
                }

                // A null product list and an unknown id both end as a logged failure, after the
                // queue entry has already been removed.
                Product product = _storeController.products?.WithID(productID);
                if (null == product)
                {
                    throw new Exception($"verify_purchase_complete return.({verifyPurchaseProcessKey} {productID} true product object null)");
                }

                _storeController.ConfirmPendingPurchase(product);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Consumable, Event.Consume, EventState.Succeeded).AddProperty("Message", $"productId:{productID}"));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Consumable, Event.Consume, EventState.Failed).AddProperty("Message", ex.Message ?? "").AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// True when any subscription info read from the store's receipts passes IsValid against
        /// the account's membership record. Each mismatch is logged with its message. It is false
        /// when there are no infos, the record is null or it has no purchase token, and each of
        /// those is logged too.
        /// </summary>
        private bool IsSubscriptionInfosSetLink(AccountManager.subscription_info serverSubInfo)
        {
            try
            {
                if (0 == _model.Subscription.Count)
                {
                    throw new Exception("_subscriptionInfos.Count is 0");
                }

                if (null == serverSubInfo)
                {
                    throw new Exception("si is null.");
                }

                if (string.IsNullOrEmpty(serverSubInfo.purchase_token))
                {
                    throw new Exception("si.purchase_token is null.");
                }

                for (int i = 0; i < _model.Subscription.Count; ++i)
                {
                    if (false == _model.Subscription[i].IsValid(serverSubInfo, out string message))
                    {
                        RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Info).AddProperty("Message", "SubscriptionInfosSetLink:" + message));
                        continue;
                    }
                    else
                        return true;
                }
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Info).AddProperty("Message", "SubscriptionInfosSetLink:" + ex.Message).AddProperty("Trace", ex.StackTrace));
            }

            return false;
        }

        /// <summary>
        /// First step of a subscription purchase. It stores the buy type and membership choice,
        /// then asks the store to fetch all catalog subscriptions so the receipts are current. The
        /// outcome arrives in one of the two fetch callbacks.
        /// </summary>
        public void AsyncReadSubscriptionInfo(_e_sbsc_buy buy, _e_user_membership selectMembership)
        {
            try
            {
                // Editor and PC have no store here, so the call throws. The catch below hides the
                // loading UI and rethrows to the caller.
                if (App.IsEditor() || App.IsPc())
                {
                    throw new Exception("Invalid Platform");
                }

                _buyType = buy;
                _selectMembership = selectMembership;
                HashSet<ProductDefinition> products = new HashSet<ProductDefinition>();
                foreach (subscription item in _model.Catalog.Subscriptions)
                {
                    products.Add(new ProductDefinition(item.id, ProductType.Subscription));
                }

                // Needs a live store controller. Without one the call throws, and the catch hides
                // the loading UI before rethrowing.
                _storeController.FetchAdditionalProducts(products, CallbackFetchAdditionalProductsSuccess, CallbackFetchAdditionalProductsFailed);

                // The loading indicator is tagged with this class and method name. Both fetch
                // callbacks hide it.
                var method = MethodBase.GetCurrentMethod();
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(true, true, $"{method?.ReflectedType?.Name}.{method?.Name}", true);
            }
            catch
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true);
                throw;
            }
        }

        /// <summary>
        /// Returns true and the subscription info only for a product that can be bought, is a
        /// subscription, has a receipt and is not expired. For every other product, info stays
        /// null.
        /// </summary>
        private bool CheckSubscriptionProduct(UnityEngine.Purchasing.Product product, out SubscriptionInfo info)
        {
            info = null;
            if (false == product.availableToPurchase)
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Info).AddProperty("Message", "product availableToPurchase:" + JsonConvert.SerializeObject(product)));
                return false;
            }

            if (ProductType.Subscription != product.definition.type)
            {
                // 실제 구독 상품만 정보를 얻어온다.
                return false;
            }

            if (false == product.hasReceipt)
            {
                // 구독 진행중인 상품만 정보를 얻어온다
                return false;
            }

            // The second argument is the intro-price data, which is not used here. An expiry
            // result of Unsupported or False counts as active, and only True rejects the product.
            var subscriptionManager = new UnityEngine.Purchasing.SubscriptionManager(product, null);
            info = subscriptionManager.getSubscriptionInfo();
            if (Result.True == info.isExpired())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the list of active store subscriptions from scratch. Each entry pairs the
        /// product's transaction id with its subscription info, and IsSubscriptionInfosSetLink and
        /// GetFirstSubscriptionProductId read this list.
        /// </summary>
        private void ReadSubscriptionInfo()
        {
            _model.Subscription.Init();
            foreach (var product in _storeController.products.all)
            {
                if (CheckSubscriptionProduct(product, out SubscriptionInfo subsInfo))
                {
                    _model.Subscription.Add(new subscription_Info(product.transactionID, subsInfo));
                }
            }
        }

        /// <summary>
        /// Fetch succeeded. It hides the loading UI, re-reads receipts and runs the enable check.
        /// When the check passes, it sends the step 1 request with the catalog product for the
        /// chosen membership and the stored buy type.
        /// </summary>
        private void CallbackFetchAdditionalProductsSuccess()
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Start));
                FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true);
                ReadSubscriptionInfo();
                if (false == SubscriptionPurchaseEnableCheck())
                {
                    return;
                }

                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Purchase_Subscription_Step1_REQ(GetProductIdSubscription(_selectMembership), _buyType);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Succeeded));
            }
            catch (RumInfoException ex)
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Info).AddProperty("Message", ex.Message));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// A failed fetch leaves no trustworthy receipt data, so the subscription infos are emptied
        /// before the popup.
        /// </summary>
        private void CallbackFetchAdditionalProductsFailed(InitializationFailureReason i, string message)
        {
            _model.Subscription.Init();

            FSMonoSingleton<PopupManager>.Instance.ShowLoading(false, true, "", true);
            RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Check, EventState.Failed).AddProperty("Message", string.Format($"Fetching failed for the specified reason:{i} message:{message}")));
            FSMonoSingleton<PopupManager>.Instance.ShowMembershipPurchaseFailPopup(IapError.FetchAdditionalProductsErr);
        }

        /// <summary>
        /// Starts the store side of a membership purchase. It requires a user ID and a ready store.
        /// With no old product it is a plain purchase. On Android it calls the Google Play
        /// upgrade/downgrade API with a proration mode, and on iOS it buys the new product. Errors
        /// throw to SubscriptionPurchaseStep2.
        /// </summary>
        private void MembershipPurchase(string membershipNameOld, string membershipNameNew, bool upgradYn)
        {
            if (string.IsNullOrEmpty(FSMonoSingleton<AccountManager>.Instance.GetUserID()))
            {
                throw new Exception("userId is null.");
            }

            if (null == _storeController || false == _isInit)
            {
                throw new Exception($"store_controller is null:{null == _storeController} is_init:{_isInit}");
            }

            if (App.IsIos())
            {
                // On iOS the user ID is set as the application username before each purchase.
                _appleExtensions?.SetApplicationUsername(FSMonoSingleton<AccountManager>.Instance.GetUserID());
            }

            if (string.IsNullOrEmpty(membershipNameOld))
            {
                _storeController.InitiatePurchase(membershipNameNew);
            }
            else if (App.IsAos())
            {
                IGooglePlayStoreExtensions googlePlayStoreExtension = _extensionProvider.GetExtension<IGooglePlayStoreExtensions>();
                if (null == googlePlayStoreExtension)
                {
                    throw new Exception("MembershipPurchase googlePlayStoreExtension is null.");
                }

                // upgrade=true charges a prorated price at once. Every other change is deferred,
                // and Google Play reports it later through
                // OnDeferredProrationUpgradeDowngradeSubscription.
                GooglePlayProrationMode googlePlayProrationMode = upgradYn ? GooglePlayProrationMode.ImmediateAndChargeProratedPrice : GooglePlayProrationMode.Deferred;
                Product oldProduct = _storeController.products.WithID(membershipNameOld);
                Product newProduct = _storeController.products.WithID(membershipNameNew);
                if (null == oldProduct)
                {
                    throw new Exception("oldProduct null");
                }

                if (null == newProduct)
                {
                    throw new Exception("newProduct null");
                }

                googlePlayStoreExtension.UpgradeDowngradeSubscription(oldProduct.definition.id, newProduct.definition.id, googlePlayProrationMode);
            }
            else if (App.IsIos())
            {
                _storeController.InitiatePurchase(membershipNameNew);
            }

            // Shown only after the store call returns without error. ProcessPurchase and the
            // purchase-failure handler hide it.
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name, NetworkWaitPopup.EType.IapPurchase);
        }
        #endregion

        #region Restore
        /// <summary>
        /// Asks Google Play to restore purchases. Restored purchases arrive through ProcessPurchase
        /// as usual. The callback only hides the wait UI and tells the player whether the restore
        /// request succeeded.
        /// </summary>
        public void RestoreTransactionForAos()
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Start));
                if (false == _isInit)
                {
                    throw new Exception("Init Failed");
                }

                if (null == _extensionProvider)
                {
                    throw new Exception("extensions is null.");
                }

                IGooglePlayStoreExtensions googlePlayStoreExtension = _extensionProvider.GetExtension<IGooglePlayStoreExtensions>();
                if (null == googlePlayStoreExtension)
                {
                    throw new Exception("googlePlayStoreExtension is null.");
                }

                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name, NetworkWaitPopup.EType.IapPurchase);
                // The callback runs later, so the Info log below is written when the request is
                // made, before the result is known.
                googlePlayStoreExtension.RestoreTransactions((bool result, string message) =>
                {
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                    string text = (result == true)
                    ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_restore_check").ParceNewLine()
                    : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_restore_fail").ParceNewLine();

                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(type: E_MESSAGEBOX_TYPE.OK, title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restore_purchase"),
                        strMessage: text, btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        size_: E_MESSAGEBOX_Size.Small);

                    RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Succeeded).AddProperty("Message", string.Format($"RestoreTransactions_res result:{result} message:{message}")));
                });

                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Info).AddProperty("Message", "RestoreTransactions"));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Start).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }

        /// <summary>
        /// iOS restore works like the Android one. It needs only the Apple extension, without an
        /// _isInit check, so it can run whenever OnInitialized has stored that extension.
        /// </summary>
        public void RestoreTransactionForIos()
        {
            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Start));
                if (null == _appleExtensions)
                {
                    throw new Exception("apple_store_extensions is null.");
                }

                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name, NetworkWaitPopup.EType.IapPurchase);
                _appleExtensions.RestoreTransactions((bool result, string message) =>
                {
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
                    string text = (result == true)
                    ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_restore_check").ParceNewLine()
                    : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_restore_fail").ParceNewLine();

                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(type: E_MESSAGEBOX_TYPE.OK, title_: LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restore_purchase"),
                        strMessage: text, btn_ok_: LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        size_: E_MESSAGEBOX_Size.Small);

                    RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Succeeded).AddProperty("Message", string.Format($"RestoreTransactions_res result:{result} message:{message}")));
                });
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Info).AddProperty("Message", "RestoreTransactions"));
            }
            catch (Exception ex)
            {
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Subscription, Event.Restore, EventState.Start).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
            }
            finally
            {
            }
        }
        #endregion
        /// <summary>
        /// Starts a diamond purchase and returns whether the store purchase was started, not
        /// whether it completed. The result arrives later in ProcessPurchase or a failure callback.
        /// Without a ready store it shows the init-failed popup and returns false without logging.
        /// </summary>
        public bool OnClickPurchaseDia(string productID)
        {
            if (null == _storeController || false == _isInit)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowIapInitFailedMessagePopup();
                return false;
            }

            try
            {
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Consumable, Event.Click, EventState.Start));
                if (string.IsNullOrEmpty(productID))
                {
                    throw new Exception("product_id null or empty!");
                }

                if (string.IsNullOrEmpty(FSMonoSingleton<AccountManager>.Instance.GetUserID()))
                {
                    throw new Exception("user id is null.");
                }

                if (App.IsPc())
                {
                    throw new Exception("PC");
                }

                if (App.IsIos())
                {
                    _appleExtensions?.SetApplicationUsername(FSMonoSingleton<AccountManager>.Instance.GetUserID());
                }

                // Only product ids in the diamond catalog may be bought here, so a subscription id
                // cannot be bought through this path.
                if (false == _model.Catalog.IsDiamond(productID))
                    throw new Exception("dia product error");

                _storeController.InitiatePurchase(productID);
                RumHelper.WriteInfo(RumLogData.Create_InApp(Minor.Consumable, Event.Click, EventState.Succeeded));
            }
            catch (Exception ex)
            {
                // Any failure logs, shows the diamond fail popup and returns false.
                RumHelper.WriteError(RumLogData.Create_InApp(Minor.Consumable, Event.Click, EventState.Failed).AddProperty("Message", ex.Message).AddProperty("Trace", ex.StackTrace));
                FSMonoSingleton<PopupManager>.Instance.ShowDiamondPurchaseFailPopup(IapError.NoErr);
                return false;
            }
            finally
            {
            }

            return true;
        }

        /// <summary>
        /// Sends an iOS diamond receipt to the server in pieces of at most 5000 characters. Each
        /// piece carries the running total length, and the last piece is flagged as final. Only
        /// consumable products produce requests.
        /// </summary>
        private void SendDiaPurchaseIos(UInt16 key, string transactionID, string productID, string rawReceipt, ProductType type)
        {
            if (string.IsNullOrEmpty(transactionID))
            {
                throw new Exception("transaction_id_ is null");
            }

            if (string.IsNullOrEmpty(productID))
            {
                throw new Exception("product_id_ is null");
            }

            if (string.IsNullOrEmpty(rawReceipt))
            {
                throw new Exception("rawReceipt is null");
            }

            string rrTmp = rawReceipt;
            List<string> send_buffers = new List<string>();
            // Example: a 12000-character receipt becomes 5000, 5000 and 2000, sent with totals
            // 5000, 10000 and 12000, and only the third is final. A receipt of exactly 5000
            // characters stays a single final piece because the test is strict.
            while (5000 < rrTmp.Length)
            {
                send_buffers.Add(rrTmp.Substring(0, 5000));
                rrTmp = rrTmp.Substring(5000);
            }

            send_buffers.Add(rrTmp);
            int ios_receipt_total_length = 0;
            for (int i = 0, isize = send_buffers.Count; i < isize; ++i)
            {
                bool is_final = i == (send_buffers.Count - 1);
                ios_receipt_total_length += send_buffers[i].Length;
                switch (type)
                {
                case ProductType.Consumable:
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_IOS_Purchase_REQ(key, transactionID, productID, is_final, ios_receipt_total_length, send_buffers[i]);
                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// Sends an iOS subscription purchase. A queued entry without a receipt becomes a single
        /// request, and a receipted one is split into 5000-character pieces as in
        /// SendDiaPurchaseIos. The stored subscription purchase key is attached in both cases.
        /// </summary>
        private void SendSubsPurchaseIos(UInt16 key, string transactionID, string productID, string rawReceipt, ProductType type, _e_sbsc_buy buyTy = _e_sbsc_buy.none)
        {
            // The downgrade entries queued from a DuplicateTransaction may lack a transaction id,
            // so the id is required only for other buy types.
            if (_e_sbsc_buy.downgrade_reserve != buyTy && _e_sbsc_buy.downgrade_cancel != buyTy && string.IsNullOrEmpty(transactionID))
            {
                throw new Exception("transaction_id_ is null");
            }

            if (string.IsNullOrEmpty(productID))
            {
                throw new Exception("product_id_ is null");
            }

            // With no receipt, buy type none is sent as a renewal and the downgrade types as a
            // single final subscription request with zero length and empty data.
            if (string.IsNullOrEmpty(rawReceipt))
            {
                if (_e_sbsc_buy.none == buyTy)
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_IOS_Subscription_Renew_REQ(key, transactionID, productID, _model.SbscPurchaseKey);
                else
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_IOS_Purchase_Subscription_REQ(key, transactionID, productID, _model.SbscPurchaseKey, true, 0, string.Empty, buyTy);
                return;
            }

            string rrTmp = rawReceipt;
            List<string> send_buffers = new List<string>();
            while (5000 < rrTmp.Length)
            {
                send_buffers.Add(rrTmp.Substring(0, 5000));
                rrTmp = rrTmp.Substring(5000);
            }

            send_buffers.Add(rrTmp);
            int ios_receipt_total_length = 0;
            for (int i = 0, isize = send_buffers.Count; i < isize; ++i)
            {
                bool is_final = i == (send_buffers.Count - 1);
                ios_receipt_total_length += send_buffers[i].Length;
                // A receipted subscription always goes out with buy type none, whatever the
                // entry's buy type, and a consumable type here uses the diamond request.
                switch (type)
                {
                case ProductType.Consumable:
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_IOS_Purchase_REQ(key, transactionID, productID, is_final, ios_receipt_total_length, send_buffers[i]);
                    break;
                case ProductType.Subscription:
                    LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_IOS_Purchase_Subscription_REQ(key, transactionID, productID, _model.SbscPurchaseKey, is_final, ios_receipt_total_length, send_buffers[i], _e_sbsc_buy.none);
                    break;
                default:
                    break;
                }
            }
        }
    }
}
