/*
 * One calendar row of day cells. SetDisp gives the row a seven-day range and assigns consecutive
 * dates and the shared click handler to its cells. SetSelect updates each cell's endpoint circle,
 * then draws a horizontal selection bar across the cells that fall inside the range. The bar is
 * hidden when the range misses the row.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class System_DatePicker_Week_Item : UIMonoBehaviour
{
    [SerializeField] private HorizontalLayoutGroup           _horizontal;
    [SerializeField] private System_DatePicker_Day_Item[]    _days;
    [SerializeField] private UISelectionLineHorizontal       _selection;

    /// <summary>
    /// Covers from the row's first date to six days later; SetSelect tests the selection against
    /// it.
    /// </summary>
    private Range<DateTime> _range;

    public void SetSelect(Range<DateTime> selection)
    {
        for (int i = 0, count = _days.Length; i < count; ++i)
        {
            _days[i].SetSelect(selection);
        }

        // No overlap with this row hides the bar, and the cell scan below is skipped.
        Range<DateTime>? intersect = selection.ToIntersection(_range);
        if (intersect.HasValue == false)
        {
            _selection.SetActive(false);
            return;
        }

        _selection.SetActive(true);
        int min = int.MaxValue;
        int max = int.MinValue;

        // Finds the first and last cell indexes whose dates fall inside the selection. For a range
        // from Tuesday to the following week, this row gives min 2 and max 6.
        for (int i = 0, count = _days.Length; i < count; ++i)
        {
            if(_days[i].Date.IncludeIn(selection))
            {
                min = Math.Min(i, min);
                max = Math.Max(i, max);
            }
        }

        // Forces the layout first, so the cell positions read next are up to date.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_horizontal.transform as RectTransform);
        // The two flags say whether the bar's ends are the real ends of the selection or only
        // where it crosses the row's edges.
        _selection.SetDisp(_days[min].rectTransform.anchoredPosition.x, _days[max].rectTransform.anchoredPosition.x, _days[min].Date == selection.From, _days[max].Date == selection.To);
    }

    public void SetDisp(int activeMonth, DateTime start, Func<DateTime, bool> onClickFunc)
    {
        _range = new Range<DateTime>(start, start.AddDays(6));
        DateTime dateTime = start.Date;
        for (int i = 0, count = _days.Length; i < count; ++i)
        {
            DateTime date = dateTime.Date;
            _days[i].SetDisp(activeMonth, date);
            _days[i].SetFunc(onClickFunc);
            dateTime = dateTime.AddDays(1);
        }
    }
}
