/*
 * One clickable day cell in the date picker's month grid. SetDisp sets its date and colours, using
 * one style for days inside the shown month and another for days outside it. SetSelect shows a
 * circle on the range's endpoints. A click asks the handler set by SetFunc whether the date is
 * allowed; on refusal, the text flashes the error colour and fades back.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;

public class System_DatePicker_Day_Item : UIMonoBehaviour
{
    [Serializable]
    private class Style
    {
        public Color Default;
        public Color ToDay;
        public Color Error;
    }

    [SerializeField] private TorlaNia _button;
    [SerializeField] private GameObject _selectionCircle;
    [SerializeField] private Text       _text;

    [SerializeField] private Style _inMonth;
    [SerializeField] private Style _outMonth;

    private Style _currentStyle;
    /// <summary>
    /// The month this cell's grid is showing; dates from any other month use the _outMonth style.
    /// </summary>
    private int   _activeMonth;

    private Func<DateTime, bool> _onClickFunc;
    public DateTime Date => _date;

    private DateTime _date;
    
    public TorlaNia Button => _button;

    public void SetSelect(Range<DateTime> range)
    {
        // The circle marks only the two endpoints of the range, not the days between them.
        bool active = Date.SameAny(range.From, range.To);
        if (_selectionCircle.activeSelf == active)
        {
            return;
        }

        _selectionCircle.SetActive(active);
    }

    public void SetFunc(Func<DateTime, bool> onClickFunc)
    {
        _onClickFunc = onClickFunc;
    }

    public void SetDisp(int activeMonth, DateTime dateTime)
    {
        _date = dateTime;
        _activeMonth = activeMonth;
        _currentStyle = _activeMonth == Date.Month ? _inMonth : _outMonth;
        // Stops any error fade still running, so the new colour is not overwritten by the fade.
        _text.DOKill();
        _text.text = _date.Day.ToString();
        _text.color = _date.IsToday() ? _currentStyle.ToDay : _currentStyle.Default;
    }


    public void OnClickSelf()
    {
        if (_onClickFunc == null)
        {
            return;
        }

        // True means the date was accepted and nothing more happens here; false runs the error
        // flash below.
        if (_onClickFunc(Date))
        {
            return;
        }
        
        ColorBlock block = _button.colors;
        float saveBlockFadeTime = block.fadeDuration;
        block.fadeDuration = 0;
        _button.colors = block;

        _text.DOKill();
        _text.color = _currentStyle.Error;
        // Starts at the error colour and fades over 0.5 s back to the normal or today colour.
        _text.DOColor(_date.IsToday() ? _currentStyle.ToDay : _currentStyle.Default, 0.5f);
        block.fadeDuration = saveBlockFadeTime;
        _button.colors     = block;
    }
}
