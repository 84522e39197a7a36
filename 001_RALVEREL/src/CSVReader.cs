/*
 * Splits CSV text into lines after turning CRLF into LF, splits each line with one regex, and lays
 * the fields out in a grid indexed [field, line].
 */
using System.Text.RegularExpressions;
using System.Linq;
using UnityEngine;
using System;

namespace RALVEREL
{
    public static class CSVReader
    {
        public static string[,] SplitCsvGrid(string csvText)
        {
            string[] lines = Regex.Split(csvText.Replace("\r\n", "\n"), "\n");
            int maxColLength = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                var line = SplitCsvLine(lines[i]);
                maxColLength = Mathf.Max(maxColLength, line.Length);
            }

            // Sized to the widest line, plus one spare line slot; that slot and any cell past the
            // end of a shorter line stay null.
            var outText = new string[maxColLength, lines.Length + 1];
            for (int i = 0; i < lines.Length; i++)
            {
                var line = SplitCsvLine(lines[i]);
                for (int j = 0; j < line.Length; j++)
                {
                    outText[j, i] = line[j];
                    outText[j, i] = outText[j, i].Replace("\"\"", "\"");
                }
            }
            return outText;
        }

        public static string[] SplitCsvLine(string line)
        {
            // Each match is a quoted field without its outer quotes, an unquoted run, or an empty
            // field before a comma; doubled quotes are undone later in SplitCsvGrid.
            return (from System.Text.RegularExpressions.Match m in
                        System.Text.RegularExpressions.Regex.Matches(line,
            @"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",
            System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
                    select m.Groups[1].Value).ToArray();
        }
    }
}
