/*
 * Styles one ticket card in the upper area of the ticket history. AccountManager maps the ticket
 * number to a currency. The currency picks a background sprite from the "Load" atlas and a
 * matching set of text and badge colours. The count text uses a singular or plural localization
 * key. Three currencies are styled; any other currency logs an error and leaves the earlier sprite
 * and colours, but the count text is still written.
 */
using static RALVEREL.lcs;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    // 상점 티켓내역 상단 항목
    public class TicketHistoryPopup_UpperItem : MonoBehaviour
    {
        [SerializeField] private Image _main_bg_img = null;             // 배경 이미지
        [SerializeField] private Text _eligibility_text = null;         // 요건 텍스트
        [SerializeField] private Text _expire_date_text = null;         // 유효기간 텍스트
        [SerializeField] private Text _date_text = null;                // 년/월 텍스트
        [SerializeField] private Image _ticket_num_bg_img = null;       // 티켓매수 배경 이미지
        [SerializeField] private Text _ticket_num_text = null;          // 티켓매수 텍스트
        public void SetItemData(P_Ticket data_)
        {
            // A null ticket returns at once and leaves the card as it was.
            if (null == data_)
            {
                return;
            }

            // Only ticket_no and ticket_cnt are read from data_; the currency decides the whole
            // look.
            _e_currency ticket_currency = FSMonoSingleton<AccountManager>.Instance.GetTicketCurrency(data_.ticket_no);
            switch (ticket_currency)
            {
                case _e_currency.stage_1_ticket:
                    {
                        _main_bg_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_ticket_Stage1"); 
                        _eligibility_text.color = GlobalFunction.GetColor("#c3c9d9", "#000000FF");
                        _expire_date_text.color = GlobalFunction.GetColor("#b8bdc9", "#000000FF");
                        _date_text.color = GlobalFunction.GetColor("#ffffff", "#000000FF");
                        _ticket_num_bg_img.color = GlobalFunction.GetColor("#ebedee", "#000000FF");
                        _ticket_num_text.color = GlobalFunction.GetColor("#0a0a0a", "#000000FF");
                        break;
                    }
                case _e_currency.stage_2_ticket:
                    {
                        _main_bg_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_ticket_Stage2");
                        _eligibility_text.color = GlobalFunction.GetColor("#decfc0", "#000000FF");
                        _expire_date_text.color = GlobalFunction.GetColor("#af9b8a", "#000000FF");
                        _date_text.color = GlobalFunction.GetColor("#ede3da", "#000000FF");
                        _ticket_num_bg_img.color = GlobalFunction.GetColor("#f4ede6", "#000000FF");
                        _ticket_num_text.color = GlobalFunction.GetColor("#0a0a0a", "#000000FF");
                        break;
                    }
                case _e_currency.stage_final_ticket:
                    {
                        _main_bg_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_ticket_FinalStage2");
                        _eligibility_text.color = GlobalFunction.GetColor("#c8c6e3", "#000000FF");
                        _expire_date_text.color = GlobalFunction.GetColor("#c8c7d0", "#000000FF");
                        _date_text.color = GlobalFunction.GetColor("#d8e1fa", "#000000FF");
                        _ticket_num_bg_img.color = GlobalFunction.GetColor("#e6e6f5", "#000000FF");
                        _ticket_num_text.color = GlobalFunction.GetColor("#0a0a0a", "#000000FF");
                        break;
                    }
                // Nothing is reset here, so an unknown currency keeps whatever the card showed
                // before.
                default:
                    {
                        HSDebug.ErrLog($"{nameof(TicketHistoryPopup_UpperItem)}", $"ticket currency none. ticket_no:{data_.ticket_no}");
                        break;
                    }
            }

            // Counts of 1 or less, including 0, use label_ticket, and counts of 2 or more use
            // label_tickets. Example: a count of 0 uses label_ticket, and a count of 3 uses
            // label_tickets. Both formats take ticket_cnt as their first argument.
            if (1 >= data_.ticket_cnt)
            {
                _ticket_num_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ticket"), data_.ticket_cnt);
            }
            else
            {
                _ticket_num_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_tickets"), data_.ticket_cnt);
            }
        }
    }
}
