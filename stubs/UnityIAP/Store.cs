// Stand-in for Unity IAP (UnityEngine.Purchasing): configuration, initialisation and a store that answers every purchase unpaid.
using System;
using System.Collections.Generic;
using System.Threading;
using StandIns.Services;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing
{
    public class StandardPurchasingModule : IPurchasingModule
    {
        private static readonly StandardPurchasingModule _instance = new StandardPurchasingModule();

        public static StandardPurchasingModule Instance() => _instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> Products = new List<ProductDefinition>();
        internal readonly StandInGooglePlayConfiguration GooglePlay = new StandInGooglePlayConfiguration();

        private ConfigurationBuilder()
        {
        }

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        /// <summary>
        /// The store-specific IDs are dropped, so each product is known only by its own id. Unity
        /// maps each store's ID onto the product.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            ProductDefinition definition = new ProductDefinition(id, type);
            if (!Products.Contains(definition))
                Products.Add(definition);
            return this;
        }

        /// <summary>
        /// Only a Google Play configuration is bound. Asking for another store's configuration,
        /// such as the Apple one, throws here, whereas Unity's standard module binds those too.
        /// </summary>
        public T Configure<T>() where T : IStoreConfiguration
        {
            if (GooglePlay is T configuration)
                return configuration;
            throw new ArgumentException("No binding for type " + typeof(T).Name);
        }
    }

    /// <summary>
    /// The account and profile IDs are only stored, and neither listener is ever called, because
    /// this store never defers a purchase. On Google Play, a pending purchase reaches the deferred
    /// purchase listener.
    /// </summary>
    internal class StandInGooglePlayConfiguration : IGooglePlayConfiguration
    {
        public string ObfuscatedAccountId;
        public string ObfuscatedProfileId;
        public Action<Product> DeferredProrationListener;
        public Action<Product> DeferredPurchaseListener;

        public void SetObfuscatedAccountId(string accountId) => ObfuscatedAccountId = accountId;
        public void SetObfuscatedProfileId(string profileId) => ObfuscatedProfileId = profileId;
        public void SetDeferredProrationUpgradeDowngradeSubscriptionListener(Action<Product> action) => DeferredProrationListener = action;
        public void SetDeferredPurchaseListener(Action<Product> action) => DeferredPurchaseListener = action;
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Initialises on a later frame: the listener gets OnInitialized with the configured products, or
        /// OnInitializeFailed(NoProductsAvailable) when none were configured.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            SynchronizationContext context = SynchronizationContext.Current;
            FrameThread.Post(context, () =>
            {
                if (builder.Products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable, "No products configured");
                    return;
                }

                StandInStoreController controller = new StandInStoreController(listener, context);
                foreach (ProductDefinition definition in builder.Products)
                    controller.products.Add(new Product(definition, true));
                listener.OnInitialized(controller, controller);
            });
        }
    }

    /// <summary>
    /// The one hook a test may use: when PayNextPurchase is set, the next purchase is paid (a receipt is
    /// issued and ProcessPurchase is called) and the flag clears. Nothing in the game sets it.
    /// </summary>
    public static class StandInStore
    {
        public static bool PayNextPurchase;
    }

    internal class StandInStoreController : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions
    {
        private readonly IStoreListener _listener;
        private readonly SynchronizationContext _context;
        private readonly HashSet<string> _pending = new HashSet<string>();
        private Action<Product> _appleDeferredListener;
        private string _applicationUsername;

        public ProductCollection products { get; } = new ProductCollection();

        public StandInStoreController(IStoreListener listener, SynchronizationContext context)
        {
            _listener = listener;
            _context = context;
        }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            bool pay = StandInStore.PayNextPurchase;
            StandInStore.PayNextPurchase = false;
            FrameThread.Post(_context, () =>
            {
                if (product == null || !product.availableToPurchase)
                {
                    Fail(product, productId, PurchaseFailureReason.ProductUnavailable, "Unknown product: " + productId);
                    return;
                }

                if (_pending.Contains(productId))
                {
                    Fail(product, productId, PurchaseFailureReason.ExistingPurchasePending, "A purchase of this product is pending");
                    return;
                }

                if (!pay)
                {
                    Fail(product, productId, PurchaseFailureReason.PurchasingUnavailable, "The store took no payment");
                    return;
                }

                product.transactionID = Guid.NewGuid().ToString("N");
                product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                _pending.Add(productId);
                if (_listener.ProcessPurchase(new PurchaseEventArgs(product)) == PurchaseProcessingResult.Complete)
                    ConfirmPendingPurchase(product);
            });
        }

        private void Fail(Product product, string productId, PurchaseFailureReason reason, string message)
        {
            if (_listener is IDetailedStoreListener detailed)
                detailed.OnPurchaseFailed(product, new PurchaseFailureDescription(productId, reason, message));
            else
                _listener.OnPurchaseFailed(product, reason);
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (product == null)
                return;
            _pending.Remove(product.definition.id);
            // A consumed consumable no longer holds a receipt.
            if (product.definition.type == ProductType.Consumable)
            {
                product.receipt = null;
                product.transactionID = null;
            }
        }

        /// <summary>
        /// The fail callback is never called. Each definition is added as purchasable, where a real
        /// store can report products as unavailable.
        /// </summary>
        public void FetchAdditionalProducts(HashSet<ProductDefinition> additionalProducts, Action successCallback, Action<InitializationFailureReason, string> failCallback)
        {
            FrameThread.Post(_context, () =>
            {
                foreach (ProductDefinition definition in additionalProducts)
                    products.Add(new Product(definition, true));
                successCallback?.Invoke();
            });
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            if (this is T extension)
                return extension;
            throw new ArgumentException("No binding for type " + typeof(T).Name);
        }

        // IAppleExtensions: the stand-in store holds no app receipt.
        public void RefreshAppReceipt(Action<string> successCallback, Action<string> errorCallback)
        {
            FrameThread.Post(_context, () => errorCallback?.Invoke("No app receipt"));
        }

        /// <summary>
        /// The listener is kept but never called, since no purchase is deferred here, unlike
        /// Apple's deferred purchases.
        /// </summary>
        public void RegisterPurchaseDeferredListener(Action<Product> callback) => _appleDeferredListener = callback;

        public void SetApplicationUsername(string applicationUsername) => _applicationUsername = applicationUsername;

        public string GetTransactionReceiptForProduct(Product product) => product?.receipt ?? string.Empty;

        // Both stores: nothing was ever paid, so a restore succeeds and restores nothing.
        public void RestoreTransactions(Action<bool, string> callback)
        {
            FrameThread.Post(_context, () => callback?.Invoke(true, string.Empty));
        }

        // IGooglePlayStoreExtensions: a subscription change is a purchase of the new product.
        public void UpgradeDowngradeSubscription(string oldSku, string newSku, GooglePlayProrationMode desiredProrationMode)
        {
            // The old product and the proration mode are ignored.
            InitiatePurchase(newSku);
        }
    }
}
