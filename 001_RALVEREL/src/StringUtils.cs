/*
 * Adds StringBuilder chaining helpers and string extensions for log text, joined sequences and
 * cleaned price strings. ToString_Log and ToArrangedString build their output with these helpers.
 */
using static RALVEREL.gcs;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RALVEREL
{
    public static class StringBuilderUtils
    {
        private const string SpaceString = " ";

        public static StringBuilder Create() => new();

        public static StringBuilder Space(this StringBuilder sb) => sb.Append(SpaceString);

        public static StringBuilder Enter(this StringBuilder sb) => sb.AppendLine();

        public static StringBuilder Tab(this StringBuilder sb, int count)
        {
            if (count <= 0)
            {
                return sb;
            }

            return sb.Append(new string('\t', count));
        }

        public static StringBuilder AppendLineMany(this StringBuilder sb, params string[] strings)
        {
            foreach (var str in strings)
            {
                sb.AppendLine(str);
            }

            return sb;
        }

        /// <summary>
        /// Every item, the last one included, is followed by the separator: "a","b" with " " gives
        /// "a b ".
        /// </summary>
        public static StringBuilder AppendMany(this StringBuilder sb, string separator, params string[] strings)
        {
            foreach (var str in strings)
            {
                sb.Append(str).Append(separator);
            }

            return sb;
        }
    }

    public static class StringUtils
    {
        /// <summary>
        /// Produces the log code line, then the two sub-codes separated by a space, then each of
        /// the five strings on its own line.
        /// </summary>
        public static string ToString_Log(this P_Hnd_Hst_Data._s_data data)
        {
            return StringBuilderUtils.Create().Append(data.logCode.ToString()).Enter()
                .AppendMany(" ", data.subCode_1.ToString(), data.subCode_2.ToString()).Enter()
                .AppendLineMany(data.str_1, data.str_2, data.str_3, data.str_4, data.str_5)
                .ToString();
        }

        public static string ToArrangedString<T>(this IEnumerable<T> enumerable, string separator = " ")
        {
            var sb = StringBuilderUtils.Create();
            foreach (T item in enumerable)
            {
                // Like AppendMany, this leaves a trailing separator after the last item; an empty
                // sequence gives an empty string.
                sb.Append(item).Append(separator);
            }

            return sb.ToString();
        }

        //괴랄한 가격표시 문자열을 수치화합니다.
        public static string ToNumeric(this string str)
        {
            // Removes every character except digits, dots and the pipe character.
            str = Regex.Replace(str, @"[^0-9|.]", string.Empty);

            // A string that begins with a dot after cleaning gives an empty result.
            if (str.StartsWith('.'))
            {
                return string.Empty;
            }

            if (str.Count(x => x == '.') <= 1)
            {
                return str;
            }

            // With two or more dots, the result is cut at the second one: "1,234.56.78" cleans to
            // "1234.56.78" and returns "1234.56".
            var start = str.IndexOf(".", System.StringComparison.Ordinal) + 1;
            for (int i = start, count = str.Length; i < count; i++)
            {
                if(str[i] == '.')
                {
                    return str.Substring(0, i);
                }
            }

            return str;
        }

        public static string DistinctZero(this string str)
        {
            // All-zero strings collapse to "0". An empty string also gives "0", because All is
            // true when there are no characters.
            if (str.All(x => x == '0'))
            {
                return "0";
            }
            return str;
        }

        public static int DecimalDigit(this string str)
        {
            // Counts the characters after the first dot: "12.345" gives 3, and no dot gives 0.
            var index = str.IndexOf(".", System.StringComparison.Ordinal);
            if(index == -1) 
            {
                return 0;
            }
            return str.Substring(index + 1).Length;
        }
    }
}
