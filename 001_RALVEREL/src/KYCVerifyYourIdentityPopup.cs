using MimeTypes;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class KYCVerifyYourIdentityPopup : BasePopupMonoBehaviour
    {
        enum _e_step
        {
            none,
            first,
            second,
            third
        }

        [SerializeField]
        private Text _title_text;

        [Space]
        [SerializeField]
        private GameObject _step1_obj;

        [SerializeField]
        private InputField _fullname_inputfield;
        [SerializeField]
        private Image _flag_img;
        [SerializeField]
        private Text _country_obj;
        [SerializeField]
        private InputField _address1_inputfield;
        [SerializeField]
        private InputField _address2_inputfield;
        [SerializeField]
        private GameObject _birth_date_placehold_obj;
        [SerializeField]
        private Text _birth_date_text;

        [SerializeField]
        private UISimpleKeyPad2 _keypad_obj;

        [SerializeField]
        private GameObject _guide_msg_obj;

        [Space]
        [SerializeField]
        private GameObject _step2_obj;

        [SerializeField]
        private GameObject[] _image_panel_obj;
        [SerializeField]
        private GameObject[] _file_panel_obj;
        [SerializeField]
        private GameObject[] _combo_panel_obj;
        [SerializeField]
        private Text[] _image_type_text;
        [SerializeField]
        private Image[] _imgs;
        [SerializeField]
        private Sprite _pdf_img;
        [SerializeField]
        private Sprite _original_img;

        [Space]
        [SerializeField]
        private GameObject _step3_obj;

        [SerializeField]
        private Image _third_flag_img;
        [SerializeField]
        private Text[] _third_info_text;
        [SerializeField]
        private GameObject[] _third_file_panel_obj;
        [SerializeField]
        private Text[] _third_image_type_text;
        [SerializeField]
        private Image[] _third_imgs;


        private _e_step _step;

        private string _country_short = "";
        private List<int> _img_types = new List<int>();
        private List<string> _upload_files = new List<string>();
        private int _image_seq_num = 0;

        public KYCVerifyYourIdentityPopup() : base(PopupController.PopupType.KYCVerifyYourIdentity)
        {

        }
        #region BasePopupMonoBehaviour
        /// <summary>
        /// 가비지 콜렉트시 불릴함수 <br/>
        /// UnloadPopup이나 ClosePopup함수는 runtime때만 실행되기 때문에<br/>
        /// 팝업 캐쉬수를 조절해서 가비지 콜렉트에도 대응하기 위해 추가
        /// </summary>
        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            if (null == _vParam)
            {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }

            SetStep(_e_step.first);
            DispCountry(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());

            _guide_msg_obj.SetActive(_vParam.GetBool("auto_yn"));

            for (int i = 0; i < _file_panel_obj.Length; i++)
            {
                _file_panel_obj[i].SetActive(false);
            }

            SetMainPanel();
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            return true;
        }

        private void SetStep(_e_step step_)
        {
            switch (step_)
            {
                case _e_step.first:
                    _title_text.text = Localization.LocalizationService.Instance.GetTextByKey("title_kyc_step1");
                    break;
                case _e_step.second:
                    if (false == CheckStep(step_))
                    {
                        return;
                    }
                    _title_text.text = Localization.LocalizationService.Instance.GetTextByKey("title_kyc_step2");
                    break;
                case _e_step.third:
                    if (false == CheckStep(step_))
                    {
                        return;
                    }
                    _title_text.text = Localization.LocalizationService.Instance.GetTextByKey("title_kyc_step3");
                    DispThirdInfo();
                    break;
            }
            _step1_obj.SetActive(step_ == _e_step.first);
            _step2_obj.SetActive(step_ == _e_step.second);
            _step3_obj.SetActive(step_ == _e_step.third);

            _step = step_;
        }

        private bool CheckStep(_e_step step_)
        {
            switch (step_)
            {
                case _e_step.second:
                    if (true == string.IsNullOrEmpty(_fullname_inputfield.text))
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_name_error"), true);
                        return false;
                    }
                    if (true == string.IsNullOrEmpty(_address1_inputfield.text))
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_address_error"), true);
                        return false;
                    }
                    if (true == string.IsNullOrEmpty(_birth_date_text.text))
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_birth_error"), true);
                        return false;
                    }
                    break;

                case _e_step.third:
                    if (0 == _upload_files.Count)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_upload_error1"), true);
                        return false;
                    }
                    break;
            }
            return true;
        }

        public void DispCountry(string country_)
        {
            _country_short = country_;
            _flag_img.sprite = GlobalFunction.GetNationFlag(country_);
            if(FSMonoSingleton<DataManager>.Instance.countryInfos != null)
            {
                if(FSMonoSingleton<DataManager>.Instance.countryInfos.TryGetInfo(country_, out CountryInfo countryInfo))
                {
                    _country_obj.text = countryInfo.Name;
                }
                else
                {
                    _country_obj.text = string.Empty;
                }
            }
            

            _third_flag_img.sprite = GlobalFunction.GetNationFlag(country_);
        }

        private bool CheckSameUploadFile(string img_)
        {
            int count_ = _upload_files.Count;
            for(int i = 0; i < count_; i++)
            {
                if(img_.Equals(_upload_files[i]) == true)
                {
                    return true;
                }
            }
            return false;
        }

        private bool CheckFileType(string img_)
        {
            string[] types_ = { ".png", ".jpg", ".jpeg", ".pdf", ".heic", ".heif" };
            string extension_ = Path.GetExtension(img_);
            int count_ = types_.Length;
            for (int i = 0; i < count_; i++)
            {
                if (extension_.Equals(types_[i], System.StringComparison.OrdinalIgnoreCase) == true)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        public void DispPrevInfo(lcs_sys.P_Profile_KYC_Get_RES pk_)
        {
            _fullname_inputfield.text = pk_.real_name;
            DispCountry(pk_.country_code);
            _address1_inputfield.text = pk_.address_1;
            _address2_inputfield.text = pk_.address_2;
            OnInputfieldBirthDayComplete(pk_.birthday, true);
        }

        private void SelectedImage(int img_idx_, string path_)
        {
            if(null == path_)
            {
                return;
            }

            try
            {
                _image_seq_num++;
                string folder_ = Application.persistentDataPath;
                string extension_ = Path.GetExtension(path_);
                string save_path_ = Path.Combine(folder_, $"{string.Format("kyc_temp_img_{0}{1}", _image_seq_num, extension_)}");
                File.Copy(path_, save_path_, true);
                path_ = save_path_;

                if(false == CheckFileType(path_))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_upload_error4"), true);
                    return;
                }

                if (true == CheckSameUploadFile(path_))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_files_error4")), false);
                    return;
                }

                long limit_ = 10 * 1024 * 1000;
                long file_length_ = new FileInfo(path_).Length;
                if(limit_ < file_length_)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.StringExtension.ParceNewLine(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_upload_error2")), false);
                    return;
                }


                _img_types.Add(0);
                _upload_files.Add(path_);

                SetMainPanel();
                DispImage(true);
            }
            catch (FileNotFoundException)
            {
            }
        }

        private void SetMainPanel()
        {
            bool on_ = 0 < _upload_files.Count;
            _image_panel_obj[0].SetActive(on_);
            _image_panel_obj[1].SetActive(false == on_);
        }

        private void DispImageType(int idx_)
        {
            _image_type_text[idx_].text = GetImageTypeString(_img_types[idx_]);
        }

        private bool IsPDFFile(string path_)
        {
            MimeTypeMap.TryGetMimeType(path_, out string mimeType_);

            if ("application/pdf" == mimeType_)
            {
                return true;
            }

            return false;
        }

        private void DispImage(bool add_yn_)
        {
            for(int i = 0; i < 3; i++)
            {
                if (i >= _upload_files.Count)
                {
                    _file_panel_obj[i].SetActive(false);
                    continue;
                }

                if (true == add_yn_ && true == _file_panel_obj[i].activeSelf)
                {
                    continue;
                }

                _file_panel_obj[i].SetActive(true);

                DispImageType(i);

                if (true == IsPDFFile(_upload_files[i]))
                {
                    _imgs[i].sprite = _pdf_img;
                    _imgs[i].SetNativeSize();
                    _third_imgs[i].sprite = _pdf_img;
                    _third_imgs[i].SetNativeSize();
                }
                else
                {
                    Texture2D texture_ = NativeGallery.LoadImageAtPath(_upload_files[i], 170, true, false, false);
                    if (null == texture_)
                    {
                        _imgs[i].sprite = _original_img;
                        _third_imgs[i].sprite = _original_img;
                        continue;
                    }

                    var rect_ = new Rect(0, 0, texture_.width, texture_.height);
                    _imgs[i].sprite = Sprite.Create(texture_, rect_, new Vector2(0.5f, 0.5f));
                    _imgs[i].GetComponent<RectTransform>().sizeDelta = new Vector2(170f, 170f);
                    _third_imgs[i].sprite = _imgs[i].sprite;
                    _third_imgs[i].GetComponent<RectTransform>().sizeDelta = new Vector2(170f, 170f);
                }
            }
        }

        private void DispThirdInfo()
        {
            _third_info_text[0].text = _fullname_inputfield.text;
            _third_info_text[1].text = _country_obj.text;
            _third_info_text[2].text = _address1_inputfield.text;
            _third_info_text[3].text = _address2_inputfield.text;
            _third_info_text[4].text = _birth_date_text.text;

            for (int i = 0; i < 3; i++)
            {
                if(i >= _upload_files.Count)
                {
                    _third_file_panel_obj[i].SetActive(false);
                    continue;
                }

                _third_file_panel_obj[i].SetActive(true);
                _third_image_type_text[i].text = GetImageTypeString(_img_types[i]);
            }
        }

        private string GetImageTypeString(int idx)
        {
            switch(idx)
            {
                case 0:
                    return Localization.LocalizationService.Instance.GetTextByKey("label_kyc_id");
                case 1:
                    return Localization.LocalizationService.Instance.GetTextByKey("label_kyc_dl");
                case 2:
                    return Localization.LocalizationService.Instance.GetTextByKey("label_kyc_pp");
                case 3:
                    return Localization.LocalizationService.Instance.GetTextByKey("label_kyc_por");

            }
            return string.Empty;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if (null == gameObject)
            {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (false == FSMonoSingleton<DataManager>.Instance.refer_gift_info.show_referee_yn)
            {
                ClosePopup(false);
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.OpeningPopupAddReferAFriendReward(FSMonoSingleton<DataManager>.Instance.refer_gift_info.referee_reward_cnt);
            ClosePopup(false);
        }

        public void OnClickNextStep(bool prev_yn_)
        {
            switch (_step)
            {
                case _e_step.first:
                    SetStep(_e_step.second);
                    break;
                case _e_step.second:
                    SetStep(prev_yn_ ? _e_step.first : _e_step.third);
                    break;
                case _e_step.third:
                    {
                        if (true == prev_yn_)
                        {
                            SetStep(_e_step.second);
                            break;
                        }
                        string[] values_ = _birth_date_text.text.Split('/');
                        string date_of_birth_ = $"{values_[2]}-{values_[0]}-{values_[1]}";

                        UploadAsync(date_of_birth_).Forget();
                    }
                    break;

            }
        }

        private async Cysharp.Threading.Tasks.UniTaskVoid UploadAsync(string birth)
        {
            Api.ApiResultJson<Api.Kyc.Upload.Response> api_result_ = await LazySingleton<ApiManager>.Instance.UploadKycAsync(
                _fullname_inputfield.text, 
                _country_short, 
                _address1_inputfield.text, 
                _address2_inputfield.text,
                birth,
                _img_types,
                _upload_files);

            if (false == api_result_.IsDone)
            {
                ErrorCodeHelper.HandleLocalize(
                    -1,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    -1,
                    -1L);
                return;
            }

            if (api_result_.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(
                    api_result_.Resp.result,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    -1,
                    -1L);
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowKYCReviewingDocuments();
            ClosePopup(false);
        }

        public void OnClickCountryInput()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowSelectCountry(_country_short);
        }

        public void OnClickBirthDayInput()
        {
            _keypad_obj.Show(Localization.LocalizationService.Instance.GetTextByKey("label_date_of_birth"), Localization.LocalizationService.Instance.GetTextByKey("label_mm_dd_yyyy"), 8, 8, null, OnInputfieldBirthDayComplete, callbackConvertDisp);
        }


        public string callbackConvertDisp(string text_)
        {
            string temp_ = text_;
            if (8 == text_.Length)
            {
                GlobalTimeManager.ToDateTime("01011900", out DateTime min_birth_, "MMddyyyy");
                if (false == GlobalTimeManager.ToDateTime(text_, out DateTime birth_, "MMddyyyy"))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("-400021"), true);
                    _keypad_obj.ResetInputBuffer();
                    return "";
                }

                if (birth_ >= DateTime.Now || min_birth_ > birth_)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("-400021"), true);
                    _keypad_obj.ResetInputBuffer();
                    return "";
                }
            }

            if (4 <= text_.Length)
            {
                if (4 == text_.Length)
                {
                    temp_ += "/";
                }
                else
                {
                    temp_ = temp_.Insert(4, "/");
                }
            }

            if (2 <= text_.Length)
            {
                if (2 == text_.Length)
                {
                    temp_ += "/";
                }
                else
                {
                    temp_ = temp_.Insert(2, "/");
                }
            }

            return temp_;
        }

        public void OnInputfieldBirthDayComplete(string text_, bool from_sv_)
        {
            if (true == from_sv_)
            {
                _birth_date_placehold_obj.SetActive(false);
                _birth_date_text.gameObject.SetActive(true);
                _birth_date_text.text = text_;
                return;
            }

            if (8 == text_.Length)
            {
                _birth_date_placehold_obj.SetActive(false);
                text_ = text_.Insert(4, "/");
                text_ = text_.Insert(2, "/");
                _birth_date_text.gameObject.SetActive(true);
                _birth_date_text.text = text_;
            }
        }

        public void OnClickUploadImage()
        {
            if(3 == _upload_files.Count)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(Localization.LocalizationService.Instance.GetTextByKey("msg_kyc_upload_error3"), true);
                return;
            }

            var extensions = new[] {
                new SFB.ExtensionFilter("Image Files", new string[] { "png", "jpg", "jpeg", "pdf", "heic", "heif" }),
                new SFB.ExtensionFilter("All Files", "*" ),
            };
            string[] paths = SFB.StandaloneFileBrowser.OpenFilePanel("Open File", "", extensions, false);

            if (null == paths)
            {
                return;
            }

            int paths_count_ = paths.Length;
            for (int i = 0; i < paths_count_; i++)
            {
                SelectedImage(_upload_files.Count, paths[i]);
            }
        }



        public void OnConfirmAppSettings(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
#if !UNITY_EDITOR && UNITY_ANDROID
                Helper.NativeUtilityExtension.OpenAppSettings();
#elif !UNITY_EDITOR && UNITY_IOS
                Helper.NativeUtilityExtension.OpenAppSettings();
#endif
            }
        }

        public void OnClickDeleteImg(int idx_)
        {
            _img_types.RemoveAt(idx_);
            _upload_files.RemoveAt(idx_);

            SetMainPanel();
            DispImage(false);
        }

        public void OnClickChangeImgType(int idx_)
        {
            bool on_ = false == _combo_panel_obj[idx_].activeSelf;

            if (true == on_)
            {
                for(int i = 0; i < _combo_panel_obj.Length; i++)
                {
                    _combo_panel_obj[i].SetActive(false);
                }
            }

            _combo_panel_obj[idx_].SetActive(on_);
        }

        public void OnClickSelectImgType(int btn_idx_)
        {
            for(int i = 0; i < 3; i++)
            {
                if (false == _combo_panel_obj[i].activeSelf)
                {
                    continue;
                }

                _img_types[i] = btn_idx_;
                DispImageType(i);
                _combo_panel_obj[i].SetActive(false);
            }
        }
    }
}
