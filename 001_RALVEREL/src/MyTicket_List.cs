/*
 * Drives a recycled scroll list of the player's tickets that is filled page by page from the
 * server. Update watches the index of the last visible item and, through CheckNeedUpdate, asks the
 * owning MyTicket_Popup for a new window of items. The answer comes back into SetDisp, which
 * writes the tickets into _lists at their absolute indices, pads gaps with nulls and resizes the
 * view. Each visible row is then drawn by MyTicket_List_Item from its _lists entry, and null
 * entries are left undrawn.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL
{
    public class MyTicket_List : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        #region 멤버
        [SerializeField]
        private MyTicket_Popup _panel;
        [SerializeField]
        private GameObject _no_data_obj;

        /// <summary>
        /// Holds one entry per absolute ticket index; null marks a slot whose data has not arrived
        /// yet.
        /// </summary>
        public List<lcs.P_My_Ticket> _lists = new List<lcs.P_My_Ticket>();

        /// <summary>
        /// Base page size from the item prefab; _page_cnt is the size of the window currently
        /// requested and _view_index is its first index.
        /// </summary>
        int _c_cl_page_count;
        int _page_cnt;
        int _view_index;
        #endregion

        #region Public Methods
        public int GetPageCnt()
        {
            return _page_cnt;
        }
        protected override void OnDisable()
        {
            StopMovement();
        }

        public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
            _page_cnt = _c_cl_page_count;
            // Requests a window that starts at _view_index with the base page size.
            _panel.SendUpdate(_view_index);
        }


        public void SetDisp(int total_cnt_, int start_idx_, List<lcs.P_My_Ticket> lists_)
        {
            int scroll_list_count = _lists.Count;
            // The no-data object follows the size of this page, not total_cnt_.
            _no_data_obj.SetActive(lists_.Count <= 0);
            if (total_cnt_ == 0)
            {
                // 초기화
                _lists.Clear();
                _view_index = 0;
            }
            else
            {
                // 리스트를 총갯수에 맞게 줄인다 
                int reset_index = scroll_list_count - total_cnt_;

                for (int i = 0; i < reset_index; ++i)
                {
                    // 제일 뒤의 데이터 한개 삭제
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // 기존 리스트 end start 범위 체크
                // 시작위치 보다 기존 리스트가 적으면 빈 리스트를 채워넣는다 
                if (_lists.Count < start_idx_)
                {
                    // Pads with nulls at the end until the list is longer than start_idx_.
                    // Example: 3 items and start_idx_ 10 adds 8, giving 11, so index 10 exists.
                    int loop = start_idx_ + 1 - _lists.Count;
                    for (int i = 0; i < loop; ++i)
                    {
                        _lists.Add(null);
                    }
                }

                int index = start_idx_;
                foreach (lcs.P_My_Ticket item in lists_)
                {
                    bool update = false;
                    if (_lists.Count > index)
                    {
                        if (_lists[index] == null || _lists[index] != item)
                        {
                            update = true;
                        }
                        _lists[index] = item;
                    }
                    else
                    {
                        _lists.Add(item);
                        update = true;
                    }
                    // 기존 스크롤 리스트가 비어있는 데이터인 경우
                    // 새로 데이터가 나타나는 위치는 기존 리스트에는 null이다
                    // 해당 item들만 갱신
                    if (scroll_list_count == _lists.Count)
                    {
                        if (update)
                        {
                            ForceUpdateViewsHolderIfVisible(index);
                        }
                    }

                    ++index;
                }

                // 아이템갯수가  토탈 갯수보다 적으면  빈 데이터를 채웠을 경우 스크롤 영역이 늘어나지 않는 문제가 있다
                // null으로  추가해줌
                if (_lists.Count < total_cnt_)
                {
                    // Null padding up to total_cnt_ lets the scroll area cover every ticket before
                    // it loads, e.g. 20 loaded of a total of 50 adds 30 nulls.
                    int loop = total_cnt_ - _lists.Count;
                    for (int i = 0; i < loop; ++i)
                    {
                        _lists.Add(null);
                    }
                }
            }
            if (scroll_list_count != _lists.Count)
            {
                // The view is given a new item count only when the length changed; same-length
                // updates rely on the per-item redraws above.
                ResetItems(_lists.Count, false, false);
            }
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
            {
                return;
            }
            lcs.P_My_Ticket info = GetItemInfo(idx_);
            // Null placeholders and out-of-range indices leave the row as it is.
            if (null == info)
                return;

            MyTicket_List_Item item = item_.root.GetComponent<MyTicket_List_Item>();

            if (null != item)
            {
                item.SetDisp(GetItemInfo(idx_));
            }
        }

        private lcs.P_My_Ticket GetItemInfo(int idx_)
        {
            if (0 > idx_ || _lists.Count <= idx_)
            {
                return null;
            }
            return _lists[idx_];
        }

        /// <summary>
        /// Called with the last visible index. When that index falls before or after the requested
        /// window [_view_index, _view_index + _page_cnt - 1], the window grows to five base pages
        /// and is requested again. Example with a base of 10 and 5 visible items: for window 0..9,
        /// index 12 gives max(0, 12 - 5 + 1 - 10) = 0, so the new window is 0..49.
        /// </summary>
        private void CheckNeedUpdate(int index_)
        {
            if (_view_index > index_)
            {
                _page_cnt = _c_cl_page_count * 5;
                // Going backwards subtracts three base pages instead of one, so more of the new
                // window lies before the visible rows: index 55 from a window starting at 60 gives
                // 55 - 5 + 1 - 30 = 21.
                _view_index = System.Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count * 3);
                _panel.SendUpdate(_view_index);
            }
            else if (index_ > _view_index + _page_cnt - 1)
            {
                _page_cnt = _c_cl_page_count * 5;
                _view_index = System.Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count);
                _panel.SendUpdate(_view_index);
            }

        }

        public void ResetScroll()
        {
            // Does nothing until OSA has initialized.
            if (!IsInitialized)
            {
                return;
            }

            _view_index = 0;
            _page_cnt = _c_cl_page_count;
            _lists.Clear();
            ResetItems(_lists.Count, true);
            _panel.SendUpdate(_view_index);
        }
        #endregion

        #region OSA implementation
        protected override void Start()
        {
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
        }

        protected override void Update()
        {
            base.Update();
            if (!IsInitialized)
            {
                return;
            }

            int visible_index = -1;
            if (0 < VisibleItemsCount)
            {
                // Uses the item index of the last visible views holder as the scroll position.
                visible_index = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
                CheckNeedUpdate(visible_index);
            }
        }

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Looks the holder up again by its index, so a row that is not visible gets null and
            // is skipped.
            BaseItemViewsHolder item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            BaseItemViewsHolder item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
        #endregion


    }
}
