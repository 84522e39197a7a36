/*
 * Full-screen club data popup hosting one LobbyClubDataPanel. ShowPopup reads club_no, then
 * initializes and enters the panel, and network responses are forwarded to it. The popup keeps the
 * time zone from the latest list response and passes it, with the club number and a manager flag,
 * to the export popup when the export button is pressed.
 */
using hs_network;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubDataPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private LobbyClubDataPanel _panel;
		[SerializeField] private Button _exportButton;

		private int _clubNo;
		private short _timeZone;

		protected LobbyClubDataPopup() : base(PopupController.PopupType.ClubData)
		{
		}
		
		protected override void Start()
		{
			base.Start();
			
			_exportButton.onClick.AddListener(OnClickDataExport);
		}

		public override bool ShowPopup()
		{
			var origin = transform.GetComponent<RectTransform>();
			origin?.SetOffsets(0, 0, 0, 0);

			_clubNo = _vParam.GetInt("club_no");
			_panel.Init(_clubNo);
			_panel.Enter();

			return true;
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			base.ResDataInfo(pk);

			// _timeZone stays at its default until a list response arrives.
			if (pk is P_Club_Data_List_RES res)
				_timeZone = res.time_zone_minute;
			
			_panel.ResDataInfo(pk);
		}

		private void OnClickDataExport()
		{
			// True only when get_club_union returns more than zero and the user's role in this
			// club is master or manager.
			var isManager = LazySingleton<ClubManager>.Instance.get_club_union(_clubNo) > 0 && ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_clubNo));
			FSMonoSingleton<PopupManager>.Instance.ShowClubDataExport(_clubNo, isManager, _timeZone);
		}
	}
}
