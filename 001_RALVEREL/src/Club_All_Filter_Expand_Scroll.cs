/*
 * Recycling scroll view, built on OSA, for the blind-level grid; each item is a row list of up to
 * four blinds bound to a Club_All_Filter_Expand_Item on the row prefab. SetDisp merges incoming
 * rows into _lists. When the row count stays the same it redraws only the visible rows that
 * changed, and when the count changes it resets all items. Rows set before the adapter is
 * initialized are picked up by OnInitialized. Start and OnEnable ask the owning panel to rebuild
 * the rows through ScrollDisplay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;

using Com.TheFallenGames.OSA.DataHelpers;

namespace RALVEREL 
{
    public class Club_All_Filter_Expand_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        List<List<lcs.P_Ring_Blind>> _lists = new List<List<lcs.P_Ring_Blind>>();
        [SerializeField] private Club_All_Filter_Expand _panel = null;

        /// <summary>
        /// Club number from the last SetDisp, passed to every row that gets bound.
        /// </summary>
        private int _club_no = 0;

        protected override void OnDisable()
        {
            base.StopMovement();
        }

        protected override void OnEnable()
        {
            // Before initialization there are no views to refresh, and OnInitialized covers that
            // case.
            if (IsInitialized == false)
                return;
            
            // refresh
            _panel.ScrollDisplay();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The item count comes from the rows already stored, so rows from a SetDisp that ran
            // before initialization still appear.
            ResetItems(_lists.Count, false, false);
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<List<lcs.P_Ring_Blind>> lists_, int club_no_)
        {
            _club_no = club_no_;
            var prev_cnt = _lists.Count;
            if (0 == total_cnt_)
            {
                _lists.Clear();
            }
            else
            {
                // When the new total is smaller, rows are dropped from the end; for example, prev
                // 5 and total 3 removes 2. When the total is larger, the loop runs zero times.
                for (int i = prev_cnt - total_cnt_; i > 0; i--)
                    _lists.RemoveAt(_lists.Count - 1);

                // Pads the end with null rows when start_idx_ is beyond the list.
                if (_lists.Count < start_idx_)
                    for (int i = start_idx_ + 1 - _lists.Count; i > 0; i--)
                        _lists.Add(null);

                int idx = start_idx_;
                foreach (var model in lists_)
                {
                    bool update = false;
                    if (_lists.Count > idx)
                    {
                        // Rows are compared by reference, so a new list holding the same blinds
                        // still counts as changed.
                        if (null == _lists[idx] || _lists[idx] != model)
                            update = true;
                        _lists[idx] = model;
                    }
                    else
                    {
                        _lists.Add(model);
                        update = true;
                    }

                    // Visible rows are redrawn one by one only while the count is unchanged; once
                    // it differs, the ResetItems at the end rebinds everything.
                    if (IsInitialized && prev_cnt == _lists.Count)
                    {
                        if (update)
                            ForceUpdateViewsHolderIfVisible(idx);
                    }
                    ++idx;
                }
                // Pads with null rows up to total_cnt_; GetItemInfo hands these nulls to the row
                // binder.
                if (_lists.Count < total_cnt_)
                    for (int i = total_cnt_ - _lists.Count; i > 0; --i)
                        _lists.Add(null);
            }
            // Trace with prev 5, total 3, start 0 and three rows: two rows are removed and three
            // overwritten, the count 3 differs from 5, so ResetItems(3) runs.
            if (IsInitialized && prev_cnt != _lists.Count)
                ResetItems(_lists.Count);
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
                return;

            // Only rows whose prefab root carries a Club_All_Filter_Expand_Item get bound.
            var clubPopupMemberCell = item_.root.GetComponent<Club_All_Filter_Expand_Item>();
            if (null != clubPopupMemberCell)
            {
                clubPopupMemberCell.gameObject.SetActive(true);
                clubPopupMemberCell.SetDisp(GetItemInfo(idx_), _club_no);
            }
        }

        private List<lcs.P_Ring_Blind> GetItemInfo(int idx_)
        {
            // An out-of-range index returns null instead of throwing.
            if (0 > idx_ || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }


        protected override void Start()
        {
            // The gallery effect amount is set to zero before base.Start, so the adapter starts
            // with it at zero.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();

            _panel.ScrollDisplay();
        }

        protected  override void OnDestroy()
        {

        }


        #region OSA implementation

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            BaseItemViewsHolder baseItemViewsHolder = new BaseItemViewsHolder();
            baseItemViewsHolder.Init(
                _Params.ItemPrefab,
                _Params.Content,
                itemIndex
            );
            return baseItemViewsHolder;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // The holder is looked up again by its index; UpdateListItem does nothing when that
            // lookup returns null.
            var item_ = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item_, newOrRecycled.ItemIndex);

            // Requests a twin pass, during which UpdateItemSizeOnTwinPass recomputes the size.
            ScheduleComputeVisibilityTwinPass();
        }

        // 아이템 사이즈 High 값
        protected override float UpdateItemSizeOnTwinPass(BaseItemViewsHolder viewsHolder)
        {
            // Size comes from the base implementation, with no fixed height.
            return base.UpdateItemSizeOnTwinPass(viewsHolder);
        }

        // 여백 수정 이팩트 필요시 사용
        protected override void RebuildLayoutDueToScrollViewSizeChange()
        {
            base.RebuildLayoutDueToScrollViewSizeChange();
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

            // After an insert or removal shifts an item, its row is rebound to the data now at its
            // new index.
            var item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
        #endregion

    }
}
