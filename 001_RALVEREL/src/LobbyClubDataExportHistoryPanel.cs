/*
 * Asks the server for a club's export history and hands each response to the scroll, one model per
 * record tagged with the club number. Enter resets the list and requests from index 0. The
 * scroll's last-index event asks again once the visible end reaches the received count.
 * _sendDataIdx blocks repeated requests for the same start index.
 */
using System;
using System.Collections.Generic;
using hs_network;
using static RALVEREL.lcs_club;
using UnityEngine;

namespace RALVEREL
{
	public class LobbyClubDataExportHistoryPanel : BasePanel
	{
		[SerializeField] protected LobbyClubDataExportHistoryScroll _scroll;

		protected int _recvDataIdx = 0;

		protected virtual void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;
		}

		private void OnChangeLastIndex(int lastIndex)
		{
			if (_recvDataIdx <= lastIndex)
			{
				SendListUpdate(_recvDataIdx);
			}
		}
        public override void Enter()
        {
			ResetScroll();
        }
        public override void ResDataInfo(pk_encoder pk)
		{
			P_Club_Data_Export_History_RES res = pk as P_Club_Data_Export_History_RES;
			if (res != null)
			{
				ResList(res);
			}
		}

		private void ResList(P_Club_Data_Export_History_RES res)
		{
			// Replaced by the size of this response rather than added to, since the full list is
			// redisplayed from 0.
			_recvDataIdx = res.data_list.Count;
			List<LobbyClubDataExportHistoryScroll.ModelData> list = new List<LobbyClubDataExportHistoryScroll.ModelData>();
			foreach (var data in res.data_list)
			{
				list.Add(new LobbyClubDataExportHistoryScroll.ModelData
				{
					clubNo = res.club_no,
					data = data,
				});
			}
			_scroll.SetDisp(res.data_list.Count, 0, list);
		}

		protected virtual void ResetScroll()
		{
			// No request is sent until the scroll has its data container.
			if (_scroll.Data == null)
				return;

			// Set to -1 first so the duplicate guard in SendListUpdate doesn't swallow a fresh
			// request for index 0.
			_sendDataIdx = -1;
			SendListUpdate(0);
		}

		protected int _sendDataIdx = -1;

		private void SendListUpdate(int startIdx)
		{
			// Skips a request whose start index matches the last one sent.
			if (_sendDataIdx == startIdx)
				return;

			_sendDataIdx = startIdx;

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_Export_History_REQ(_clubNo);
		}
	}
}
