/*
 * Holds relative build and download folder paths for each platform and picks the asset bundle
 * download root for the running platform.
 */
using UnityEngine;

namespace RALVEREL
{
    public class AssetBundleDefine
    {
        public const string _DownloadPathAOS = "../AssetBundle/aos";
        public const string _DownloadPathIOS = "../AssetBundle/ios";
        public const string _DownloadPathStandalone = "../AssetBundle/standalone";

        public const string _Md5GeneratePathAOS = "../Build/aos";
        public const string _Md5GeneratePathIOS = "../Build/ios";
        public const string _Md5GeneratePathStandalone = "../Build/standalone";

        public static string GetAssetBundleDownLoadPath()
        {
            string strPath = "";
            if (RuntimePlatform.Android == Application.platform)
            {
                strPath = Application.persistentDataPath;
            }
            else if (RuntimePlatform.IPhonePlayer == Application.platform)
            {
                strPath = Application.persistentDataPath;
                // On iPhone the persistent path is redirected by swapping Documents for
                // Library/Caches, so ".../Documents" becomes ".../Library/Caches"; string.Replace
                // changes every occurrence of Documents in the path.
                strPath = strPath.Replace("Documents", "Library/Caches");
            }
            else
                {
                // Every other platform, the editor included, gets the relative standalone path.
                strPath = _DownloadPathStandalone;
            }

            return strPath;
        }
    }
}
