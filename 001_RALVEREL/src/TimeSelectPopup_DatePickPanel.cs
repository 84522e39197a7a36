/*
 * Drives a snapping scroll list for picking a date, hour or minute. Init stores the mode,
 * reference time and day count, and Show rebuilds the string rows, resizes the view and scrolls to
 * the row matching the reference time. Show does nothing until Start has hooked the view callbacks
 * and set _init, so earlier Init or OnEnable calls only store state. When the view snaps, the
 * item's stored row index becomes the selection, shown rows are recoloured and the parent
 * IUpdateTime is notified; GetCurString then returns that row's text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SuperScrollView;

namespace RALVEREL
{
	public class TimeSelectPopup_DatePickPanel : MonoBehaviour
	{
		[SerializeField] private LoopListView2 _view;
		[SerializeField] private TimeSelectPopup_item _item;
		[SerializeField] private IUpdateTime _parent;
		public enum _e_type : int
		{
			none,
			date,
			hour,
			minute,
		}
		private _e_type _type;
		private List<string> _lists = new List<string>();
		private bool _init = false;
		private long _current_time = 0L;
		private int _maxDate = 0;
		/// <summary>
		/// Holds a row index into _lists, copied from the snapped item's _value, not an hour; it is
		/// 2 until the first snap.
		/// </summary>
		private int mCurSelectedHour = 2;
		
		private void Awake()
		{
			// Replaces any serialized value with the IUpdateTime found on this object or its
			// ancestors.
			_parent = GetComponentInParent<IUpdateTime>();
		}

		private void Start()
		{
			_view.mOnSnapNearestChanged = OnHourSnapTargetChanged;

			// Starts with zero rows; OnUpdate builds each visible row on demand from _lists.
			_view.InitListView(0, OnUpdate);

			_init = true;
			Show();
		}
	
		public void ClearData()
		{
			_lists.Clear();
			_type = _e_type.none;
			_current_time = 0L;
			_view.SetListItemCount(_lists.Count, true);
		}
		
		public void Init(_e_type type_, long current_time_, int maxDate)
		{
			_type = type_;
			_current_time = current_time_;
			_maxDate = maxDate;
			Show();
		}
        
		private void OnEnable()
		{
			// OnEnable runs before Start, so on the first enable Show returns early because _init
			// is still false.
			Show();
		}

		private void OnDisable()
		{
			// With the type reset, a later Show returns without touching the rows until Init sets
			// a type again.
			_type = _e_type.none;
			return;
		}

		/// <summary>
		/// Rebuilds rows by clearing _lists and appending the rows for the current type.
		/// </summary>
		private void Show()
		{
			if (_init == false)
				return;

			switch (_type)
			{
				case _e_type.date:_lists.Clear(); SetTime(DateTime.Now); break;
				case _e_type.hour:_lists.Clear(); SetHour(); break;
				case _e_type.minute:_lists.Clear(); SetMinute(); break;
				case _e_type.none: return;
				default: return;
			}

			_view.SetListItemCount(_lists.Count, true);

			SelectOne();
		}

		private void SelectOne()
		{
			// Date rows start from DateTime.Now, so a date match is found only when _current_time
			// falls within the _maxDate days from today.
			DateTime d = GlobalTimeManager.ToLocalTime(_current_time);
			string str = GlobalTimeManager.GetDayOfWeekstring(d.DayOfWeek);
			string selectName = string.Empty;
			switch (_type)
			{
				case _e_type.date: selectName = string.Format("{0}-{1}-{2} {3}", d.Year.ToString(), d.Month.ToString("D2"), d.Day.ToString("D2"), str); break;
				case _e_type.hour:selectName = d.Hour.ToString("D2");break;
				case _e_type.minute: selectName = d.Minute.ToString("D2");break;
				
			}

			SelectOne(selectName);
		}

		private void SetHour()
		{
			// An empty row at each end plus three copies of 00 to 23 gives 74 rows; SelectOne
			// targets the middle copy.
			_lists.Add(string.Empty);
			for (int i = 0; i < 24; i++)
			{
				_lists.Add(i.ToString("D2"));
			}
			for (int i = 0; i < 24; i++)
			{
				_lists.Add(i.ToString("D2"));
			}
			for (int i = 0; i < 24; i++)
			{
				_lists.Add(i.ToString("D2"));
			}
			_lists.Add(string.Empty);
		}
		private void SetMinute()
		{
			_lists.Add(string.Empty);
			// The step is 1 when App.IsDev() is true and 5 otherwise, giving 12 values per copy
			// and 38 rows. A minute such as 07 then has no row, and SelectOne leaves the list
			// where it was.
			int dev = App.IsDev() ? 1 : 5;
			for (int i = 0; i < 60; i += dev)
			{
				_lists.Add(i.ToString("D2"));
			}
			for (int i = 0; i < 60; i += dev)
			{
				_lists.Add(i.ToString("D2"));
			}
			for (int i = 0; i < 60; i += dev)
			{
				_lists.Add(i.ToString("D2"));
			}
			_lists.Add(string.Empty);
		}
		private void SetTime(DateTime today_)
		{
			DateTime date;
			string dayOfWeekName = string.Empty;
			_lists.Add(string.Empty);
			// A _maxDate of 0 or less leaves only the two empty padding rows.
			for (int i = 0; i < _maxDate; i++)
			{
				date = today_.AddDays(i);
				dayOfWeekName = GlobalTimeManager.GetDayOfWeekstring(date.DayOfWeek);
				_lists.Add(string.Format("{0}-{1}-{2} {3}", date.Year.ToString(), date.Month.ToString("D2"), date.Day.ToString("D2"), dayOfWeekName));
			}
			_lists.Add(string.Empty);
		}

		private void UpdateListItem(LoopListViewItem2 item_, int idx_)
		{
			if (null == item_)
				return;
			var itemInfo = GetItemInfo(idx_);
			TimeSelectPopup_item info = item_.GetComponent<TimeSelectPopup_item>();
			if (null != info)
				info.ShowInfo(false, itemInfo, idx_);
		}

		private string GetItemInfo(int idx_)
		{
			// Returns null outside the list, and ShowInfo then shows no text and hides the dot.
			if (idx_ < 0 || _lists.Count <= idx_)
			{
				return null;
			}
			return _lists[idx_];
		}

		LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
		{
			// Takes an item for the _item prefab name and fills it unselected.
			LoopListViewItem2 item = view_.NewListViewItem(_item.name);
			UpdateListItem(item, idx_);
			return item;
		}

		void OnHourSnapTargetChanged(LoopListView2 listView, LoopListViewItem2 item)
		{
			int index = listView.GetIndexInShownItemList(item);
			if (index < 0)
			{
				return;
			}
			TimeSelectPopup_item clickInfo = item.GetComponent<TimeSelectPopup_item>();
			// _value is the row index stored by ShowInfo, so GetCurString can map it back to the
			// row text.
			mCurSelectedHour = clickInfo._value;
			OnListViewSnapTargetChanged(listView, index);
		}

		public string GetCurString()
		{
			// An out-of-range index and the padding rows both yield an empty string.
			if (mCurSelectedHour < 0 || mCurSelectedHour >= _lists.Count)
			{
				return string.Empty;
			}
			return _lists[mCurSelectedHour];
		}

		public void SelectOne(string name_)
		{
			// Example in hour mode: "07" sits at rows 8, 32 and 56. The second search starts at 9
			// and finds 32, so the panel moves to row 31, one row above the middle copy. Date rows
			// are unique, so they fall back to the first match minus one.
			var nameIdx = _lists.FindIndex(x => x.Equals(name_));
			if (nameIdx < 0)
				return;

			var secIdx = _lists.FindIndex(nameIdx + 1, x => x.Equals(name_));
			if (secIdx < 0)
			{
				_view.MovePanelToItemIndex(nameIdx - 1, 0f);
			}
			else
			{
				_view.MovePanelToItemIndex(secIdx - 1, 0f);
			}
		}

		private void OnListViewSnapTargetChanged(LoopListView2 listView, int targetIndex)
		{
			int count = listView.ShownItemCount;
			// Only the target row turns white; every other shown row goes grey.
			for (int i = 0; i < count; i++)
			{
				var item = listView.GetShownItemByIndex(i);
				if (i == targetIndex)
					item.GetComponent<TimeSelectPopup_item>().ChangeColoer(true);
				else
					item.GetComponent<TimeSelectPopup_item>().ChangeColoer(false);
			}
			
			_parent.UpdateDate();
		}
	}
}
