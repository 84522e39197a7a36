/*
 * Fluent builder for the wallet list query URL: Create sets the project id, the Set methods
 * replace the default sdks, chains and platforms filters, and Build joins them into a query
 * string.
 */
using System.Text;

namespace RALVEREL
{
    public class WCUriBuilder
    {
        private const string BaseUrl = "https://explorer-api.walletconnect.com/";

        private class Api
        {
            public const string Wallets = "v3/wallets";
        }

        private string _projectId;
        private string _sdks = "sign_v2";
        private string _chains = "eip155:1";
        private string _platforms = "mobile";

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        private WCUriBuilder(string projectId) 
        {
            _projectId = projectId;
        }
        public static WCUriBuilder Create(string projectId)
        {
            return new WCUriBuilder(projectId);
        }

        public WCUriBuilder SetSdks(string sdks)
        {
            _sdks = sdks;
            return this;
        }

        public WCUriBuilder SetChains(string chains)
        {
            _chains = chains;
            return this;
        }

        public WCUriBuilder SetPlatforms(string platforms)
        {
            _platforms = platforms;
            return this;
        }

        /// <summary>
        /// The project id is always appended; each filter is added only when non-blank, so
        /// SetChains(null) drops the chains parameter. Values are appended as given, without
        /// escaping.
        /// </summary>
        public string Build()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append($"{BaseUrl}");
            builder.Append($"{Api.Wallets}");
            builder.Append($"?projectId={_projectId}");

            if(false == string.IsNullOrWhiteSpace(_sdks))
            {
                builder.Append($"&sdks={_sdks}");
            }

            if (false == string.IsNullOrWhiteSpace(_chains)) 
            {
                builder.Append($"&chains={_chains}");
            }

            if (false == string.IsNullOrWhiteSpace(_platforms))
            {
                builder.Append($"&platforms={_platforms}");
            }

            return builder.ToString();
        }
    }
}
