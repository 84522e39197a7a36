// Stand-in for MimeTypeMap (MimeTypes.MimeTypeMap): looks up the media type of a file name or extension (IANA registrations of common types).
using System;
using System.Collections.Generic;

namespace MimeTypes
{
    public static class MimeTypeMap
    {
        /// <summary>
        /// Far fewer entries than MimeTypeMap's own table, so many extensions the library knows
        /// give false in this stub.
        /// </summary>
        private static readonly Dictionary<string, string> Mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "png", "image/png" },
            { "jpg", "image/jpeg" },
            { "jpeg", "image/jpeg" },
            { "jpe", "image/jpeg" },
            { "gif", "image/gif" },
            { "bmp", "image/bmp" },
            { "webp", "image/webp" },
            { "heic", "image/heic" },
            { "heif", "image/heif" },
            { "tif", "image/tiff" },
            { "tiff", "image/tiff" },
            { "svg", "image/svg+xml" },
            { "ico", "image/x-icon" },
            { "mp4", "video/mp4" },
            { "m4v", "video/x-m4v" },
            { "mov", "video/quicktime" },
            { "qt", "video/quicktime" },
            { "avi", "video/x-msvideo" },
            { "wmv", "video/x-ms-wmv" },
            { "mkv", "video/x-matroska" },
            { "webm", "video/webm" },
            { "3gp", "video/3gpp" },
            { "mpeg", "video/mpeg" },
            { "mpg", "video/mpeg" },
            { "wav", "audio/wav" },
            { "mp3", "audio/mpeg" },
            { "m4a", "audio/mp4" },
            { "aac", "audio/aac" },
            { "ogg", "audio/ogg" },
            { "pdf", "application/pdf" },
            { "txt", "text/plain" },
            { "htm", "text/html" },
            { "html", "text/html" },
            { "css", "text/css" },
            { "csv", "text/csv" },
            { "js", "application/javascript" },
            { "json", "application/json" },
            { "xml", "text/xml" },
            { "zip", "application/zip" },
            { "gz", "application/gzip" },
            { "doc", "application/msword" },
            { "docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { "xls", "application/vnd.ms-excel" },
            { "xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { "ppt", "application/vnd.ms-powerpoint" },
            { "pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation" },
            { "bin", "application/octet-stream" },
        };

        /// <summary>
        /// Takes a file name, path or bare extension (with or without the dot). Unknown extensions give
        /// false and a null type.
        /// </summary>
        public static bool TryGetMimeType(string str, out string mimeType)
        {
            mimeType = null;
            // A null argument gives false in this stub, unlike MimeTypeMap, which throws
            // ArgumentNullException.
            if (string.IsNullOrEmpty(str))
                return false;
            int query = str.IndexOf('?');
            if (query >= 0)
                str = str.Substring(0, query);
            int dot = str.LastIndexOf('.');
            string extension = dot >= 0 ? str.Substring(dot + 1) : str;
            return Mappings.TryGetValue(extension, out mimeType);
        }
    }
}
