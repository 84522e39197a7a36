/*
 * Confirmation popup shown after a club is created. ShowPopup reads the club number from the popup
 * parameters, fills the image, name, ID and creator nickname when the club is known, and then
 * always sends a main-lobby start request. Both exit buttons close this popup and then the club
 * creation popup, if one is open. Entering also opens the new club's lobby view.
 */
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.ls;
using RALVEREL;
using RALVEREL.ls;

namespace RALVEREL
{
public class Lobby_Create_Club_Complete_Popup : BasePopupMonoBehaviour
{
	[SerializeField]
	private ClubImage _club_image;

	[SerializeField]
	private Image _clubImage;

	[SerializeField]
	private Text _club_name_text;

	[SerializeField]
	private Text _club_id_text;

	[SerializeField]
	private Text _club_creator_user_name_text;

	/// <summary>
	/// Stays -1 until ShowPopup reads the club number. ClubImage callbacks for any other number are
	/// ignored.
	/// </summary>
	private int _club_no = -1;

	public Lobby_Create_Club_Complete_Popup()
		:base(PopupController.PopupType.ClubCreateComplete)
    {

    }

    #region Base Popup Override
    public override long onGetGCKey()
	{
		return 0L;
	}

	public override bool ShowPopup()
	{
		RectTransform rect = gameObject.transform.GetComponent<RectTransform>();
		if (null != rect)
		{
			// Zero offsets stretch the popup to fill its parent.
			UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}

		_club_no = _vParam.GetInt("club_no");
		var clubInfo = ClubManager.Instance.GetClubInfoByClubNo(_club_no);

		if (clubInfo != null)
		{
			if (_club_image)
			{
				if (!_club_image.gameObject.activeSelf)
					_club_image.gameObject.SetActive(true);
				_club_image.SetClubImage(_club_no, clubInfo.club_img);
			}

			if (_club_name_text)
			{
				_club_name_text.text = clubInfo.club_name;
			}
			if (_club_id_text)
			{
				// For example, a club ID of 1234 is shown as "(ID : 1234)".
				_club_id_text.text = "(ID : " + clubInfo.club_id + ")";
			}
			if (_club_creator_user_name_text)
			{
				_club_creator_user_name_text.text = AccountManager.Instance.GetNickName();
			}
		}
		// The request is sent even when the club is not found in the club manager.
		LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0);
		return true;
	}
	#endregion

	public void ClubImage(int result_, int club_no_, string name_, Sprite spr_)
	{
		// Only a result of 0 for the popup's own club updates the sprite. The sprite goes to
		// _clubImage, while the visibility check uses _club_image.
		if (_club_no != club_no_) { return; }

		if (result_ != 00) { return; }

		if (_club_image)
		{
			if (!_club_image.gameObject.activeSelf)
				_club_image.gameObject.SetActive(true);
			_clubImage.sprite = spr_;
		}
	}

	public override void ClosePopup(bool auto_close_ = false)
	{
		base.ClosePopup(auto_close_);
	}

	public void OnClickEnterClub()
	{
		LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

        // The lobby view opens with union number 0, and this popup closes before the create popup
        // is closed.
        FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ShowClubLobbyView(_club_no,0);
		ClosePopup();


		// 클럽 생성 팝업.  닫아주기.
		Lobby_Create_Club_Popup create_club_popup = (Lobby_Create_Club_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreate); 
		if (null != create_club_popup)
		{
			create_club_popup.OnClickClose();
		}
	}
	public override void OnClickClose()
	{
		LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

		ClosePopup();


		// 클럽 생성 팝업.  닫아주기.
		Lobby_Create_Club_Popup create_club_popup = (Lobby_Create_Club_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreate);
		if (null != create_club_popup)
		{
			create_club_popup.OnClickClose();
		}
	}
}
}
