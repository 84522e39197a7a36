/*
 * Full-screen popup that hosts `LobbyClubUnionClubListPanel`. It starts the list for the club
 * number in its parameters and passes replies to the panel.
 */
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubUnionClubListPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private LobbyClubUnionClubListPanel _panel = null;

		protected LobbyClubUnionClubListPopup() : base(PopupController.PopupType.Union_Club_List) { }

		public override bool ShowPopup()
		{
			RectTransform rt = transform.GetComponent<RectTransform>();
			if (rt != null)
			{
				UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
			}

			int clubNo = _vParam.GetInt("club_no");
			_panel.Init(clubNo);
			// `Enter` resets the scroll, which sends the first page request.
			_panel.Enter();

			return true;
		}
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			base.ResDataInfo(pk);

			_panel.ResDataInfo(pk);
		}
	}
}
