/*
 * Lists club game records for a chosen range of whole days, paging them from the server and adding
 * a date header row before the first record of each new date. The range is set by presets, a date
 * picker, or left and right steps by its own length, with the step buttons limited to the last 30
 * days ending today. Each change refreshes the label and buttons and restarts loading from index
 * 0. Scroll positions count header rows too, so _dateCount is added to server indexes and totals.
 * Summary totals are taken from each response.
 */
using System;
using System.Linq;
using hs_network;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubDataPanel : BasePanel
	{
		[SerializeField] protected LobbyClubDataScroll _scroll;
		
		private int _recvDataIdx = 0;
		private int _totalDataCount = 0;

		[SerializeField] private Text _utcZoneText;
		[SerializeField] private Text _gameDataText;
		[SerializeField] private Text _playerWinningsText;
		[SerializeField] private Text _feeText;

		private short _timeZone;

		private int _dateCount = 0;

		[SerializeField] private Text _dateText;
		[SerializeField] private Button _leftButton;
		[SerializeField] private Button _rightButton;
		[SerializeField] private Button _datePickButton;
		[SerializeField] private Button _day1Button;
		[SerializeField] private Button _day7Button;
		[SerializeField] private Button _day14Button;

		/// <summary>
		/// Passed only to the date picker.
		/// </summary>
		private const int MaxDateGab = 30;
		
		protected virtual void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;

			_datePickButton.onClick.AddListener(OnClickDatePick);
			_leftButton.onClick.AddListener(OnClickLeftDatePick);
			_rightButton.onClick.AddListener(OnClickRightDatePick);

			_day1Button.onClick.AddListener(() => SetPresetDays(0));
			_day7Button.onClick.AddListener(() => SetPresetDays(1));
			_day14Button.onClick.AddListener(() => SetPresetDays(2));
		}

		private void OnChangeLastIndex(int lastIndex)
		{
			// Both sides add headers because scroll indexes include them. For example, with 20
			// records and 3 headers loaded out of 53 rows, reaching index 23 requests from record
			// 20.
			if (_recvDataIdx + _dateCount <= lastIndex && _recvDataIdx + _dateCount < _totalDataCount)
				SendListUpdate(_recvDataIdx);
		}

		public override void Init(int clubNo)
		{
			base.Init(clubNo);
			_clubNo = clubNo;
		}
		
		public override void Enter()
		{
			base.Enter();
			
			SetNavigationBtn();
			ViewDatePicker();
			ResetScroll();
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			P_Club_Data_List_RES res = pk as P_Club_Data_List_RES;
			if (res != null)
			{
				ResList(res);
			}
		}
		
		private void ResList(P_Club_Data_List_RES res)
		{
			// A start index of 0 is a fresh first page, so counters and existing rows are cleared.
			if (res.s_idx == 0)
			{
				_recvDataIdx = 0;
				_dateCount = 0;
				_scroll.Data.RemoveItems(0, _scroll.Data.Count, false);
			}
            _recvDataIdx += res.data_list.Count;

			var list = new System.Collections.Generic.List<LobbyClubDataScroll.ModelData>();
			string cur_date = string.Empty;
			int newDateCount = 0;
			
			foreach (var data in res.data_list)
			{
				// A header is added when the date changes within this batch and no row already in
				// the scroll has that date. For example, a batch of A, A, B with A already shown
				// adds only B's header.
				if (!cur_date.Equals(data.date) && _scroll.Data.Count(x =>
				{
					return x.data != null && !string.IsNullOrEmpty(x.data.date) && x.data.date.Equals(data.date);
				}) == 0)
				{
					list.Add(new LobbyClubDataScroll.ModelData() { date = data.date });
					newDateCount += 1;
					cur_date = data.date;
				}
				
				list.Add(new LobbyClubDataScroll.ModelData() { data = data, clubNo = _clubNo });
			}
			
			// The scroll position where this batch starts: the server start index plus the headers
			// already placed before it.
			var last = res.s_idx + _dateCount;
			
			_dateCount += newDateCount;
			// Total rows are the server's record count plus every header added so far.
			_totalDataCount = res.total_cnt + _dateCount;
			
			_scroll.SetDisp(_totalDataCount, last, list);
			_utcZoneText.text = GlobalTimeManager.ToString_TimeZoneUTC(res.time_zone_minute);

			if (_gameDataText)
			{
				_gameDataText.text = GlobalFunction.DisplayNumerical(res.total_cnt);
			}

			if (_playerWinningsText)
			{
				_playerWinningsText.text = GlobalFunction.DisplayWinLoseGame(false, res.club_no, res.player_winnings);
			}
			
			if (_feeText)
			{
				_feeText.text = GlobalFunction.DisplayCash(res.club_no, res.total_fee);
			}
		}
		
		protected virtual void ResetScroll()
		{
			if (_scroll.Data == null)
				return;

			_sendDataIdx = -1;
			SendListUpdate(0);
		}

		private int _sendDataIdx = -1;

		private void SendListUpdate(int startIdx)
		{
			if (_sendDataIdx == startIdx)
				return;

			_sendDataIdx = startIdx;

			// The first page asks for one page count and later pages for three. The end bound is
			// the day after _endTime, so the last day is included in full.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_List_REQ(_clubNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, GlobalTimeManager.ToSVFormatString(_startTime), GlobalTimeManager.ToSVFormatString(_endTime.AddDays(1)));
		}

		/// <summary>
		/// The range starts as today only.
		/// </summary>
		private DateTime _startTime = DateTime.Today;
		private DateTime _endTime = DateTime.Today;
		
		private void OnClickDatePick()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowDatePickerPopup(_e_date_type.before, _e_date_load_type.member_detail, _startTime, _endTime, 2, MaxDateGab, OnCompleteDatePick);
		}

		private void OnClickLeftDatePick()
		{
			// The inclusive day count moves the whole window. For example, a 7-day range moves
			// back exactly 7 days.
			int period = (int)(_endTime - _startTime).TotalDays + 1;
			_startTime = _startTime.AddDays(-period);
			_endTime = _endTime.AddDays(-period);
			
			SetNavigationBtn();
			ViewDatePicker();
			ResetScroll();
		}
		
		private void OnClickRightDatePick()
		{
			int period = (int)(_endTime - _startTime).TotalDays + 1;
			_startTime = _startTime.AddDays(period);
			_endTime = _endTime.AddDays(period);

			SetNavigationBtn();
			ViewDatePicker();
			ResetScroll();
		}

		/// <summary>
		/// The picker's range is used as given; ViewDatePicker also refreshes the step buttons.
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
			// Keeps the part before the first space, the date without the time.
			var startTime = GlobalTimeManager.GetTimeString(_startTime, false).Split(' ')[0];
			var endTime = GlobalTimeManager.GetTimeString(_endTime, false).Split(' ')[0];
			_dateText.text = $"{startTime} ~ {endTime}";
		}

		private void SetNavigationBtn()
		{
			int period = (int)(_endTime - _startTime).TotalDays + 1;
			var today = DateTime.Today;
			// Today minus 29 days gives a 30-day window including today. For example, a 7-day
			// range ending today can step left, since its new start is today minus 13, but it
			// can't step right.
			var startLimit = today.AddDays(-29);
			_leftButton.interactable = _startTime.AddDays(-period) >= startLimit;
			_rightButton.interactable = _endTime.AddDays(period) <= today;
		}

		private void SetPresetDays(int idx_)
		{
			// Index 0 is today only, 1 is the last 7 days and 2 is the last 14 days, all ending
			// today.
			_endTime = DateTime.Today;

			if (idx_ == 2)
				_startTime = _endTime.AddDays(-13);
			else if (idx_ == 1)
				_startTime = _endTime.AddDays(-6);
			else
				_startTime = _endTime;

			SetNavigationBtn();
			ViewDatePicker();
			ResetScroll();
		}
	}
}
