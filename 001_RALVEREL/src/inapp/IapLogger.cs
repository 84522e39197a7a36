/*
 * Sends purchase and subscription tracking records to the server through fire-and-forget API
 * calls, tagged with the current user number and device id. Write formats free text into a type-18
 * client log. WriteSubscription and WritePurchaseDia both post a subscription history entry
 * carrying the model's subscription purchase key: the first adds store transaction ids and the
 * current subscription's expiry when given, the second leaves every transaction field empty. Calls
 * return before the server answers, and their results or failures are not observed here.
 */
using Cysharp.Threading.Tasks;
using RALVEREL;
using log;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

namespace inapp
{
    public class IapLogger
    {
        /// <summary>
        /// Only SbscPurchaseKey is read from the model, at each history call, so the value sent is
        /// whatever it holds at that moment.
        /// </summary>
        private IapModel _model;

        public IapLogger(IapModel model)
        {
            _model = model;
        }

        public void Write(string format, params object[] args)
        {
            // A call with no extra arguments passes an empty array, not null, so string.Format
            // still runs and literal braces in the format must be doubled.
            string logMsg = (args != null) ? string.Format(format, args) : format;
            iap_tracking_log_type_18 log = new iap_tracking_log_type_18(RALVEREL.GlobalFunction.GetDeviceSCID(), logMsg);
            RALVEREL.LazySingleton<ApiManager>.Instance.CallClientLogAsync(RALVEREL.FSMonoSingleton<RALVEREL.AccountManager>.Instance.GetUserNo(), log).Forget();
        }

        public void WriteSubscription(SubscriptionLogType logType, RALVEREL.AccountManager.subscription_info si = null, Product product = null, IPurchaseReceipt receipt = null, long expireTime = 0, string errStr = "", string msg = "")
        {
            if (App.IsPc())
            {
                // log api 쪽 수정되기 전까지 일단 모바일만 로그 남기도록
                return;
            }

            string transaction_id_pc = string.Empty;
            string transaction_id_ios = string.Empty;
            string transaction_id_onestore = string.Empty;
            string transaction_id_aos = string.Empty;
            string store_original_json_data = string.Empty;

            if (product != null)
            {
                // The pc field gets the product definition id whatever the platform, while the
                // store transaction id goes to the aos or ios field by the running platform; the
                // onestore and JSON fields stay empty.
                transaction_id_pc = product.definition.id;
                if (App.IsAos())
                    transaction_id_aos = product.transactionID;
                if (App.IsIos())
                    transaction_id_ios = product.transactionID;
            }

            if (si != null)
            {
                // When CheckExpireBySv returns false for the expiry date, the current product id
                // and its formatted expiry are appended to msg.
                if (!RALVEREL.GlobalTimeManager.CheckExpireBySv(si.expire_dt))
                {
                    msg += " cur subs id:" + si.product_id + " expireData:" + RALVEREL.GlobalTimeManager.GetTimeStringMembershipExpireDate(si.expire_dt, true);
                }
            }

            RALVEREL.LazySingleton<RALVEREL.ApiManager>.Instance.SubHistoryAsync(RALVEREL.FSMonoSingleton<RALVEREL.AccountManager>.Instance.GetUserNo(), logType.ToString(),
                (byte)RALVEREL.GlobalFunction.GetPlatform(), RALVEREL.GlobalFunction.GetDeviceSCID(), transaction_id_pc, transaction_id_ios, transaction_id_onestore,
                transaction_id_aos, store_original_json_data, _model.SbscPurchaseKey, errStr, msg).Forget();
            
        }

        public void WritePurchaseDia(SubscriptionLogType logType, string errStr = "",  string msg = "")
        {
            RALVEREL.LazySingleton<RALVEREL.ApiManager>.Instance.SubHistoryAsync(RALVEREL.FSMonoSingleton<RALVEREL.AccountManager>.Instance.GetUserNo(), logType.ToString(),
                (byte)RALVEREL.GlobalFunction.GetPlatform(), RALVEREL.GlobalFunction.GetDeviceSCID(), string.Empty, string.Empty,
                string.Empty, string.Empty, string.Empty, _model.SbscPurchaseKey, errStr, msg).Forget();
        }
    }
}
