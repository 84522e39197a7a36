/*
 * Shows the user's QR code in a popup and emails that code as a JPEG to an address typed into the
 * field. Awake builds a QRCodeLoader from a localized base URL, two key strings and the 576 size,
 * and hands it LoadQRCode as the function that makes a code. LoadQRCode gets a fresh token from
 * the server and encodes the base URL plus that token. ShowPopup loads the code into the image and
 * sets the send button's state. Each input change re-checks the address, and OnClickSendEmail
 * loads the code again before uploading it.
 */
using static RALVEREL.Api;
using Image = UnityEngine.UI.Image;
using Cysharp.Threading.Tasks;
using System.Globalization;
using Localization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class MePanel_QRCode_SendEmail_Popup : BasePopupMonoBehaviour
    {
        // ====================================================================================
        #region 변수
        private int _image_size = 576;

        [SerializeField] private Image _qr_code_image;
        [SerializeField] private InputField _email_input;
        [SerializeField] private GGButtonEx _change_btn;

        /// <summary>
        /// Raised by DomainMapper when the domain cannot be converted to ASCII, and cleared on each
        /// input change.
        /// </summary>
        private bool _invalidEmailType = false;
        private bool _isValidFormat = false;
        private QRCodeLoader _qrCodeLoader;
        #endregion

        // ====================================================================================
        #region 생명주기
        public MePanel_QRCode_SendEmail_Popup() : base(PopupController.PopupType.QR_Code_Send_Email_Popup)
        { }

        protected override void Awake()
        {
            base.Awake();
            string region = "live_";
            string url = LocalizationService.Instance.GetTextByKey("url_live_qr");
            // Both key strings start with the "live_" prefix, and the second also ends with the
            // user number, so it differs per account.
            _qrCodeLoader = new QRCodeLoader(url, $"{region}QR_CREATE_URL", $"{region}QR_Code_USER_IMAGE_{AccountManager.Instance.GetUserNo()}", LoadQRCode, _image_size);
        }

        private void LoadQRCode(string qrUrl, QRCodeEncodeController.QREncodeFinished callback)
        {
            LoadQRCodeAsync(qrUrl, callback).Forget();
        }

        /// <summary>
        /// Requests a QR token for the current user and session. On a failed request or a nonzero
        /// result it returns without calling the callback. Otherwise it saves exp_dt under a
        /// per-user PlayerPrefs key, subscribes the callback, and encodes the base URL with the
        /// token appended: base "B" and token "T" encode "BT".
        /// </summary>
        private async UniTaskVoid LoadQRCodeAsync(string qrUrl, QRCodeEncodeController.QREncodeFinished callback)
        {
            var apiRes = await Api.Register.QRToken.PostAsync(AccountManager.Instance.GetUserNo().ToString(), AccountManager.Instance.GetSessionToken());
            if (apiRes.IsDone == false || apiRes.Resp.result != 0)
            {
                return;
            }

            PlayerPrefs.SetString($"QR_Code_EXPIRE_DATE_{AccountManager.Instance.GetUserNo()}", apiRes.Resp.exp_dt);
            // The callback is subscribed before Encode starts, so it is already attached when the
            // encoder reports the finished code.
            QRCodeEncodeController.Instance.onQREncodeFinished += callback;
            var newUrl = $"{qrUrl}{apiRes.Resp.token}";
            QRCodeEncodeController.Instance.Encode(newUrl, QRCodeEncodeController.CodeMode.QR_CODE);


        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            // Zeroes the popup rect's offsets before the code is loaded and the sound plays.
            RectTransform rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                UIUtil.SetOffsets(rectTransform, 0, 0, 0, 0);
            }

            _qrCodeLoader.Load(SetQRCode);

            // Runs the validation once on show, so an empty field starts with the send button
            // disabled because the empty string fails the pattern.
            OnValueChangeInput();

            // popup show sound.
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            return base.ShowPopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        #endregion

        public void SetQRCode(QRCode qrCode)
        {
            // The sprite is only assigned when the image reference is set.
            if (_qr_code_image)
                _qr_code_image.sprite = qrCode.Sprite;
        }

        /// <summary>
        /// Rewrites the domain to ASCII through DomainMapper and then matches the whole rewritten
        /// address, ignoring case. A non-ASCII domain is therefore checked in its xn-- form. Only
        /// the regex match is stored and returned.
        /// </summary>
        private bool CheckEmailAddress()
        {
            if (string.IsNullOrEmpty(_email_input.text))
            {
                _isValidFormat = false;
            }

            // Group 1 is the first "@" and group 2 is everything after it to the end, so "a@b@c"
            // hands "b@c" to DomainMapper.
            string mappedEmail = Regex.Replace(_email_input.text, @"(@)(.+)$", DomainMapper,
            RegexOptions.None);

            if (_invalidEmailType)
            {
                _isValidFormat = false;
            }

            _isValidFormat = Regex.IsMatch(mappedEmail, @"^(?(\"")(\"".+?(?<!\\)\""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                                 @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase);
            return _isValidFormat;
        }

        /// <summary>
        /// Returns "@" plus the IdnMapping ASCII form of the domain. If GetAscii throws
        /// ArgumentException, it raises the flag and returns the domain unchanged.
        /// </summary>
        private string DomainMapper(Match match)
        {
            IdnMapping idn = new IdnMapping();

            string domainName = match.Groups[2].Value;

            try
            {
                domainName = idn.GetAscii(domainName);
            }
            catch (System.ArgumentException)
            {
                _invalidEmailType = true;
            }

            return match.Groups[1].Value + domainName;
        }

        #region UI
        /// <summary>
        /// Called from ShowPopup and on each edit. It clears both flags, then disables the send
        /// button whenever CheckEmailAddress fails.
        /// </summary>
        public void OnValueChangeInput()
        {
            bool isDisable = _email_input.text.Trim("\u200B".ToCharArray()).Length > 0 ? false : true;
            _invalidEmailType = false;
            _isValidFormat = false;
            isDisable = !CheckEmailAddress();
            _change_btn.SetDisable(isDisable);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup(false);
        }

        public void OnClickSendEmail()
        {
            // The code goes through the loader again, and the upload starts from its callback.
            _qrCodeLoader.Load(qrCode => { QrImageUploadAsync(qrCode).Forget(); });
        }

        private async UniTaskVoid QrImageUploadAsync(QRCode qrCode)
        {
            // The method ends quietly on a null code, on empty JPEG bytes, or when the input field
            // is not assigned.
            if (qrCode == null)
            {
                return;
            }

            var textureBytes = qrCode.GetTextureBytes(Texture2DUtils.EncodeToJPG_Quality100);
            if (textureBytes == null || textureBytes.Length == 0 || !_email_input.IsAssigned())
            {
                return;
            }

            // Zero-width spaces are trimmed, since they can arrive with pasted text and would
            // otherwise be sent as part of the address; the domain goes in the ASCII form it was
            // checked in.
            string email = Regex.Replace(_email_input.text.Trim("\u200B".ToCharArray()), @"(@)(.+)$", DomainMapper);
            if (string.IsNullOrWhiteSpace(email))
            {
                return;
            }

            // Sends the address, the user number, the session token and the image as multipart
            // field "file" named qr_code.jpg. On success it shows the sent toast and closes
            // through OnClickClose, which also plays the click sound.
            var apiRes = await Api.Image.QRImageUpload.PostAsync(email, AccountManager.Instance.GetUserNo().ToString(),
                AccountManager.Instance.GetSessionToken(), new BinaryData("file", textureBytes, "qr_code.jpg", "image/jpg"));
            if(apiRes.IsDone == false || apiRes.Resp.result != 0)
            {
                return;
            }

            PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_qr_sent").ParceNewLine());

            OnClickClose();
        }
        #endregion


    }
}
