/*
 * Bottom popup for choosing a satellite target game. ShowPopup reads the club, union and
 * tournament numbers and a selection callback from the parameters, initialises the panel and
 * enters it, and passes packets on to it. Picking a row stores that row's game data and closes the
 * popup. Closing ends the panel's session and hands the stored data to the callback.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
public class LobbyClubMemberDetailSatelliteTargetPopup : BottomPopupMonoBehaviour
{
	private Action<lcs._s_club_game_data> _onSelectTarget;

	private lcs._s_club_game_data _gameData;

	[SerializeField]
	private LobbyClubMemberDetailSatelliteTargetPanel _panel;

	protected LobbyClubMemberDetailSatelliteTargetPopup() : base(PopupController.PopupType.ClubMemberDetailSatelliteTarget)
	{
	}

	public override bool ShowPopup()
	{
		var clubNo = this._vParam.GetInt("club_no");
		var unionNo = this._vParam.GetInt("union_no");
		var tournamentNo = this._vParam.GetInt("tour_no");
		this._onSelectTarget = this._vParam.GetObject("onSelectTarget") as Action<lcs._s_club_game_data>;

		this._panel.Init(clubNo, unionNo, tournamentNo, this.OnClickTargetTournament);
		this._panel.Enter();
		
		return true;
	}

	#region Protocol

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		base.ResDataInfo(pk);
		
		this._panel.ResDataInfo(pk);
	}

	#endregion

	public override void ClosePopup(bool auto_close_ = false)
	{
		base.ClosePopup(auto_close_);

		this._panel.Hide();
		
		// The callback runs on every close, including cancel, so a close without a pick passes
		// whatever _gameData already holds.
		this._onSelectTarget?.Invoke(this._gameData);
	}

	public void OnClickTargetTournament(lcs._s_club_game_data gameData)
	{
		// With no callback supplied, clicking a row neither stores data nor closes the popup.
		if (null == this._onSelectTarget)
			return;
		
		this._gameData = gameData;
		
		this.OnClickClose();
	}
}
}
