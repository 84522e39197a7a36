/*
 * Data classes matching one wallet listing in the explorer JSON, filled by Newtonsoft in
 * WCExplorer.Deserialize. Field names follow the JSON keys, and keys missing from the JSON leave
 * their fields null.
 */
using Newtonsoft.Json;

namespace RALVEREL
{
    [System.Serializable]
    public class WCWallet
    {
        /// <summary>
        /// WCExplorer reads only name, image_url.md and mobile from these fields; the listing key,
        /// not this id, becomes NFTWallet.id.
        /// </summary>
        public string id;
        public string name;
        public string slug;
        public string description;
        public string homepage;
        public string[] chains;
        public string[] versions;
        public string[] sdks;
        public string app_type;
        public string image_id;
        public WCImageUrl image_url;
        public WCStoreLink app;
        public WCInjected[] injected;
        public WCAppLink mobile;
        public WCAppLink desktop;
        public WCMetadata metadata;
        public string updateAt;
    }

    [System.Serializable]
    public class WCImageUrl
    {
        public string sm;
        public string md;
        public string lg;
    }

    [System.Serializable]
    public class WCStoreLink
    {
        public string browser;
        public string ios;
        public string android;
        public string mac;
        public string windows;
        public string linux;
        public string chrome;
        public string firefox;
        public string safari;
        public string edge;
        public string opera;
    }

    [System.Serializable]
    public class WCInjected
    {
        /// <summary>
        /// Maps the JSON key namespace, which is a reserved word in C#.
        /// </summary>
        [JsonProperty("namespace")]
        public string name_space;
        public string injected_id;
    }

    [System.Serializable]
    public class WCAppLink
    {
        public string native;
        public string universal;
    }
}
