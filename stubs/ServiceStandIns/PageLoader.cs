// Helper shared by the web view stand-ins (Vuplex, UniWebView): fetches a page over HTTP, following redirects.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace StandIns.Services
{
    internal sealed class LoadedPage
    {
        public string Url;
        public int StatusCode;
        public string Text;
    }

    internal static class PageLoader
    {
        private static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true, MaxAutomaticRedirections = 20 })
        {
            Timeout = TimeSpan.FromSeconds(30),
        };

        /// <summary>GET the url; the result carries the address the redirects ended at. Network errors throw.</summary>
        public static async Task<LoadedPage> LoadAsync(string url, string userAgent)
        {
            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
            if (!string.IsNullOrEmpty(userAgent))
                request.Headers.TryAddWithoutValidation("User-Agent", userAgent);
            using HttpResponseMessage response = await Client.SendAsync(request).ConfigureAwait(false);
            string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            return new LoadedPage
            {
                Url = response.RequestMessage?.RequestUri?.ToString() ?? url,
                StatusCode = (int)response.StatusCode,
                Text = text,
            };
        }
    }
}
