/*
 * Loads the union club list page by page into `LobbyClubUnionClubListScroll`. `_sendDataIdx` holds
 * the start index of the last request, and `_recvDataIdx` counts the items received so far. When
 * the scroll reports that it has shown an index at or past that count, the next page is requested.
 */
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubUnionClubListPanel : BasePanel
	{
		[SerializeField] protected LobbyClubUnionClubListScroll _scroll = null;

		/// <summary>
		/// -1 means no request is pending a match, so any start index, including 0, may be sent.
		/// </summary>
		protected int _sendDataIdx = -1;
		protected int _recvDataIdx = 0;

		protected virtual void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;
		}

		void OnChangeLastIndex(int lastIndex)
		{
			// If 10 rows have arrived (`_recvDataIdx` = 10), showing row 10 requests more starting
			// at index 10.
			if (_recvDataIdx <= lastIndex)
			{
				SendListUpdate(_recvDataIdx);
			}
		}

		public override void Enter()
		{
			ResetScroll();
		}

		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			switch (pk)
			{
				case lcs_club.P_Club_Union_Club_List_RES list_res:
					ResList(list_res);
					break;
				case lcs_club.P_Club_Union_Club_Suspend_RES suspend_res:
					ResSuspend(suspend_res);
					break;
				case lcs_club.P_Club_Union_Remove_Club_RES _:
				// Removing a club or changing its restriction reloads the list from the start.
				case lcs_club.P_Club_Union_Club_RestrictGame_Set_RES _:
					ResetScroll();
					break;
			}
		}

		private void ResList(lcs_club.P_Club_Union_Club_List_RES res)
		{
			// A reply for index 0 starts a fresh list, so the received count is reset first.
			if (res.s_idx == 0)
			{
				_recvDataIdx = 0;
			}

			_recvDataIdx += res.datas.Count;

			System.Collections.Generic.List<LobbyClubUnionClubListScroll.ModelData> list = new System.Collections.Generic.List<LobbyClubUnionClubListScroll.ModelData>();

			foreach (lcs._s_union_club_data item in res.datas)
			{
				list.Add(new LobbyClubUnionClubListScroll.ModelData()
				{
					data = item,
					clubNo = _clubNo,
					isMaster = res.is_master_club,
				});
			}

			_scroll.SetDisp(res.total_cnt, res.s_idx, list);
		}

		private void ResSuspend(lcs_club.P_Club_Union_Club_Suspend_RES res)
		{
			// A suspend change is applied to the cached rows in place, without asking the server
			// again.
			foreach (LobbyClubUnionClubListScroll.Model item in _scroll.Data)
			{
				if (item.data?.data != null && item.data.data.club_no == res.target_club_no)
				{
					item.data.data.suspend_yn = res.suspend_yn;
				}
			}

			_scroll.Refresh(false, false);
		}

		protected virtual void ResetScroll()
		{
			// `Data` is created in the scroll's Awake, so no request is sent before that has run.
			if (_scroll.Data == null)
			{
				return;
			}

			// Clearing `_sendDataIdx` lets the request for index 0 pass the duplicate check in
			// `SendListUpdate`.
			_sendDataIdx = -1;
			SendListUpdate(0);
		}

		private void SendListUpdate(int startIdx)
		{
			// A second request with the same start index is dropped. This stops repeated scroll
			// events from fetching the same page twice.
			if (_sendDataIdx == startIdx) return;

			_sendDataIdx = startIdx;
			// The first page asks for one page of items, and later pages ask for three. With a
			// page count of 10, the first request is (0, 10) and the next is (10, 30).
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_List_REQ(_clubNo, startIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : (_scroll.GetPageCount() * 3));
		}
	}
}
