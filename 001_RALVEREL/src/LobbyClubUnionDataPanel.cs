/*
 * Shows a club's union data as a paged list for a chosen day range, filtered by one member club.
 * Start wires the scroll's last-index callback and the filter, date and preset buttons. Enter and
 * every date or filter change end in ResetScroll, which requests rows from index 0. ResDataInfo
 * sends data responses to ResList, which fills the scroll, and club-list responses to ResClubList,
 * which builds the filter and opens it. Scrolling past the received rows asks for the next page
 * from _recvDataIdx.
 */
using System;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace RALVEREL
{

public class LobbyClubUnionDataPanel : BasePanel
{
    /// <summary>
    /// Recycling list whose onChangeLastIndex reports the highest item index shown, which drives
    /// the paging requests.
    /// </summary>
    [SerializeField] protected LobbyClubUnionDataScroll _scroll = null;

    /// <summary>
    /// Count of rows received for the current query, which is also the start index of the next
    /// page; ResList sets it back to 0 when a response starts at index 0.
    /// </summary>
    protected int _recvDataIdx = 0;
    /// <summary>
    /// Start index of the last request sent; -1 means none, so a later request for index 0 is not
    /// dropped as a repeat.
    /// </summary>
    protected int _sendDataIdx = -1;

    [SerializeField] protected Button _filterButton = null;
    [SerializeField] protected Text _filterText = null;
    /// <summary>
    /// Filter entries built from the club-list response; while null, OnClickFilter asks the server
    /// for the list, and after that the stored entries are reused.
    /// </summary>
    private FilterInfo _filterInfo = null;
    private int _selectFilterIdx = 0;
    /// <summary>
    /// club_no of the selected filter entry; entry 0, "all clubs", stores 0 here.
    /// </summary>
    private int _targetClubNo = 0;

    [SerializeField] private Text _dateText = null;
    [SerializeField] private Button _leftButton = null;
    [SerializeField] private Button _rightButton = null;
    [SerializeField] private Button _datePickButton = null;
    [SerializeField] private Button _day1Button = null;
    [SerializeField] private Button _day7Button = null;
    [SerializeField] private Button _day14Button = null;
    /// <summary>
    /// Start and end are whole days and both are included; the request sends end plus one day as
    /// the upper bound.
    /// </summary>
    private DateTime _startTime = DateTime.Today;
    private DateTime _endTime = DateTime.Today;
    /// <summary>
    /// Longest range the picker allows, and the lookback limit in SetNavigationBtn: with 30, the
    /// earliest start the left button can reach is today minus 29 days.
    /// </summary>
    int _max_date_gab = 30;


    protected virtual void Start()
    {
        _scroll.onChangeLastIndex += OnChangeLastIndex;

        _filterButton.onClick.AddListener(OnClickFilter);

        _datePickButton.onClick.AddListener(OnClickDatePick);
        _leftButton.onClick.AddListener(OnClickLeftDatePick);
        _rightButton.onClick.AddListener(OnClickRightDatePick);

        _day1Button.onClick.AddListener(() => SetPresetDays(0));
        _day7Button.onClick.AddListener(() => SetPresetDays(1));
        _day14Button.onClick.AddListener(() => SetPresetDays(2));
    }

    /// <summary>
    /// Asks for the next page once the list shows an index at or past the received count: with 20
    /// rows received, showing index 20 requests rows from 20.
    /// </summary>
    private void OnChangeLastIndex(int lastIndex)
    {
        if (_recvDataIdx <= lastIndex)
        {
            SendListUpdate(_recvDataIdx);
        }
    }

    public override void Enter()
    {
        base.Enter();

        SetNavigationBtn();
        ViewDatePicker();
        ResetScroll();
    }

    public override void ResDataInfo(hs_network.pk_encoder pk)
    {
        if (pk is lcs_club.P_Club_Union_Data_RES res_list)
        {
            ResList(res_list);
            return;
        }

        if (pk is lcs_club.P_Club_Union_Club_List_All_RES res_cluls)
        {
            ResClubList(res_cluls);
            return;
        }
    }

    /// <summary>
    /// A response starting at index 0 is a new list, so the count restarts; e.g. 10 rows at s_idx 0
    /// give 10, then 30 rows at s_idx 10 give 40.
    /// </summary>
    private void ResList(lcs_club.P_Club_Union_Data_RES res)
    {
        if (res.s_idx == 0)
        {
            _recvDataIdx = 0;
        }

        _recvDataIdx += res.datas.Count;

        List<LobbyClubUnionDataScroll.ModelData> modelList = new();
        foreach (var item in res.datas)
        {
            modelList.Add(new LobbyClubUnionDataScroll.ModelData { clubNo = _clubNo, club = item });
        }

        _scroll.SetDisp(res.total_cnt, res.s_idx, modelList);
    }

    /// <summary>
    /// Entry 0 is "all clubs" with etc 0, and each club follows with its club_no in etc, so popup
    /// index i maps to datas[i - 1].
    /// </summary>
    private void ResClubList(lcs_club.P_Club_Union_Club_List_All_RES res)
    {
        _filterInfo = new FilterInfo();
        _filterInfo.title = LocalizationService.Instance.GetTextByKey("title_sort_filter");
        _filterInfo.data = new FilterInfo.Data[res.datas.Count + 1];

        _filterInfo.data[0] = new FilterInfo.Data();
        _filterInfo.data[0].field = LocalizationService.Instance.GetTextByKey("label_club_filter_all_club");
        _filterInfo.data[0].etc = 0;

        for (int i = 0; i < res.datas.Count; i++)
        {
            _filterInfo.data[i + 1] = new FilterInfo.Data();
            _filterInfo.data[i + 1].field = res.datas[i].club_name;
            _filterInfo.data[i + 1].etc = res.datas[i].club_no;
        }

        PopupManager.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelect, ETheme.Dark);
    }


    /// <summary>
    /// Data is only created in the scroll's Awake, so before that no request goes out; clearing
    /// _sendDataIdx stops the request for 0 from being taken as a repeat.
    /// </summary>
    protected virtual void ResetScroll()
    {
        if (_scroll.Data == null)
        {
            return;
        }

        _sendDataIdx = -1;
        SendListUpdate(0);
    }

    /// <summary>
    /// Drops a request whose start index equals the last one sent. The first page asks for one page
    /// of rows and later pages for three, and the end bound is the day after _endTime.
    /// </summary>
    private void SendListUpdate(int startIdx)
    {
        if (_sendDataIdx == startIdx)
        {
            return;
        }
        _sendDataIdx = startIdx;

        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Data_REQ(
            _clubNo,
            startIdx,
            _sendDataIdx == 0 ? _scroll.GetPageCount()
            : _scroll.GetPageCount() * 3,
            GlobalTimeManager.ToSVFormatString(_startTime),
            GlobalTimeManager.ToSVFormatString(_endTime.AddDays(1)),
            _targetClubNo);
    }

    private void OnClickFilter()
    {
        if (_filterInfo != null)
        {
            PopupManager.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelect, ETheme.Dark);
            return;
        }

        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_List_All_REQ(_clubNo);
    }


    /// <summary>
    /// Stores the chosen entry and its club_no, then reloads the list from index 0.
    /// </summary>
    private void OnCompleteSelect(int idx)
    {
        _filterText.text = _filterInfo.data[idx].ToString();
        _selectFilterIdx = idx;
        _targetClubNo = (int)_filterInfo.data[_selectFilterIdx].etc;

        ResetScroll();
    }



    /// <summary>
    /// Opens the date picker on the current range, limited to _max_date_gab days;
    /// OnCompleteDatePick applies the result.
    /// </summary>
    private void OnClickDatePick()
    {
        PopupManager.Instance.ShowDatePickerPopup(
            _e_date_type.before,
            RALVEREL._e_date_load_type.member_detail,
            _startTime,
            _endTime,
            2,
            _max_date_gab,
            OnCompleteDatePick
        );
    }

    /// <summary>
    /// Moves the range back by its own length, both ends included: the 1st to the 7th is 7 days, so
    /// it becomes the previous 7 days.
    /// </summary>
    private void OnClickLeftDatePick()
    {
        var addDays = (int)(_endTime - _startTime).TotalDays + 1;
        _startTime = _startTime.AddDays(-addDays);
        _endTime = _endTime.AddDays(-addDays);

        SetNavigationBtn();
        ViewDatePicker();
        ResetScroll();
    }

    private void OnClickRightDatePick()
    {
        var addDays = (int)(_endTime - _startTime).TotalDays + 1;
        _startTime = _startTime.AddDays(addDays);
        _endTime = _endTime.AddDays(addDays);

        SetNavigationBtn();
        ViewDatePicker();
        ResetScroll();
    }

    /// <summary>
    /// ViewDatePicker also updates the arrow buttons, so no separate call is made here.
    /// </summary>
    private void OnCompleteDatePick(DateTime startTime, DateTime endTime)
    {
        _startTime = startTime;
        _endTime = endTime;

        ViewDatePicker();
        ResetScroll();
    }

    private void ViewDatePicker()
    {
        SetNavigationBtn();

        // Keeps only the text before the first space of the formatted time.
        var startStr = GlobalTimeManager.GetTimeString(_startTime, false).Split(' ')[0];
        var endStr = GlobalTimeManager.GetTimeString(_endTime, false).Split(' ')[0];

        _dateText.text = string.Format("{0} ~ {1}", startStr, endStr);
    }

    /// <summary>
    /// Left is enabled only if one more step back keeps the start at or after today minus
    /// (_max_date_gab - 1), and right only if one step forward keeps the end at or before today.
    /// With 30 and a range of today-6 to today, a step back gives start today-13, so left is on and
    /// right is off.
    /// </summary>
    private void SetNavigationBtn()
    {
        int addDays = (int)(_endTime - _startTime).TotalDays + 1;

        var today = DateTime.Today;
        var min = today.AddDays(-(_max_date_gab - 1));
        _leftButton.interactable = _startTime.AddDays(-addDays) >= min;
        _rightButton.interactable = _endTime.AddDays(addDays) <= today;
    }

    /// <summary>
    /// Every preset ends today: 0 is today only, 1 is 7 days and 2 is 14 days, counting today.
    /// </summary>
    private void SetPresetDays(int idx_)
    {
        _endTime = DateTime.Today;

        if (2 == idx_)
        {
            _startTime = _endTime.AddDays(-13);
        }
        else if (1 == idx_)
        {
            _startTime = _endTime.AddDays(-6);
        }
        else
        {
            _startTime = _endTime;
        }

        SetNavigationBtn();
        ViewDatePicker();
        ResetScroll();
    }

}

}
