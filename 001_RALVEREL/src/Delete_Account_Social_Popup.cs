/*
 * Confirms deletion of an account that has no password to re-enter. OnClickConfirm requires the
 * agreement toggle to be on and shows a localized toast otherwise. It then sends the same
 * delete-account check request as the password flow, with an empty string. OnDeleteAccountConfirm
 * takes a button result and sends the final delete request only for Yes; any other result does
 * nothing.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using hs_network;

namespace RALVEREL
{
    using Localization;

    public class Delete_Account_Social_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private Toggle _nearest_blind_toggle = null;

        #region 초기화 & 갱신 & 종료
        public Delete_Account_Social_Popup()
            : base(PopupController.PopupType.DeleteAccountSocial)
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

            if (_nearest_blind_toggle.isOn == false)
            {
                // Returning here means a request is only sent after the toggle is checked.
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_delete_account_agree_check").ParceNewLine(), true);
                return;
            }
            // An empty string is sent where the email deletion popup sends the hashed password.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Delete_Account_Check_REQ(string.Empty);
        }

        public void OnDeleteAccountConfirm(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Delete_Account_REQ();
            }
        }
        #endregion
    }
}
