/*
 * Lists an agent's candidate downline users page by page and lets the user toggle each one. Only
 * toggles that differ from the server's state are collected in _modifyUsers. SendListUpdate asks
 * for pages, ResSearch turns each page into scroll rows while re-applying pending toggles, and
 * OnChangeSelect keeps the pending list and the edit button in step. OnClickEdit sends the whole
 * pending list in one edit request.
 */
using System.Collections.Generic;
using System.Linq;
using hs_network;
using static RALVEREL.lcs_base;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;

namespace RALVEREL
{
	public class LobbyClubMemberDetailDownlineEditPanel : LobbyClubMemberDetailDownlinePanel
	{
		[SerializeField] private ToggleEffect2 _hideToggle;
		[SerializeField] private Button _editButton;

		/// <summary>
		/// Holds at most one entry per user, and keeps it only while that user's chosen state
		/// differs from their is_downline value.
		/// </summary>
		private readonly List<_s_club_agent_downline_select_user> _modifyUsers = new List<_s_club_agent_downline_select_user>();

		protected override void Start()
		{
			base.Start();
			_hideToggle.OnClick.AddListener(ResetScroll);

			_editButton.onClick.AddListener(OnClickEdit);
		}

		public override void Show()
		{
			// A fresh show drops pending changes and disables the edit button before base.Show
			// reloads the list.
			_modifyUsers.Clear();
			_editButton.interactable = false;

			base.Show();
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			if(pk is P_Club_Agent_Downline_Search_RES)
			{
				ResSearch((P_Club_Agent_Downline_Search_RES)pk);
			}
		}

		protected override void SendListUpdate(int startIdx)
		{
			// Skips a request for a start index that was already sent, so repeated scroll events
			// do not fetch the same page twice.
			if (_sendDataIdx == startIdx)
				return;

			_sendDataIdx = startIdx;

			// The first page asks for one page of rows and later pages ask for three, e.g. 10 rows
			// from index 0, then 30 from the next index; the hide toggle state and the search text
			// are sent with each request.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Downline_Search_REQ(_clubNo, _agentNo, startIdx, 0 == startIdx ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _hideToggle.IsSelected(), _searchText);
		}

		protected override void ResetScroll()
		{
			base.ResetScroll();
		}

		private void ResSearch(P_Club_Agent_Downline_Search_RES res)
		{
			if (res.s_idx == 0)
				_recvDataIdx = 0;

			_recvDataIdx = _recvDataIdx + res.datas.Count;

			var p = new List<LobbyClubMemberDetailDownlineScroll.ModelData>();
			res.datas.ForEach((resData) =>
			{
				var modifyData = _modifyUsers.FirstOrDefault(x => x.user_no == resData.user_no);
				// A pending toggle overrides the server's state, so a selection survives the row
				// being reloaded.
				var isSelect = modifyData == null ? resData.is_downline : modifyData.is_downline;

				p.Add(new LobbyClubMemberDetailDownlineScroll.ModelData
				{
					clubNo = _clubNo,
					isSelect = isSelect,
					isDownline = resData.is_downline,
					member = new P_CLUB_USER_DATA
					{
						country_code = resData.country_code,
						user_name = resData.name,
						user_id = resData.user_id,
						user_img = resData.user_img,
						user_img_prev = resData.user_img_prev,
						user_membership = resData.user_membership,
						user_no = resData.user_no,
						role = resData.role
					},
					agentName = resData.agent_nickname,
					agentType = resData.upline_agent_ty,
					alias = resData.alias,
					onChangeSelect = OnChangeSelect
				});
			});

			_scroll.SetDisp(res.downline_user_cnt, res.s_idx, p);
		}

		private void OnChangeSelect(long userNo, bool isOn)
		{
			// Expects the user's row to be loaded; First throws if no row matches.
			var find = _scroll.Data.First(x => x.data != null && x.data.member.user_no == userNo);
			var modifyFind = _modifyUsers.FirstOrDefault(x => x.user_no == userNo);

			// Toggling back to the server's state cancels the pending change; a differing state
			// adds an entry only if none exists yet.
			if (isOn == find.data.isDownline)
			{
				if (modifyFind != null)
					_modifyUsers.Remove(modifyFind);
			}
			else
			{
				if (modifyFind == null)
				{
					_modifyUsers.Add(new _s_club_agent_downline_select_user
					{
						is_downline = isOn,
						user_no = userNo
					});
				}
			}

			find.data.isSelect = isOn;
			_editButton.interactable = _modifyUsers.Count > 0;
		}

		private void OnClickEdit()
		{
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Downline_Edit_REQ(_clubNo, _agentNo, _agentName, _modifyUsers);
		}
	}
}
