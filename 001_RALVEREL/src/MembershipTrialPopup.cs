/*
 * Shows a membership trial banner popup whose image arrives through the banner image cache.
 * ShowPopup reads the banner name and popup id from the parameters, picks the button label from
 * the trial info held by DataManager, and calls LoadBanner. LoadBanner registers this popup as a
 * receiver for that name, and Receive later sets the sprite if the name still matches. The buttons
 * either store a don't-show setting with the popup id or open the target chosen by the trial
 * info's banner type, and both end in OnClickClose.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using Util;

namespace RALVEREL
{
    public class MembershipTrialPopup : BasePopupMonoBehaviour, IImageCacheReceiver
    {
        public MembershipTrialPopup() : base(PopupController.PopupType.MembershipTrialPopup) { }

        [SerializeField]
        Image _img;

        /// <summary>
        /// Name of the banner last requested; Receive compares against it to drop answers for other
        /// names.
        /// </summary>
        string _imageName;
        SpriteCache _spriteCache;

        [SerializeField]
        Text _buttonText;

        Coroutine _corountine;

        int _popup_id = 0;
        string _banner_img_name = "";

        public override long onGetGCKey()
        {
            return 0;
        }

        /// <summary>
        /// Popup result settings
        /// </summary>
        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            if (_vParam == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }

            _banner_img_name = _vParam.GetString("img");
            _popup_id = _vParam.GetInt("popup_id");

            var ab = DataManager.Instance._membership_trial_info;
            if (ab.banner_ty == _e_banner.popup)
            {
                // For a popup-type banner the label key is built from link_txt, e.g. link_txt
                // "abc" gives "btn_popup_abc"; every other type uses one fixed key.
                _buttonText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_popup_" + ab.link_txt);
            }
            else
            {
                _buttonText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_get_memberships");
            }

            LoadBanner();

            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            return true;
        }

        void LoadBanner()
        {
            if (!string.IsNullOrEmpty(_banner_img_name))
            {
                // Drops any earlier registration before adding a new one, so this popup waits on
                // one image name at a time; an empty name skips all of this and the image keeps
                // its current sprite.
                CustomImageManager.Instance.Banner.RemoveReceiver(this);

                if (!_img.IsAssigned())
                    return;

                _imageName = _banner_img_name;
                _spriteCache = null;

                CustomImageManager.Instance.Banner.AddReceiver(this, _imageName);
            }
        }


        public void Receive(bool result, string imageName, SpriteCache spriteCache)
        {
            if (!_img.IsAssigned() || !imageName.Equals(_imageName))
                return;

            // A failed load leaves the current sprite in place.
            if (!result)
                return;

            // The SpriteCache is kept in a field next to the sprite taken from it, and LoadBanner
            // clears it when a new request starts.
            _spriteCache = spriteCache;

            _img.sprite = _spriteCache.Value;
        }

        public bool IsAssigned()
        {
            return _img.IsAssigned();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);

            if (_corountine != null)
                StopCoroutine(_corountine);
        }

        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickDontShow()
        {
            // Stores the popup id as text under the trial popup config key, then closes.
            SocketManager.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.sbsc_trial_event_popup, _popup_id.ToString());
            OnClickClose();
        }

        public void OnClickTryItToday()
        {
            var info = DataManager.Instance._membership_trial_info;
            // Without trial info the method returns before closing, so the popup stays open.
            if (info == null)
                return;

            switch (info.banner_ty)
            {
                case _e_banner.url:
                    PopupManager.Instance.ShowWebViewPopup("BMM", info.link_txt);
                    break;
                case _e_banner.popup:
                    {
                        // For a popup-type banner only the link text "wsoppevent" opens a page;
                        // any other text opens nothing, but the popup still closes below.
                        if (info.link_txt.Equals("wsoppevent"))
                            PopupManager.Instance.ShowEventParadise();
                    }
                    break;
                default:
                    PopupManager.Instance.ShowMembershipShopPopup();
                    break;
            }

            OnClickClose();
        }
    }
}
