/*
 * OSA-based virtualized scroll of blind rows for the NLH filter popup. _lists mirrors the row data
 * that Club_NLH_Filter_Expand passes to SetDisp, and each visible views holder renders its row
 * through Club_NLH_Filter_Expand_Item. Start and OnEnable ask the panel to rebuild the rows.
 * SetDisp either refreshes changed visible rows in place or, when the row count changes after
 * initialization, resets the item count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.Util;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_NLH_Filter_Expand_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        [SerializeField]
        Club_NLH_Filter_Expand _panel;

        /// <summary>
        /// Row data by row index; entries can be null where SetDisp pads.
        /// </summary>
        List<List<P_Ring_Blind>> _lists = new List<List<P_Ring_Blind>>();

        int _club_no = 0;

        protected override void OnDisable()
        {
            StopMovement();
        }

        protected override void OnEnable()
        {
            // Before initialization, Start triggers the first display, so enabling only redraws
            // after that point.
            if (IsInitialized == false)
                return;

            _panel.ScrollDisplay();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Shows any rows SetDisp stored before initialization, when SetDisp could not call
            // ResetItems.
            ResetItems(_lists.Count);
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<List<P_Ring_Blind>> lists_, int club_no_)
        {
            _club_no = club_no_;
            // lastCount decides below whether visible rows are refreshed in place or the whole
            // item count is reset.
            var lastCount = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // Trims surplus rows from the end; when rows are growing, the count is negative
                // and the loop is skipped.
                var removeCount = lastCount - total_cnt_;

                for (int i = 0; i < removeCount; i++)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                if (_lists.Count < start_idx_)
                {
                    // Pads the end with nulls until start_idx_ is a valid index.
                    var insertCount = start_idx_ + 1 - _lists.Count;

                    for (int i = 0; i < insertCount; i++)
                    {
                        _lists.Add(null);
                    }
                }

                var list_idx = start_idx_;
                foreach (var data in lists_)
                {
                    var refresh = false;
                    if (_lists.Count > list_idx)
                    {
                        // Reference comparison, so a newly built row list always counts as changed
                        // even if its content is equal.
                        if (_lists[list_idx] == null || _lists[list_idx] != data)
                        {
                            refresh = true;
                        }

                        _lists[list_idx] = data;
                    }
                    else
                    {
                        _lists.Add(data);

                        refresh = true;
                    }

                    // In-place refresh happens only when the row count is unchanged; otherwise
                    // ResetItems below redraws everything. E.g. with 3 old rows and 2 new rows,
                    // one row is removed, no row is force-updated, and ResetItems(2) runs.
                    if (IsInitialized && lastCount == _lists.Count)
                    {
                        if (refresh)
                        {
                            ForceUpdateViewsHolderIfVisible(list_idx);
                        }
                    }
                    ++list_idx;
                }

                // Pads with null rows up to total_cnt_ when fewer rows were supplied than
                // announced.
                if (_lists.Count < total_cnt_)
                {
                    var addCount = total_cnt_ - _lists.Count;
                    for (int i = 0; i < addCount; i++)
                    {
                        _lists.Add(null);
                    }
                }
            }

            if (IsInitialized && lastCount != _lists.Count)
            {
                ResetItems(_lists.Count);
            }
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null) return;

            Club_NLH_Filter_Expand_Item item = item_.root.GetComponent<Club_NLH_Filter_Expand_Item>();
            if (null != item)
            {
                item.gameObject.SetActive(true);
                item.SetDisp(GetItemInfo(idx_), _club_no);
            }
        }

        List<P_Ring_Blind> GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;

            return _lists[idx_];
        }

        protected override void Start()
        {
            // Zeroes the gallery effect before base.Start, so the setting is in place when the
            // base class starts.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();
            _panel.ScrollDisplay();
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
            // UpdateListItem ignores a null holder, meaning an index that is not visible. A twin
            // pass is then scheduled so OSA recomputes item sizes.
            var visibleItem = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(visibleItem, newOrRecycled.ItemIndex);
            ScheduleComputeVisibilityTwinPass();
        }

        protected override float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder)
        {
            return base.UpdateItemSizeOnTwinPass(viewsHolder);
        }

        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            // After an insert or removal shifts a holder's index, its row is redrawn from the data
            // at the new index.
            var visibleItem = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(visibleItem, shiftedViewsHolder.ItemIndex);
        }
    }
}
