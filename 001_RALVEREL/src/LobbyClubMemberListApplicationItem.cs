/*
 * One row in the club's pending membership applications. SetDisp fills the avatar, name, id,
 * message and referrer line from the model, and keeps the club and requester numbers. Approve and
 * reject send the same approval request and differ only in the _e_approve value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RALVEREL
{
public class LobbyClubMemberListApplicationItem : MonoBehaviour
{
	[SerializeField]
	private Button _approveButton;
	[SerializeField]
	private Button _rejectButton;
	[SerializeField]
	private UIAvatar _avatarUi;
	[SerializeField]
	private Text _userName;
	[SerializeField]
	private Text _userId;
	[SerializeField]
	private Text _userMessage;
	[SerializeField]
	private Text _referrerName;
	[SerializeField]
	private GameObject _referrerObj;

	/// <summary>
	/// Set by SetDisp; a click before SetDisp sends zero for both numbers.
	/// </summary>
	private int _clubNo;
	private long _userNo;

	private void Start()
	{
		this._approveButton.onClick.AddListener(this.OnClickApprove);
		this._rejectButton.onClick.AddListener(this.OnClickReject);
	}

	public void SetDisp(LobbyClubMemberListApplicationScroll.ModelData modelData)
	{
		// A null model leaves the previous content and numbers in place.
		if (modelData == null)
			return;
		
		var data = modelData.data;
		this._clubNo = modelData.clubNo;
		this._userNo = data.requester.user_no;

		// Image fallback order: user_img, then user_img_prev, then the literal "avata_02".
		var imgData = "avata_02";
		if (!string.IsNullOrEmpty(data.requester.user_img))
			imgData = data.requester.user_img;
		else if (!string.IsNullOrEmpty(data.requester.user_img_prev))
			imgData = data.requester.user_img_prev;
		
		// The flag uses the requester's country_code, and is set only when the avatar reference is
		// assigned.
		if (this._avatarUi.IsAssigned())
		{
			this._avatarUi.SetAvatar(data.requester.nickname, imgData, data.requester.user_membership);
			this._avatarUi.SetFlag(data.requester.country_code);
		}

		if (this._userName != null)
		{
			this._userName.text = data.requester.nickname;
		}

		if (this._userId != null)
		{
			this._userId.text = GlobalFunction.GetClubIDString(data.requester.user_id);
		}

		if (this._userMessage != null)
		{
			this._userMessage.text = data.message;
		}

		//추천인 정보 있는지 확인
		if (string.IsNullOrEmpty(data.referrer_user_id))
		{
			// The referrer line is hidden whenever the referrer id is empty, even if a nickname is
			// present.
			this._referrerObj.SetActive(false);
		}
		else
		{
			this._referrerObj.SetActive(true);

			if (this._referrerName)
			{
				// Shows the nickname followed by the formatted id inside a rich-text colour tag,
				// which needs rich text enabled on the Text.
				this._referrerName.text = string.Format(@"{0} <color=#979DA7>{1}</color>", data.referrer_nickname, GlobalFunction.GetClubIDString(data.referrer_user_id));
			}
		}
	}

	private void OnClickApprove()
	{
		// The row is not removed or changed here; only the request is sent.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_Approve_REQ(this._clubNo, this._userNo, RALVEREL.club._e_approve.approve);
	}

	private void OnClickReject()
	{
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Applicants_Approve_REQ(this._clubNo, this._userNo, RALVEREL.club._e_approve.reject);
	}
}
}
