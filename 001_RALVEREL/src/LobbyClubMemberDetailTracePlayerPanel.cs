/*
 * Shows the games list for a traced player. Enter sends a trace-start request with the club, its
 * union from ClubManager, the player and the member club. Each update packet replaces the whole
 * list. A view-redraw packet for this club sends the request again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;

namespace RALVEREL
{
public class LobbyClubMemberDetailTracePlayerPanel : BasePanel
{
	[SerializeField]
	protected LobbyClubMemberDetailTracePlayerScroll _scroll;

	private long _playerNo;
	private int _memberClubNo;

	public void Init(int clubNo, long playerNo, int memberClubNo)
	{
		base.Init(clubNo);
		
		this._playerNo = playerNo;
		this._memberClubNo = memberClubNo;
	}

	public override void Enter()
	{
		base.Enter();

		this.ResetScroll();
	}

	#region Protocol

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		lcs_club.P_Club_Member_Trace_Update_INFO updateInfo = pk as lcs_club.P_Club_Member_Trace_Update_INFO;
		if (updateInfo != null)
		{
			this.ResList(updateInfo);

			return;
		}

		lcs_sys.P_View_Redraw_INFO redraw = pk as lcs_sys.P_View_Redraw_INFO;
		if (redraw != null)
		{
			// The redraw's param_1 is compared with the club number, so redraws for other clubs
			// are ignored.
			if (this._clubNo == redraw.param_1)
			{
				this.ResetScroll();
			}

			return;
		}
	}

	private void ResList(lcs_club.P_Club_Member_Trace_Update_INFO res)
	{
		List<LobbyClubMemberDetailTracePlayerScroll.ModelData> models = new List<LobbyClubMemberDetailTracePlayerScroll.ModelData>();

		foreach (lcs._s_club_game_data data in res.data_list)
		{
			models.Add(new LobbyClubMemberDetailTracePlayerScroll.ModelData
			{
				clubNo = this._clubNo,
				data = data
			});
		}

		// The start index is always 0 and the total equals the list size, so each update replaces
		// the list instead of adding a page.
		this._scroll.SetDisp(res.data_list.Count, 0, models);
	}

	#endregion

	#region Util

	protected virtual void ResetScroll()
	{
		// Data exists only after the scroll's Awake, so no request is sent before that.
		if (this._scroll.Data == null) 
			return;
		
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Trace_Start_REQ(
			this._clubNo,
			LazySingleton<ClubManager>.Instance.get_club_union(this._clubNo),
			this._playerNo,
			this._memberClubNo);
	}

	#endregion
}
}
