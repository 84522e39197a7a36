/*
 * Shows and edits the player's profile: avatar, nickname, country state, linked email and social
 * accounts, KYC status and a referral code field. ShowPopup fills the parts held by AccountManager
 * and picks one of two modes: first SNS link, with the referral and notice panels, or normal, with
 * the KYC panel. It then hides the email and social parts and sends a profile-before request;
 * ResDataInfo receives the response and fills email, social list and KYC state. _state_str keeps
 * the state selection taken at open: OnClickChange compares the current selection with it to
 * decide whether to send an edit request, and ClosePopup writes it back to AccountManager. While
 * enabled, an UpdateMyProfile signal refreshes the nickname and avatar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Firebase.DynamicLinks;
using hs_network;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class Lobby_Profile_Edit_User_Info_Popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Each value is cast to int to index _panel_objs, so the inspector order of that array
        /// must match: notice 0, accountEmail 1, accountSocial 2, state 3, referrelcode 4, kyc 5.
        /// </summary>
        enum _e_panel_type
        {
            notice,
            accountEmail,
            accountSocial,
            state,
            referrelcode,
            kyc
        }

        [Header("Thumbnail")]
        [SerializeField] private Text _user_nick_name_text;
        [SerializeField] private UIAvatar _avatarUi;

        [Header("Email")]
        [SerializeField] private GameObject _emailObj;
        [SerializeField] private Text _email_text;
        [SerializeField] private GameObject _noEmailObj;

        [Header("Social Account")]
        [SerializeField] private GameObject _socialObj;
        [SerializeField] private GameObject _socialItemPrefab;
        [SerializeField] private Transform _socialItemParent;
        [SerializeField] private GameObject _noSocialObj;

        [Header("State")]
        [SerializeField] private Text _state_text;

        [Header("Refer")]
        [SerializeField] private InputField _refer_code_inputfield;

        [Header("Kyc")]
        [SerializeField] private Text [] _kyc_state_texts;
        [SerializeField] private Button _kyc_btn;

        [Space]
        [SerializeField] private GameObject[] _panel_objs;
        [SerializeField] private RectTransform _informationRt;

        [SerializeField] private Button[] _ok_btn;

        /// <summary>
        /// Read from the "is_first_sns_link" parameter in ShowPopup; it picks the panel mode and
        /// turns on referral code checks in OnClickChange.
        /// </summary>
        private bool _is_first_sns_link = false;
        /// <summary>
        /// Last KYC state received from the server, read by OnClickKyc; until the first response
        /// arrives it holds the enum's default value.
        /// </summary>
        private _e_kyc_state _kyc_state;
        private bool _show_state = false;
        /// <summary>
        /// State name taken from AccountManager when the popup opens, or after a sent edit;
        /// ClosePopup writes it back to AccountManager.
        /// </summary>
        public string _state_str = "";

        /// <summary>
        /// Pool of social account rows, reused across responses; it only grows, and rows beyond the
        /// current account count stay hidden.
        /// </summary>
        private List<GGLinkedSocialAccount> _socialItems = new List<GGLinkedSocialAccount>();

        public Lobby_Profile_Edit_User_Info_Popup() : base(PopupController.PopupType.User_NickName_Avatar) { }

        public override long onGetGCKey() { return 0; }

        protected override void Awake()
        {
            base.Awake();
            // Starts with every panel hidden, so ShowPopup turns on only the panels its mode
            // needs.
            for(int i = 0; i < _panel_objs.Length; i++)
            {
                _panel_objs[i].SetActive(false);
            }
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            ClearKycStates();
            DisplayAvata(FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(), FSMonoSingleton<AccountManager>.Instance.get_membership());
            _user_nick_name_text.text = FSMonoSingleton<AccountManager>.Instance.GetNickName();
            // Whether the state row is shown depends on the sign-up country code; SetCountry below
            // reads this flag, so it must be set first.
            _show_state = FSMonoSingleton<AccountManager>.Instance.IsShowState(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
            _state_str = FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision();

            SetCountry();

            // The parameter counts as true only when it equals 1.
            _is_first_sns_link = 1 == _vParam.GetInt("is_first_sns_link");
            if (_is_first_sns_link)
            {
                _panel_objs[(int)_e_panel_type.referrelcode].SetActive(_is_first_sns_link);
                
                // When the caller passes a referrer uid, the field is filled with it and locked;
                // SetTextWithoutNotify keeps the change callbacks, such as the digit filter, from
                // firing.
                if (_is_first_sns_link && _vParam.IsExistKey("refer_friend_referer_uid"))
                {
                    _refer_code_inputfield.interactable = false;
                    _refer_code_inputfield.SetTextWithoutNotify(_vParam.GetString("refer_friend_referer_uid"));
                }
                _panel_objs[(int)_e_panel_type.notice].SetActive(true);
            }
            else
            {
                if (_is_first_sns_link && _vParam.IsExistKey("refer_friend_referer_uid"))
                {
                    _refer_code_inputfield.interactable = false;
                    _refer_code_inputfield.SetTextWithoutNotify(_vParam.GetString("refer_friend_referer_uid"));
                }
                _panel_objs[(int)_e_panel_type.kyc].SetActive(true);
                // Normal mode only: moves the information rect's top edge to an offset of -566,
                // keeping its x offset.
                _informationRt.offsetMax = new Vector2(_informationRt.offsetMax.x, -566.0f);
            }
            SetOkBtn();
            // The request goes last; its answer arrives through ResDataInfo, which fills the parts
            // hidden by this method.
            SendProfile_Change_Before_REQ();
            return true;
        }

        #region Socket

        private void SendProfile_Change_Before_REQ()
        {
            // Hides email and social parts until the response arrives, so data from an earlier
            // showing is not left on screen.
            _noEmailObj.SetActive(false);
            _emailObj.SetActive(false);
            _socialObj.SetActive(false);
            _noSocialObj.SetActive(false);
            foreach (var socialItem in _socialItems)
                socialItem.SetActive(false);

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Change_Before_REQ();
        }

        #region Signal

        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        private void Set_Signal_Manager(bool init_)
        {
            // Gets true from OnEnable and false from OnDisable, so the profile handler is hooked
            // up only while the popup is enabled.
            FSSignalService.Connect(init_, FSSignalKeys.UpdateMyProfile, OnSignalUpdateProfile);
        }

        private void OnSignalUpdateProfile(HSVariant vParam)
        {
            // Ignores the signal payload and reads nickname, image and membership again from
            // AccountManager.
            _user_nick_name_text.text = FSMonoSingleton<AccountManager>.Instance.GetNickName();
            DisplayAvata(FSMonoSingleton<AccountManager>.Instance.GetNickName(), FSMonoSingleton<AccountManager>.Instance.GetImageName(), FSMonoSingleton<AccountManager>.Instance.get_membership());
        }


        #endregion

        public void DisplayAvata(string nickName, string avatarName, _e_user_membership membership)
        {
            // Does nothing when no avatar component is assigned; the flag always uses the sign-up
            // country code.
            if (_avatarUi.IsAssigned() == true)
            {
                _avatarUi.SetAvatar(nickName, avatarName, membership);
                _avatarUi.SetFlag(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
            }
        }

        public void SetCountry()
        {
            // The state panel must be activated here before SetNationalState, which only writes
            // text when this panel is active.
            _panel_objs[(int)_e_panel_type.state].SetActive(_show_state);

            if (_show_state)
            {
                SetNationalState(FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision());
            }
            else
            {
                // When the state row is hidden, both the API and selected state codes are reset to
                // empty strings.
                FSMonoSingleton<AccountManager>.Instance.SetAPICountryStateCode("");
                FSMonoSingleton<AccountManager>.Instance.SetSelectCountryStateCode("");
            }
        }

        public void SetNationalState(string state_name_)
        {
            if (_panel_objs[(int)_e_panel_type.state].activeSelf == false)
                return;

            _state_text.text = state_name_;
        }

        /// <summary>
        /// Hides every KYC label and disables the KYC button; OnP_Profile_Change_Before_RES turns
        /// on one label and sets the button according to the state.
        /// </summary>
        void ClearKycStates()
        {
            for (int i = 0; i < _kyc_state_texts.Length; i++)
            {
                _kyc_state_texts[i].gameObject.SetActive(false);
            }

            _kyc_btn.interactable = false;
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_sys.P_Profile_Change_Before_RES vfResult:
                {
                    // Any non-zero error code closes the popup through OnClickClose, with its
                    // click sound and slide-out animation.
                    if (vfResult.err_cd != 0)
                    {
                        OnClickClose();
                        return;
                    }

                    OnP_Profile_Change_Before_RES(vfResult);
                    SetEmail(vfResult.email);
                    SetSocialAccount(vfResult.sns_account_list);
                    break;
                }
                case lcs_sys.P_Bind_Email_RES vfResult:
                {
                    // After a successful email bind, the profile is requested again, and its
                    // response goes back through the case above to refresh the email row.
                    if (vfResult.err_cd == 0)
                        LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Change_Before_REQ();
                    break;
                }
            }
        }

        public void OnP_Profile_Change_Before_RES(lcs_sys.P_Profile_Change_Before_RES pk_)
        {
            ClearKycStates();
            // Picks the label by the state's numeric value: a state whose value is 2 shows
            // _kyc_state_texts[2].
            _kyc_state_texts[(byte)pk_.kyc_state].gameObject.SetActive(true);
            _kyc_state = pk_.kyc_state;

            // The button is enabled for none, verify and reject. For review, and for any other
            // value, it stays disabled as set by ClearKycStates.
            switch (pk_.kyc_state)
            {
                case _e_kyc_state.none:
                    _kyc_btn.interactable = true;
                    break;
                case _e_kyc_state.review:
                    _kyc_btn.interactable = false;
                    break;
                case _e_kyc_state.verify:
                    // For verified accounts, the label is rebuilt from a localized format with the
                    // packet's update time inserted.
                    _kyc_state_texts[(byte)pk_.kyc_state].text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_kyc_status_verified"), GlobalTimeManager.GetTimeString_monthDD_hhmmss(pk_.update_dt, true));
                    _kyc_btn.interactable = true;
                    break;
                case _e_kyc_state.reject:
                    _kyc_btn.interactable = true;
                    break;
                default:
                    break;
            }
        }

        private void SetEmail(string email)
        {
            // A null, empty or whitespace-only email counts as no email.
            if (string.IsNullOrWhiteSpace(email))
            {
                _emailObj.SetActive(false);
                _noEmailObj.SetActive(true);
            }
            else
            {
                _email_text.text = email;
                _emailObj.SetActive(true);
                _noEmailObj.SetActive(false);
            }
        }

        private void SetSocialAccount(List<lcs.P_SNS_Account> socialAccounts)
        {

            #region Social

            foreach (var socialItem in _socialItems)
                socialItem.SetActive(false);

            // An empty list shows the no-social object; the list itself is taken to be non-null.
            if (socialAccounts.Count == 0)
            {
                _noSocialObj.SetActive(true);
                _socialObj.SetActive(false);
                return;
            }

            _noSocialObj.SetActive(false);
            _socialObj.SetActive(true);

            // Creates rows only for the shortfall. With 3 pooled rows and 5 accounts, 2 are
            // instantiated; a later response with 2 accounts reuses rows 0 and 1, and rows 2 to 4
            // stay hidden from the loop above.
            while (socialAccounts.Count > _socialItems.Count)
            {
                GameObject obj = GameObject.Instantiate(_socialItemPrefab);
                Transform tr = obj.transform;
                tr.SetParent(_socialItemParent);
                // Resets local position and scale after parenting, so the new row sits at the
                // parent's origin at unit scale.
                tr.localPosition = Vector3.zero;
                tr.localScale = Vector3.one;
                _socialItems.Add(obj.GetComponent<GGLinkedSocialAccount>());
            }

            for(int i=0, iSize = socialAccounts.Count; i<iSize; ++i)
            {
                _socialItems[i].UpdateUI(socialAccounts[i].acc_ty, socialAccounts[i].email);
                _socialItems[i].SetActive(true);
            }

            #endregion
        }
        #endregion

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Writes back _state_str, the selection from open or from the last sent edit, not
            // whatever state was picked since.
            FSMonoSingleton<AccountManager>.Instance.SetSelectCountrySubdivisionCode(_state_str);
            base.ClosePopup(auto_close_);
        }

        public void ChangeAvatar(string avatarName)
        {
            // Shows the given avatar name instead of the image name stored in AccountManager.
            DisplayAvata(FSMonoSingleton<AccountManager>.Instance.GetNickName(), avatarName, FSMonoSingleton<AccountManager>.Instance.get_membership());
            SetOkBtn();
        }

        void SetOkBtn()
        {
            bool inter = true;
            foreach (Button btn in _ok_btn)
            {
                btn.interactable = inter;
            }
        }

        IEnumerator ClosePopupRoutine()
        {
            // Waits for the slide-out animation when the component is present, then closes the
            // popup, and only after that calls DLinkFunction.ProcessShareClub.
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
            {
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }

            ClosePopup();
            DLinkFunction.ProcessShareClub();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickChange()
        {
            if (_is_first_sns_link)
            {
                // In first-link mode a referral code of 1 to 7 characters is rejected with a
                // toast, while an empty or 8+ character code passes. For example, "1234" is
                // rejected.
                int refer_friend_code = _refer_code_inputfield.text.Length;
                if (refer_friend_code > 0 && refer_friend_code < 8)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_refer_a_friend_register_error2"), false);
                    return;
                }
            }

            bool bProcessOldAccountRecomendNewAccount = true;
            // Cleared only when the player typed their own referral code in first-link mode with
            // no preset referrer, so the request is sent even if the state is unchanged.
            if (_is_first_sns_link && _vParam.IsExistKey("refer_friend_referer_uid") == false && string.IsNullOrEmpty(_refer_code_inputfield.text) == false)
            {
                bProcessOldAccountRecomendNewAccount = false;
            }
            // With nothing to send, the popup closes instead of sending a request.
            if (_state_str == FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision() && bProcessOldAccountRecomendNewAccount == true)
            {
                OnClickClose();
                return;
            }

            // The edit request is sent only when no game tables are open; otherwise the player
            // sees a toast instead, and closing keeps the state that was last sent.
            if (LazySingleton<TableInfoManager>.Instance.GetTableCount() == 0)
            {
                // Updates _state_str before sending, so a later ClosePopup writes back the newly
                // sent state. The request carries the image name, the displayed state text and the
                // referral field text.
                _state_str = FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision();
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Avatar_Nick_Edit_REQ(FSMonoSingleton<AccountManager>.Instance.GetImageName(), _state_text.text, _refer_code_inputfield.text);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_nickname_change"), false);
            }
        }

        public void OnClickChangePassword()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowChangePassword();
        }

        public void OnClickBindEmail()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowBindEmailPopup();
        }

        public void OnClickChangeNickname()
        {
            // Sends the nickname-change-before request first, then opens the nickname popup.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_Nickname_Change_Before_REQ();
            FSMonoSingleton<PopupManager>.Instance.ShowChangeNickname();
        }

        public void OnClickChangeState()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowStateSelectPopup();
        }

        public void OnValueChangingReferCode()
        {
            // Strips every non-digit character, so "12a-34" becomes "1234".
            _refer_code_inputfield.text = Regex.Replace(_refer_code_inputfield.text, @"[^0-9]", "");
        }

        public void OnClickKyc()
        {
            // none: a toast when membership is none, otherwise the identity-verify popup. verify:
            // requests KYC data, then opens that popup. reject: requests the rejection info, then
            // opens the reason popup. Review and any other state do nothing.
            switch (_kyc_state)
            {
                case _e_kyc_state.none:
                    if (FSMonoSingleton<AccountManager>.Instance.get_membership() == _e_user_membership.none)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage_W(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_kyc_status"), true);
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowKYCVerifyYourIdentity(false);
                    }
                    return;
                case _e_kyc_state.verify:
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_KYC_Get_REQ();
                    FSMonoSingleton<PopupManager>.Instance.ShowKYCVerifyYourIdentity(false);
                    return;
                case _e_kyc_state.reject:
                    LazySingleton<SocketManager>.Instance.Sender.lcs_P_Profile_KYC_Reject_Info_REQ();
                    FSMonoSingleton<PopupManager>.Instance.ShowKYCReasonForRejection();
                    return;
                default:
                    return;
            }
        }

        public void OnClickChangeAvatar()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowChooseAvatarPopup();
        }
    }
}
