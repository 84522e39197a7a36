/*
 * Virtualized OSA scroll view whose items are pages of up to four PLO blinds, passed in through
 * SetDisp by Club_PLO_Filter_Expand.ScrollDisplay. SetDisp updates _lists in place, trimming or
 * padding it to the requested count. It then either forces visible rows to redraw or, when the
 * count changed, calls ResetItems. OSA then calls UpdateViewsHolder for each visible row, which
 * hands the page at that index, with the stored club number, to the row's
 * Club_PLO_Filter_Expand_Item. Data is pulled from the panel again on Start and on each later
 * enable.
 */
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using System.Collections.Generic;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_PLO_Filter_Expand_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        [SerializeField] private Club_PLO_Filter_Expand _panel;
        private List<List<P_Ring_Blind>> _lists = new List<List<P_Ring_Blind>>();
        private int _club_no;

        protected override void OnDisable()
        {
            // Stops any scroll momentum left over when the view is hidden.
            base.StopMovement();
        }

        protected override void OnEnable()
        {
            // Before OSA has initialized, the first fill comes from Start instead.
            if (!IsInitialized) return;
			
            _panel.ScrollDisplay();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // SetDisp skips ResetItems while the view is not initialized, so any pages stored
            // before that point are shown here.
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
                // Drops surplus pages from the end. For example, 5 stored pages and 3 requested
                // remove 2. When the list grows, the count is negative and the loop does nothing.
                int itemsToRemove = previousListCount - total_cnt_;
                for (int i = 0; i < itemsToRemove; i++)
                    _lists.RemoveAt(_lists.Count - 1);

                // Insert empty (null, non-visible) items while count is less than start index
                if (_lists.Count < start_idx_)
                {
                    // With a start of 0, as ScrollDisplay passes, this never runs. With 0 stored
                    // pages and a start of 2, it adds three nulls so that index 2 exists before it
                    // is overwritten.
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
                        // ScrollDisplay builds new page lists on each call, so a replaced page is
                        // a different object and counts as new.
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
                    // Pads with nulls when fewer pages were given than total_cnt_.
                    int numberOfEmptyItemsToAdd = total_cnt_ - _lists.Count;
                    for (int i = 0; i < numberOfEmptyItemsToAdd; i++)
                        _lists.Add(null);
                }
            }

            // A changed count rebuilds all items, which also covers rows that were skipped by the
            // per-row redraw above.
            if (IsInitialized && previousListCount != _lists.Count)
                ResetItems(_lists.Count, false, false);
        }

        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_) return;
            var item = item_.root.GetComponent<Club_PLO_Filter_Expand_Item>();
            if (null != item)
            {
                item.gameObject.SetActive(true);
                item.SetDisp(GetItemInfo(idx_), _club_no);
            }
        }

        List<P_Ring_Blind> GetItemInfo(int idx_)
        {
            // Out-of-range indexes yield null rather than throwing.
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }

        protected override void Start()
        {
            // Set before base.Start so the gallery effect amount is already zero when OSA sets up.
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
            // Fills the scroll from the panel once OSA is initialized, so SetDisp can reset or
            // redraw items right away.
            _panel.ScrollDisplay();
        }

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();

            // Each row is created from the prefab and content set in the OSA parameters.
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }
        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            var instance = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(instance, newOrRecycled.ItemIndex);
            // Schedules a twin pass so OSA can recompute row sizes after the row content changed.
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
            // Rows whose index shifted after an insert or remove are redrawn with the page that is
            // now at their index.
            var instance = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(instance, shiftedViewsHolder.ItemIndex);
        }
    }
}
