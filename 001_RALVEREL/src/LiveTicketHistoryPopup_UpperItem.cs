/*
 * Draws one ticket card in the upper strip. When a sprite named after the ticket's brand_2 is
 * found, it sets the background art and takes the amount color from that brand's theme. Otherwise
 * it falls back to a default sprite and the default color. It then writes the money string for the
 * ticket value and a singular or plural count label.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveTicketHistoryPopup_UpperItem : MonoBehaviour
    {
        /// <summary>
        /// Fallback amount color, used when the brand theme has no amount color and when no brand
        /// sprite is found.
        /// </summary>
        private const string AmountTextColorDefault = "#3f4d54";
        
        [SerializeField] private Image  _image;
        [SerializeField] private Text   _amount_text;
        [SerializeField] private Text   _ticket_cnt_text;
        
        public void SetItemData(lcs.P_Live_Ticket data_)
        {
            if (null == data_) return;

            // 해당 라이브이벤트 배경 데이터.
            Sprite sp = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetAssetBundleSprite(data_.brand_2, "BG_Ticket_" + data_.brand_2);
            if (sp != null)
            { 
                var theme = Theme.CsvColor.LiveEvent.Get(data_.brand_2);
                _image.sprite  = sp;
                _amount_text.color = theme.AmountText.GetOrDefault(AmountTextColorDefault);
            }
            else
            {
                _image.sprite     = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_ticket_default_Re");
                _amount_text.color = GlobalFunction.GetColor(AmountTextColorDefault);
            }

            // 값
            _amount_text.text = GlobalFunction.LiveTicket_GetMoneyString(data_.ticket_value);
            // 개수
            if (1 >= data_.ticket_cnt)
            {
                _ticket_cnt_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ticket"), data_.ticket_cnt);
            }
            else
            {
                _ticket_cnt_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_tickets"), data_.ticket_cnt);
            }
        }
    }
}
