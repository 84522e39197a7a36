/*
 * Returns one fixed chip string, set at construction, on every GetString call; the passed Text is
 * only touched when best fit is requested.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 인게임 칩 텍스트를 표시하기 위해 사용됩니다.
    /// 텍스트의 내용은 변경되지 않습니다.
    /// </summary>
    public class InGameChipDispDataFixed : IInGameChipDispData
    {
		#region Field
		private string _content;
		#endregion Field


		
		#region Constructor
		public InGameChipDispDataFixed(string content)
        {
            _content = content;
        }
		#endregion Constructor
		
		
		
		#region Function
		public string GetString(Text text, bool bestFit = false, bool showPlus = false)
		{
			// With bestFit false, text is never read and may be null; the setup runs only while
			// best fit is still off.
			if (bestFit && !text.resizeTextForBestFit)
			{
				text.resizeTextForBestFit = true;
				text.resizeTextMaxSize = Math.Max(text.fontSize, text.resizeTextMaxSize);
				text.horizontalOverflow = HorizontalWrapMode.Wrap;
			}
			return _content;
		}
		#endregion Function
	}
}
