/*
 * Club member popup with tabs. Tab 0 shows one of three member list panels, chosen by the user's
 * role code in the club, and every other tab shows the applicant panel. Each packet is forwarded
 * to the active panel first, and then applicant-related replies update a notification marker, the
 * stored alert state and an alert signal. ShowPopup initializes all four panels with the club
 * number before opening tab 0.
 */
using UnityEngine;
using UnityEngine.UI;
using hs_network;

namespace RALVEREL
{
	using Util;

	public class LobbyClubMemberListPopup : FullPopupMonoBehaviour
	{
		[SerializeField] LobbyClubMemberListPanel _listPanel;
		[SerializeField] LobbyClubMemberListPanel _listPanelSuperAgent;
		[SerializeField] LobbyClubMemberListPanel _listPanelAgent;
		[SerializeField] LobbyClubMemberListApplicationPanel _applicationPanel;
		[SerializeField] Button[] _tabs;

		private BasePanel _panel;
        [SerializeField] private GameObject _notifyGo;

		private int _clubNo;

		protected LobbyClubMemberListPopup() : base(PopupController.PopupType.ClubMember) { }

		protected override void Start()
		{
			base.Start();

			for (int i = 0; i < _tabs.Length; ++i)
			{
				// Copies the loop variable so each listener keeps its own tab index.
				int idx = i;
				_tabs[i].onClick.AddListener(() => OnChangePanel(idx));
			}
		}
		
		public override bool ShowPopup()
		{
			if (transform.GetComponent<RectTransform>().IsAssigned())
			{
				UIUtil.SetOffsets(transform.GetComponent<RectTransform>());
			}

			_clubNo = _vParam.GetInt("club_no");

			_listPanel.Init(_clubNo);
			_listPanelSuperAgent.Init(_clubNo);
			_listPanelAgent.Init(_clubNo);
			_applicationPanel.Init(_clubNo);

			OnChangePanel(0);

			return true;
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			base.ResDataInfo(pk);
			
			// The active panel handles the packet before the notification update, so the applicant
			// count read below already reflects any row removed by that reply.
			_panel.ResDataInfo(pk);

			switch (pk)
			{
				case lcs_club.P_Club_Counter_Main_RES res:
					if (res.is_request_of_club_counter)
					{
						SetNotify(res.counter_data.is_applicant_noti);
					}
					break;

				case lcs_club.P_Club_Applicants_RES res:
					// Any applicants in the reply's total turn the marker on.
					SetNotify(res.total_cnt > 0);
					break;

				case lcs_club.P_Club_Applicants_Approve_RES res:
					SetNotify(_applicationPanel.DataCount > 0);
					break;
			}
		}

		public void CancelAutoApprove()
		{
			_applicationPanel.CancelAutoApprove();
		}

		private void SetNotify(bool isOn)
		{
			_notifyGo.SetActive(isOn);
			// The alert state is stored for the club and then an UpdateAlert signal carrying the
			// club number is emitted.
			FSMonoSingleton<DataManager>.Instance.Alert_SetMemberRequest(_clubNo, isOn);
			FSSignalService.Emit(FSSignalKeys.UpdateAlert, new HSVariant().AppendInt("club_no", _clubNo));
		}

		private void OnChangePanel(int idx)
		{
			// Hides the previously shown panel before choosing the next one.
			if (null != _panel) _panel.gameObject.SetActive(false);

			if (0 == idx)
			{
				// A role code not listed here leaves _panel as the panel chosen before.
				switch (LazySingleton<ClubManager>.Instance.GetRole(_clubNo))
				{
					case "S":
					case "M":
						_panel = _listPanel;
						break;
					case "X":
						_panel = _listPanelSuperAgent;
						break;
					case "A":
					case "R":
						_panel = _listPanelAgent;
						break;
				}
			}
			else
			{
				_panel = _applicationPanel;
			}

			_panel.gameObject.SetActive(true);
			_panel.Enter();
		}
	}
}
