/*
 * Fills one history row with the localized title, the ticket amount with a singular or plural
 * label and a color chosen by sign, the content text, and the log time as hh:mm:ss.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveTicketHistoryPopup_Info_Item : MonoBehaviour
    {
        [SerializeField]
        private Text[]       _texts;
        
        public void SetDisp(LiveTicketHistory.GroupListData data_)
        {
            if (null == data_) return;
            
            _texts[0].text = LazySingleton<LocalizationService>.Instance.GetTextByKey(data_.list.title_multi_lang_code);
            // An absolute amount of 0 or 1 uses the singular key, so -1 and 1 read as singular and
            // -3 or 2 as plural. The color below treats 0 as positive.
            if (1 >= System.Math.Abs(data_.list.ticket_amount))
            {
                _texts[1].text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ticket"),  GlobalFunction.DisplayNumerical(data_.list.ticket_amount));
            }
            else
            {
                _texts[1].text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_tickets"), GlobalFunction.DisplayNumerical(data_.list.ticket_amount));
            }
            
            _texts[1].color = GlobalFunction.GetColor((0 <= data_.list.ticket_amount) ? "#0A9C55" : "#E42A05");
            _texts[2].text = data_.list.content;
            _texts[3].text = GlobalTimeManager.GetTimeString_hhmmss(data_.list.log_time, true);
        }
    }
}
