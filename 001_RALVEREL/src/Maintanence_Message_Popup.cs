/*
 * Shows a maintenance notice whose confirm button closes the popup and then calls
 * App.ApplicationQuit, while the close button only closes. ShowPopup builds the time line from the
 * "start" and "end" parameters joined by " ~ ", puts the "msg" parameter in the description, and
 * moves the description down by a fixed multiple of its font's line height.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Maintanence_Message_Popup : BasePopupMonoBehaviour
    {
        public Maintanence_Message_Popup() : base(PopupController.PopupType.Maintenance) { }
        public override long onGetGCKey()
        {
            return 0;
        }

        #region 멤버
        [SerializeField]
        private Text _maintenance_time_text;
        [SerializeField]
        private Text _description_text;
        #endregion

        #region Public Methods
        /// <summary>
        /// Popup result settings
        /// </summary>
        public override bool ShowPopup()
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            _maintenance_time_text.text = _vParam.GetString("start") + " ~ " + _vParam.GetString("end");
            _description_text.text = _vParam.GetString("msg");

            RectTransform text_rt = _description_text.GetComponent<RectTransform>();
            // The y value works out to minus 32 line heights: a line height of 20 gives 20 * 32 *
            // 2 / 2 = 640, so y = -640, and x is kept.
            text_rt.anchoredPosition = new Vector2(text_rt.anchoredPosition.x, -_description_text.font.lineHeight * 32 * 2 / 2);

            return true;
        }
        #endregion
        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
        #region Private Methods
        /// <summary>
        /// Confirm 버튼 클릭
        /// </summary>
        public void OnClickConfirm()
        {
            ClosePopup();

            // 게임종료
            App.ApplicationQuit();
        }
        #endregion

    }
}
