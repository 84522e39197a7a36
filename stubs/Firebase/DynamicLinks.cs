// Stand-in for the Firebase Unity SDK dynamic links (Firebase.DynamicLinks): long links are built locally; no link is ever received, and with no shortening service a link is handed back in its long form.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Firebase.DynamicLinks
{
    public class GoogleAnalyticsParameters
    {
        public string Source { get; set; }
        public string Medium { get; set; }
        public string Campaign { get; set; }
        public string Term { get; set; }
        public string Content { get; set; }
    }

    public class IOSParameters
    {
        public IOSParameters(string bundleId)
        {
            BundleId = bundleId;
        }

        public string BundleId { get; set; }
        public Uri FallbackUrl { get; set; }
        public string MinimumVersion { get; set; }
        public string AppStoreId { get; set; }
        public string IPadBundleId { get; set; }
        public Uri IPadFallbackUrl { get; set; }
    }

    public class AndroidParameters
    {
        public AndroidParameters(string packageName)
        {
            PackageName = packageName;
        }

        public string PackageName { get; set; }
        public Uri FallbackUrl { get; set; }
        public int MinimumVersion { get; set; }
    }

    public class SocialMetaTagParameters
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public Uri ImageUrl { get; set; }
    }

    /// <summary>
    /// Empty in this stub; the Firebase class carries a PathLength setting that chooses between
    /// short and unguessable link suffixes.
    /// </summary>
    public class DynamicLinkOptions
    {
    }

    public class DynamicLinkComponents
    {
        public DynamicLinkComponents(Uri link, string domainUriPrefix)
        {
            Link = link;
            DomainUriPrefix = domainUriPrefix;
        }

        public Uri Link { get; set; }
        public string DomainUriPrefix { get; set; }
        public GoogleAnalyticsParameters GoogleAnalyticsParameters { get; set; }
        public IOSParameters IOSParameters { get; set; }
        public AndroidParameters AndroidParameters { get; set; }
        public SocialMetaTagParameters SocialMetaTagParameters { get; set; }

        /// <summary>The long link in the documented manual form: prefix/?link=...&amp;apn=...&amp;ibi=... .</summary>
        public Uri LongDynamicLink
        {
            get
            {
                List<string> query = new List<string>();
                void Add(string key, string value)
                {
                    if (!string.IsNullOrEmpty(value))
                        query.Add(key + "=" + Uri.EscapeDataString(value));
                }

                Add("link", Link?.OriginalString);
                if (AndroidParameters != null)
                {
                    Add("apn", AndroidParameters.PackageName);
                    Add("afl", AndroidParameters.FallbackUrl?.OriginalString);
                    if (AndroidParameters.MinimumVersion != 0)
                        Add("amv", AndroidParameters.MinimumVersion.ToString());
                }
                if (IOSParameters != null)
                {
                    Add("ibi", IOSParameters.BundleId);
                    Add("ifl", IOSParameters.FallbackUrl?.OriginalString);
                    Add("ipbi", IOSParameters.IPadBundleId);
                    Add("ipfl", IOSParameters.IPadFallbackUrl?.OriginalString);
                    Add("isi", IOSParameters.AppStoreId);
                    Add("imv", IOSParameters.MinimumVersion);
                }
                if (GoogleAnalyticsParameters != null)
                {
                    Add("utm_source", GoogleAnalyticsParameters.Source);
                    Add("utm_medium", GoogleAnalyticsParameters.Medium);
                    Add("utm_campaign", GoogleAnalyticsParameters.Campaign);
                    Add("utm_term", GoogleAnalyticsParameters.Term);
                    Add("utm_content", GoogleAnalyticsParameters.Content);
                }
                if (SocialMetaTagParameters != null)
                {
                    Add("st", SocialMetaTagParameters.Title);
                    Add("sd", SocialMetaTagParameters.Description);
                    Add("si", SocialMetaTagParameters.ImageUrl?.OriginalString);
                }
                return new Uri(DomainUriPrefix.TrimEnd('/') + "/?" + string.Join("&", query));
            }
        }
    }

    public class ShortDynamicLink
    {
        public Uri Url { get; internal set; }
        /// <summary>
        /// Always empty in this stub, whereas with Firebase the shortening service can return
        /// warnings about the link it built.
        /// </summary>
        public IEnumerable<string> Warnings { get; internal set; } = Array.Empty<string>();
    }

    public class ReceivedDynamicLink
    {
        public Uri Url { get; internal set; }
    }

    public class ReceivedDynamicLinkEventArgs : EventArgs
    {
        public ReceivedDynamicLink ReceivedDynamicLink { get; internal set; }
    }

    public static class DynamicLinks
    {
        /// <summary>Never raised: no link service delivers links to this player.</summary>
        public static event EventHandler<ReceivedDynamicLinkEventArgs> DynamicLinkReceived;

        /// <summary>No shortening service is reachable: the link comes back in its long form.</summary>
        public static Task<ShortDynamicLink> GetShortLinkAsync(DynamicLinkComponents components, DynamicLinkOptions dynamicLinkOptions)
        {
            // dynamicLinkOptions is ignored in this stub, whereas Firebase passes it on to the
            // shortening request.
            return Task.FromResult(new ShortDynamicLink { Url = components.LongDynamicLink });
        }
    }
}
