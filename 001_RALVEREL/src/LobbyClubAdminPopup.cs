/*
 * Full-screen admin popup that picks one of four role panels from the viewer's role in the club,
 * opens it, and forwards every incoming packet to it.
 */
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubAdminPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private UnityEngine.UI.Text _titleText;
		[SerializeField] private LobbyClubAdminPanel _masterPanel;
		[SerializeField] private LobbyClubAdminPanel _superAgentPanel;
		[SerializeField] private LobbyClubAdminPanel _agentPanel;
		[SerializeField] private LobbyClubAdminPanel _playerPanel;
		
		private int _clubNo;
		private LobbyClubAdminPanel _currentPanel;
		
		protected LobbyClubAdminPopup() : base(PopupController.PopupType.ClubAdmin)
		{
		}

		public override bool ShowPopup()
		{
			var rectTransform = transform.GetComponent<RectTransform>();
			if (null != rectTransform)
			{
				UIUtil.SetOffsets(rectTransform, 0f, 0f, 0f, 0f);
			}

			_clubNo = _vParam.GetInt("club_no");

			var role = LazySingleton<ClubManager>.Instance.GetRole(_clubNo);
			
			_titleText.text = ModuleClub.GetString_AdminTitle(role, "");

			// S and M both map to the master panel. Any other role leaves _currentPanel as it was,
			// which is null on a first show.
			switch (role)
			{
				case "S":
					_currentPanel = _masterPanel;
					break;
				case "M":
					_currentPanel = _masterPanel;
					break;
				case "X":
					_currentPanel = _superAgentPanel;
					break;
				case "A":
					_currentPanel = _agentPanel;
					break;
				case "R":
					_currentPanel = _playerPanel;
					break;
			}
			
			_currentPanel.gameObject.SetActive(true);
			
			_currentPanel.InitData(_clubNo, role);

			return true;
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			// Packets are passed on unfiltered, and the chosen panel decides which ones it
			// handles.
			_currentPanel.ResDataInfo(pk);
		}
	}
}
