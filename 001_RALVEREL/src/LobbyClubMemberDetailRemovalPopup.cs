/*
 * Confirmation popup for removing a member from a club. ShowPopup stores the club and player
 * numbers and fills the avatar from the popup parameters. The removal button sends a delete
 * request, and the popup closes when the delete response arrives or when cancel is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RALVEREL
{
public class LobbyClubMemberDetailRemovalPopup : BottomPopupMonoBehaviour
{
	[SerializeField]
	private UIAvatar _avatarUi;
	[SerializeField]
	private Button _removalButton;
	[SerializeField]
	private Button _cancelButton;

	private int _clubNo;
	private long _playerNo;

	#region LifeCycle

	public LobbyClubMemberDetailRemovalPopup() : base(PopupController.PopupType.ClubMemberDetailRemoval)
	{
	}

	protected override void Start()
	{
		base.Start();

		this._removalButton.onClick.AddListener(this.OnClickRemoval);
		this._cancelButton.onClick.AddListener(this.OnClickClose);
	}

	public override bool ShowPopup()
	{
		{
			RectTransform rect = transform.GetComponent<RectTransform>();
			if (rect != null)
				UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}
			
		this._clubNo = this._vParam.GetInt("club_no");
		this._playerNo = this._vParam.GetLong("player_no");

		// Image fallback order: avatar_img if non-empty, otherwise avatar_img_prev, otherwise the
		// literal "avata_02".
		var imgData = "avata_02";
		if (!string.IsNullOrEmpty(this._vParam.GetString("avatar_img")))
			imgData = this._vParam.GetString("avatar_img");
		else if (!string.IsNullOrEmpty(this._vParam.GetString("avatar_img_prev")))
			imgData = this._vParam.GetString("avatar_img_prev");
			
		// The avatar fields are filled only when the UIAvatar reference is assigned.
		if (this._avatarUi.IsAssigned())
		{
			this._avatarUi.SetAvatar(this._vParam.GetString("player_nickname"),
									imgData,
									(_e_user_membership)this._vParam.GetInt("avatar_membership"));

			this._avatarUi.SetFlag(this._vParam.GetString("flag_img"));
			this._avatarUi.SetGrade(this._vParam.GetString("role_img"));
			this._avatarUi.SetId(this._vParam.GetString("player_id"));
		}

		return true;
	}

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		base.ResDataInfo(pk);
		
		// Any member-delete response closes the popup; the player number in it is not checked.
		lcs_club.P_Club_Member_Del_RES res = pk as lcs_club.P_Club_Member_Del_RES;
		if (res != null)
		{
			this.OnClickClose();
		}
	}

	#endregion

	private void OnClickRemoval()
	{
		// The popup does not close here; it waits for the delete response in ResDataInfo.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Del_REQ(this._clubNo, this._playerNo);
	}
}
}
