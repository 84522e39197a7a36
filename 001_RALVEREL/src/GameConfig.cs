/*
 * Static game settings, plus helpers that build and recognise social-login URLs on
 * Api.Domains.ExternalWebUrl.
 */
using UnityEngine;

namespace RALVEREL
{
    public static class GameConfig
    {
        public static int _handHistoryMaxCount = 50;
        public static int _sitoutKeepTime = 60;

        public static class SocialLogin
        {
            public static class ApiPath
            {
                public const string Login = "login";
                public const string LoginResult = "login_res";
            }

            public static string GetFullUrl_Login()
            {
                return string.Format("{0}/{1}", Api.Domains.ExternalWebUrl, ApiPath.Login);
            }

            /// <summary>
            /// web url과 api path result가 매치되는지 체크
            /// </summary>
            public static bool IsLoginResultUrl(string url)
            {
                // Matches only a URL that starts with the base, then the result path, then "?".
                // For example, base/login_res?code=1 matches, while base/login_res with no query
                // does not.
                return url.StartsWith(string.Format("{0}/{1}?", Api.Domains.ExternalWebUrl, ApiPath.LoginResult));
            }
        }
    }
}
