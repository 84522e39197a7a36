/*
 * Full-screen popup that hosts one `LobbyClubUnionClubListDetailPanel`. It reads both club numbers
 * from the popup parameters and passes every network reply on to the panel.
 */
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubUnionClubListDetailPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private LobbyClubUnionClubListDetailPanel _panel = null;

		protected LobbyClubUnionClubListDetailPopup() : base(PopupController.PopupType.Union_Club_List_Detail) { }

		public override bool ShowPopup()
		{
			RectTransform rt = transform.GetComponent<RectTransform>();
			if (rt != null)
			{
				// Zeroes all four offsets of its RectTransform.
				UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
			}

			int clubNo = _vParam.GetInt("club_no");
			int target_club = _vParam.GetInt("target_club_no");
			// `Init` must come before `Refresh`, because the request uses the numbers `Init`
			// stores.
			_panel.Init(clubNo, target_club);
			_panel.Refresh();

			return true;
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			_panel.ResDataInfo(pk);
		}
	}
}
