/*
 * Member detail panel for the "X" role. Besides the base panel's handling, it updates the
 * downline-agent count whenever an agent-member response arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RALVEREL
{
public class LobbyClubMemberDetailSuperAgentPanel : LobbyClubMemberDetailPanel
{
	protected override string Role => "X";

	#region LifeCycle
		
	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		base.ResDataInfo(pk);
	
		lcs_club.P_Club_Agent_Member_RES res = pk as lcs_club.P_Club_Agent_Member_RES;
		if (res != null)
		{
			this.ResMember(res);
		}
	}
	
	/// <summary>
	/// 자신에이전트의 하위에이전트 멤버리스트(총판, 부본사 조건없이)
	/// </summary>
	private void ResMember(lcs_club.P_Club_Agent_Member_RES res)
	{
		// The count is read from _profile, not from res; the response only triggers the update.
		this._holder._manageGroup.DonwlineAgent.TextStatus.text = GlobalFunction.DisplayNumerical(this._profile.agent_downline_members);
	}
	#endregion
	
}
}
