/*
 * Upcoming-satellite list shown through OSA and loaded in windows as the user scrolls. Each frame,
 * Update finds the index of the last visible row, and CheckNeedUpdate compares it with the
 * requested window from _view_index to _view_index + _page_cnt - 1. When the index leaves that
 * window, the window moves and the panel is asked for a new page through SendUpdate, which reads
 * the size back through GetPageCnt. Server pages return to SetDisp, which places them by index in
 * the sparse _lists and pads the rest with null. Both InitScroll and ResetScroll end in a request
 * through _panel.
 */
using Com.TheFallenGames.OSA.Core;
using DG.Tweening;
using static RALVEREL.lcs;
using static RALVEREL.lcs_mtt;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class SatelliteDetail_SatellitePanel_List : OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        /// <summary>
        /// Owner panel that sends the page requests.
        /// </summary>
        [SerializeField] SatelliteDetail_SatellitePanel _panel;

        [SerializeField]
        private SatelliteDetail_SatellitePanel_List_Item _goItem;
        #region Initialization

        /// <summary>
        /// One slot per upcoming satellite; null marks a slot not yet received.
        /// </summary>
        public List<_s_open_tour_info> _lists = new List<_s_open_tour_info>();

        /// <summary>
        /// Rows per page, measured from the row prefab.
        /// </summary>
        private int _c_cl_page_count = 0;
        /// <summary>
        /// Size of the last requested window: one page at first, five pages after scrolling out of
        /// it.
        /// </summary>
        private int _page_cnt = 0;

        /// <summary>
        /// First index of the requested window.
        /// </summary>
        private int _view_index = 0;

        [SerializeField] GameObject _no_data_obj;
        [SerializeField] GameObject _list_sub_title_obj;

        #endregion

        public int GetPageCnt()
        {
            // The panel reads this as the item count for its next request.
            return _page_cnt;
        }

        /// <summary>
        /// Sets the page size back to one page, requests from the current window start, and hides
        /// the sub title until data shows whether there are rows.
        /// </summary>
        public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItem.gameObject);
            _page_cnt = _c_cl_page_count;

            _panel.SendUpdate(_view_index);

            if (_list_sub_title_obj != null)
                _list_sub_title_obj.SetActive(false);
        }

        #region OSA implementation

        /// <summary>
        /// Stops scroll inertia while hidden.
        /// </summary>
        protected override void OnDisable()
        {
            StopMovement();
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<_s_open_tour_info> lists_)
        {
            // The no-data marker is shown when this packet carries no entries, whatever the total.
            if (null != _no_data_obj)
            {
                _no_data_obj.SetActive(lists_.Count <= 0);
            }

            _list_sub_title_obj.SetActive(lists_.Count > 0);

            int prev_cnt = _lists.Count;

            // 초기 초기값
            if (total_cnt_ == 0)
            {
                _lists.Clear();
                // A zero total also moves the window back to index 0.
                _view_index = 0;
            }
            else
            {
                // total_cnt_로 부터 증감의 갯수를 구한다.
                int add_cnt = prev_cnt - total_cnt_;
                // Trims from the end when the server total shrank.
                for (int n = 0; n < add_cnt; n++)
                {
                    _lists.RemoveAt(_lists.Count - 1);

                }

                // 대기하다가 빈값이 있을 경우 채워준다.
                if (_lists.Count < start_idx_)
                {
                    // Example: count 0, start 30 adds 31 nulls, so index 30 exists.
                    int null_insert_count = (start_idx_ + 1) - _lists.Count;

                    // Pads so that index start_idx_ exists before the loop writes to it.
                    for (int n = 0; n < null_insert_count; n++)
                    {
                        _lists.Add(null);
                    }
                }

                // Entries are stored from start_idx_ onward.
                int idx = start_idx_;
                foreach (_s_open_tour_info info in lists_)
                {
                    bool need_refresh_item = false;

                    if (_lists.Count > idx)
                    {
                        if (_lists[idx] == null || _lists[idx] != info)
                        {
                            need_refresh_item = true;
                        }

                        // 자리 채워줌
                        _lists[idx] = info;
                    }
                    else
                    {
                        // append
                        _lists.Add(info);

                        //!! if the item is already visible, we should force refresh it
                        // since even if it's visible and thus was created, since there was a null at its index, the CreateViewsAt
                        // didn't create anything, so ForceRefreshViewsHolderIfVisible would no-op
                        need_refresh_item = true;
                    }

                    // Per-row refresh happens only while the length is the same as before; a
                    // change in length is handled by the ResetItems below. Example: 40 slots,
                    // total 40 and a page of 10 at index 20, so indices 20 to 29 are updated in
                    // place.
                    if (prev_cnt == _lists.Count)
                    {
                        if (need_refresh_item)
                        {
                            ForceUpdateViewsHolderIfVisible(idx);
                        }
                    }

                    ++idx;
                }

                // Pads to the server total so the scroll length matches it even with most rows
                // unloaded. Example: a first page of 10 with a total of 100 leaves 90 nulls and
                // calls ResetItems(100).
                if (_lists.Count < total_cnt_)
                {
                    int cnt = total_cnt_ - _lists.Count;

                    for (int n = 0; n < cnt; ++n)
                    {
                        _lists.Add(null);
                    }
                }
            }

            // --------
            // 실제 갯수가 틀리면 table와 리프레시한다.
            if (prev_cnt != _lists.Count)
            {
                // Rebuilds OSA's item count when the length changed.
                ResetItems(_lists.Count);
            }
        }
        #endregion

        #region Callbacks from the views holders - i.e. From the MonoBehaviours that hold the UI

        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
            {
                return;
            }

            // The row component sits on the holder root; rows for null slots get null data.
            SatelliteDetail_SatellitePanel_List_Item go_item = item_.root.GetComponent<SatelliteDetail_SatellitePanel_List_Item>();
            if (null != go_item)
            {
                go_item.SetDisp(GetItemInfo(idx_));
            }
        }

        _s_open_tour_info GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }
        #endregion
        /// <summary>
        /// Moves the request window when the last visible index leaves it. Example with 10 rows per
        /// page and 8 visible: window 0 to 9 and index 10 give a page of 50 and a start of max(0,
        /// 10-8+1-10) = 0. With window 60 to 109 and index 50, the start becomes max(0, 50-8+1-30)
        /// = 13.
        /// </summary>
        private void CheckNeedUpdate(int index_)
        {
            // 하단이 아니라 상단으로 이동시..
            if (_view_index > index_)
            {
                // Scrolling up widens the window to five pages and puts about three pages above
                // the visible rows.
                _page_cnt = _c_cl_page_count * 5;

                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count * 3);
                _panel.SendUpdate(_view_index);
                return;
            }

            // Past the end of the window: widens to five pages and starts about one page above the
            // visible rows.
            if (index_ > _view_index + _page_cnt - 1)
            {
                _page_cnt = _c_cl_page_count * 5;

                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count);
                _panel.SendUpdate(_view_index);
            }
        }

        #region Prize
        public void Draw_P_MTT_Prize_Change_INFO(P_Satellite_Upcoming_List_Update_INFO pk_)
        {
            // Takes the whole packet from index 0, with a total equal to its length.
            SetDisp(pk_.datas.Count, 0, pk_.datas);
        }

        #endregion

        public void ResetScroll()
        {
            // Does nothing before OSA has initialized.
            if (!IsInitialized)
                return;

            _view_index = 0;

            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItem.gameObject);
            _page_cnt = _c_cl_page_count;

            _lists.Clear();

            // Empties the view before the first page is requested again from index 0.
            ResetItems(_lists.Count, true);

            _panel.SendUpdate(_view_index);
        }

        #region Sizing

        protected override void Start()
        {
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
        }

        protected override void Update()
        {
            base.Update();

            int idx = -1;
            if(VisibleItemsCount > 0)
            {
                // The last visible holder gives the highest item index on screen. This runs every
                // frame, and CheckNeedUpdate sends a request only when that index falls outside
                // the window.
                idx = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
                CheckNeedUpdate(idx);
            }
        }

        #endregion

        #region OSA implementation

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            BaseItemViewsHolder instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Null for indexes not on screen, and UpdateListItem then skips them.
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(ivh, newOrRecycled.ItemIndex);
        }

        // The implementation is taken from OSA implementation in order to update item index.
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            // Redraws after the base code has shifted the holder's index.
            UpdateListItem(ivh, shiftedViewsHolder.ItemIndex);
        }

        #endregion
    }
}
