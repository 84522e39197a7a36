using UnityEngine;
using UnityEngine.UI;

namespace SuperScrollView
{
	/// <summary>
	/// Determines the item arrangement order.
    /// 아이템 배열 순서를 결정합니다.
	/// </summary>
	public enum GridItemArrangeType
	{
		/// <summary>
		/// The values are implicit, 0 to 3 in listed order. Reordering members changes what stored
		/// ints select.
		/// </summary>
		TopLeftToBottomRight,
		BottomLeftToTopRight,
		TopRightToBottomLeft,
		BottomRightToTopLeft
	}
	/// <summary>
	/// Determines the type of fixed rect.
    /// 고정 사각형의 유형을 결정합니다.
	/// </summary>
	public enum GridFixedType
	{
		/// <summary>
		/// ColumnCountFixed is 0, the value an unset field holds.
		/// </summary>
		ColumnCountFixed,
		RowCountFixed
	}
	/// <summary>
	/// Corner item pos.
    /// 모서리 항목 위치입니다.
	/// </summary>
	public enum ItemCornerEnum
	{
		/// <summary>
		///The left bottom corner of item quad
        /// 아이템 쿼드의 왼쪽 아래 모서리
		/// </summary>
		LeftBottom=0,
		/// <summary>
		///The left top corner of item quad
        /// 아이템 쿼드의 왼쪽 상단 모서리
		/// </summary>
		LeftTop=1,
		/// <summary>
		///The right top corner of item quad 
        /// 아이템 쿼드의 오른쪽 상단 모서리
		/// </summary>
		RightTop=2,
		/// <summary>
		///The right bottom corner of item quad
        /// 아이템 쿼드의 오른쪽 아래 모서리
		/// </summary>
		RightBottom=3,
	}
}
