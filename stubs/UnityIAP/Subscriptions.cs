// Stand-in for Unity IAP subscriptions (UnityEngine.Purchasing.SubscriptionManager): every product reads as not subscribed.
using System;

namespace UnityEngine.Purchasing
{
    public enum Result
    {
        True,
        False,
        Unsupported,
    }

    public class SubscriptionInfo
    {
        private readonly string _productId;

        internal SubscriptionInfo(string productId)
        {
            _productId = productId;
        }

        public string getProductId() => _productId;
        // No purchase of the subscription is on record, so it has no dates.
        public DateTime? getPurchaseDate() => null;
        public DateTime? getExpireDate() => null;
        public DateTime? getCancelDate() => null;
        public Result isSubscribed() => Result.False;
        public Result isExpired() => Result.True;
        public Result isCancelled() => Result.False;
        public Result isAutoRenewing() => Result.False;
    }

    public class SubscriptionManager
    {
        private readonly Product _product;

        public SubscriptionManager(Product product, string intro_json)
        {
            _product = product;
        }

        /// <summary>No receipt has been validated, so the subscription is not (or no longer) held.</summary>
        public SubscriptionInfo getSubscriptionInfo() => new SubscriptionInfo(_product.definition.id);
    }
}
