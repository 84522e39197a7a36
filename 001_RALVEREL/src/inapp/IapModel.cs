/*
 * Holds the client-side in-app purchase state: the product catalog used to look up subscription
 * and diamond ids, the subscription receipts, and five lists of purchase records. IapModel groups
 * these and issues ushort keys of the same type as the records' verify_purchase_process_key.
 * subscription_Info.IsValid compares a receipt's SubscriptionInfo with the server's subscription
 * record.
 */
using System.Collections.Generic;
using System.Linq;
using RALVEREL;
using UnityEngine.Purchasing;

namespace inapp
{
    public class Catalog
    {
        /// <summary>
        /// Both lists start empty but can become null through Init.
        /// </summary>
        public List<subscription> Subscriptions { get; private set; } = new();
        public List<diamond> Diamonds { get; private set; } = new();

        /// <summary>
        /// ToList copies both lists, so later changes to the caller's lists don't reach the
        /// catalog. A null argument leaves the property null, which the lookups below treat as
        /// empty.
        /// </summary>
        public void Init(List<diamond> diamonds, List<subscription> subscriptions)
        {
            Diamonds = diamonds?.ToList();
            Subscriptions = subscriptions?.ToList();
        }

        public string GetProductIdSubscription(RALVEREL._e_user_membership membership_)
        {
            if (null == Subscriptions || 0 == Subscriptions.Count)
            {
                return string.Empty;
            }

            // Matches on a grade equal to the membership value cast to byte. When no subscription
            // has that grade, an empty string is returned.
            subscription sbsc = Subscriptions.Find((subscription x) => x.grade == (byte)membership_);
            if (null != sbsc)
            {
                return sbsc.id;
            }

            return string.Empty;
        }

        public bool IsDiamond(string id)
        {
            if (string.IsNullOrEmpty(id) || null == Diamonds || 0 == Diamonds.Count)
            {
                return false;
            }

            // Ids are compared with ordinal, case-sensitive string equality.
            return Diamonds.Exists(x => x.id == id);
        }
    }

    public class IapModel
    {
        /// <summary>
        /// Set only through SetSbscPurchaseKey and not reset by Clear.
        /// </summary>
        public string SbscPurchaseKey { private set; get; } = string.Empty;
        public string LastGooglePurchaseToken = string.Empty;
        public SubscriptionModel Subscription = new SubscriptionModel();
        public Catalog Catalog = new Catalog();
        public PurchaseModel Purchase = new PurchaseModel();
        private TokenIncrement _verifyToken = new TokenIncrement(1, 65535);

        /// <summary>
        /// Resets the purchase token, subscriptions and pending purchases. The catalog,
        /// SbscPurchaseKey and the verify token counter are kept.
        /// </summary>
        public void Clear()
        {
            LastGooglePurchaseToken = string.Empty;
            Subscription.Clear();
            Purchase.Clear();
        }

        public void SetSbscPurchaseKey(string sbscPurchaseKey)
        {
            SbscPurchaseKey = sbscPurchaseKey;
        }

        public ushort IssueVerifyToken()
        {
            // The issued value is narrowed to ushort to match the key type of the purchase
            // records.
            return (ushort)_verifyToken.Issue();
        }
    }

    public class PurchaseModel
    {
        /// <summary>
        /// Each list holds purchases of one kind, and Clear empties all five together.
        /// </summary>
        public List<subs_aos_purchase> SubsAos = new List<subs_aos_purchase>();
        public List<subs_ios_purchase> SubsIos = new List<subs_ios_purchase>();
        public List<dia_aos_purchase> DiasAos = new List<dia_aos_purchase>();
        public List<dia_ios_purchase> DiasIos = new List<dia_ios_purchase>();
        public List<subs_aos_purchase_deferred_proration> SubsAosDeferredProration = new List<subs_aos_purchase_deferred_proration>();

        public void Clear()
        {
            SubsAos.Clear();
            SubsIos.Clear();
            DiasAos.Clear();
            DiasIos.Clear();
            SubsAosDeferredProration.Clear();
        }
    }

    public class SubscriptionModel
    {
        private List<subscription_Info> _subscriptionInfos = new List<subscription_Info>();
        /// <summary>
        /// Linked is only reset to false in this class and never set true here.
        /// </summary>
        public bool Linked { set; get; }
        public int Count => _subscriptionInfos.Count;
        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0 to Count - 1.
        /// </summary>
        public subscription_Info this[int i] => _subscriptionInfos[i];

        /// <summary>
        /// Recreates the list if it is null, then empties it and clears Linked. Afterwards Count is
        /// 0 and IsEmpty returns true.
        /// </summary>
        public void Init()
        {
            if (null == _subscriptionInfos)
            {
                _subscriptionInfos = new List<subscription_Info>();
            }

            _subscriptionInfos.Clear();
            Linked = false;
        }

        public void Clear()
        {
            Linked = false;
            _subscriptionInfos.Clear();
        }

        public void Add(subscription_Info info)
        {
            _subscriptionInfos.Add(info);
        }

        /// <summary>
        /// Returns the product id of the earliest added entry, or an empty string when none is
        /// stored.
        /// </summary>
        public string GetFirstProductId()
        {
            if (null == _subscriptionInfos || _subscriptionInfos.Count == 0)
            {
                return string.Empty;
            }

            return _subscriptionInfos[0].info.getProductId();
        }

        public bool IsEmpty()
        {
            return null == _subscriptionInfos || _subscriptionInfos.Count == 0;
        }
    }

    public class dia_aos_purchase
    {
        /// <summary>
        /// Only the constructor sets these values, because the setters are private.
        /// </summary>
        public ushort verify_purchase_process_key { private set; get; }
        public string transaction_id { private set; get; }
        public string product_id { private set; get; }
        public string purchase_token { private set; get; }

        public dia_aos_purchase(ushort key_, string transaction_id_, string product_id_, string purchase_token_)
        {
            verify_purchase_process_key = key_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            purchase_token = purchase_token_;
        }
    }

    public class dia_ios_purchase
    {
        public ushort verify_purchase_process_key { private set; get; }
        public string transaction_id { private set; get; }
        public string product_id { private set; get; }
        public string transaction_receipt { private set; get; }
        public ProductType product_type { private set; get; }
        public _e_sbsc_buy buyTy { private set; get; }

        /// <summary>
        /// buyTy defaults to _e_sbsc_buy.none when the caller doesn't pass it.
        /// </summary>
        public dia_ios_purchase(ushort key_, string transaction_id_, string product_id_, string transaction_receipt_, ProductType product_type_, _e_sbsc_buy buyTy_ = _e_sbsc_buy.none)
        {
            verify_purchase_process_key = key_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            transaction_receipt = transaction_receipt_;
            product_type = product_type_;
            buyTy = buyTy_;
        }
    }

    public class subscription_Info
    {
        /// <summary>
        /// Both properties have public setters, so unlike the purchase records they can be replaced
        /// after construction.
        /// </summary>
        public string transaction_id { get; set; }
        public SubscriptionInfo info { get; set; }

        public subscription_Info(string transaction_id_, SubscriptionInfo info_)
        {
            transaction_id = transaction_id_;
            info = info_;
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure sets errorMsg and returns false.
        /// errorMsg is empty only on success. Unity's Result also has Unsupported, and that value
        /// passes the subscribed, cancelled and expired checks.
        /// </summary>
        public bool IsValid(RALVEREL.AccountManager.subscription_info serverSubInfo, out string errorMsg)
        {
            if (null == info)
            {
                errorMsg = "info is null";
                return false;
            }

            if (Result.False == info.isSubscribed())
            {
                errorMsg = "info.isSubscribed is false";
                return false;
            }

            // The server's product id must equal the receipt's product id exactly, using
            // case-sensitive string Equals.
            if (false == serverSubInfo.product_id.Equals(info.getProductId()))
            {
                errorMsg = $"info.getProductId is id:{info.getProductId()}";
                return false;
            }

            if (Result.True == info.isCancelled())
            {
                errorMsg = "info.isCancelled is true";
                return false;
            }

            if (Result.True == info.isExpired())
            {
                errorMsg = "info.isExpired is true";
                return false;
            }

            // The server's purchase_token is compared with this info's transaction_id, so both
            // must hold the same string.
            if (false == serverSubInfo.purchase_token.Equals(transaction_id))
            {
                errorMsg = $"transactionID mismatch. si:{serverSubInfo.purchase_token} info:{transaction_id}";
                return false;
            }

            errorMsg = string.Empty;
            return true;
        }
    }

    public class subs_aos_purchase
    {
        public ushort verify_purchase_process_key { private set; get; }
        public string product_id { private set; get; }
        public string purchase_token { private set; get; }
        public _e_sbsc_buy buyTy { private set; get; }

        public subs_aos_purchase(ushort key_, string product_id_, string purchase_token_, _e_sbsc_buy buyTy_ = _e_sbsc_buy.none)
        {
            verify_purchase_process_key = key_;
            product_id = product_id_;
            purchase_token = purchase_token_;
            buyTy = buyTy_;
        }
    }

    /// <summary>
    /// Carries only the verification key and product id, with no token or receipt.
    /// </summary>
    public class subs_aos_purchase_deferred_proration
    {
        public ushort verify_purchase_process_key { private set; get; }
        public string product_id { private set; get; }

        public subs_aos_purchase_deferred_proration(ushort key_, string product_id_)
        {
            verify_purchase_process_key = key_;
            product_id = product_id_;
        }
    }

    public class subs_ios_purchase
    {
        public ushort verify_purchase_process_key { private set; get; }
        public string transaction_id { private set; get; }
        public string product_id { private set; get; }
        public string transaction_receipt { private set; get; }
        public ProductType product_type { private set; get; }
        public _e_sbsc_buy buyTy { private set; get; }

        public subs_ios_purchase(ushort key_, string transaction_id_, string product_id_, string transaction_receipt_, ProductType product_type_, _e_sbsc_buy buyTy_ = _e_sbsc_buy.none)
        {
            verify_purchase_process_key = key_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            transaction_receipt = transaction_receipt_;
            product_type = product_type_;
            buyTy = buyTy_;
        }
    }
}
