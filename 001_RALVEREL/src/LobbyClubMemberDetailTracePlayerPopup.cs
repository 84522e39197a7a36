/*
 * Bottom popup for tracing a player. It reads the club, player and member club numbers,
 * initialises and enters the trace panel, and passes each packet to the panel after the base
 * handling.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
public class LobbyClubMemberDetailTracePlayerPopup : BottomPopupMonoBehaviour
{
	[SerializeField]
	private LobbyClubMemberDetailTracePlayerPanel _panel;
	
	protected LobbyClubMemberDetailTracePlayerPopup() : base(PopupController.PopupType.ClubMemberDetailTracePlayer)
	{
	}

	public override bool ShowPopup()
	{
		{
			RectTransform rect = transform.GetComponent<RectTransform>();
			if (rect != null)
				UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}
			
		var clubNo = this._vParam.GetInt("club_no");
		var playerNo = this._vParam.GetLong("player_no");
		var memberClubNo = this._vParam.GetInt("member_club_no");
		// Init must come before Enter because Enter sends the request with these numbers.
		this._panel.Init(clubNo, playerNo, memberClubNo);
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
}
}
