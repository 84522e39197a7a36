/*
 * Virtualized OSA list that keeps its own window of tournament rows. _lists has one slot for every
 * row on the server, with null in slots not loaded yet. Each frame, Update takes the last visible
 * row. When that row falls outside the window given by _view_index and _page_cnt, CheckNeedUpdate
 * moves the window and asks the popup to request it. SetDisp merges each response into _lists,
 * refreshing changed visible rows in place, or rebuilding all items when the slot count changes.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs;
using UnityEngine;

namespace RALVEREL
{
    public class MePanel_My_Tournament_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        #region 
        [SerializeField] MePanel_My_Tournament_Popup _my_tournament_popup;

        [SerializeField] GameObject _no_data_obj;

        /// <summary>
        /// Null marks a slot whose data has not arrived yet.
        /// </summary>
        private List<P_Pub_Hnd_Hst_Game> _lists = new List<P_Pub_Hnd_Hst_Game>();

        /// <summary>
        /// One screen of rows, worked out from the item prefab. Every window size is a multiple of
        /// it.
        /// </summary>
        private int _c_cl_page_count;
        /// <summary>
        /// Size of the current window and the count sent with each request: one page at first, five
        /// pages once the view leaves the window.
        /// </summary>
        private int _page_cnt;

        /// <summary>
        /// Start index of the current window and of the last request.
        /// </summary>
        private int _view_index;

        public int GetPageCnt()
        {
            return _page_cnt;
        }

        #endregion
#region 
        /// <summary>
        /// Stops any scroll motion when the list is disabled.
        /// </summary>
        protected override void OnDisable()
        {
            base.StopMovement();
        }
        #endregion

        public void InitScroll()
        {
            // Both sizes start at one page, and the first request uses whatever _view_index holds.
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
            _page_cnt = _c_cl_page_count;
            _my_tournament_popup.SendUpdate(_view_index);
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<P_Pub_Hnd_Hst_Game> lists_)
        {
            int p_pre_length = _lists.Count;

            // The no-data object follows the size of this batch, not total_cnt_.
            _no_data_obj.SetActive(lists_.Count > 0 ? false : true);

            if (total_cnt_ == 0)
            {
                _lists.Clear();
                _view_index = 0;
            }
            else
            {
                // When the server now reports fewer rows than are held, the extra slots are
                // dropped from the end. A zero or negative count removes nothing.
                int p_remove_cnt = p_pre_length - total_cnt_;

                for (int i = 0; i < p_remove_cnt; i++)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // Pads the end with nulls so the page can be written at start_idx_ when fewer
                // slots exist. Example: 0 slots and start_idx_ 10 add 11 nulls.
                if (_lists.Count < start_idx_)
                {
                    int p_null_list_cnt = start_idx_ + 1 - _lists.Count;

                    for (int i = 0; i < p_null_list_cnt; i++)
                    {
                        _lists.Add(null);
                    }
                }

                int p_start_idx = start_idx_;

                foreach (var pk in lists_)
                {
                    bool p_need_update = false;

                    // Overwrites an existing slot, marking it changed when it was empty or held a
                    // different packet object. Past the end, it appends.
                    if (_lists.Count > p_start_idx)
                    {
                        if (null == _lists[p_start_idx] || _lists[p_start_idx] != pk)
                        {
                            p_need_update = true;
                        }

                        _lists[p_start_idx] = pk;
                    }
                    else
                    {
                        _lists.Add(pk);
                        p_need_update = true;
                    }

                    // Rows are refreshed one by one only while the slot count still equals the
                    // count from before this call. Once it differs, ResetItems below rebuilds the
                    // views.
                    if (p_pre_length == _lists.Count)
                    {
                        if (p_need_update)
                        {
                            ForceUpdateViewsHolderIfVisible(p_start_idx);
                        }
                    }

                    ++p_start_idx;

                }

                // Pads every row on the server with a slot. Example: a first response with total
                // 50, start 0 and 10 rows appends 10 packets, adds 40 nulls, then calls
                // ResetItems(50).
                if (_lists.Count < total_cnt_)
                {
                    int p_null_list_cnt = total_cnt_ - _lists.Count;

                    for (int i = 0; i < p_null_list_cnt; i++)
                    {
                        _lists.Add(null);
                    }
                }
            }

            if (p_pre_length != _lists.Count)
            {
                ResetItems(_lists.Count);
            }  
        }


        private void UpdateListItem( BaseItemViewsHolder item_, int idx_)
        {
            if(null == item_)
            {
                return;
            }

            MePanel_My_Tournament_Scroll_Item listItem = item_.root.GetComponent<MePanel_My_Tournament_Scroll_Item>();

            if (null != listItem)
            {
                // GetItemInfo gives null for out-of-range or unloaded slots. The item's SetDisp
                // returns on null, so that row's texts are not touched.
                listItem.SetDisp(GetItemInfo(idx_));
            }
        }

        private P_Pub_Hnd_Hst_Game GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
            {
                return null;
            }

            return _lists[idx_];
        }

        private void CheckNeedUpdate( int index_ ) 
        {
            // index_ is the last visible row. Scrolling above the window starts the new one three
            // pages before the top of the screen. Example: page 10, 8 visible, index 40 and
            // _view_index 50 give max(0, 40-8+1-30) = 3, so 50 rows are requested from 3.
            if (_view_index > index_)
            {
                _page_cnt = _c_cl_page_count * 5;
                _view_index = System.Math.Max(0, index_ - VisibleItemsCount + 1 - (_c_cl_page_count * 3) );
                _my_tournament_popup.SendUpdate(_view_index);
            }
            else if (index_ > _view_index + _page_cnt - 1)
            {
                _page_cnt = _c_cl_page_count * 5;
                _view_index = System.Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count);

                _my_tournament_popup.SendUpdate(_view_index);
            }
        }

        public void ResetScroll()
        {
            // Before OSA is initialized nothing is reset or sent. InitScroll makes the first
            // request.
            if (IsInitialized == false)
            {
                return;
            }

            _view_index = 0;
            _page_cnt = _c_cl_page_count;

            _lists.Clear();
            // Empties the view before requesting, so rows from the previous filter disappear at
            // once.
            ResetItems(_lists.Count, true);

           _my_tournament_popup.SendUpdate(_view_index);
        }
        #region 수명주기
        protected override void Start()
        {
            // Turns the gallery effect off before base.Start runs.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();
        }

        protected override void Update()
        {
            base.Update();

            if (IsInitialized == false)
            {
                return;
            }

            int p_report_item_index = -1;

            if (0 < VisibleItemsCount)
            {
                // VisibleItemsCount - 1 is a position among the visible holders. Its ItemIndex is
                // the data row used for the window check.
                p_report_item_index = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
                CheckNeedUpdate(p_report_item_index);
            }
        }

        protected override void OnDestroy()
        {

        }
        #endregion


        #region
        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }


        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Binds through the holder found by index. UpdateListItem does nothing when none is
            // visible.
            BaseItemViewsHolder holder = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(holder, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {

            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

            // A holder shifted by an insert or remove is rebound to the data at its new index.
            BaseItemViewsHolder holder = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);

            UpdateListItem(holder, shiftedViewsHolder.ItemIndex);
        }
        #endregion
    }
}
