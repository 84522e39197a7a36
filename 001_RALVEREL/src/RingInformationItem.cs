/*
 * Sets or clears a single text line, and trims the content with an ellipsis through UIUtil when
 * doEllipsis is true.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;

    public class RingInformationItem : UIMonoBehaviour
    {
        [SerializeField] private Text _text;

        public void SetDisp(string content, bool doEllipsis)
        {
            if (doEllipsis == true)
            {
                UIUtil.SetTextWithEllipsis(_text, content);
            }
            else
            {
                _text.text = content;
            }
        }

        public void Clear()
        {
            _text.text = string.Empty;
        }
    }
}
