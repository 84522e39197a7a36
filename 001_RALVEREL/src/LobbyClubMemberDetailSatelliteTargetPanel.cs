/*
 * Pages a list of satellite candidate games in from the server as the user scrolls. Enter resets
 * the counters and requests the first page under a freshly allocated view id. The scroll reports
 * the highest index it has shown, and once that reaches data not yet received, the next batch is
 * requested. Update packets fill the scroll, and Hide ends the server-side session for the view
 * id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;

namespace RALVEREL
{
public class LobbyClubMemberDetailSatelliteTargetPanel : BasePanel
{
	[SerializeField]
	protected LobbyClubMemberDetailSatelliteTargetScroll _scroll;
	
	/// <summary>
	/// One past the highest index received so far. _sendDataIdx is the start index of the last
	/// request, and -1 means none has been sent.
	/// </summary>
	protected int _recvDataIdx = 0;
	protected int _sendDataIdx = -1;
	private int _viewUid;
	private int _unionNo;
	private int _tourNo;

	/// <summary>
	/// Passed into every row model, so a click on any row calls it with that row's game data.
	/// </summary>
	private Action<lcs._s_club_game_data> _onSelect;
	
	#region LifeCycle

	protected virtual void Start()
	{
		this._scroll.onChangeLastIndex += this.OnChangeLastIndex;
	}

	private void OnChangeLastIndex(int lastIndex)
	{
		// _recvDataIdx is the first index not yet received, so a visible index at or past it
		// triggers a request from that index.
		if (this._recvDataIdx <= lastIndex)
		{
			this.SendListUpdate(this._recvDataIdx);
		}
	}

	#endregion

	public void Init(int clubNo, int unionNo, int tourNo, Action<lcs._s_club_game_data> onSelect)
	{
		base.Init(clubNo);
		
		this._unionNo = unionNo;
		this._tourNo = tourNo;
		this._onSelect = onSelect;
	}

	public override void Enter()
	{
		base.Enter();

		this.ResetScroll();
	}

	public void Hide()
	{
		// Tells the server to end the candidate stream for the current view id.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Satellite_Candidate_End_INFO(this._viewUid);
	}

	#region Protocol

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		lcs_club.P_Club_Satellite_Candidate_Start_RES startRes = pk as lcs_club.P_Club_Satellite_Candidate_Start_RES;
		if (startRes != null)
		{
			// The start response carries nothing used here; rows arrive through update packets.
			return;
		}

		lcs_club.P_Club_Satellite_Candidate_Update_INFO updateInfo = pk as lcs_club.P_Club_Satellite_Candidate_Update_INFO;
		if (updateInfo != null)
		{
			this.ResList(updateInfo);

			return;
		}
	}

	private void ResList(lcs_club.P_Club_Satellite_Candidate_Update_INFO res)
	{
		List<LobbyClubMemberDetailSatelliteTargetScroll.ModelData> models = new List<LobbyClubMemberDetailSatelliteTargetScroll.ModelData>();

		foreach (lcs._s_club_game_data gameData in res.datas)
		{
			models.Add(new LobbyClubMemberDetailSatelliteTargetScroll.ModelData
			{
				clubNo = this._clubNo,
				data = gameData,
				onSelect = this._onSelect
			});
		}

		// Example: s_idx 20 with 30 items gives 50. Max keeps a larger value if an earlier batch
		// arrives late.
		this._recvDataIdx = Math.Max(this._recvDataIdx, res.s_idx + res.datas.Count);
		this._scroll.SetDisp(res.total_cnt, res.s_idx, models);
	}

	#endregion

	#region Util

	protected virtual void ResetScroll()
	{
		// Data is created in the scroll's Awake; before that no request is sent.
		if (this._scroll.Data == null) 
			return;
		
		this._sendDataIdx = -1;
		this._recvDataIdx = 0;
		// A new view id for each reset ties later requests and Hide to this list session.
		this._viewUid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
		this.SendListUpdate(0);
	}

	private void SendListUpdate(int startIdx)
	{
		// A repeated start index is sent once, for example when several scroll callbacks report
		// past index 50 before that batch arrives.
		if (this._sendDataIdx == startIdx)
			return;
		
		this._sendDataIdx = startIdx;
		
		// The first request asks for one page and later requests ask for three. For example, with
		// a page count of 10 it asks for 10, then 30.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Satellite_Candidate_Start_REQ(
			this._clubNo,
			this._unionNo,
			this._sendDataIdx,
			(_sendDataIdx == 0 ? this._scroll.GetPageCount() : this._scroll.GetPageCount() * 3),
			this._viewUid);
	}

	#endregion
}
}
