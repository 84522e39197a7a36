/*
 * Shows the detail popup for one live tour event and drives its registration flow. ShowPopup reads
 * the brand and the event record from the popup parameters, picks a brand layout and background,
 * then draws the first step. OnClickRedeem advances a small state machine kept in _panel_type:
 * from the event summary to ticket selection, then through a membership and KYC check before it
 * sends the register request. Draw_P_Live_Tour_Register_RES and Draw_P_Live_Tour_Cancel_RES apply
 * the server responses by updating Normal_info and redrawing. The venue map arrives asynchronously
 * through Receive and is matched against the image name last requested.
 */
#region

using System.Collections;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

#endregion

namespace RALVEREL
{
    public class LiveEventDetailPopup : BasePopupMonoBehaviour, IImageCacheReceiver
    {
        /// <summary>
        /// Step of the registration flow that OnClickRedeem acts on; none makes every click do
        /// nothing, since OnClickRedeem has no case for it.
        /// </summary>
        public enum _type
        {
            none,
            normal_p1,
            normal_p2,
            normal_p3
        }

        [SerializeField] private GameObject[] _panels;

        /// <summary>
        /// Step panels switched by SetNormalPanel; this class uses index 0 for the summary, 2 for
        /// the registration result and 3 for the registered-state message.
        /// </summary>
        [SerializeField] private GameObject[] _normal_panels;

        [SerializeField] private Image _brand_img;

        /// <summary>
        /// Event record taken from the "normal_info" parameter in ShowPopup and then changed in
        /// place by the register and cancel responses (registered, tdollar, verified_of_kyc); it is
        /// null until ShowPopup runs, which the URL click handlers check.
        /// </summary>
        public lcs_mtt.P_Live_Tour_List_Detail_RES Normal_info { get; private set; }

        /// <summary>
        /// Summary texts by index: 0 brand, 1 name, 2 buy-in or not-registrable label, 3 start
        /// date, 4 venue.
        /// </summary>
        [Space(24f)] [SerializeField] private Text[] _normal_p1_texts;

        [SerializeField] private Image _normal_p1_map;
        /// <summary>
        /// Cache delivered by Receive for the current map; reset to null on each new map request.
        /// </summary>
        private SpriteCache _mapSpriteCache;
        /// <summary>
        /// Name of the map image last requested; Receive drops callbacks for any other name, so a
        /// late reply to an earlier request cannot overwrite the map.
        /// </summary>
        private string _mapImageName;

        /// <summary>
        /// Index 0 is the register button, shown while not registered; index 1 is shown once
        /// registered, and DispNormalBottomBtn keeps exactly one of them visible.
        /// </summary>
        [SerializeField] private Button[] _normal_p1_bottom_btns;

        [SerializeField] private Text _normal_p1_bottom_btn_text;

        /// <summary>
        /// Brand key read in ShowPopup; it chooses the layout in SetPanel and names the asset
        /// bundle of the background sprite.
        /// </summary>
        private string _brand_2 = "";

        /// <summary>
        /// Whether a registered user may still unregister: set from err_cd in ShowPopup and
        /// replaced by enable_cancel after a successful register. When false, a click in the
        /// registered state shows the irrevocable message instead of the cancel prompt.
        /// </summary>
        private bool _enable_unregist = true;

        [Space(24f)] [SerializeField] private LiveEventDetailPanel_normal_p2 _normal_p2;

        [Space(24f)] [SerializeField] private Text _normal_p3_email;

        [Space(24f)] [SerializeField] private GameObject[] _normal_p4_msg;

        private _type _panel_type;

        public LiveEventDetailPopup() : base(PopupController.PopupType.LiveEventDetailPopup)
        {
        }

        public override long onGetGCKey()
        {
            return 0L;
        }

        /// <summary>
        /// Order matters: _brand_2 must be read before SetPanel, which branches on it, and
        /// Normal_info must be set before DispPanel_normal_p1 reads it. A missing "normal_info"
        /// parameter leaves Normal_info null, and the err_cd read then throws.
        /// </summary>
        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform == null)
            {
            }
            else
            {
                UIUtil.SetOffsets(rectTransform, 0.0f, 0.0f, 0.0f, 0.0f);
            }

            _brand_2 = _vParam.GetString("brand_2");
            SetPanel();
            Sprite assetBundleSprite = null;
            HSDebug.IsTrue(!string.IsNullOrEmpty(_brand_2), "LiveEvent", "assetbundle name");
            // The brand key names both the bundle and the sprite: a _brand_2 of "abc" requests
            // "BG_Detail_abc" from bundle "abc".
            if (!string.IsNullOrEmpty(_brand_2))
                assetBundleSprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(_brand_2,
                    $"BG_Detail_{_brand_2}");
            // An empty brand, or a sprite not found in the bundle, falls back to the addressable
            // "BG_Detail_default".
            if (null != assetBundleSprite)
            {
                _brand_img.sprite = assetBundleSprite;
            }
            else
            {
                GetBrandSprite("BG_Detail_default", _brand_img);
            }

            Normal_info = (lcs_mtt.P_Live_Tour_List_Detail_RES)_vParam.GetObject("normal_info");
            // Unregistering stays allowed for every err_cd except no_error_value_1.
            _enable_unregist = RALVEREL.ls._e_err_t.no_error_value_1 != Normal_info.err_cd;
            // Every showing starts at the summary step, whatever step the popup was on before.
            _panel_type = _type.normal_p1;
            DispPanel_normal_p1();
            return true;
        }

        /// <summary>
        /// When AddLoaderSprite returns true the image is hidden, and the completion callback shows
        /// it again; when it returns false the image's active state is left as it is.
        /// </summary>
        private void GetBrandSprite(string spriteName, Image image)
        {
            if (LazySingleton<AddressableManager>.Instance.AddLoaderSprite(spriteName, image,
                    () =>
                    {
                        image.gameObject.SetActive(true);
                        return;
                    }))
                image.gameObject.SetActive(false);
        }

        /// <summary>
        /// Panel 1 is for RALVEREL brands, panel 2 for Amazon brands, and panel 0 for all others.
        /// Exactly one panel is active, so _panels must hold at least three entries.
        /// </summary>
        private void SetPanel()
        {
            // The RALVEREL check runs first, so a brand for which both checks hold gets index 1.
            var index = 0;
            if (GlobalFunction.IsRALVERELBrand(_brand_2))
                index = 1;
            else if (GlobalFunction.IsAmazonBrand(_brand_2))
                index = 2;
            for (var i = 0; i < _panels.Length; i++) _panels[i].SetActive(i == index);
        }

        /// <summary>
        /// All panels are hidden before idx_ is shown, so an out-of-range idx_ throws
        /// IndexOutOfRangeException with every panel already hidden.
        /// </summary>
        public void SetNormalPanel(int idx_)
        {
            for (var i = 0; i < _normal_panels.Length; i++) _normal_panels[i].SetActive(false);
            _normal_panels[idx_].SetActive(true);
        }

        /// <summary>
        /// Redraws the summary step from Normal_info. It is also the return point after the result
        /// step and after a cancel, so every field is rewritten each time.
        /// </summary>
        private void DispPanel_normal_p1()
        {
            SetNormalPanel(0);
            _normal_p1_texts[0].text = Normal_info.brand;
            _normal_p1_texts[1].text = Normal_info.name;
            // Registrable events show the buy-in formatted by DisplayTDollorNumerical; others show
            // the localized label_pre_reg_not text.
            if (Normal_info.enable_register)
            {
                _normal_p1_texts[2].text = GlobalFunction.DisplayTDollorNumerical(Normal_info.buyin);
                _normal_p1_texts[2].color = GlobalFunction.GetColor("#4C5661", "#000000FF");
            }
            else
            {
                _normal_p1_texts[2].text =
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_pre_reg_not");
                _normal_p1_texts[2].color = GlobalFunction.GetColor("#ff6b11", "#000000FF");
            }

            _normal_p1_texts[2].color =
                GlobalFunction.GetColor(Normal_info.enable_register ? "#4C5661" : "#DC1000", "#000000FF");
            _normal_p1_texts[3].text = GlobalTimeManager.GetLiveEventStartDate(Normal_info.start_time);
            _normal_p1_texts[4].text = Normal_info.venue;
            // The ticket sprite comes from the event's own brand_2 bundle, e.g. brand_2 "abc"
            // gives "ticket_abc". It fills the map image until a downloaded map replaces it, and
            // is null when not found.
            var assetBundleSprite =
                FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(Normal_info.brand_2,
                    $"ticket_{Normal_info.brand_2}");
            _normal_p1_map.sprite = assetBundleSprite == null ? null : assetBundleSprite;
            // The bottom button follows the registered flag and is always clickable on this step.
            DispNormalBottomBtn(Normal_info.registered, true);
            if (!string.IsNullOrEmpty(Normal_info.map_image_file_name))
            {
                // Any earlier map registration is removed before a new one is added, so this popup
                // has at most one pending map request.
                LazySingleton<CustomImageManager>.Instance.Brand.RemoveReceiver(this);
                // When the map image isn't assigned the method ends here, before the btn_register
                // label below is set.
                if (!_normal_p1_map.IsAssigned()) return;

                _mapImageName = Normal_info.map_image_file_name;
                // Clears the previous cache so no earlier map is held while the new one loads.
                _mapSpriteCache = null;
                LazySingleton<CustomImageManager>.Instance.Brand.AddReceiver(this, _mapImageName);
            }

            _normal_p1_bottom_btn_text.text =
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_register");
        }

        /// <summary>
        /// Callback for the loaded map. A reply counts only when the map image is assigned, the
        /// name matches the latest request and result is true; otherwise the current sprite stays.
        /// </summary>
        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (!_normal_p1_map.IsAssigned() || !imageName.Equals(_mapImageName)) return;
            if (!result) return;

            _mapSpriteCache = spriteCache;

            _normal_p1_map.sprite = _mapSpriteCache.Value;
        }

        /// <summary>
        /// Reports the same assignment check that Receive and DispPanel_normal_p1 make on the map
        /// image.
        /// </summary>
        public bool IsAssigned()
        {
            return _normal_p1_map.IsAssigned();
        }

        /// <summary>
        /// Shows the register button when not registered and the registered button otherwise, and
        /// applies interactable_ to whichever is visible. text_ replaces the register label only
        /// when it is non-empty and only in the unregistered case.
        /// </summary>
        public void DispNormalBottomBtn(bool registered_yn_, bool interactable_, string text_ = "")
        {
            _normal_p1_bottom_btns[0].gameObject.SetActive(!registered_yn_);
            _normal_p1_bottom_btns[1].gameObject.SetActive(registered_yn_);
            if (!registered_yn_)
            {
                _normal_p1_bottom_btns[0].interactable = interactable_;
                if (!string.IsNullOrEmpty(text_)) _normal_p1_bottom_btn_text.text = text_;
            }
            else
            {
                _normal_p1_bottom_btns[1].interactable = interactable_;
            }
        }

        /// <summary>
        /// Result step after a successful register: shows the e-mail from the response and changes
        /// the bottom label to btn_confirm. A further click on this step returns to the summary.
        /// </summary>
        private void DispPanel_normal_p3(lcs_mtt.P_Live_Tour_Register_RES pk_)
        {
            SetNormalPanel(2);
            _normal_p3_email.text = pk_.email;
            _normal_p1_bottom_btn_text.text =
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
        }

        /// <summary>
        /// Registered-state step: shows one of two messages depending on whether unregistering is
        /// allowed, plus a registered button that is clickable only in that case.
        /// </summary>
        private void DispPanel_normal_p4()
        {
            SetNormalPanel(3);
            _normal_p1_texts[0].text = Normal_info.brand;
            _normal_p1_texts[1].text = Normal_info.name;
            _normal_p4_msg[0].SetActive(_enable_unregist);
            _normal_p4_msg[1].SetActive(!_enable_unregist);
            DispNormalBottomBtn(registered_yn_: true, _enable_unregist);
        }

        /// <summary>
        /// Waits for the full-screen slide-out when the popup has that animator, then closes;
        /// without the animator the popup closes at once.
        /// </summary>
        private IEnumerator ClosePopupRoutine()
        {
            var component = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (component != null) yield return StartCoroutine(component.MoveOutFullScreen());
            ClosePopup(false);
        }

        /// <summary>
        /// Three codes show a dialog and leave the step unchanged; any other code counts as
        /// success. no_error_value_1 also clears verified_of_kyc, so the next CheckRedeem asks for
        /// identity verification again.
        /// </summary>
        public void Draw_P_Live_Tour_Register_RES(lcs_mtt.P_Live_Tour_Register_RES pk_)
        {
            switch (pk_.err_cd)
            {
                case RALVEREL.ls._e_err_t.no_error_value_1:
                    Normal_info.verified_of_kyc = false;
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_live_register"),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_not_verified")
                            .ParceNewLine(),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_verify_id"),
                        null, CallbackKyc);
                    return;
                case RALVEREL.ls._e_err_t.no_error_value_2:
                    FSMonoSingleton<PopupManager>.Instance.ShowNoMembershipPopup(
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_live_register"));
                    return;
                case RALVEREL.ls._e_err_t.no_error_value_3:
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_live_register"),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_live_reg_off")
                            .ParceNewLine(),
                        LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                    return;
                default:
                    // Success moves to the result step, marks the event registered and takes the
                    // server's enable_cancel as the new unregister permission.
                    _panel_type = _type.normal_p3;
                    DispPanel_normal_p3(pk_);
                    Normal_info.registered = true;
                    _enable_unregist = pk_.enable_cancel;
                    return;
            }
        }

        /// <summary>
        /// Applies a cancel response: clears registered, stores the returned tdollar and redraws
        /// the summary so the register button returns, then shows a toast.
        /// </summary>
        public void Draw_P_Live_Tour_Cancel_RES(lcs_mtt.P_Live_Tour_Cancel_RES pk_)
        {
            Normal_info.registered = false;
            Normal_info.tdollar = pk_.tdollar;
            _panel_type = _type.normal_p1;
            DispPanel_normal_p1();
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_td_unregister_completed"));
        }

        /// <summary>
        /// Gate before the register request. Membership is checked first, then KYC; each failure
        /// shows its own dialog, with verification offered through CallbackKyc, and returns false.
        /// verified_of_kyc is read once, up front.
        /// </summary>
        private bool CheckRedeem(string title_)
        {
            var verifiedOfKyc = Normal_info.verified_of_kyc;
            if (FSMonoSingleton<AccountManager>.Instance.get_membership() == _e_user_membership.none)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowNoMembershipPopup(title_);
                return false;
            }

            if (!verifiedOfKyc)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, title_,
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_not_verified")
                        .ParceNewLine(),
                    LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_verify_id"),
                    null, CallbackKyc);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Drops the map receiver registration made in DispPanel_normal_p1 whenever the popup is
        /// disabled.
        /// </summary>
        private void OnDisable()
        {
            LazySingleton<CustomImageManager>.Instance.Brand.RemoveReceiver(this);
        }

        /// <summary>
        /// Dispatches the bottom button by step. On the summary, an unregistered user is stopped
        /// when enable_register is false or cant_register_by_remain_time is set, and otherwise
        /// moves on to ticket selection. A registered user gets either the irrevocable message or a
        /// Yes/No cancel prompt. On ticket selection the click runs CheckRedeem, then sends the
        /// register request with the chosen ticket. On the result step it returns to the summary.
        /// </summary>
        public void OnClickRedeem()
        {
            switch (_panel_type)
            {
                case _type.normal_p1:
                    if (!Normal_info.registered)
                    {
                        if (!Normal_info.enable_register)
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
                                    "title_live_register"),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_live_reg_off")
                                    .ParceNewLine(),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                        }
                        else if (Normal_info.cant_register_by_remain_time)
                        {
                            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
                                    "title_live_register"),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-200927")
                                    .ParceNewLine(),
                                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                        }
                        else
                        {
                            _panel_type = _type.normal_p2;
                            _normal_p2.DispPanel();
                        }
                    }
                    else if (!_enable_unregist)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
                                "title_live_unregister"),
                            LazySingleton<Localization.LocalizationService>.Instance
                                .GetTextByKey("msg_live_event_irrevocable_unregister").ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"));
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO,
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
                                "title_live_unregister"),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_td_unregister")
                                .ParceNewLine(),
                            LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm"), null,
                            CallbackUnRegist);
                    }

                    return;
                case _type.normal_p2:
                    if (!CheckRedeem(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
                            "title_live_register"))) return;
                    // _panel_type is not changed here; only a drawn register response moves the
                    // popup on to the result step.
                    LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Register_REQ(
                        Normal_info.live_tour_no,
                        _normal_p2.UsedTicket);
                    return;
                case _type.normal_p3:
                    _panel_type = _type.normal_p1;
                    DispPanel_normal_p1();
                    return;
            }
        }

        /// <summary>
        /// Only Yes sends the cancel request; any other button leaves the registration as it is.
        /// </summary>
        public void CallbackUnRegist(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
                LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Cancel_REQ(Normal_info.live_tour_no);
        }

        /// <summary>
        /// Yes opens the identity verification popup; other answers do nothing.
        /// </summary>
        public void CallbackKyc(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
                FSMonoSingleton<PopupManager>.Instance.ShowKYCVerifyYourIdentity();
        }

        /// <summary>
        /// Plays the click sound, then closes through ClosePopupRoutine so the slide-out can finish
        /// first.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// Returns early when Normal_info is null, that is, before ShowPopup has set it.
        /// </summary>
        public void OnClickDetailiInfo()
        {
            if (Normal_info == null) return;
            Api.OpenUrl(Normal_info.url);
        }

        public void OnClickMapInfo()
        {
            if (Normal_info == null) return;
            Api.OpenUrl(Normal_info.venue_map_url);
        }
    }
}
