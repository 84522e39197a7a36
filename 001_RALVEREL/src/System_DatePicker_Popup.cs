/*
 * Popup for picking a date range from a calendar, limited to days before today or after today.
 * ShowPopup reads its options from _vParam, clamps the given start and end against today, orders
 * them into _range and builds the calendar. Clicks come through OnSelectDateTime: the first click
 * of a pair starts a one-day range, and the second extends it, after CheckSelect checks the
 * allowed window and the maximum length. Confirm hands both ends to the callback. A coroutine
 * closes the popup once the local date changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class System_DatePicker_Popup : BottomPopupMonoBehaviour
{
    [SerializeField] private System_DatePicker_Calender _calender;


    DateTime                  _openDate;
    _e_date_type              _date_type;
    _e_date_load_type         _date_load_type;
    int                       _month_cnt;
    int                       _day_cnt;
    Range<DateTime>           _range;
    Action<DateTime, DateTime> _callBack;

    /// <summary>
    /// Toggles on each accepted click: true means the next click starts a new range, false means it
    /// ends the current one.
    /// </summary>
    private bool _isFirstSelect = true;
    public System_DatePicker_Popup() : base(PopupController.PopupType.DatePicker) {}
    public override bool ShowPopup()
    {
        var trans = base.transform.GetComponent<RectTransform>();
        if (trans != null)
        {
            UIUtil.SetOffsets(trans, 0, 0, 0, 0);
        }

        _date_type      = (_e_date_type) _vParam.GetObject("date_type");
        _date_load_type = (_e_date_load_type) _vParam.GetObject("date_load_type");
        _openDate       = DateTime.Today;
        DateTime start = ((DateTime) _vParam.GetObject("start_time")).Date;
        DateTime exp   = ((DateTime) _vParam.GetObject("end_time")).Date;
        switch (_date_type)
        {
            case _e_date_type.before:
                // For "before" both dates are clamped to no later than today, and for "after" to
                // no earlier than today.
                start = start.Min(_openDate);
                exp   = exp.Min(_openDate);
                break;
            case _e_date_type.after:
                start = start.Max(_openDate);
                exp   = exp.Max(_openDate);
                break;
        }
        // Swaps the ends when needed, so From is never later than To.
        if (start.CompareTo(exp) > 0)
        {
            _range = new Range<DateTime>(exp, start);
        }
        else
        {
            _range = new Range<DateTime>(start, exp);
        }

        _callBack = (Action<DateTime, DateTime>)_vParam.GetObject("callBack");
        _month_cnt = _vParam.GetInt("month_cnt");
        _day_cnt = _vParam.GetInt("day_cnt");
        _isFirstSelect = true;

        if (_date_load_type == _e_date_load_type.edit_popup_notice)
        {
            // This load type starts a month earlier and shows one extra month, so the previous
            // month is visible too.
            _calender.SetDisp(DateTime.Today.AddMonths(-1), _month_cnt + 1, _date_type, OnSelectDateTime);
        }
        else
        {
            _calender.SetDisp(DateTime.Today, _month_cnt, _date_type, OnSelectDateTime);
        }
        _calender.SetSelection(_range);
        StartCoroutine(EnumerateRefresh());

        return true;
    }
    
    private IEnumerator EnumerateRefresh()
    {
        // Checks once a minute and closes the popup after midnight, since the allowed dates depend
        // on today.
        while (_openDate == DateTime.Today)
        {
            yield return Yielders.WaitForSeconds(60);
        }

        ClosePopup(false);
    }


    private bool CheckSelect(DateTime dateTime)
    {
        switch (_date_type)
        {
            case _e_date_type.before:
                // For "before" the date must lie within the last _day_cnt days, today included.
                // With _day_cnt 7 and today the 10th, the 4th to the 10th pass.
                if (DateTime.Today < dateTime ||
                    dateTime <= DateTime.Today.AddDays(-_day_cnt))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_non_select_date"));
                    return false;
                }
                break;
            case _e_date_type.after:
                // For "after" the date must be later than 30 days ago and earlier than today plus
                // _day_cnt.
                if (DateTime.Today.AddDays(-30) >= dateTime ||
                    dateTime >= DateTime.Today.AddDays(_day_cnt))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_non_select_date"));
                    return false;
                }
                break;
        }

        if (_isFirstSelect == false)
        {
            // Counts both ends: From on the 1st and a click on the 7th gives 6 + 1 = 7 days.
            int dayCount = Math.Abs((int)(_range.From - dateTime).TotalDays) + 1;
            if (_date_load_type == _e_date_load_type.club_data_export)
            {
                // This load type always limits the range to 7 days, whatever _day_cnt is.
                if (dayCount > 7)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_max_select_period").ParceNewLine(), 7));
                    return false;
                }
            }
            else if (dayCount > _day_cnt)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_max_select_period").ParceNewLine(), _day_cnt));
                return false;
            }
        }
        return true;
    }

    private bool OnSelectDateTime(DateTime dateTime)
    {
        if(CheckSelect(dateTime) == false)
        {
            return false;
        }

        if (_isFirstSelect)
        {
            _range.Set(dateTime, dateTime);
        }
        else
        {
            // The second click keeps From and orders it with the new date, so a click before From
            // becomes the new start.
            _range.Set(_range.From.Min(dateTime), _range.From.Max(dateTime));

        }

        _isFirstSelect = _isFirstSelect == false;
        _calender.SetSelection(_range);        
        return true;
    }

    public void OnClickConfirm()
    {
        _callBack(_range.From, _range.To);        
        OnClickClose();
    }

}
