/*
 * Popup that shows the signed-in user's avatar, nickname and membership name, plus a QR code for
 * their account. Awake builds a QRCodeLoader from a localized URL, two keys prefixed "live_" (one
 * ending in the user number), LoadQRCode as the producer, and an image size. ShowPopup fills the
 * profile fields and calls the loader with SetQRCode as the result callback. LoadQRCode fetches a
 * token, stores its expiry per user, and has the shared encoder turn the URL plus token into a
 * code delivered to the given callback.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class MePanel_QRCode_Popup : BasePopupMonoBehaviour
    {
        #region 정의문
        [SerializeField] private Image _qr_code_image = null;
        [SerializeField] private UIAvatar _avatarUi;
        [SerializeField] private Text _user_nickname_text = null;
        [SerializeField] private Text _membership_text = null;
        private QRCodeLoader _qrCodeLoader;

        /// <summary>
        /// Image size handed to the loader.
        /// </summary>
        private readonly int _image_size = 576;
        #endregion

        public MePanel_QRCode_Popup() : base(PopupController.PopupType.QR_Code_Popup)
        {
        }

        protected override void Awake()
        {
            base.Awake();

            const string prefix = "live_";
            string qrUrl = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("url_live_qr");
            
            _qrCodeLoader = new QRCodeLoader(
                qrUrl, 
                $"{prefix}QR_CREATE_URL",
                $"{prefix}QR_Code_USER_IMAGE_{FSMonoSingleton<AccountManager>.Instance.GetUserNo()}",
                LoadQRCode,
                _image_size);
        }

        public override long onGetGCKey()
        {
            return 0;
        }
        
        private void LoadQRCode(string qrUrl, QRCodeEncodeController.QREncodeFinished callback)
        {
            // Starts the async load without awaiting it. Forget lets it finish on its own, so the
            // caller is not blocked.
            LoadQRCodeAsync(qrUrl, callback).Forget();
        }
        
        private async UniTaskVoid LoadQRCodeAsync(string qrUrl, QRCodeEncodeController.QREncodeFinished callback)
        {
            var result = await Api.Register.QRToken.PostAsync(FSMonoSingleton<AccountManager>.Instance.GetUserNo().ToString(),
                FSMonoSingleton<AccountManager>.Instance.GetSessionToken(), false, true);
            
            // An unfinished request stops here silently. A finished one with a nonzero result is
            // reported through ErrorCodeHelper and also produces no code.
            if (false == result.IsDone)
            {
                return;
            }
            
            if (result.Resp.result != 0)
            {
                ErrorCodeHelper.HandleLocalize(result.Resp.result, System.Reflection.MethodBase.GetCurrentMethod().Name);
                return;
            }

            // The key includes the user number, so each account on the device keeps its own
            // expiry.
            PlayerPrefs.SetString($"QR_Code_EXPIRE_DATE_{FSMonoSingleton<AccountManager>.Instance.GetUserNo()}", result.Resp.exp_dt);
                
            // The callback is subscribed before Encode is called, so it is in place when encoding
            // finishes.
            FSMonoSingleton<QRCodeEncodeController>.Instance.onQREncodeFinished += callback;
            // The QR content is the localized URL with the token appended.
            string url = $"{qrUrl}{result.Resp.token}";
            FSMonoSingleton<QRCodeEncodeController>.Instance.Encode(url, QRCodeEncodeController.CodeMode.QR_CODE);
        }


        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform p_rect = transform.GetComponent<RectTransform>();
            if (object.ReferenceEquals(p_rect, null))
            { }
            else
            {
                UIUtil.SetOffsets(p_rect, 0, 0, 0, 0);
            }

            // The avatar is filled only when IsAssigned is true, and the nickname only when its
            // Text is set.
            if (_avatarUi.IsAssigned())
            {
                _avatarUi.SetAvatar(
                    FSMonoSingleton<AccountManager>.Instance.GetNickName(),
                    FSMonoSingleton<AccountManager>.Instance.GetImageName(),
                    FSMonoSingleton<AccountManager>.Instance.get_membership());
                
                _avatarUi.SetFlag(FSMonoSingleton<AccountManager>.Instance.GetSignUpCountryCode());
            }

            if (_user_nickname_text)
            {
                GlobalFunction.SetNickName(FSMonoSingleton<AccountManager>.Instance.GetNickName(), _user_nickname_text);
            }

            // Platinum members get one color string and all others the other.
            _membership_text.text = GlobalTourManager.GetMyMembershipName(
                _e_user_membership.platinum == FSMonoSingleton<AccountManager>.Instance.get_membership() ? "34D8E6" : "000000");

            // The result reaches SetQRCode through the loader.
            _qrCodeLoader.Load(SetQRCode);

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Logs and returns instead of closing when gameObject compares equal to null.
            if (this.gameObject == null)
            {
                HSDebug.ErrLog("TableSettingPopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);
        }

        System.Collections.IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator p_full_screen_animator = this.gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (p_full_screen_animator != null)
            {             
                yield return StartCoroutine(p_full_screen_animator.MoveOutFullScreen());
            }

            ClosePopup();
        }

        public void SetQRCode(QRCode qrCode)
        {
            // The image is optional, so nothing is assigned when it is not set.
            if (_qr_code_image)
            {
                _qr_code_image.sprite = qrCode.Sprite;
            }
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // With an animator the slide-out plays before closing. Without one the popup closes at
            // once.
            if (this.gameObject.GetComponent<FullScreenPanelOpenAnimator>() != null)
            {
                StartCoroutine(ClosePopupRoutine());
            }
            else
            {
                ClosePopup();
            }
        }

        public void OnClickSendEmailPop()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowQRCodeSendEmailPopup();
        }
    }
}
