// Stand-in for Unity IAP receipt security (UnityEngine.Purchasing.Security): validation always refuses, the obfuscator decodes nothing.
using System;

namespace UnityEngine.Purchasing.Security
{
    public class IAPSecurityException : Exception
    {
        public IAPSecurityException()
        {
        }

        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public static class Obfuscator
    {
        /// <summary>Decodes nothing: the stand-in holds no store keys.</summary>
        public static byte[] DeObfuscate(byte[] data, int[] order, int key) => Array.Empty<byte>();
    }

    public enum AppleStoreProductType
    {
        NonConsumable = 0,
        Consumable = 1,
        NonRenewingSubscription = 2,
        AutoRenewingSubscription = 3,
    }

    public interface IPurchaseReceipt
    {
        string transactionID { get; }
        string productID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; }
        public string transactionID { get; }
        public string purchaseToken { get; }

        public GooglePlayReceipt(string productID, string transactionID, string purchaseToken)
        {
            this.productID = productID;
            this.transactionID = transactionID;
            this.purchaseToken = purchaseToken;
        }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public string transactionID { get; set; }
        public int productType { get; set; }
        public DateTime subscriptionExpirationDate { get; set; }
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// The constructor ignores all three arguments and keeps nothing; the library's validator
        /// holds the Google key and the Apple root certificate to check receipt signatures.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        /// <summary>Refuses every receipt: there is no store key to check a signature against.</summary>
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("Receipt validation is not available: no store key");
        }
    }
}
