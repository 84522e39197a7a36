/*
 * Full-screen popup with a data-export panel and an export-history panel switched by tab buttons.
 * ShowPopup reads club_no and time_zone_minute from the popup parameters, initializes both panels
 * and opens tab 0. Network responses go only to the currently active panel.
 */
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubDataExportPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private LobbyClubDataExportDataPanel _dataPanel;
		[SerializeField] private LobbyClubDataExportHistoryPanel _historyPanel;
		[SerializeField] private Button[] _tabs;

		BasePanel _panel;
		
		protected LobbyClubDataExportPopup() : base(PopupController.PopupType.ClubData_Export)
		{
		}
		
		protected override void Start()
		{
			base.Start();

			for (int i = 0; i < _tabs.Length; i++)
			{
				// Copies the loop index so each listener captures its own value instead of the
				// shared loop variable.
				var idx = i;
				_tabs[i].onClick.AddListener(() => OnChangePanel(idx));
			}
		}

		public override bool ShowPopup()
		{
			var origin = transform.GetComponent<RectTransform>();
			// Zero offsets stretch the popup to fill its parent.
			origin?.SetOffsets(0, 0, 0, 0);

			var clubNo = _vParam.GetInt("club_no");
			var timeZone = (short)_vParam.GetInt("time_zone_minute");
			
			_dataPanel.Init(clubNo, timeZone);
			_historyPanel.Init(clubNo);
			OnChangePanel(0);

			return true;
		}

        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);
            // _panel is the panel last chosen by OnChangePanel, which ShowPopup calls.
            _panel.ResDataInfo(pk);
        }

        private void OnChangePanel(int idx)
        {
            if (_panel != null)
                _panel.gameObject.SetActive(false);

            // The History tab index selects the history panel, and any other index selects the
            // data panel.
            if (idx == (int)EExportTabIndex.History)
            {
                _panel = _historyPanel;
            }
            else
            {
                _panel = _dataPanel;
            }

            // Activated before Enter so the panel is live when it sends its first request.
            _panel.gameObject.SetActive(true);
            _panel.Enter();
        }
    }
}
