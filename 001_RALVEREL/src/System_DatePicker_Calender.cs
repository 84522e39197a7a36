/*
 * Builds a horizontally snapping list of month panels for the date picker and keeps a
 * month-and-year header in step with it. SetDisp adds one panel per month, works out each month's
 * first day, and hands each panel its month and the click handler. It then snaps to the month
 * holding today. SetSelection forwards a date range to every month panel. The prev/next buttons
 * and OnPanelChanged re-run SetDispHeader, which sets the header text and enables each button only
 * when a neighbour panel exists.
 */
using System;
using System.Linq;
using DanielLochner.Assets.SimpleScrollSnap;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class System_DatePicker_Calender : UIMonoBehaviour
{
    [SerializeField] private GameObject _origin;

    [SerializeField] private Text    _selectionText;
    [SerializeField] private Text    _monthYearText;
    [SerializeField] private TorlaNia _buttonPrev;
    [SerializeField] private TorlaNia _buttonNext;
    [SerializeField] private ScrollRect _scrollRect;
    [SerializeField] private SimpleScrollSnap _simpleScrollSnap;

    /// <summary>
    /// Parallel to _monthes: entry i is the first day of the month shown by panel i. SetDispHeader
    /// reads it by panel index.
    /// </summary>
    private System.Collections.Generic.List<DateTime> _firstDayOfMonthes = new System.Collections.Generic.List<DateTime>();
    private System_DatePicker_Month[]    _monthes;
    private void Start()
    {
        _buttonPrev.onClick.AddListener(GoToPreviousPanel);
        _buttonNext.onClick.AddListener(GoToNextPanel);
    }
    public void SetSelection(Range<DateTime> range)
    {
        // Shows the range as two dashed dates joined by " ~ ", then marks it in every month.
        _selectionText.text = GlobalTimeManager.ToString_YYMMDD_Dash(range.From) + " ~ " +  GlobalTimeManager.ToString_YYMMDD_Dash(range.To);

        int monthCount = _monthes.Length;
        for (int i = 0; i < monthCount; i++)
        {
            _monthes[i].SetSelection(range);
        }
    }    
    public void SetDisp(DateTime standard, int monthCount, _e_date_type date_type, Func<DateTime, bool> onClickFunc)
    {        
        // A zero or negative count hides the calendar and adds no panels.
        if (monthCount <= 0)
        {
            SetActive(false);
            return;
        }
        for (int i = 0; i < monthCount; ++i)
        {
            _simpleScrollSnap.AddToBack(_origin);                
        }
        // Collects the month component from every panel now in the snap list.
        _monthes = _simpleScrollSnap.Panels.Select(x => x.GetComponent<System_DatePicker_Month>()).ToArray();
        

        // Moves back to the first of the month: for the 17th, AddDays(-16) gives the 1st.
        DateTime dateTime = standard.AddDays(-standard.Day + 1);
        switch (date_type)
        {
            case _e_date_type.before:
            {
                for (int i = 0; i < monthCount; i++)
                {
                    // Inserting at the front leaves the list oldest first, so the standard month
                    // ends up in the last panel.
                    _firstDayOfMonthes.Insert(0, dateTime);
                    dateTime = dateTime.AddMonths(-1);
                }

                for (int i = 0; i < monthCount; i++)
                {
                    _monthes[i].SetDisp(_firstDayOfMonthes[i], onClickFunc);
                }
                break;
            }

            case _e_date_type.after:
            {
                for (int i = 0; i < monthCount; i++)
                {
                    // Appending leaves the standard month in panel 0, with later months after it.
                    _firstDayOfMonthes.Add(dateTime);
                    dateTime = dateTime.AddMonths(1);
                }

                for (int i = 0; i < monthCount; i++)
                {
                    _monthes[i].SetDisp(_firstDayOfMonthes[i], onClickFunc);
                }
                break;
            }
            default:
                throw new ArgumentOutOfRangeException(nameof(date_type), date_type, null);
        }

        //오늘 날짜 있는 월 중앙에 오도록 설정
        for (int i = 0; i < monthCount; i++)
        {
            if (_monthes[i].HasToday())
            {
                _simpleScrollSnap.GoToPanel(i);
            }
        }

        SetDispHeader(_simpleScrollSnap.CurrentPanel);
    }

    private void SetDispHeader(int targetIndex)
    {
        // Out-of-range indexes are ignored, so asking for the panel before the first or after the
        // last changes nothing.
        if (targetIndex < 0 || targetIndex > _simpleScrollSnap.NumberOfPanels - 1)
        {
            return;
        }
        
        _monthYearText.text = GlobalTimeManager.ToString_MonthFullName_MMYY(_firstDayOfMonthes[targetIndex]);
        _buttonPrev.interactable = targetIndex > 0;
        _buttonNext.interactable = targetIndex < _simpleScrollSnap.NumberOfPanels - 1;
    }


    private void GoToPreviousPanel()
    {
        // The header is updated for the target panel before the snap moves, because CurrentPanel
        // still holds the old index here.
        SetDispHeader((_simpleScrollSnap.CurrentPanel - 1));        
        _simpleScrollSnap.GoToPreviousPanel();
    }

    private void GoToNextPanel()
    {
        SetDispHeader((_simpleScrollSnap.CurrentPanel + 1));
        _simpleScrollSnap.GoToNextPanel();
    }
    
    public void OnPanelChanged()
    {
        SetDispHeader(_simpleScrollSnap.CurrentPanel);        
    }
}
