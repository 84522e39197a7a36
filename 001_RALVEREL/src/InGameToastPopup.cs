/*
 * Toast showing the "message" parameter in a box resized to fit the text, closing itself after
 * three seconds. Awake stores the box's designed size; each ShowPopup restores it, lays out the
 * text, grows the box by the extra height the text needs and starts the timer coroutine, which
 * ClosePopup stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace RALVEREL
{
    public class InGameToastPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private Text _info_text = null;
        [SerializeField] private GameObject _info_obj = null;

        private Vector2 _origin_info_size = Vector2.zero;

        public InGameToastPopup() : base(PopupController.PopupType.ToastPopup)
        {
        }
        public override long onGetGCKey()
        {
            return 0;
        }

        protected override void Awake()
        {
            base.Awake();
            _origin_info_size = _info_obj.GetComponent<RectTransform>().sizeDelta; // 정상적인 값이 들어오게 하려면 awake()에서 저장을 해야 합니다.
        }
        public override bool ShowPopup()
        {
            // Zero offsets stretch the popup over its parent.
            transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

            recise_bg_obj(_info_obj, _origin_info_size, _info_text);
            StartCoroutine(ToastPopupAutoDestroy());

            return true;
        }
        private void recise_bg_obj(GameObject bg_obj_, Vector2 origin_size_, Text text_)
        {
            // Restoring the stored size first keeps repeated shows from growing the box further.
            bg_obj_.GetComponent<RectTransform>().sizeDelta = origin_size_;

            Vector2 origin_text_size = new Vector2(text_.GetComponent<RectTransform>().rect.width, text_.GetComponent<RectTransform>().rect.height);

            // 미리 컨텐츠 사이즈 계산
            text_.text = _vParam.GetString("message");
            Vector2 changed_text_size = new Vector2(text_.preferredWidth, text_.preferredHeight);

            // Width stays fixed; height only grows and never falls below the text area's original
            // height.
            Vector2 change_size = new Vector2(origin_text_size.x, (origin_text_size.y <= changed_text_size.y ? changed_text_size.y : origin_text_size.y));

            float distance_w = origin_text_size.x - change_size.x;
            float distance_h = origin_text_size.y - change_size.y;

            // Example: text area 60 high, message needing 90: distance_h is -30 and the box gets
            // 30 taller; distance_w is always 0, so width is unchanged.
            bg_obj_.GetComponent<RectTransform>().sizeDelta = new Vector2(bg_obj_.GetComponent<RectTransform>().sizeDelta.x - distance_w, bg_obj_.GetComponent<RectTransform>().sizeDelta.y - distance_h);
        }

        private IEnumerator ToastPopupAutoDestroy()
        {
            yield return new WaitForSeconds(3);
            ClosePopup();
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Stopping the timer means a manual close cannot be followed by a second ClosePopup
            // three seconds later.
            StopAllCoroutines();
            base.ClosePopup(auto_close_);
        }
        public override void OnClickClose()
        {
            ClosePopup();
        }
    }
}
