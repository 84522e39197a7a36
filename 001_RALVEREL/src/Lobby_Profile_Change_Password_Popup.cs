/*
 * Lets the user change their password by entering the current one and the new one twice. Each of
 * the three fields has a pair of eye buttons that swap with each other and switch that field
 * between plain and masked text. ShowPopup disables the change button. OnValueChangeInput enables
 * it only when all three trimmed inputs are at least eight characters and
 * GlobalFunction.CheckPassword accepts the new and confirm pair. OnClickChangePassword then sends
 * the current and new passwords, each passed through GlobalFunction.MD5Hash, in one request.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Change_Password_Popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Each visible/invisible pair is toggled together, so one button of a pair is active at a
        /// time.
        /// </summary>
        [SerializeField]
        private GameObject _current_password_visible_button = null;
        [SerializeField]
        private GameObject _current_password_invisible_button = null;
        [SerializeField]
        private GameObject _password_visible_button = null;
        [SerializeField]
        private GameObject _password_invisible_button = null;
        [SerializeField]
        private GameObject _confirm_password_visible_button = null;
        [SerializeField]
        private GameObject _confirm_password_invisible_button = null;

        [SerializeField]
        private InputField _current_password_inputField = null;
        [SerializeField]
        private InputField _new_password_inputField = null;
        [SerializeField]
        private InputField _new_password_confirm_inputField = null;

        [SerializeField]
        private GGButtonEx _change_btn = null;

        #region 초기화 & 갱신 & 종료
        public Lobby_Profile_Change_Password_Popup()
           : base(PopupController.PopupType.ChangePassword)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            // The button is disabled on every show, so a reopened popup starts locked until the
            // inputs pass OnValueChangeInput.
            _change_btn.SetDisable(true);
            return base.ShowPopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        #endregion

        #region 팝업 자체 버튼 이벤트.

        public void OnClickCurrentPasswordVisible()
        {
            _current_password_visible_button.SetActive(false);
            _current_password_invisible_button.SetActive(true);

            _current_password_inputField.contentType = InputField.ContentType.Standard;
            _current_password_inputField.ForceLabelUpdate();
        }

        public void OnClickCurrentPasswordInvisible()
        {
            _current_password_visible_button.SetActive(true);
            _current_password_invisible_button.SetActive(false);

            _current_password_inputField.contentType = InputField.ContentType.Password;
            _current_password_inputField.ForceLabelUpdate();
        }

        public void OnClickPasswordVisible()
        {
            _password_visible_button.SetActive(false);
            _password_invisible_button.SetActive(true);

            _new_password_inputField.contentType = InputField.ContentType.Standard;
            _new_password_inputField.ForceLabelUpdate();
        }

        public void OnClickPasswordInvisible()
        {
            _password_visible_button.SetActive(true);
            _password_invisible_button.SetActive(false);

            _new_password_inputField.contentType = InputField.ContentType.Password;
            _new_password_inputField.ForceLabelUpdate();
        }

        public void OnClickConfirmPasswordVisible()
        {
            _confirm_password_visible_button.SetActive(false);
            _confirm_password_invisible_button.SetActive(true);

            _new_password_confirm_inputField.contentType = InputField.ContentType.Standard;
            _new_password_confirm_inputField.ForceLabelUpdate();
        }

        public void OnClickConfirmPasswordInvisible()
        {
            _confirm_password_visible_button.SetActive(true);
            _confirm_password_invisible_button.SetActive(false);

            _new_password_confirm_inputField.contentType = InputField.ContentType.Password;
            _new_password_confirm_inputField.ForceLabelUpdate();
        }
        #endregion

        #region 변할 수 있는 팝업 버튼 이벤트.

        /// <summary>
        /// Waits for the move-out animation when the animator is present; otherwise it closes at
        /// once.
        /// </summary>
        private System.Collections.IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator gameobj = gameObject.GetComponent<FullScreenPanelOpenAnimator>();

            if (gameobj != null)
            {
                yield return StartCoroutine(gameobj.MoveOutFullScreen());
            }

            ClosePopup();
        }

        /// <summary>
        /// 닫기 버튼 눌렀을 경우.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // Closing always goes through the coroutine, which closes immediately when there is no
            // animator.
            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// Returns the new password trimmed the same way as in validation and in the change
        /// request.
        /// </summary>
        public string GetNewPassword()
        {
            return _new_password_inputField.text.Trim('\u200B');
        }

        public void OnValueChangeInput()
        {
            // Zero-width space characters are removed from both ends before measuring, so they
            // never count toward the eight-character minimum.
            var currentPasswordStr = _current_password_inputField.text.Trim('\u200B');
            var newpasswordStr = _new_password_inputField.text.Trim('\u200B');
            var newpasswordconfirmStr = _new_password_confirm_inputField.text.Trim('\u200B');

            // length check
            if ( currentPasswordStr.Length < 8
                || newpasswordStr.Length < 8 
                || newpasswordconfirmStr.Length < 8 
                || GlobalFunction.CheckPassword(newpasswordStr, newpasswordconfirmStr) != _e_input_field_error.COMPLETE )
            {
                // Example: a current password of 7 characters keeps the button disabled even when
                // the new pair matches. The rules for the new password itself are left to
                // CheckPassword.
                _change_btn.SetDisable(true);
                return ;
            }
            _change_btn.SetDisable(false);
        }

        public void OnClickChangePassword()
        {
            // No checks run here; the only gate is the button state set by OnValueChangeInput. The
            // confirm field's text is not sent.
            var currentPasswordStr = _current_password_inputField.text.Trim('\u200B');
            var newPasswordStr = _new_password_inputField.text.Trim('\u200B');
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Password_Change_REQ(GlobalFunction.MD5Hash(currentPasswordStr), GlobalFunction.MD5Hash(newPasswordStr));
        }
        #endregion
    }
}
