/*
 * Drives a paged, virtualized scroll of passport history entries built on OSA. The list holds one
 * slot per entry of the server's total count, with null in slots whose page has not arrived yet.
 * SetDisp writes a received page into place, trimming or padding the list to match the total.
 * Update watches the last visible row, and CheckNeedUpdate moves the loaded window and asks the
 * popup for data from the new start index. Rows are drawn by Passport_History_Scroll_Item, which
 * accepts null slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL
{
    public class Passport_History_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        [SerializeField] private Passport_History_Popup _passport_history_popup;
        [SerializeField] private GameObject _no_data_obj ;
		private List<lcs.P_Passport_History> _lists = new List<lcs.P_Passport_History>();

        /// <summary>
        /// Rows per page, computed from the item prefab in InitScroll.
        /// </summary>
        private int _c_cl_page_count = 0;
        /// <summary>
        /// Size of the loaded window: one page at first, then five pages after the first request
        /// driven by scrolling.
        /// </summary>
        private int _page_cnt= 0;

        /// <summary>
        /// Index of the first row of the most recently requested window.
        /// </summary>
        private int _view_index = 0;
		public int GetPageCnt()
        {
            return _page_cnt;
        }
		protected override void OnDisable()
        {
            base.StopMovement();
        }
		public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
            _page_cnt = _c_cl_page_count;

            // Asks the popup for the first window, starting at _view_index.
            _passport_history_popup.SendUpdate(_view_index);
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<lcs.P_Passport_History> lists_)
        {
            int old_list_count = _lists.Count;
            // The empty marker follows the page just received, not the total count.
            _no_data_obj.SetActive(0 >= lists_.Count);

            // A total of zero drops every slot and resets the window to the top.
            if (0 == total_cnt_)
            {
                _lists.Clear();
                _view_index = 0;
            }
            else
            {
                // 총 데이터 카운트가 변경되었다면, 잘라줌
                int remove_cnt = old_list_count - total_cnt_;
                // When the total has shrunk, slots are dropped from the end; for example, 30 held
                // with a total of 25 removes five.
                for (int i = 0; i < remove_cnt; ++i)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // 빈 자리 채우기
                if (_lists.Count < start_idx_)
                {
                    // This pads up to start_idx_ + 1 slots at the end; e.g. with 0 held and
                    // start 20, 21 nulls are added, and the page overwrites from index 20.
                    int add_cnt = (start_idx_ + 1 - _lists.Count);
                    for (int i = 0; i < add_cnt; ++i)
                    {
                        _lists.Add(null);
                    }
                }

                int add_idx = start_idx_;
                foreach (var it in lists_)
                {
                    bool update_item = false;
                    // Inside the list the slot is overwritten, and it is marked for redraw when it
                    // was null or the new entry differs by !=.
                    if (_lists.Count > add_idx)
                    {
                        if (null == _lists[add_idx]
                            || _lists[add_idx] != it)
                        {
                            update_item = true;
                        }
                        _lists[add_idx] = it;
                    }
                    else
                    {
                        // Past the end, the entry is appended.
                        _lists.Add(it);
                        update_item = true;
                    }

                    // Visible rows are redrawn one by one only while the count still equals the
                    // old count; when the count changes, ResetItems below redraws the whole list
                    // instead.
                    if (_lists.Count == old_list_count)
                    {
                        if (update_item)
                        {
                            ForceUpdateViewsHolderIfVisible(add_idx);
                        }
                    }
                    add_idx++;
                }

                // After the page, null slots fill up to the total. For example, a total of 100 and
                // a first page of 20 rows leaves 80 nulls.
                if (_lists.Count < total_cnt_)
                {
                    int add_cnt = total_cnt_ - _lists.Count;
                    for (int i = 0; i < add_cnt; ++i)
                    {
                        _lists.Add(null);
                    }
                }
            }

            // ResetItems runs only when the number of slots has changed.
            if (old_list_count != _lists.Count)
            {
                ResetItems(_lists.Count);
            }
        }

        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
		{
			if (null == item_)
				return;

            var item = item_.root.GetComponent<Passport_History_Scroll_Item>();
            if (null != item)
                item.SetDisp(GetItemInfo(idx_));
		}
        
        private lcs.P_Passport_History GetItemInfo(int idx_)
        {
            if (0 > idx_ || _lists.Count <= idx_)
                return null;
            return _lists[idx_];
        }

        private void CheckNeedUpdate(int index_)
        {
            // Scrolled above the window: the new five-page window starts three pages above the
            // first visible row. For example, with 10 per page, 8 shown and last visible 40, the
            // first visible row is 33, so the start is max(0, 33 - 30) = 3.
            if (_view_index > index_)
            {
                _page_cnt = _c_cl_page_count * 5;
                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count * 3);
                _passport_history_popup.SendUpdate(_view_index);
            }
            else if (index_ > (_view_index + _page_cnt - 1))
            {
                // Scrolled past the window's end: the new window starts one page above the first
                // visible row. For example, with 10 per page, window 0..9, 8 shown and last
                // visible 12: 12 - 8 + 1 - 10 = -5, clamped to 0, and the window becomes 0..49.
                _page_cnt = _c_cl_page_count * 5;
                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count);
                _passport_history_popup.SendUpdate(_view_index);
            }
        }

        public void ResetScroll()
        {
            // Does nothing before OSA is initialized; otherwise it clears every slot and requests
            // the first page again.
            if (!IsInitialized)
                return;

            _view_index = 0;
            _page_cnt = _c_cl_page_count;
            
            _lists.Clear();
            ResetItems(_lists.Count, true);

            _passport_history_popup.SendUpdate(_view_index);
        }

        protected override void Start()
        {
            // Turns off the gallery effect before base Start sets up the adapter.
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
        }
        protected override void Update()
        {
            base.Update();
            // Paging checks wait for initialization, then the last visible row is read every
            // frame.
            if (!IsInitialized) return;

            int index = -1;
            if (VisibleItemsCount > 0)
            {
                // The last visible holder gives the deepest row on screen, which CheckNeedUpdate
                // compares against the window.
                index = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
                CheckNeedUpdate(index);
            }
        }
        protected override void OnDestroy()
        {  
        }

		protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var hol = new BaseItemViewsHolder();
            // Each holder is built from the item prefab and placed under the content.
            hol.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true);

            return hol;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Looks the holder up by index and draws it; slots not yet loaded are drawn from null.
            var item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            // After an insert or removal shifts a holder, its row is redrawn for the new index.
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            var item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
    }
}
