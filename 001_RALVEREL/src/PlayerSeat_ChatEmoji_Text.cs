/*
 * Fills one speech bubble's text and tints its body and tail images with the same color. RIT
 * messages and nonzero aii_type_ values get bold rich-text, while plain chat keeps the text
 * unformatted.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 말주머니 문자열 표시
    /// </summary>
    public class PlayerSeat_ChatEmoji_Text : UIMonoBehaviour
    {
        [SerializeField]private Text                    _action_text;
        [SerializeField] private UnityEngine.UI.Image   _bubble_img;
        [SerializeField] private UnityEngine.UI.Image   _endpart_img;

        private void Awake()
        {
        }

        /// <summary>
        /// 값설정
        /// </summary>
        public void ShowInfo(string action_, bool rit_yn_, int aii_type_)
        {
            // RIT takes precedence, and aii_type_ is ignored when rit_yn_ is true.
            if (rit_yn_)
            {
                /// RIT의 글자 색상은 white로 고정함
                _action_text.text = string.Format("<b>{0}</b>", action_);

                _bubble_img.color = Color.white;
                _endpart_img.color = Color.white;
            }
            else 
            {
                // aii_type_ 1 gives white images; any other nonzero value, e.g. 2, gives #D93636,
                // and zero falls to the plain case with #FFE487.
                if (aii_type_ != 0)
                {
                    _action_text.text = string.Format("<b>{0}</b>", action_);
                    _bubble_img.color = (1 == aii_type_) ? Color.white : GlobalFunction.GetColor("#D93636");
                    _endpart_img.color = (1 == aii_type_) ? Color.white : GlobalFunction.GetColor("#D93636");
                }
                else 
                {
                    _action_text.text = action_;
                    _bubble_img.color = GlobalFunction.GetColor("#FFE487");
                    _endpart_img.color = GlobalFunction.GetColor("#FFE487");
                }
            }   
        }
    }

}
