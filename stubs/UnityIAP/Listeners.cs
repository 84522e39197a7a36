// Stand-in for Unity IAP (UnityEngine.Purchasing): the listener interfaces, the store controller and their event types.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown,
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending,
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown,
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public class PurchaseFailureDescription
    {
        public string productId { get; }
        public PurchaseFailureReason reason { get; }
        public string message { get; }

        public PurchaseFailureDescription(string productId, PurchaseFailureReason reason, string message)
        {
            this.productId = productId;
            this.reason = reason;
            this.message = message;
        }
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        void OnInitializeFailed(InitializationFailureReason error, string message);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public interface IDetailedStoreListener : IStoreListener
    {
        void OnPurchaseFailed(Product product, PurchaseFailureDescription failureDescription);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
        void ConfirmPendingPurchase(Product product);
        void FetchAdditionalProducts(HashSet<ProductDefinition> additionalProducts, Action successCallback, Action<InitializationFailureReason, string> failCallback);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    /// <summary>
    /// Only two of the library's proration modes are declared, and they keep the library's numeric
    /// values.
    /// </summary>
    public enum GooglePlayProrationMode
    {
        ImmediateAndChargeProratedPrice = 2,
        Deferred = 4,
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RefreshAppReceipt(Action<string> successCallback, Action<string> errorCallback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void SetApplicationUsername(string applicationUsername);
        string GetTransactionReceiptForProduct(Product product);
        void RestoreTransactions(Action<bool, string> callback);
    }

    public interface IGooglePlayStoreExtensions : IStoreExtension
    {
        void UpgradeDowngradeSubscription(string oldSku, string newSku, GooglePlayProrationMode desiredProrationMode);
        void RestoreTransactions(Action<bool, string> restoreTransactionsCallback);
    }

    public interface IGooglePlayConfiguration : Extension.IStoreConfiguration
    {
        void SetObfuscatedAccountId(string accountId);
        void SetObfuscatedProfileId(string profileId);
        void SetDeferredProrationUpgradeDowngradeSubscriptionListener(Action<Product> action);
        void SetDeferredPurchaseListener(Action<Product> action);
    }
}

namespace UnityEngine.Purchasing.Extension
{
    /// <summary>
    /// This interface declares no members, unlike the library's module interface, which requires a
    /// Configure method that takes a purchasing binder.
    /// </summary>
    public interface IPurchasingModule
    {
    }

    public interface IStoreConfiguration
    {
    }
}
