/*
 * Shows a full-screen detail view of one club member, switching between five role-specific panels
 * and passing each received packet on to the active one. ShowPopup reads the member's identifiers
 * from the popup parameters and picks a panel through ChangeRole, which sends a detail request
 * through Refresh. It then hands the avatar data to that panel. ResDataInfo switches panels when a
 * detail or role-edit response carries a different role, and closes when the member is deleted.
 * After upline-link, downline, game-access, menu-permission or chat-block responses it requests
 * the details again. ResDataInfo compares against _role, so it expects ShowPopup to have run
 * first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RALVEREL
{
public class LobbyClubMemberDetailPopup : FullPopupMonoBehaviour
{
	[SerializeField]
	private LobbyClubMemberDetailMasterPanel _masterPanel;
	[SerializeField]
	private LobbyClubMemberDetailManagerPanel _managerPanel;
	[SerializeField]
	private LobbyClubMemberDetailSuperAgentPanel _superAgentPanel;
	[SerializeField]
	private LobbyClubMemberDetailAgentPanel _agentPanel;
	[SerializeField]
	private LobbyClubMemberDetailPlayerPanel _playerPanel;

	/// <summary>
	/// Panel for the current role. It is null until the first ChangeRole, and only this one panel
	/// is kept active.
	/// </summary>
	private LobbyClubMemberDetailPanel _currentPanel;
	private int _clubNo;
	private int _memberClubNo;
	private bool _isUnion;
	private long _playerNo;
	private string _userID;
	private string _role;

	#region LifeCycle

	protected LobbyClubMemberDetailPopup() : base(PopupController.PopupType.ClubMemberDetail)
	{
	}
		
	public override bool ShowPopup()
	{
		{
			RectTransform rect = transform.GetComponent<RectTransform>();
			if (rect != null)
				UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}
			
		this._clubNo = this._vParam.GetInt("club_no");
		this._memberClubNo = this._vParam.GetInt("member_club_no");
		this._playerNo = this._vParam.GetLong("user_no");
		this._role = this._vParam.GetString("role");
		this._userID = this._vParam.GetString("user_id");
		this._isUnion = this._vParam.GetBool("union_yn");

		// Must run before SetDefaultUI because it assigns _currentPanel, which is still null on
		// the first show.
		this.ChangeRole(this._role);

		this._currentPanel.SetDefaultUI((UIAvatar.UIData)this._vParam.GetObject("avatar_data"));

		return true;
	}

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		base.ResDataInfo(pk);

		lcs_club.P_Club_Member_Detail_RES res = pk as lcs_club.P_Club_Member_Detail_RES;
		lcs_club.P_Club_Member_Role_Edit_RES editRes = pk as lcs_club.P_Club_Member_Role_Edit_RES;
		lcs_club.P_Club_Member_Del_RES delRes = pk as lcs_club.P_Club_Member_Del_RES;
		//하부 에이전트가 변경
		lcs_club.P_Club_Member_Agent_Upline_Link_RES linkRes = pk as lcs_club.P_Club_Member_Agent_Upline_Link_RES;

		if (res != null)
		{
			// Swaps only when the role really changed, because ChangeRole ends with Refresh and
			// would otherwise send a request for every detail response.
			if (!this._role.Equals(res.data.member.role))
			{
				this.ChangeRole(res.data.member.role);
			}
		}
		else if (editRes != null)
		{
			if (!this._role.Equals(editRes.role))
			{
				this.ChangeRole(editRes.role);
			}
		}
		else if (delRes != null)
		{
			// The member no longer exists, so there is nothing left to show.
			this.OnClickClose();
		}
		else if (linkRes != null)
		{
			//상부에이전트로 링크
			if (linkRes.agent_user_no != 0) { 
				this.Refresh();	
			}
			else
			{
				//설정값이 S 또는 M 일경우 유지
				string role = LazySingleton<ClubManager>.Instance.GetRole(this._clubNo);
				// The role checked here is the viewer's own role in this club, read from
				// ClubManager, not the role of the displayed member.
				if (role == "X" || role == "A")
				{
					//자신은 강퇴
					this.OnClickClose();
				}
				else
					this.Refresh();	
			}
		}
		else if (pk is lcs_club.P_Club_Agent_Downline_Edit_RES
			|| pk is lcs_club.P_Club_Member_AccessGame_Set_RES
			|| pk is lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES
			|| pk is lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES)
		{
			this.Refresh();
		}

		// Forwarding happens after any panel switch, so a response that changed the role reaches
		// the newly chosen panel.
		if (this._currentPanel != null)
		{
			this._currentPanel.ResDataInfo(pk);
		}
	}

	#endregion

	private void ChangeRole(string role)
    {
		this._role = role;
		
		if (this._currentPanel != null)
		{
			this._currentPanel.gameObject.SetActive(false);
		}

		LobbyClubMemberDetailPanel panel;
		// "S", "M", "X" and "A" map to dedicated panels; any other value, including null, falls to
		// the player panel.
		switch (this._role)
        {
			case "S":
				panel = this._masterPanel;
				break;

			case "M":
				panel = this._managerPanel;
				break;
                
			case "X":
				panel = this._superAgentPanel;
				break;

			case "A":
				panel = this._agentPanel;
				break;

			default:
				panel = this._playerPanel;
				break;
		}

		this._currentPanel = panel;
		// The panel is initialised with the numbers and union flag captured in ShowPopup before it
		// is made visible.
		this._currentPanel.Initialize(this._clubNo, this._memberClubNo, this._isUnion);
		this._currentPanel.gameObject.SetActive(true);
		
		// Every role change triggers a fresh detail request, whose response returns through
		// ResDataInfo.
		this.Refresh();
	}
	
	public void Refresh()
	{
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_REQ(this._clubNo, this._memberClubNo, this._playerNo);
	}
}
}
