/*
 * Shows a system notice with a title, text and an optional image loaded from a local path, and
 * sizes its scroll content to fit. ShowPopup reads every value from the parameters, including the
 * message number that the don't-show button sends as a user config value. Every close path goes
 * through ClosePopup, which first starts the page's SystemNoticeDetailAsync and then runs the base
 * close.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 공지사항 팝업 클래스
    /// </summary>
    public class Notice_Message_Popup : BasePopupMonoBehaviour
    {
        public Notice_Message_Popup() : base(PopupController.PopupType.System_Notice_Message_Popup) { }
        public override long onGetGCKey()
        {
            return 0;
        }

        #region 멤버
        [SerializeField]
        Text _title_text = null;
        [SerializeField]
        Text _content_text = null;
        [SerializeField]
        RectTransform _content_scroll_rect = null;
        [SerializeField]
        Image _notice_image = null;


        int _message_no;
        string _notice_img;
        int _notice_spr_height;
        #endregion

        #region Public Methods
        /// <summary>
        /// Popup result settings
        /// </summary>
        public override bool ShowPopup()
        {
            GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            _title_text.text = _vParam.GetString("title");
            _content_text.text = _vParam.GetString("content");

            _notice_spr_height = _vParam.GetInt("image_height");
            _notice_img = _vParam.GetString("image");

            if (!string.IsNullOrEmpty(_notice_img))
            {
                // Loads the file through NativeGallery with a maximum size of 840, a non-readable
                // texture and no mipmaps; the sprite covers the whole texture with a centred
                // pivot.
                Texture2D tex = NativeGallery.LoadImageAtPath(_notice_img, 840, true, false);

                Rect rec = new Rect(0, 0, tex.width, tex.height);
                _notice_image.sprite = Sprite.Create(tex, rec, new Vector2(0.5f, 0.5f));

                // The displayed height is the "image_height" parameter, not the texture height,
                // and the width stays as set in the layout.
                _notice_image.GetComponent<RectTransform>().sizeDelta = new Vector2(_notice_image.GetComponent<RectTransform>().sizeDelta.x, _notice_spr_height); ;
                _notice_image.gameObject.SetActive(true);

                // Scroll content height is the text height plus the image height plus 50, e.g. 300
                // + 400 + 50 = 750; without an image it is 300 + 50 = 350.
                _content_scroll_rect.sizeDelta = new Vector2(_content_scroll_rect.sizeDelta.x, _content_text.preferredHeight + _notice_image.GetComponent<RectTransform>().sizeDelta.y + 50f);
            }
            else
            {
                _notice_image.gameObject.SetActive(false);
                _content_scroll_rect.sizeDelta = new Vector2(_content_scroll_rect.sizeDelta.x, _content_text.preferredHeight + 50);
            }

            _content_text.GetComponent<RectTransform>().sizeDelta = new Vector2(_content_text.GetComponent<RectTransform>().sizeDelta.x, _content_text.preferredHeight + 50);
            // Moves the text down by half its new height, e.g. a height of 350 gives y = -175, and
            // x is kept.
            _content_text.GetComponent<RectTransform>().anchoredPosition = new Vector2(_content_text.GetComponent<RectTransform>().anchoredPosition.x, (-(_content_text.GetComponent<RectTransform>().sizeDelta.y / 2)));
            _message_no = _vParam.GetInt("message_no");

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            PageController page = GameUIManager.Instance.GetPageUI();
            if (page != null)
            {
                // Forget starts the UniTask without awaiting it, so the close does not wait for it
                // to finish.
                page.SystemNoticeDetailAsync().Forget();
            }
            base.ClosePopup(auto_close_);
        }
        #endregion

        #region Private Methods

        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
        public void OnClickOK()
        {
            ClosePopup();
        }
        public void OnClickDontShow()
        {
            SocketManager.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.system_notice_popup, _message_no.ToString());
            ClosePopup();
        }

        #endregion

    }
}
