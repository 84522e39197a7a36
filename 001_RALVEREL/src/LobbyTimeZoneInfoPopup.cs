/*
 * A bottom popup that shows club time zone information. After the base popup setup, it sets the
 * popup rect's offsets to zero and reports success.
 */
using UnityEngine;

namespace RALVEREL
{
    // 로비 상단 클럽 타임존 정보 표시 팝업.
    public class LobbyTimeZoneInfoPopup : BottomPopupMonoBehaviour
    {
        public LobbyTimeZoneInfoPopup() : base(PopupController.PopupType.ClubTimeZoneInfo) { }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            var rectTransform = transform.GetComponent<RectTransform>();
            if (rectTransform != null)
            {
                UIUtil.SetOffsets(rectTransform, 0, 0, 0, 0);
            }

            return true;
        }
    }
}
