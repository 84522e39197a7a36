/*
 * Writes a date header as the month text from GetMonthFullNameOfString, a comma, and the local day
 * padded to two digits (day 5 shows as 05); null data leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    [DisallowMultipleComponent]
    public class LiveTicketHistoryPopup_Date_Item : MonoBehaviour
    {
        [SerializeField] private Text _main_date_text;
        
        public void SetDisp(LiveTicketHistory.GroupListData data_)
        {
            if (null == data_) return;
            var local_log_time = GlobalTimeManager.ToLocalTime(data_.list.log_time, true);
            
            _main_date_text.text = $"{GlobalTimeManager.GetMonthFullNameOfString(local_log_time.Month)}, {local_log_time.Day.ToString("D2")}";
        }
    }
}
