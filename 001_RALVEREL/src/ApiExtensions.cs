/*
 * Helpers used around HTTP calls: JSON parsing into response types, guarded form building,
 * certificate-handler selection and URL path joining. Parsing failures are logged and become false
 * or default rather than escaping as exceptions.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace RALVEREL
{
    public static class ApiExtensions
    {
        /// <summary>
        /// Returns false for null or blank input without calling the parser; on a parse exception
        /// it logs the message and leaves obj at default.
        /// </summary>
        public static bool TryDeserialize<T>(this string jsonString, out T obj) where T : Api.ResponseBase
        {
            obj = default;
            if (string.IsNullOrWhiteSpace(jsonString)) return false;
            try
            {
                obj = JsonConvert.DeserializeObject<T>(jsonString);
                return true;
            }
            catch (Exception e)
            {
                HSDebug.ErrLog("api_base.from_json", e.Message);
            }

            return false;
        }

        /// <summary>
        /// Unlike TryDeserialize, blank input is passed to the parser; any exception is logged and
        /// default is returned.
        /// </summary>
        public static T Deserialize<T>(this string jsonString) where T : Api.ResponseBase
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (Exception e)
            {
                HSDebug.ErrLog("api_base.from_json", e.Message);
            }

            return default;
        }

        /// <summary>
        /// Skips the field when either the name or the value is blank, so an empty value is never
        /// sent.
        /// </summary>
        public static void SafeAddField(this WWWForm form, string fieldName, string value)
        {
            if (string.IsNullOrWhiteSpace(fieldName) || string.IsNullOrWhiteSpace(value)) return;
            form.AddField(fieldName, value);
        }

        /// <summary>
        /// A null object or blank field name adds nothing to the form.
        /// </summary>
        public static void SafeAddBinaryData(this WWWForm form, Api.BinaryData binaryData)
        {
            if (binaryData == null || string.IsNullOrWhiteSpace(binaryData.FieldName)) return;
            form.AddBinaryData(binaryData.FieldName, binaryData.Data, binaryData.FileName, binaryData.MimeType);
        }

        public static Uri OutUseCertHandler(this Uri uri, out bool useCertHandler)
        {
            var url = uri.ToString();
            if (url.Contains("http://"))
            {
                useCertHandler = true;
                return uri;
            }

            useCertHandler = !url.Contains("playservice.example");
            return uri;
        }

        public static bool HasSSLCACertError(this UnityWebRequest www)
        {
            if (www == null || string.IsNullOrWhiteSpace(www.error)) return false;
            // Exact, case-sensitive comparison against that one error text.
            return www.error.Equals("SSL CA certificate error");
        }

        public static Uri Append(this Uri uri, params string[] paths)
        {
            if (paths == null) return uri;
            paths = paths.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray();
            if (paths.Length == 0) return uri;
            return new Uri(paths.Aggregate(uri.ToString(), (current, path) => current.TrimEnd('/') + "/" + path.TrimStart('/')));
        }
    }
}
