/*
 * Loads localization CSV text either from the built-in Resources assets or from a downloaded copy
 * on disk. Download saves a fetched sheet under a folder next to the executing assembly and
 * records its version in PlayerPrefs. LoadFile and GetVersion prefer that copy only while its
 * recorded version is newer than the one parsed from Application.version.
 */
using System.IO;
using System.Text;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using System.Reflection;
using RALVEREL;

namespace Localization
{
    public static class Utils
    {
        /// <summary>
        /// A missing asset makes the cast yield null, so reading text throws.
        /// </summary>
        public static string LoadRawSheetString() => (Resources.Load(Sheet.Path_Internal, typeof(TextAsset)) as TextAsset).text;
        public static string LoadRawManifestString() => (Resources.Load(Manifest.Path_Internal, typeof(TextAsset)) as TextAsset).text;
    }

    public static class LocalizationDownloadHelper
    {
        private const string LocalizationVerFormat = "{0}localization_ALl_ver";
        private static string _downloadPath;

        static LocalizationDownloadHelper()
        {
            // Builds the download folder from the assembly's directory, with forward slashes and
            // the GetPlayerPrevHead prefix. The folder is created on first use of the class.
            _downloadPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).ToString();
            _downloadPath = _downloadPath.Replace(@"\", "/");
            _downloadPath += "/";
            _downloadPath = _downloadPath + GlobalFunction.GetPlayerPrevHead() + "localization/";

            if (!Directory.Exists(_downloadPath)) Directory.CreateDirectory(_downloadPath);
        }

        public static string LoadManifest() => Utils.LoadRawManifestString();

        public static async UniTask Download(long version, System.Uri uri)
        {
            // Makes up to three attempts, each with a 10-second timeout. A request error moves on
            // to the next attempt. If all three fail, the file and the saved version stay as they
            // were.
            for (var i = 0; i < 3; ++i)
            {
                using (var req = UnityWebRequest.Get(uri))
                {
                    req.timeout = 10;
                    // The exception is swallowed because req.error is checked just below.
                    try { await req.SendWebRequest(); } catch (UnityWebRequestException) { }

                    if (!string.IsNullOrWhiteSpace(req.error))
                    {
                        req.Dispose();
                        continue;
                    }

                    await File.WriteAllBytesAsync(_downloadPath + Sheet.FileName_External, req.downloadHandler.data);
                    SaveVersion(version);
                    req.Dispose();
                    break;
                }
            }
        }

        private static bool Exist_External() => File.Exists(_downloadPath + Sheet.FileName_External);
        public static bool IsUse_External()
        {
            // Example: with an internal version of 100, a saved version of 101 and the file
            // present, the downloaded copy is used. With a saved version of 100, or with no file,
            // the built-in sheet is used.
            if (GetVersion_Internal() >= GetVersion_External()) return false;
            if (!Exist_External()) return false;
            return true;
        }

        public static string LoadFile()
        {
            if (!IsUse_External()) return LoadFile_Internal();
            // Any read failure falls back to the built-in sheet.
            try { return LoadFile_External(); }
            catch { return LoadFile_Internal(); }
        }

        private static string LoadFile_External()
        {
            var reader = new StreamReader(_downloadPath + Sheet.FileName_External, Encoding.UTF8);
            var result = reader.ReadToEnd();
            reader.Close();
            return result;
        }

        public static string LoadFile_Internal() => Utils.LoadRawSheetString();
        public static void SaveVersion(long verseion_) => PlayerPrefs.SetString(string.Format(LocalizationVerFormat, GlobalFunction.GetPlayerPrevHead()), verseion_.ToString());
        /// <summary>
        /// Without a saved value, the default "0" is parsed and the version is 0.
        /// </summary>
        public static long GetVersion_External() => System.Convert.ToInt64(PlayerPrefs.GetString(string.Format(LocalizationVerFormat, GlobalFunction.GetPlayerPrevHead()), "0"));
        public static long GetVersion_Internal()
        {
            long version;
            ModuleVersion.TryParseVersion(Application.version, out version);

            return version;
        }

        public static long GetVersion()
        {
            if (!IsUse_External()) return GetVersion_Internal();
            return GetVersion_External();
        }
    }

}
