/*
 * Creates one hidden sit-out tooltip per seat, scaling each tooltip anchor by the display table
 * scale for the current orientation. Show and Hide forward to the tooltip at a display index, and
 * Clear destroys them all.
 */
namespace RALVEREL
{
	using System.Collections.Generic;
	using UnityEngine;


	public class ToolTipController : GameControllerBase
	{
		private List<ToolTipSitout> _toolTips = new List<ToolTipSitout>();

		public List<ToolTipSitout> GetToolTips()
		{
			return _toolTips;
		}

		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);

			for (int i = 0; i < SeatCount; i++)
			{
				SeatLocation seatLocation = _locationContainer.GetSeatLocation(i);

				DataManager.DisplayInfo data = DataManager.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (data != null)
				{
					float fScale = data.GetTableScale(App.IsHorizontal());
					seatLocation.ToolTip.localPosition = new Vector3(seatLocation.ToolTip.localPosition.x * fScale, seatLocation.ToolTip.localPosition.y * fScale, 0.0f);
				}

				ToolTipSitout toolTip = Instantiate<ToolTipSitout>(_gamePrefab.ToolTip, seatLocation.ToolTip, seatLocation.ToolTip.position);
				// Tooltips start hidden, and list index i belongs to seat location i.
				toolTip.SetActive(false);
				_toolTips.Add(toolTip);
			}
		}


		public void Show(int displayIndex_, string nick_name_, IInGameChipDispData dispData)
		{
			// displayIndex_ must be within the list, which only Initialize fills. After Clear, any
			// call throws.
			_toolTips[displayIndex_].Show(nick_name_, dispData);
		}

		public void Hide(int displayIndex_)
		{
			_toolTips[displayIndex_].Hide();
		}

		public override void Clear()
		{
			foreach (var item in _toolTips)
			{
				Destroy(item.gameObject);
			}
			_toolTips.Clear();
		}

		public override void Refresh(bool forDisplay = false) { }
		public override void ClearAllAni() { }
		public override void ClearStageEnd() { }
	}
}
