using System;
using System.Linq;


namespace RALVEREL
{
	public static class StringExtensions
	{
		public static string[] SplitLines(this string _this)
		{
			if (string.IsNullOrWhiteSpace(_this))
			{
				return new string[0];
			}

			// Turns the platform newline and literal backslash-n escapes into real line breaks
			// before splitting, so "a\\nb" gives two entries.
			return _this.Replace(Environment.NewLine, "\\n").Replace("\\n", "\n").Split('\n');
		}

		public static string LimitCount(this string str, int maxCharacterCount)
		{
			maxCharacterCount = Math.Max(1, maxCharacterCount);
			if (str.Length > maxCharacterCount)
			{
				str = str.Substring(0, maxCharacterCount);
			}
			return str;
		}

		/// <summary>
		/// Keeps at most maxLineCount lines; when it cuts, the kept lines are joined by the platform
		/// newline.
		/// </summary>
		public static string LimitLine(this string str, int maxLineCount)
		{
			if (string.IsNullOrWhiteSpace(str))
				return str;

			// Values below 1 become 1, and "\\n" escapes count as line breaks just as real ones
			// do.
			maxLineCount	= Math.Max(1, maxLineCount);
			string tempStr	= str.Replace(Environment.NewLine, "\n").Replace("\\n", "\n");

			if (tempStr.Count(x => x == '\n') >= maxLineCount)
			{
				// Trailing newlines are dropped first, so "a\nb\n\n" with a limit of 2 becomes
				// "a\nb" and is returned whole.
				while (tempStr.Count(x => x == '\n') >= maxLineCount && (tempStr[tempStr.Length - 1] == '\n'))
				{
					tempStr = tempStr.Substring(0, tempStr.Length - 1);
				}
			}

			if (tempStr.Count(x => x == '\n') < maxLineCount)
			{
				return tempStr;
			}

			var arrTemp	= tempStr.Split("\n");
			// Only maxLineCount lines are kept: with a limit of 3 and text "a\nb\nc\nd"
			// the result is "a", "b" and "c", joined by the platform newline.
			return string.Join(Environment.NewLine, arrTemp, 0, maxLineCount);
		}

		public static string LimitWhiteSpace(this string str)
		{
			if (string.IsNullOrWhiteSpace(str))
			{
				str = string.Empty;
			}
			return str;
		}
	}
}
