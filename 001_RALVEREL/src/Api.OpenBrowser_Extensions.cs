/*
 * Launches URLs in a browser and supplies the extension methods that give requests their domain,
 * path and certificate handling. OpenBrowser asks Domains.DefaultBrowserPath for the default
 * browser's executable. For a few recognised executables it adds a new-window style switch, and it
 * falls back to Application.OpenURL when launching throws. ToUri and ToPath together form the
 * address of a request, and AddCert and HandleCertError act on a UnityWebRequest by CertType.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.Networking;

namespace RALVEREL
{
    public static partial class Api
    {
        #region Browser
        public static void OpenUrl(string url)
        {
            Application.OpenURL(url);
        }

        public static bool OpenBrowser(string url)
        {
            try
            {
                string defaultBrowserPath = Domains.DefaultBrowserPath;
                // DefaultBrowserPath returns an empty string after any registry failure, so in
                // that case the URL itself goes to Process.Start.
                if (string.IsNullOrEmpty(defaultBrowserPath))
                {
                    Process.Start(url);
                    return true;

                }

                // The quotes keep a URL containing spaces or ampersands as one command-line
                // argument, and each embedded double quote becomes %22 so it cannot end the
                // quoting early: a"b becomes "a%22b".
                string quotedUrl = "\"" + url.Replace("\"", "%22") + "\"";
                string arg = string.Empty;
                bool custom = false;

                // These are substring tests on the full executable path. Only the first matching
                // branch applies, and a path matching none of them leaves custom false.
                if (defaultBrowserPath.Contains("chrome.exe"))
                {
                    arg = "--new-window ";
                    custom = true;
                }
                else if (defaultBrowserPath.Contains("msedge.exe"))
                {
                    arg = "--new-window ";
                    custom = true;

                }

                else if (defaultBrowserPath.Contains("iexplore.exe"))
                {
                    arg = "-extoff ";
                    custom = true;

                }

                else if (defaultBrowserPath.Contains("firefox.exe"))
                {
                    arg = "-new-window ";
                    custom = true;

                }

                else if (defaultBrowserPath.Contains(@"Opera\Launcher.exe"))
                {
                    arg = "-new-window ";
                    custom = true;

                }

                // An unrecognised browser gets only the quoted URL. A recognised one gets its
                // switch in front, for example --new-window followed by the quoted URL.
                if (!custom)
                {
                    Process.Start(defaultBrowserPath, quotedUrl);
                    return true;
                }
                else
                {
                    //custom 
                    Process myProcess = new Process();
                    myProcess.StartInfo.FileName = defaultBrowserPath;
                    myProcess.StartInfo.Arguments = arg + quotedUrl;
                    myProcess.Start();
                }
            }
            catch (Exception ex)
            {
                // An exception in the launch steps still opens the URL through Unity before the
                // error is logged, and the method then returns whatever HSDebug.ErrLog returns.
                Application.OpenURL(url);
                return HSDebug.ErrLog("open_browser", $"An error occurred: {ex.Message}");
            }

            return true;
        }
        #endregion

        #region Extension Method
        #region  Api.Domain
        public static System.Uri ToUri(this DomainType domainType)
        {
            return Domains.GetDomain(domainType).ToUri();
        }
        #endregion

        #region Api.Path
        /// <summary>
        /// Maps each PathType to the segment appended after its domain. AkamaiImage maps to an
        /// empty segment because Akamai.Image's Request appends folder and file itself, and a value
        /// with no case also yields empty.
        /// </summary>
        public static string ToPath(this PathType pathType)
        {
            switch (pathType)
            {
                case PathType.Conf: return "/conf";
                case PathType.BI: return "/bi";
                case PathType.ClientIp: return "/clientip";
                case PathType.ClientLog: return "/clientlog";
                case PathType.Image: return "/image";
                case PathType.Get: return "/get";
                case PathType.ContactUs: return "/contactus";
                case PathType.Kyc: return "/kyc";
                case PathType.Register: return "/register";
                case PathType.ForgotPw: return "/forgotpw";
                case PathType.ShortLinks: return "/v1/shortLinks";
                case PathType.AkamaiImage: return string.Empty;
                case PathType.AkamaiCsv: return "/csv";
                case PathType.AkamaiAssetbundle: return "/assetbundle";
                case PathType.AkamaiConfig: return "/config";
                default: return string.Empty;
            }
        }
        #endregion
        #endregion

        #region CertType 적용
        /// <summary>
        /// CertType.None matches no case, so the request keeps whatever certificateHandler it
        /// already had.
        /// </summary>
        public static void AddCert(this UnityWebRequest www, CertType certType)
        {
            switch (certType)
            {
                case CertType.PassWithPublicKey:
                    www.certificateHandler = new PassWithPublicKey();
                    break;
                case CertType.PassWithPublicKeyAkamai:
                    www.certificateHandler = new PassWithPublicKeyAkamai();
                    break;
            }
        }

        /// <summary>
        /// Only logs the CertType and URL. It changes nothing on the request, and does nothing
        /// unless HasSSLCACertError reports an error.
        /// </summary>
        public static void HandleCertError(this UnityWebRequest www, CertType certType)
        {
            if (!www.HasSSLCACertError())
            {
                return;
            }

            HSDebug.WarnLog("api_cert", $"{certType} {www.url}");
        }
        #endregion
    }
}
