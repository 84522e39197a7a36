/*
 * Virtualized OSA scroll view whose items are pages of up to four short-deck blinds, filled by
 * Club_SHORTDECK_Filter_Expand.ScrollDisplay through SetDisp. SetDisp edits _lists in place to
 * match the requested page count. It redraws visible rows directly when the count is unchanged and
 * calls ResetItems when the count changed. UpdateViewsHolder passes each visible row's page and
 * the stored club number to its Club_SHORTDECK_Filter_Expand_Item. Start and every enable after
 * initialization pull fresh pages from the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_SHORTDECK_Filter_Expand_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        [SerializeField] private Club_SHORTDECK_Filter_Expand _panel;
        private List<List<P_Ring_Blind>> _lists = new List<List<P_Ring_Blind>>();
        private int _club_no;

        protected override void OnDisable()
        {
            // Halts scroll momentum when the view is hidden.
            base.StopMovement();
        }

        protected override void OnEnable()
        {
            // The first fill happens in Start, so enables before initialization are skipped.
            if (!IsInitialized) return;

            _panel.ScrollDisplay();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Shows any pages stored before initialization, since SetDisp does not call ResetItems
            // until then.
            ResetItems(_lists.Count, false, false);
        }
        /// <summary>총 갯수, 시작 idx, 데이터 </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<List<P_Ring_Blind>> lists_, int club_no_)
        {
            _club_no = club_no_;
            int previousListCount = _lists.Count;

            // Remove everything after total count
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // Removes surplus pages from the tail. For example, 4 stored pages and 1 requested
                // remove 3. A growing list gives a negative count and no removals.
                int itemsToRemove = previousListCount - total_cnt_;
                for (int i = 0; i < itemsToRemove; i++)
                    _lists.RemoveAt(_lists.Count - 1);

                // Insert empty (null, non-visible) items while count is less than start index
                if (_lists.Count < start_idx_)
                {
                    // Never runs for the start of 0 that ScrollDisplay passes. With 1 stored page
                    // and a start of 3, it adds three nulls so that index 3 exists.
                    int numberOfEmptyItemsToAdd = start_idx_ + 1 - _lists.Count;
                    for (int i = 0; i < numberOfEmptyItemsToAdd; i++)
                        _lists.Add(null);
                }

                int idx = start_idx_;

                foreach (var modelObject in lists_)
                {
                    bool isNewIdx = false;

                    // Just replace the data
                    if (_lists.Count > idx)
                    {
                        // Each ScrollDisplay call makes new page lists, so a replaced page is
                        // always a different object and is marked new.
                        if (_lists[idx] == null || _lists[idx] != modelObject)
                            isNewIdx = true;
                        _lists[idx] = modelObject;
                    }
                    // Add the new data
                    else
                    {
                        _lists.Add(modelObject);
                        isNewIdx = true;
                    }

                    // Update visible items
                    if (IsInitialized && previousListCount == _lists.Count)
                    {
                        if (isNewIdx)
                            ForceUpdateViewsHolderIfVisible(idx);
                    }

                    idx++;
                }

                if (_lists.Count < total_cnt_)
                {
                    // Fills the gap with nulls when lists_ holds fewer pages than total_cnt_.
                    int numberOfEmptyItemsToAdd = total_cnt_ - _lists.Count;
                    for (int i = 0; i < numberOfEmptyItemsToAdd; i++)
                        _lists.Add(null);
                }
            }

            // Rebuilds every item when the page count changed.
            if (IsInitialized && previousListCount != _lists.Count)
                ResetItems(_lists.Count, false, false);
        }

        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_) return;
            var item = item_.root.GetComponent<Club_SHORTDECK_Filter_Expand_Item>();
            if (null != item)
            {
                item.gameObject.SetActive(true);
                item.SetDisp(GetItemInfo(idx_), _club_no);
            }
        }

        List<P_Ring_Blind> GetItemInfo(int idx_)
        {
            // Returns null for indexes outside the stored pages.
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }

        protected override void Start()
        {
            // The gallery effect amount is zeroed before base.Start runs OSA's setup.
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
            // Loads pages only after base.Start has initialized OSA, so SetDisp can update items
            // immediately.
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
            var instance = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(instance, newOrRecycled.ItemIndex);
            // Queues a twin pass so OSA recomputes row sizes for the new content.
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
            // Redraws a row whose index moved after an insert or remove, using the page now at
            // that index.
            var instance = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(instance, shiftedViewsHolder.ItemIndex);
        }
    }
}
