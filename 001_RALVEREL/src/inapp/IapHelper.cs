/*
 * Classifies product ids by platform through substring tests and holds two plain data shapes for
 * diamond and subscription products. An id containing "ios" counts as ios, one containing "aos"
 * counts as aos, and a nonempty id containing neither counts as pc. Null or empty ids, and null
 * subscriptions, match no platform. A null-or-empty check for lists is also offered as an
 * extension method.
 */
using System;
using System.Collections.Generic;

namespace inapp
{
    public class diamond
    {
        public string img { get; set; }
        public string name { get; set; }
        public int price { get; set; }
        public int quantity { get; set; }
        public string id { get; set; }
    }

    public class subscription
    {
        public string img { get; set; }
        public int price { get; set; }
        public int grade { get; set; }
        public string id { get; set; }
    }

    public static class IapHelper
    {
        public static bool is_ios(string product_id_)
        {
            if (string.IsNullOrEmpty(product_id_))
                return false;
            // The match is case-sensitive and may sit anywhere in the id, so "pack_ios_100" is ios
            // but "PACK_IOS_100" is not.
            return product_id_.IndexOf("ios") >= 0;
        }

        public static bool is_ios(subscription product_)
        {
            if (product_ == null || string.IsNullOrEmpty(product_.id))
                return false;
            return product_.id.IndexOf("ios") >= 0;
        }

        public static bool is_aos(string product_id_)
        {
            if (string.IsNullOrEmpty(product_id_))
                return false;
            return product_id_.IndexOf("aos") >= 0;
        }

        public static bool is_aos(subscription product_)
        {
            if (product_ == null || string.IsNullOrEmpty(product_.id))
                return false;
            return product_.id.IndexOf("aos") >= 0;
        }

        public static bool is_pc(string product_id_)
        {
            if (string.IsNullOrEmpty(product_id_))
                return false;
            // pc is the remainder: "diamond_100" returns false from both other tests and true
            // here.
            return !is_aos(product_id_) && !is_ios(product_id_);
        }

        public static bool is_pc(subscription product_)
        {
            if (product_ == null || string.IsNullOrEmpty(product_.id))
                return false;
            // Same rule through the subscription overloads, which each guard a null product before
            // reading its id.
            return !is_aos(product_) && !is_ios(product_);
        }
        
        /// <summary>
        /// Treats a null list the same as an empty one, so callers can test either case in one
        /// call.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this List<T> l)
        {
            return l == null || l.Count == 0;
        }
    }

}
