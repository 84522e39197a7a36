/*
 * Shows a shared one-message popup. ShowPopup sets all four offsets of the popup's RectTransform
 * to zero and copies the "message" parameter into the content text. The close and confirm buttons
 * both end in ClosePopup, and only the close button plays the click sound first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 공용으로 쓰기위한 메시지 팝업
    /// </summary>
    public class Block_Message_Popup : BasePopupMonoBehaviour
    {
        public Block_Message_Popup() : base(PopupController.PopupType.Block_Message_Popup) { }
        public override long onGetGCKey()
        {
            return 0;
        }
        #region 멤버
        [SerializeField]
        Text _content_text;
        #endregion

        #region Public Methods
        /// <summary>
        /// Popup result settings
        /// </summary>
        public override bool ShowPopup()
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            // The offset reset is skipped when no RectTransform is found, but the text below is
            // still filled.
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            _content_text.text = _vParam.GetString("message");
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        #endregion

        #region Private Methods
        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        /// <summary>
        /// Confirm 버튼 클릭
        /// </summary>
        public void OnClickConfirm()
        {
            ClosePopup();
        }
        #endregion
    }
}
