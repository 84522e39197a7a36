/*
 * Preview cell for one card style: ShowInfo writes a 1-based set label and shows the ace of each
 * of the four suits drawn in that style.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TableSettingItem : MonoBehaviour
    {
        [SerializeField] private Text _indexText;
        [SerializeField] private Image[] _cards_img;

        /// <summary>
        /// Always uses the ace, and the style for each suit is resolved separately through
        /// GetCardStyle.
        /// </summary>
        private string CardString(int styleIdx, CardDefine.Suit suit_, CardDefine.Category category)
        {
            CardDefine.Number number = CardDefine.Number._A;
            
            var cardName = CardDefine.GetCardFrontImageFileName(suit_, number, CardDefine.GetCardStyle(styleIdx, suit_), category);

            return cardName;
        }
        
        public void ShowInfo(int styleIdx)
        {
            // The label is 1-based: styleIdx 0 fills the "label_set" format with "1".
            _indexText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_set"), ((styleIdx + 1).ToString()));

            // Needs at least four images, filled in the order spade, heart, diamond, clover.
            _cards_img[0].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(styleIdx, CardDefine.Suit.Spade, CardDefine.Category.Basic));
            _cards_img[1].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(styleIdx, CardDefine.Suit.Heart, CardDefine.Category.Basic));
            _cards_img[2].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(styleIdx, CardDefine.Suit.Dia, CardDefine.Category.Basic));
            _cards_img[3].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardString(styleIdx, CardDefine.Suit.Clover, CardDefine.Category.Basic));
        }
    }
}
