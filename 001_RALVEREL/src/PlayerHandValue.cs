/*
 * Shows a hand description and sets this element's rect height from one of two serialized styles,
 * picked by the caller's line count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public partial class PlayerHandValue : UIMonoBehaviour
    {
        [SerializeField]
        private Text _hand_text;

        [SerializeField]
        private Style _styleSingleLine;
        [SerializeField]
        private Style _styleDoubleLine;

        public void SetDisp(string hand_string_, int lineCount)
        {
	        _hand_text.text = hand_string_;
	        // Only a count of exactly 1 selects the single-line style, so 0, 2 or more all get the
	        // double-line height.
	        SetStyle(lineCount == 1 ? _styleSingleLine : _styleDoubleLine);
        }

        private void SetStyle(Style style)
        {
	        UIUtil.SetSizeDeltaY(rectTransform, style.Height);
        }

        public void Clear()
        {
            _hand_text.text = string.Empty;
        }
    }
}
