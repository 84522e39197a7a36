/*
 * One row of the detail list: SetDisp writes its text and stripes its background by index, and
 * UpdateSize fixes its height, which the list reads back when sizing the row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 위성투어 상세정보 - <!Begine> , 스크롤 텍스트 </!Begine>
    /// </summary>
    public class SatelliteDetail_Detail_Scroll_Text_item : MonoBehaviour
    {
        [SerializeField] private Text                   _content_text             = null;       // 표시 텍스트

        public void SetDisp(string content_, int idx_)
        {
            if (_content_text != null)
            {
                // Index 3 holds the buy-in or eligibility text and is truncated with an ellipsis.
                if (idx_ == 3)
                {
                    UIUtil.SetTextWithEllipsis(_content_text, content_);
                }
                else
                {
                    _content_text.text = content_;
                }
            }

            // 구분 짝수배경
            Image img = transform.GetComponent<Image>();
            if (null != img)
            {
                // Index 0 keeps its own color; odd rows are white and even rows light gray, so row
                // 1 is white and row 2 is 249/255 gray.
                if (0 < idx_)
                {
                    if (1 == idx_ % 2)
                    {
                        img.color = new Color(1, 1, 1, 1);
                    }
                    else
                    {
                        img.color = new Color(249.0f / 255.0f, 249.0f / 255.0f, 249.0f / 255.0f, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Row height, editable in the inspector; UpdateSize changes only the height and keeps the
        /// width.
        /// </summary>
        [SerializeField]
        private float size = 86;

        public void UpdateSize()
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().sizeDelta.x, size);
        }
    }
}
//  RALVEREL<End>
