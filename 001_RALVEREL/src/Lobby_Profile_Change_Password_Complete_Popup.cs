/*
 * Confirmation shown after a password change, with nothing to do but close. ShowPopup passes zero
 * offsets to UIUtil.SetOffsets when a RectTransform is found and then defers to the base class.
 * The close button plays the click sound and closes with auto_close_ false.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Change_Password_Complete_Popup : BasePopupMonoBehaviour
    {
        #region 초기화 & 갱신 & 종료
        public Lobby_Profile_Change_Password_Complete_Popup()
            : base(PopupController.PopupType.ChangePasswordComplete)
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
    }
}
