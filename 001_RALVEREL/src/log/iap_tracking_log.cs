/*
 * Defines numbered tracking records for in-app purchase events, each serialized to JSON through
 * the base to_json, with its public properties as the JSON fields. The iap_tracking_log
 * constructor fills user number, id and email from the account manager singleton when a record is
 * built and fixes client_platform to "PC", so each record is a snapshot of the account at
 * creation. Subclasses pass a fixed type number, 1 through 18, to the base and copy their
 * constructor arguments into properties. Several flags are stored as 0 or 1 integers, while types
 * 15 and 16 keep bool fields.
 */
using Newtonsoft.Json;
using UnityEngine.Purchasing;

namespace log
{
    /// <summary>
    /// The type number is held by tracking_log and identifies which subclass produced a record.
    /// </summary>
    public class iap_tracking_log : tracking_log
    {
        public long user_no { get; set; }

        /// <summary>
        /// String fields default to empty so an unset value serializes as "" rather than null.
        /// </summary>
        public string user_id { get; set; } = "";

        public string email { get; set; } = "";

        public string client_platform { get; set; } = "";

        public iap_tracking_log(int type_)
            : base(type_)
        {
            // The account manager singleton must be reachable whenever a record is constructed;
            // its values are read once, so later account changes do not alter an existing record.
            var am = RALVEREL.FSMonoSingleton<RALVEREL.AccountManager>.Instance;
            user_no = am.GetUserNo();
            user_id = am.GetUserID();
            email = am.GetEmail();
            // Set to "PC" on every record, whichever platform the app runs on.
            client_platform = "PC";
        }
    }

    public class iap_tracking_log_type1 : iap_tracking_log
    {
        public int iap_init { get; set; }

        public iap_tracking_log_type1(bool init_)
            : base(1)
        {
            // Stored as 1 for true and 0 for false.
            iap_init = init_ ? 1 : 0;
        }
    }

    public class iap_tracking_log_type2 : iap_tracking_log
    {
        public string product_id { get; set; } = "";

        public iap_tracking_log_type2(string product_id_)
            : base(2)
        {
            product_id = product_id_;
        }
    }

    public class iap_tracking_log_type3 : iap_tracking_log
    {
        public string product_id { get; set; } = "";
        public string purchase_token { get; set; } = "";

        /// <summary>
        /// Same shape as type 2 plus the purchase token.
        /// </summary>
        public iap_tracking_log_type3(string product_id_, string purchase_token_)
            : base(3)
        {
            product_id = product_id_;
            purchase_token = purchase_token_;
        }
    }

    public class iap_tracking_log_type4 : iap_tracking_log
    {
        public string transaction_id { get; set; } = "";
        public string product_id { get; set; } = "";
        public string purchase_token { get; set; } = "";

        public iap_tracking_log_type4(string transaction_id_, string product_id_, string purchase_token_)
            : base(4)
        {
            transaction_id = transaction_id_;
            product_id = product_id_;
            purchase_token = purchase_token_;
        }
    }

    public class iap_tracking_log_type5 : iap_tracking_log
    {
        public string product_id { get; set; } = "";

        public iap_tracking_log_type5(string product_id_)
            : base(5)
        {
            product_id = product_id_;
        }
    }

    public class iap_tracking_log_type6 : iap_tracking_log
    {
        public string transaction_id { get; set; } = "";
        public string product_id { get; set; } = "";
        public int product_type { get; set; }
        public int receipt_size { get; set; }

        /// <summary>
        /// Takes the receipt size already computed by the caller, unlike type 17, which measures
        /// the receipt string itself.
        /// </summary>
        public iap_tracking_log_type6(string transaction_id_, string product_id_, int product_type_, int receipt_size_)
            : base(6)
        {
            transaction_id = transaction_id_;
            product_id = product_id_;
            product_type = product_type_;
            receipt_size = receipt_size_;
        }
    }

    public class iap_tracking_log_type7 : iap_tracking_log
    {
        /// <summary>
        /// Sub-type number chosen by the caller; the four constructors fill different subsets of
        /// the remaining fields, and anything not passed keeps its default.
        /// </summary>
        public int log_type { get; set; }
        public string transaction_id { get; set; } = "";
        public string product_id { get; set; } = "";
        public string purchase_token { get; set; } = "";
        public int product_type { get; set; }
        public int receipt_size { get; set; }

        public iap_tracking_log_type7(int log_type_, string product_id_, string purchase_token_)
            : base(7)
        {
            log_type = log_type_;
            product_id = product_id_;
            purchase_token = purchase_token_;
        }

        public iap_tracking_log_type7(int log_type_, string transaction_id_, string product_id_, string purchase_token_)
            : base(7)
        {
            log_type = log_type_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            purchase_token = purchase_token_;
        }

        /// <summary>
        /// With only a log type and product id, transaction_id and purchase_token stay "" and
        /// product_type and receipt_size stay 0.
        /// </summary>
        public iap_tracking_log_type7(int log_type_, string product_id_)
            : base(7)
        {
            log_type = log_type_;
            product_id = product_id_;
        }

        public iap_tracking_log_type7(int log_type_, string transaction_id_, string product_id_, int product_type_, int receipt_size_)
            : base(7)
        {
            log_type = log_type_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            product_type = product_type_;
            receipt_size = receipt_size_;
        }
    }

    public class iap_tracking_log_type8 : iap_tracking_log
    {
        public string product_id { get; set; } = "";
        public string log { get; set; } = "";

        public iap_tracking_log_type8(string product_id_, string log_)
            : base(8)
        {
            product_id = product_id_;
            log = log_;
        }
    }

    public class iap_tracking_log_type9 : iap_tracking_log
    {
        public string product_id { get; set; } = "";
        public int ec { get; set; }
        public int added_jewel { get; set; }

        public iap_tracking_log_type9(string product_id_, int ec_, int added_jewel_)
            : base(9)
        {
            product_id = product_id_;
            ec = ec_;
            added_jewel = added_jewel_;
        }
    }

    public class iap_tracking_log_type10 : iap_tracking_log
    {
        public string product_id { get; set; } = "";
        public int ec { get; set; }
        public int is_buy_downgrade { get; set; }
        public int membership { get; set; }
        public long membership_expire { get; set; }
        public int is_upgrade { get; set; }
        public string sbsc_purchased_token { get; set; } = "";

        public iap_tracking_log_type10(string product_id_, int ec_, bool is_buy_downgrade_, RALVEREL._e_user_membership membership_, long membership_expire_, bool is_upgrade_, string sbsc_purchased_token_)
            : base(10)
        {
            product_id = product_id_;
            ec = ec_;
            // Both booleans become 0 or 1 integers.
            is_buy_downgrade = is_buy_downgrade_ ? 1 : 0;
            // Cast through byte and stored as int, so the JSON carries the numeric membership
            // value.
            membership = (byte)membership_;
            membership_expire = membership_expire_;
            is_upgrade = is_upgrade_ ? 1 : 0;
            sbsc_purchased_token = sbsc_purchased_token_;
        }

        /// <summary>
        /// The shorter overload leaves is_buy_downgrade and is_upgrade at 0.
        /// </summary>
        public iap_tracking_log_type10(string product_id_, int ec_, RALVEREL._e_user_membership membership_, long membership_expire_, string sbsc_purchased_token_)
            : base(10)
        {
            product_id = product_id_;
            ec = ec_;
            membership = (byte)membership_;
            membership_expire = membership_expire_;
            sbsc_purchased_token = sbsc_purchased_token_;
        }
    }

    public class iap_tracking_log_type11 : iap_tracking_log
    {
        public string product_id { get; set; } = "";
        public int membership { get; set; }
        public long membership_expire { get; set; }
        public int xsolla_noti_ty { get; set; }
        public string sbsc_purchased_token { get; set; } = "";
        public long pause_resume_dt { get; set; }
        public int is_auto_renew_cancel { get; set; }

        public iap_tracking_log_type11(string product_id_, int membership_, long membership_expire_, int xsolla_noti_ty_, string sbsc_purchased_token_,
            long pause_resume_dt_, int is_auto_renew_cancel_)
            : base(11)
        {
            product_id = product_id_;
            // Membership arrives here already as an int, unlike type 10 which takes the enum.
            membership = membership_;
            membership_expire = membership_expire_;
            xsolla_noti_ty = xsolla_noti_ty_;
            sbsc_purchased_token = sbsc_purchased_token_;
            pause_resume_dt = pause_resume_dt_;
            is_auto_renew_cancel = is_auto_renew_cancel_;
        }
    }

    public class iap_tracking_log_type12 : iap_tracking_log
    {
        public int show_popup { get; set; }
        public string product_id { get; set; } = "";
        public int added_jewel_cnt { get; set; }
        public int total_jewel_cnt { get; set; }

        public iap_tracking_log_type12(int show_popup_, string product_id_, int added_jewel_cnt_, int total_jewel_cnt_)
            : base(12)
        {
            show_popup = show_popup_;
            product_id = product_id_;
            added_jewel_cnt = added_jewel_cnt_;
            total_jewel_cnt = total_jewel_cnt_;
        }
    }

    public class iap_tracking_log_type13 : iap_tracking_log
    {
        public string url { get; set; } = "";

        public iap_tracking_log_type13(string url_)
            : base(13)
        {
            url = url_;
        }
    }

    public class iap_tracking_log_type_14 : iap_tracking_log
    {
        public int version { get; set; }
        public RALVEREL._e_platform platform { get; set; }
        public string log { get; set; } = "";
        public string device_id { get; set; } = "";
        public string country_code { get; set; } = "";
        public string client_version { get; set; } = "";
        public string state { get; set; } = "";
        public string subdivision { get; set; } = "";

        /// <summary>
        /// Takes no arguments; every field, including version and platform, is meant to be set by
        /// the caller after construction and otherwise stays 0 or "".
        /// </summary>
        public iap_tracking_log_type_14()
           : base(14)
        {
        }
    }

    public class iap_tracking_log_type_15 : iap_tracking_log
    {
        public string transaction_id { get; set; } = "";
        public string product_id { get; set; } = "";
        public string purchase_date { get; set; } = "";
        public string expire_date { get; set; } = "";
        public string cancel_date { get; set; } = "";
        public bool is_expired { get; set; } = false;
        public bool is_cancelled { get; set; } = false;
        public bool is_auto_renewing { get; set; } = false;
        public bool is_subscribed { get; set; } = false;

        public iap_tracking_log_type_15(string transaction_id_, UnityEngine.Purchasing.SubscriptionInfo info_)
           : base(15)
        {
            transaction_id = transaction_id_;
            // A null info_ stores null here, replacing the "" default; the same holds for the
            // three dates, and the ! only silences nullable warnings.
            product_id = info_?.getProductId();
            purchase_date = info_?.getPurchaseDate()?.ToString()!;
            expire_date = info_?.getExpireDate()?.ToString()!;
            cancel_date = info_?.getCancelDate()?.ToString()!;
            // Comparing against a nullable result yields false when info_ is null, so a flag is
            // true only for Result.True; Result.False and Result.Unsupported both give false.
            is_expired = Result.True == info_?.isExpired();
            is_cancelled = Result.True == info_?.isCancelled();
            is_auto_renewing = Result.True == info_?.isAutoRenewing();
            is_subscribed = Result.True == info_?.isSubscribed();
        }
    }

    public class iap_tracking_log_type_16 : iap_tracking_log
    {
        public int membership { get; set; }
        public string expire_date { get; set; } = "";
        public string product_id { get; set; } = "";
        public string transaction_id { get; set; } = "";
        public string aos_pause_resume_dt { get; set; } = "";
        public bool is_auto_renew_cancel { get; set; }

        public iap_tracking_log_type_16(RALVEREL.AccountManager.subscription_info acsi_)
        : base(16)
        {
            // A null argument still produces a type-16 record with the account fields filled,
            // membership 0 and the remaining strings "".
            if (acsi_ == null)
                return;

            membership = (byte)acsi_.membership;
            // The server time is converted to local time and written with the default ToString
            // formatting of the returned value.
            var expireDt = RALVEREL.GlobalTimeManager.ToLocalTime(acsi_.expire_dt, true);
            expire_date = expireDt.ToString();
            product_id = acsi_.product_id;
            // transaction_id is filled from the purchase token of the subscription info.
            transaction_id = acsi_.purchase_token;
            var aosPauseDt = RALVEREL.GlobalTimeManager.ToLocalTime(acsi_.aos_pause_resume_dt, true);
            aos_pause_resume_dt = aosPauseDt.ToString();
            is_auto_renew_cancel = acsi_.is_auto_renew_cancel;
        }
    }

    public class iap_tracking_log_type_17 : iap_tracking_log
    {
        public string transaction_recovery_tid { get; set; } = "";
        public string transaction_id { get; set; } = "";
        public string product_id { get; set; } = "";
        public int receipt_size { get; set; } = 0;
        public int product_type { get; set; } = 0;

        public iap_tracking_log_type_17(string transaction_recovery_tid_, string transaction_id_, string product_id_, string receipt_, int product_type_)
            : base(17)
        {
            transaction_recovery_tid = transaction_recovery_tid_;
            transaction_id = transaction_id_;
            product_id = product_id_;
            // Size is the receipt length in characters: "abc" gives 3, and null or empty gives 0.
            receipt_size = string.IsNullOrEmpty(receipt_) ? 0 : receipt_.Length;
            product_type = product_type_;
        }
    }

    public class iap_tracking_log_type_18 : iap_tracking_log
    {
        public string guid { get; set; } = "";
        public string msg { get; set; } = "";

        public iap_tracking_log_type_18(string guid_, string msg_)
            : base(18)
        {
            // IapLogger.Write passes the device SCID as guid and its formatted text as msg.
            guid = guid_;
            msg = msg_;
        }
    }
}
