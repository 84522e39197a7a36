/*
 * Fills a bubble's text with a localized insurance label and, on a second line, a formatted chip
 * amount.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;

    public class HandHistory_Upper_ChatBubble : UIMonoBehaviour
    {
        [SerializeField]
        private Text _chat_bubble_text;
        
        public void SetDisp(bool is_tour_, int club_no_, long diplay_value_)
        {
            _chat_bubble_text.text = string.Format("{0}\n{1}",
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_admin_insurance"), 
                GlobalFunction.DisplayGameChip(is_tour_, club_no_, diplay_value_));
        }

        private void Reset()
        {
            // Unity calls Reset in the editor; it wires the text found at the child path
            // Bubble/Text.
            _chat_bubble_text = transform.Find("Bubble/Text").GetComponent<Text>();
        }
    }
    
}
