/*
 * Asks for the account password before account deletion and sends a delete-account check request
 * to the server. OnClickConfirm strips zero-width space characters from both ends of the input and
 * shows a localized toast if nothing is left. Otherwise it sends the trimmed text passed through
 * GlobalFunction.MD5Hash. The two eye buttons work as a pair: each handler hides its own button,
 * shows the other and switches the field between plain and masked display, so one button of the
 * pair is active at a time. ShowPopup passes zero for all four offsets to UIUtil.SetOffsets on its
 * own RectTransform before handing over to the base class.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using hs_network;

namespace RALVEREL
{
    using Localization;

    public class Delete_Account_Email_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private GameObject _password_visible_button = null;
        [SerializeField]
        private GameObject _password_invisible_button = null;

        [SerializeField]
        private InputField _password_inputField = null;

        #region 초기화 & 갱신 & 종료
        public Delete_Account_Email_Popup()
            : base(PopupController.PopupType.DeleteAccountEmail)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            // The offsets are applied only when a RectTransform is found, and base.ShowPopup runs
            // either way.
            var rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            return base.ShowPopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        #endregion

        #region 팝업 자체 버튼 이벤트.
        /// <summary>
        /// 닫기 버튼 눌렀을 경우.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ClosePopup();
        }
        #endregion

        #region 변할 수 있는 팝업 버튼 이벤트.

        public void OnClickConfirm()
        {
            //확인 클릭

            if (string.IsNullOrEmpty(_password_inputField.text.Trim('\u200B')))
            {
                // Returning here means no request is sent for an empty password. For example, an
                // input made of a single zero-width space trims to empty and shows this toast.
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_change_password_error1").ParceNewLine(), true);
                return;
            }

            // The text is trimmed the same way as in the check above, so the hashed value is
            // exactly the text that passed that check.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Delete_Account_Check_REQ(GlobalFunction.MD5Hash(_password_inputField.text.Trim('\u200B')));
        }

        public void OnClickPasswordVisible()
        {
            _password_visible_button.SetActive(false);
            _password_invisible_button.SetActive(true);

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Setting contentType alone does not redraw the text. ForceLabelUpdate shows the
            // switch between masked and plain at once instead of on the next edit.
            _password_inputField.contentType = InputField.ContentType.Standard;
            _password_inputField.ForceLabelUpdate();
        }

        public void OnClickPasswordInvisible()
        {
            _password_visible_button.SetActive(true);
            _password_invisible_button.SetActive(false);

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            _password_inputField.contentType = InputField.ContentType.Password;
            _password_inputField.ForceLabelUpdate();
        }
        #endregion
    }
}
