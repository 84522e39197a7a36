/*
 * Shows a date header row as the month's full name and a two-digit day, converted to local time; a
 * local date on the 5th gives the month name followed by ", 05". Null data leaves the text
 * unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    [DisallowMultipleComponent]
    public class TDollarHistoryPopup_Date_Item : MonoBehaviour
    {
        [SerializeField] private Text _main_date_text;

        public void SetDisp(TDollarHistory.GroupListData data_)
        {
            if (null == data_)
            {
                return;
            }

            DateTime dateTime = GlobalTimeManager.ToLocalTime(data_.list.log_time, true);
            _main_date_text.text = string.Format("{0}, {1}"
                    , GlobalTimeManager.GetMonthFullNameOfString(dateTime.Month)
                    , dateTime.Day.ToString("D2"));
        }
    }
}
