using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
	/// <summary>
	/// Determines the item arrangement order.
    /// 아이템 배열 순서를 결정합니다.
	/// </summary>
	public enum ListItemArrangeType
	{
		/// <summary>
		/// Arrange order from top to bottom.
        /// 위에서 아래로 정렬 순서.
		/// </summary>
		TopToBottom,

		/// <summary>
		/// Arrange order from bottom to top.
        /// 아래에서 위로 정렬하는 순서입니다.
		/// </summary>
		BottomToTop,

		/// <summary>
		/// Arrange order from left to right.
        /// 왼쪽에서 오른쪽으로 정렬하는 순서입니다.
		/// </summary>
		LeftToRight,

		/// <summary>
		/// Arrange order from right to left.
        /// 오른쪽에서 왼쪽으로 정렬하는 순서입니다.
		/// </summary>
		RightToLeft,
	}

	/// <summary>
	/// The values are implicit, 0 to 3. NoTargetSet is the default for an unset field.
	/// </summary>
	public enum SnapStatus
	{
		NoTargetSet,
		TargetHasSet,
		SnapMoving,
		SnapMoveFinish
	}
}
