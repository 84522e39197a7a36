/*
 * Creates one dealer-mark object per seat when the table is initialized, and destroys them all on
 * Clear. Before each mark is created, the local x and y of its seat anchor are multiplied by the
 * display table scale for the current orientation, and its z is set to zero. The other controller
 * hooks do nothing.
 */
namespace RALVEREL
{
	using System.Collections.Generic;
	using UnityEngine;


	public class DealerMarkController : GameControllerBase
	{
		private List<GameObject> _dealerMarks = new List<GameObject>();

		public List<GameObject> GetDealerMarks()
		{
			return _dealerMarks;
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
					seatLocation.DealerMark.localPosition = new Vector3(seatLocation.DealerMark.localPosition.x * fScale, seatLocation.DealerMark.localPosition.y * fScale, 0.0f);
				}

				GameObject go = InstantiateGameObject(_gamePrefab.DealerMark, seatLocation.DealerMark, seatLocation.DealerMark.position);
				// Marks start hidden. The list keeps seat order, so list index i belongs to seat
				// location i, and GetDealerMarks returns this live list rather than a copy.
				go.SetActive(false);
				_dealerMarks.Add(go);
			}
		}
		public override void Clear()
		{
			foreach (var item in _dealerMarks)
			{
				Destroy(item);
			}
			_dealerMarks.Clear();
		}

		public override void Refresh(bool forDisplay = false) { }
		public override void ClearAllAni() { }
		public override void ClearStageEnd() { }
	}
}
