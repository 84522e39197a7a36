/*
 * Turns literal \n pairs in sheet text into line breaks. Null or empty input returns empty.
 */
using UnityEngine;

namespace Localization
{
	public static class StringExtension
	{
		public static string ParceNewLine(this string _this)
		{
			if (string.IsNullOrEmpty(_this)) return string.Empty;

			return  _this.Replace(@"\n", System.Environment.NewLine);
        }
	}
}
