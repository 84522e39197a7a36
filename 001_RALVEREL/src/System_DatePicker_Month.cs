/*
 * Lays out one month as rows of week items, each row starting on a Sunday. SetDisp finds the
 * Sunday on or before the month's first day and gives each week row 7 more days than the one
 * before. Every row is shown even when it holds only days of the next month. HasToday tells the
 * calendar whether this month contains today, and SetSelection forwards a range to each active
 * row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RALVEREL;

public class System_DatePicker_Month : UIMonoBehaviour
{
    private System.Collections.Generic.List<DateTime> _firstDayOfWeeks = new System.Collections.Generic.List<DateTime>();
    
    [SerializeField] private System_DatePicker_Week_Item[] _weeks;

    private DateTime _startDate;
    
    public void SetSelection(Range<DateTime> range)
    {
        for (int i = 0, count = _weeks.Length; i < count; i++)
        {
            if (_weeks[i].activeSelf == false)
            {
                continue;
            }
            _weeks[i].SetSelect(range);
        }
    }

    public bool HasToday()
        => _startDate <= DateTime.Today && _startDate.AddMonths(1) > DateTime.Today;

    public void SetDisp(DateTime startDate, Func<DateTime, bool> onClickFunc)
    {
        _startDate = startDate;
        int month = _startDate.Month;
        int dayOfWeekIndex = GetDayOfWeekIndex(_startDate.DayOfWeek);
        // Steps back to the Sunday that starts the first row. If the 1st is a Wednesday, the index
        // is 3 and the row starts 3 days earlier.
        var dateTime = _startDate.AddDays(-dayOfWeekIndex);
        for (int i = 0, count = _weeks.Length; i < count; i++)
        {
            _weeks[i].SetActive(true);
            _weeks[i].SetDisp(month, dateTime, onClickFunc);
            dateTime = dateTime.AddDays(7);
        }
    }

    private int GetDayOfWeekIndex(DayOfWeek day)
    {
        switch (day)
        {
            //일(0) 월(1) 화(2) 수(3) 목(4) 금(5) 토(6)
            case DayOfWeek.Monday:    return 1;
            case DayOfWeek.Tuesday:   return 2;
            case DayOfWeek.Wednesday: return 3;
            case DayOfWeek.Thursday:  return 4;
            case DayOfWeek.Friday:    return 5;
            case DayOfWeek.Saturday:  return 6;
            case DayOfWeek.Sunday:    return 0;
        }

        return 0;
    }
}
