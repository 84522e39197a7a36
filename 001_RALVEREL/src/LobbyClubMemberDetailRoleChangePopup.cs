/*
 * Confirmation popup for changing a club member's role. ShowPopup reads the club number, player
 * number and target role, fills the avatar, and shows a localized message naming the new role. The
 * change button closes the popup and then sends the role-edit request. A role-edit response or a
 * role-change notice also closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Localization;

namespace RALVEREL
{
public class LobbyClubMemberDetailRoleChangePopup : BottomPopupMonoBehaviour
{
	[SerializeField]
	private UIAvatar _avatarUi;
	[SerializeField]
	private Button _changeButton;
	[SerializeField]
	private Button _cancelButton;
    [SerializeField]
    private Text _content_text;

	private int _clubNo;
	private long _playerNo;
	/// <summary>
	/// Starts as "R" but is overwritten from change_role on every ShowPopup.
	/// </summary>
	private string _changeRole = "R";
	
	#region LifeCycle

	public LobbyClubMemberDetailRoleChangePopup() : base(PopupController.PopupType.ClubMemberDetailRoleChange)
	{
	}

	protected override void Start()
	{
		base.Start();

		this._changeButton.onClick.AddListener(this.OnClickChangeRole);
		this._cancelButton.onClick.AddListener(this.OnClickClose);
	}

	public override bool ShowPopup()
	{
		{
			RectTransform rect = transform.GetComponent<RectTransform>();
			if (rect != null)
				UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}

        //권한 변경
        //parameter
        this._clubNo = this._vParam.GetInt("club_no");
		this._playerNo = this._vParam.GetLong("player_no");
		this._changeRole = this._vParam.GetString("change_role");

		// Image fallback order: avatar_img, then avatar_img_prev, then the literal "avata_02".
		var imgData = "avata_02";
		if (!string.IsNullOrEmpty(this._vParam.GetString("avatar_img")))
			imgData = this._vParam.GetString("avatar_img");
		else if (!string.IsNullOrEmpty(this._vParam.GetString("avatar_img_prev")))
			imgData = this._vParam.GetString("avatar_img_prev");

		if (this._avatarUi.IsAssigned())
		{
			this._avatarUi.SetAvatar(this._vParam.GetString("player_nickname"),
				imgData,
				(_e_user_membership)this._vParam.GetInt("avatar_membership"));

			this._avatarUi.SetFlag(this._vParam.GetString("flag_img"));
			this._avatarUi.SetGrade(this._vParam.GetString("role_img"));
			this._avatarUi.SetId(this._vParam.GetString("player_id"));
		}

        // Unity's implicit bool check, so the message is set only when the Text reference is
        // assigned.
        if(_content_text)
        {
            // The localized template has ParceNewLine applied first, then receives the display
            // name of the target role as its {0} argument.
            this._content_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_member_role_change").ParceNewLine(), ModuleClub.GetString_RoleName(this._changeRole, ""));
        }

        return true;
	}

	public override void ResDataInfo(hs_network.pk_encoder pk)
	{
		base.ResDataInfo(pk);
		
		lcs_club.P_Club_Member_Role_Edit_RES editRes = pk as lcs_club.P_Club_Member_Role_Edit_RES;
		// Either packet closes the popup, even though OnClickChangeRole may already have closed
		// it.
		if (editRes != null || pk is lcs_club.P_Club_Member_Role_Change_INFO)
		{
			this.OnClickClose();
		}
	}

	#endregion

	public void OnClickChangeRole()
	{
		//서버에서 공지로 권한 넘어갔다는 메세지를 줄 것이기 때문에 여기서 팝업창 닫음
		OnClickClose();
		// The club number, player number and role sent here are the values ShowPopup stored, which
		// remain after the popup closes.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Role_Edit_REQ(this._clubNo, this._playerNo, this._changeRole);
	}
}
}
