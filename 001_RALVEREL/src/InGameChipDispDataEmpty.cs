using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 인게임 칩 텍스트를 표시하기 위해 사용됩니다.
    /// 이 데이터는 실제로 아무 것도 표시하지 않습니다.
    /// </summary>
    public class InGameChipDispDataEmpty : IInGameChipDispData
    {
		#region Function
		/// <summary>
		/// Always renders empty text and leaves the Text component untouched.
		/// </summary>
		public string GetString(Text text, bool bestFit = false, bool showPlus = false)
		{
			return string.Empty;
		}
		#endregion Function
	}
}
