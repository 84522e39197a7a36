/*
 * Lets a club's name and logo be edited. ShowPopup reads the club and its current image, fills the
 * name field, loads the preset logo sprites and marks the current choice. Picking a preset or a
 * cropped gallery image updates _currentClubImageName, and OnChangeBtnEnable compares the name and
 * image with the values captured at show time to enable the change button. A gallery crop is
 * uploaded at once as a cover image and sent as a logo edit. Pressing change either uploads the
 * custom texture as a logo and then sends the edit, or sends the name and image edit directly.
 * Either edit response closes the popup.
 */
using System;
using System.IO;
using System.Reflection;
using static RALVEREL.Api;
using Cysharp.Threading.Tasks;
using RALVEREL;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Color = UnityEngine.Color;
using Image = UnityEngine.UI.Image;

namespace RALVEREL
{
    public class Lobby_Club_Change_Logo_Name_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private ClubImage          _club_logo_image = null;
        [SerializeField] private Image              _clubImage = null;
        [SerializeField] private UnityEngine.UI.InputField _club_name_input_field = null;
        [SerializeField] private UnityEngine.UI.Text       _club_id_text = null;
        [SerializeField] private GGButtonEx         _change_btn = null;

        [SerializeField] private ClubImage          _uploadImage = null;
        [SerializeField] private GameObject         _uploadGo = null;
        /// <summary>
        /// Slot 0 belongs to the gallery image (selection index -1); slot i+1 holds preset logo i.
        /// </summary>
        [SerializeField] private UnityEngine.UI.Image[] _logo_imgs = null;
        [SerializeField] private GameObject[]       _logo_objs = null;
        /// <summary>
        /// Same layout as _logo_imgs: entry 0 marks the gallery choice, entry i+1 marks preset i.
        /// </summary>
        [SerializeField] private GameObject[]        _select_objs = null;
        
        private int                 _club_no = 0;
        private UnityEngine.Sprite  _customSprite = null;
        /// <summary>
        /// Path of the custom image loaded from the local temp file in ShowPopup; OnClickLogo(-1)
        /// derives the gallery image name from it.
        /// </summary>
        private string              _uploaded_sprite_name = "";
        private string _currentClubImageName = "";

        /// <summary>
        /// Snapshot taken in ShowPopup; every change check compares against these two values.
        /// </summary>
        private string _prevClubName = "";
        private string _prevClubImage = "";

        public Lobby_Club_Change_Logo_Name_Popup() : base(PopupController.PopupType.ChangeClub)
    	{
    	}
    	public override long onGetGCKey() 
    	{ 
    		return 0;
    	}

        public override bool ShowPopup()
        {
            var rectTrnas = transform.GetComponent<RectTransform>();
            if (rectTrnas != null)
                UIUtil.SetOffsets(rectTrnas, 0f,0f,0f,0f);

            _club_no = _vParam.GetInt("club_no_");

            // Both start from the club manager's value, so the change button stays disabled until
            // the user picks a different logo or edits the name.
            _prevClubImage = _currentClubImageName = LazySingleton<ClubManager>.Instance.GetImage(_club_no);
            _prevClubName = _vParam.GetString("club_name_");

            if (_club_name_input_field != null)
            {
                _club_name_input_field.text = _prevClubName;
            }

            if(_club_id_text != null)
            {
                _club_id_text.text = GlobalFunction.GetClubIDString(_vParam.GetString("club_id_"));
            }

            if (_club_logo_image)
            {
                _club_logo_image.SetClubImage(_club_no, _currentClubImageName);
            }

            // Local temp copy written by the upload methods after a successful upload, reused here
            // to restore the gallery slot.
            string clubImagePath = FileManager.GetClubImagePath(FileManager.GetTempClubImageName(_club_no));

            // A non-basic current image is drawn directly from the club image. Otherwise a
            // previously saved temp file fills the gallery slot, and with neither the slot is
            // hidden.
            if (!LazySingleton<ClubManager>.Instance.IsClubLogBasic(_currentClubImageName))
            {
                _uploadImage.SetClubImage(_club_no, _currentClubImageName);
                _uploadGo.SetActive(true);
            }
            else if (File.Exists(clubImagePath))
            {
                _customSprite = FileManager.LoadSprite(clubImagePath, 1000, false);
                _uploadGo.SetActive(true);
                _uploadImage.SetSprite(_customSprite);
                _uploaded_sprite_name = clubImagePath;
            }
            else
                _uploadGo.SetActive(false);

            // Needs _logo_imgs to hold at least one more entry than the preset name array, because
            // slot 0 is reserved for the gallery.
            for (int i = 0; i < LazySingleton<ClubManager>.Instance.GetClubLogoStringArr().Length; i++)
            {
                GetClubSprite(LazySingleton<ClubManager>.Instance.GetClubLogoStringArr()[i], _logo_imgs[i + 1]);
            }

            // Besides marking the selection, this sets _currentClubImageName from the selected
            // slot and refreshes the change button.
            OnClickLogo(LazySingleton<ClubManager>.Instance.GetClubLogoIdx(_currentClubImageName));

            return true;
        }

        private void GetClubSprite(string spriteName, Image image)
        {
            // When AddLoaderSprite returns true the image is hidden until its completion callback
            // shows it again. The sprite key is the preset name prefixed with "ggi_Big".
            if(LazySingleton<AddressableManager>.Instance.AddLoaderSprite("ggi_Big" + spriteName, 
                image, () =>
                {
                    image.gameObject.SetActive(true);
                }))
            {
                image.gameObject.SetActive(false);
            }
        }

        private void callbackClubLogoCropComplete(int result_, string name_, Texture2D texture_)
        {
            // Only a zero result is handled; any other result leaves the current selection
            // untouched.
            if(result_ == 0)
            {
                // The previous custom texture is destroyed before it is replaced, since the new
                // sprite wraps a new texture.
                if(_customSprite != null)
                {
                    if (_customSprite.texture != null)
                        UnityEngine.Object.DestroyImmediate(_customSprite.texture);
                }

                _customSprite = Sprite.Create(texture_, new UnityEngine.Rect(0, 0, texture_.width, texture_.height), new UnityEngine.Vector2(0.5f, 0.5f));
                _uploadGo.SetActive(true);
                _uploadImage.SetSprite(_customSprite);
                _currentClubImageName = "customImage";
                // Runs without being awaited while the popup stays open, and on success sends a
                // logo edit with the server file name.
                ClubCoverUploadAsync(texture_).Forget();
                // OnClickLogo(-1) replaces the "customImage" name just set with the file name
                // taken from _uploaded_sprite_name, and selects the gallery slot.
                OnClickLogo(-1);
            }
        }

        private async UniTaskVoid ClubLogoUploadAsync(Texture2D texture)
        {
            // The same bytes are sent to the server and, after a successful upload, cached
            // locally.
            byte[] byteFile = LazySingleton<SystemManager>.Instance.Gallery.GetTextureBytes(texture, true);
            ApiResultJson<Api.Image.ClubLogoImageUpload.Response> clubLogoUploadResult = await LazySingleton<ApiManager>.Instance.ClubLogoUploadAsync(byteFile);
            // When IsDone is false the method returns with no message; a non-zero server result
            // goes to the localized error handler.
            if (!clubLogoUploadResult.IsDone)
                return;

            if(clubLogoUploadResult.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(clubLogoUploadResult.Resp.result, MethodBase.GetCurrentMethod().Name);
                return;
            }

            string fullPath = FileManager.GetClubImagePath(clubLogoUploadResult.Resp.filenm);

            string tempPath = FileManager.GetClubImagePath(FileManager.GetTempClubImageName(_club_no));

            // Writes under the server file name and under the club's temp name. The temp copy is
            // what ShowPopup checks to refill the gallery slot next time.
            if(byteFile != null)
            {
                FileManager.WriteFile(fullPath, byteFile, byteFile.Length);
                FileManager.WriteFile(tempPath, byteFile, byteFile.Length);
            }

            // The server file name becomes the new image name, so SendEditClubNameImage sees a
            // change and sends it together with any name change.
            _currentClubImageName = clubLogoUploadResult.Resp.filenm;
            SendEditClubNameImage();
        }

        private async UniTaskVoid ClubCoverUploadAsync(Texture2D texture)
        {
            byte[] byteFile = LazySingleton<SystemManager>.Instance.Gallery.GetTextureBytes(texture, true);
            ApiResultJson<Api.Image.ClubCoverImageUpload.Response> clubCoverUploadResult = await LazySingleton<ApiManager>.Instance.ClubCoverUploadAsync(byteFile);
            if (!clubCoverUploadResult.IsDone)
                return;

            if (clubCoverUploadResult.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(clubCoverUploadResult.Resp.result, MethodBase.GetCurrentMethod().Name);
                return;
            }

            string fullPath = FileManager.GetClubImagePath(clubCoverUploadResult.Resp.filenm);

            string tempPath = FileManager.GetClubImagePath(FileManager.GetTempClubImageName(_club_no));

            if (byteFile != null)
            {
                FileManager.WriteFile(fullPath, byteFile, byteFile.Length);
                FileManager.WriteFile(tempPath, byteFile, byteFile.Length);
            }

            // Sends the server file name as the logo with an empty second field; this request does
            // not carry the club name.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Logo_Edit_REQ(_club_no, clubCoverUploadResult.Resp.filenm, string.Empty);
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
            // The custom texture is destroyed on close; the sprite reference is cleared only when
            // a texture was present.
            if (_customSprite != null)
            {
                if (_customSprite.texture != null)
                {
                    UnityEngine.Object.DestroyImmediate(_customSprite.texture);
                    _customSprite = null;
                }
            }
        }

        /// <summary>
        /// Either edit response closes the popup through the same path as the close button,
        /// including its click sound.
        /// </summary>
        public void Disp_P_Club_Logo_Edit_RES(lcs_club.P_Club_Logo_Edit_RES pk)
        {
            OnClickClose();
        }

        public void Disp_P_Club_Name_Edit_RES(lcs_club.P_Club_Name_Edit_RES pk)
        {
            OnClickClose();
        }

        private bool SendEditClubNameImage()
        {
            // Unchanged parts are sent as empty strings. With the name "Club" changed to "Team"
            // and the image unchanged, the request carries ("Team", "").
            string edit_name = "";
            string edit_image_name = "";
            if (_prevClubName != GetChangeClubName())
            {
                edit_name = GetChangeClubName();
            }
            if (_prevClubImage != _currentClubImageName)
            {
                edit_image_name = _currentClubImageName;
            }


            // Returns false and sends nothing when neither the name nor the image differs.
            if (string.IsNullOrEmpty(edit_name) && string.IsNullOrEmpty(edit_image_name))
                return false;

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Name_Edit_REQ(_club_no, edit_name, edit_image_name);

            return true;
        }

        private string GetChangeClubName()
        {
            // Strips zero-width space characters (U+200B) from both ends only; ordinary spaces
            // remain.
            return _club_name_input_field.text.Trim('\u200B');
        }
        /// <summary>
        /// Selection index -1 lights only entry 0; index n lights entry n+1, so index 2 lights
        /// entry 3.
        /// </summary>
        private void SetClubLogoSelect(int button_idx_ = -1)
        {
            _select_objs[0].SetActive(button_idx_ < 0);
            for (int i = 1; i < _select_objs.Length; i++) //gallery x
            {
                _select_objs[i].SetActive(i == (button_idx_ + 1));
            }
        }

        private string GetSelectedImgName(int selectedIdx)
        {
            // The gallery index returns the stored path's file name without its extension, for
            // example "logo" for a path ending in "logo.png".
            if (selectedIdx < 0)//gallery
            {
                return Path.GetFileNameWithoutExtension(_uploaded_sprite_name);
            }
            else
            {
                return LazySingleton<ClubManager>.Instance.GetClubLogoStringArr()[selectedIdx];
            }
        }

        #region event
        public void OnClickChangeClub()
        {
            // A changed non-basic logo with a gallery sprite goes through the logo upload path,
            // which then sends any name change together with the logo.
            if (!_prevClubImage.Equals(_currentClubImageName) )
            {
                // A preset logo, or a missing custom sprite, skips the upload and falls through to
                // a direct edit request.
                if(LazySingleton<ClubManager>.Instance.IsClubLogBasic(_currentClubImageName) == false)
                {
                    if(_customSprite != null)
                    {
                        ClubLogoUploadAsync(_customSprite.texture).Forget();
                        return;
                    }
                }
            }

            SendEditClubNameImage();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickLogo(int selectedIdx)
        {
            string selectedImgName = GetSelectedImgName(selectedIdx);
            _currentClubImageName = selectedImgName;
            // selectedIdx must be at least -1 and below the preset count, since it indexes
            // _logo_imgs at selectedIdx + 1.
            _clubImage.sprite = _logo_imgs[selectedIdx + 1].sprite;
            SetClubLogoSelect(selectedIdx);
            OnChangeBtnEnable();
        }

        public void OnChangeBtnEnable()
        {
            bool isChanged = false;

            // A changed name enables the button only with at least four characters after trimming.
            // Changing "Club" to "Ab" leaves it disabled unless the image also changed.
            if (_prevClubName != GetChangeClubName())
            {
                if (GetChangeClubName().Length >= 4)
                    isChanged = true;
            }
            if (_prevClubImage != _currentClubImageName)
            {
                isChanged = true;
            }
            _change_btn.SetDisable(!isChanged);
        }

        public void OnClickGallerySelect()
    	{
    		// The crop result arrives later through callbackClubLogoCropComplete, so this
    		// immediate OnChangeBtnEnable reflects the state before any image is chosen.
    		LazySingleton<SystemManager>.Instance.Gallery.GetDeviceGalleryImage(DeviceGalleryImage._e_type.club_image_direct_save, 1, callbackClubLogoCropComplete);
            OnChangeBtnEnable();
        }
        #endregion
    }
}
