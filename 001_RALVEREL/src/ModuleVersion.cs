/*
 * Packs a three-part dotted version string into one number so versions compare numerically. It
 * compares two such strings, or one string against the running app's version.
 */
using System;

namespace RALVEREL
{
    public static class ModuleVersion
    {
        /// <summary>
        /// Minor is padded to 3 digits and build to 5, then 00 is appended, so "1.2.34" becomes 1,
        /// 002, 00034, 00, that is 10020003400. The major part is not range-checked but must parse
        /// as part of the whole number.
        /// </summary>
        public static bool TryParseVersion(this string version, out long value)
        {
            value = 0;
            string[] versions = version.Split('.');
            if (3 != versions.Length)
                return false;

            int minor;
            if (false == int.TryParse(versions[1], out minor))
                return false;
            int build;
            if (false == int.TryParse(versions[2], out build))
                return false;

            if (999 < minor || 99999 < build)
                return false;
            return long.TryParse($"{versions[0]}{minor:D3}{build:D5}00", out value);
        }

        public static bool TryCompareVersionTo(this string from, string to, out int result)
        {
            result = 0;
            // If either side fails to parse, result stays 0 and false is returned, so callers must
            // check the return value before using result.
            if (false == TryParseVersion(from, out long fromValue) || false == TryParseVersion(to, out long toValue))
                return false;

            result = fromValue.CompareTo(toValue);
            return true;
        }

        public static bool TryCompareToAppVersion(this string from, out int result)
        {
            return from.TryCompareVersionTo(UnityEngine.Application.version, out result);
        }
    }
}
