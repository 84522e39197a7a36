/*
 * Full-screen popup for entering a new club's name and choosing a logo, either one of the club
 * manager's basic logos or a cropped gallery image. The logo arrays are offset by one: slot 0
 * holds the custom image and slot k+1 holds basic logo k. OnClickLogo(-1) selects the custom slot.
 * On confirm, a basic logo is sent with the name right away. A custom logo is uploaded first, and
 * its server file name becomes the image name sent with the create request. The is_must_step2
 * parameter chooses between the step-2 request and the plain create request.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.ls;
using Cysharp.Threading.Tasks;
using RALVEREL;
using RALVEREL.ls;

namespace RALVEREL
{
public class Lobby_Create_Club_Popup : FullPopupMonoBehaviour
{

	[SerializeField]
	private InputField _club_name_input_field = null;

	[SerializeField]
	private GGButtonEx _change_btn = null;

	[SerializeField]
	private Image[] _logo_imgs = null;

	[SerializeField]
	private GameObject[] _logo_objs = null; // 선택 대비.

	[SerializeField]
	private GameObject[] _select_objs = null;

	/// <summary>
	/// Sprite for the cropped gallery image. Its texture is destroyed when a new crop replaces it
	/// and when the popup closes.
	/// </summary>
	private Sprite _customSprite = null;
	private string _cur_club_image = "";
	private bool _isMustStep2 = false;
	private long _createCost = 0;

	public Lobby_Create_Club_Popup()
		:base(PopupController.PopupType.ClubCreate)
    {
    }

    #region Base Popup Override
    public override bool ShowPopup()
	{
		base.ShowPopup();

		RectTransform rect = gameObject.transform.GetComponent<RectTransform>();
		if (null != rect)
		{
			UIUtil.SetOffsets(rect, 0, 0, 0, 0);
		}

		_isMustStep2 = _vParam.GetBool("is_must_step2");
		_createCost = _vParam.GetLong("create_cost");


		// The custom slot stays hidden until a crop succeeds. The image arrays must have at least
		// one more element than there are basic logos.
		_logo_objs[0].SetActive(false);
		for (int i = 0; i < ClubManager.Instance.GetClubLogoStringArr().Length; i++)
		{
			GetClubSprite(ClubManager.Instance.GetClubLogoStringArr()[i], _logo_imgs[i + 1]);
		}

		// Index 0 selects the first basic logo, which is slot 1 in the arrays.
		OnClickLogo(0); // 기본 클럽 색상 선택.

		return true;
	}
    #endregion

    private void GetClubSprite(string spriteName, Image image)
    {
		// When the loader returns true, the image is hidden now and shown again by the load
		// callback.
		if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite($"ggi_Big{spriteName}", image, () =>
		 {
			 image.gameObject.SetActive(true);
		 }))
        {
			// 스프라이트 미리 넣어둠.
			image.gameObject.SetActive(false);
		}
	}
	public void callbackClubLogoCropComplete(int result_, string name_ ,Texture2D texture_)
	{

		if( result_ == 0)
		{
			if (_customSprite != null && _customSprite.texture != null)
			{
				DestroyImmediate(_customSprite.texture);
			}
			// The sprite covers the whole texture with a centred pivot.
			_customSprite = Sprite.Create(texture_, new Rect(0, 0, texture_.width, texture_.height), new Vector2(0.5f, 0.5f));

			_cur_club_image = "customImage";
			_logo_imgs[0].sprite = _customSprite;
			_logo_objs[0].SetActive(true);

			// For -1, GetSelectedImgName strips the extension from "customImage", which leaves it
			// unchanged, so _cur_club_image stays "customImage" until an upload replaces it.
			OnClickLogo(-1); // 0번째 커스텀 색상을 선택하기 위해...
		}
	}

	public override void ClosePopup(bool auto_close_ = false)
	{
		base.ClosePopup(auto_close_);

		if (_customSprite != null && _customSprite.texture != null)
		{
			DestroyImmediate(_customSprite.texture);
		}
	}

	private bool SendEditClubNameImage()
	{
		// Nothing is sent only when both the trimmed name and the image name are empty.
		if (string.IsNullOrEmpty(GetChangeClubName()) && string.IsNullOrEmpty(_cur_club_image))
		{
			return false;
		}

		if (_isMustStep2)
        {
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Create_Step2_REQ(GetChangeClubName(), _cur_club_image);
		}
        else
        {
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Create_REQ(GetChangeClubName(), _cur_club_image);
		} 

		return true;
	}

	private string GetChangeClubName()
	{
		// Only zero-width spaces are trimmed from both ends; ordinary spaces are kept.
		string trim_text = _club_name_input_field.text.Trim('\u200B');
		return trim_text;
	}


	private void SetClubLogoSelect(int button_idx_ = -1)
	{
		_select_objs[0].SetActive(button_idx_ < 0);
		for (int index = 1; index < _select_objs.Length; index++)
		{
			// For example, index 2 activates _select_objs[3], and -1 activates only
			// _select_objs[0].
			_select_objs[index].SetActive(index == button_idx_ + 1);
		}
	}

	// 선택된 로고 파일명.
	private string GetSelectedImgName(int selectedIdx)
	{
		if (selectedIdx < 0)
		{
			// 0 번째(커스텀)은 _cur_club_image 를 사용해야 함.
			return Path.GetFileNameWithoutExtension(_cur_club_image);
		}

		return ClubManager.Instance.GetClubLogoStringArr()[selectedIdx];
	}

	// 클럽 로고 이미지 업로드.
	private async UniTaskVoid ClubLogoUploadAsync(Texture2D texture)
	{
		byte[] data = LazySingleton<SystemManager>.Instance.Gallery.GetTextureBytes(texture, true);

		var resp = await LazySingleton<ApiManager>.Instance.ClubLogoUploadAsync(data);

		// An unfinished response is dropped without a message.
		if (!resp.IsDone)
			return;

		if (resp.Resp.result != (int)_e_err_t.no_error)
		{
			// 팝업에서 프로필 이미지 변경 실패시 해당 팝업에서 에러 코드 처리.
			ErrorCodeHelper.HandleLocalize(resp.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name, -1, -1L);
			return;
		}

		// 업로드 성공시 캐시 갱신.
		var path = FileManager.GetClubImagePath(resp.Resp.filenm);
		if (data != null)
			FileManager.WriteFile(path, data, data.Length);

		// The server file name replaces "customImage" before the create request is sent.
		_cur_club_image = resp.Resp.filenm;

		SendEditClubNameImage();
	}

	public void callbackClubLogoUploaded(int result , DeviceGalleryImage._e_type type, string imageName, byte[] data)
	{
		FSMonoSingleton<PopupManager>.Instance.ShowLoading(false);

		if (result != (int)_e_err_t.no_error)
        {
			// This result code is logged separately as an exception.
			if (result == -999999)
			{
				HSDebug.ErrLog("chooseAvatar", "call api exception:" + imageName);
				return;
			}

			HSDebug.ErrLog("chooseAvatar", string.Format("call api err:{0}",result));
			return;
		}

		// 업로드 성공시 캐시 갱신.
		var path = FileManager.GetClubImagePath(imageName);
		if (data != null)
			FileManager.WriteFile(path, data, data.Length);

		_cur_club_image = imageName;

		SendEditClubNameImage();


	}

	public void OnClickChangeClub()
	{
		// Any image name the club manager does not see as basic, including "customImage", is
		// uploaded from the custom sprite's texture first.
		if (!LazySingleton<ClubManager>.Instance.IsClubLogBasic(_cur_club_image))
		{
			ClubLogoUploadAsync(_customSprite.texture).Forget();
		}
		else
		{
			SendEditClubNameImage();
		}
	}

	public void OnClickLogo(int selectedIdx)
	{
		string selectedImageName = GetSelectedImgName(selectedIdx);

		_cur_club_image = selectedImageName;

		// 버튼 셀렉트.
		SetClubLogoSelect(selectedIdx);
		OnChangeBtnEnable();
	}

	public void OnChangeBtnEnable()
	{
		// A name is valid at 4 or more characters after zero-width spaces are trimmed.
		bool is_set_valid = GetChangeClubName().Length >= 4 ? true : false;
		_change_btn.SetDisable(!is_set_valid);
	}


	// gallery 사용해서 이미지 셋...
	public void OnClickGallerySelect()
	{
		LazySingleton<SystemManager>.Instance.Gallery.GetDeviceGalleryImage(
										DeviceGalleryImage._e_type.club_image,
										1,
										callbackClubLogoCropComplete);

		// The button state is updated right away; the crop result arrives later through
		// callbackClubLogoCropComplete.
		OnChangeBtnEnable();
	}

}
}
