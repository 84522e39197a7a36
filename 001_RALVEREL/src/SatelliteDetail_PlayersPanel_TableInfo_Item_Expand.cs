/*
 * Keeps a sparse, index-addressed copy of table players and shows it in an OSA scroll view, with
 * one row component for each visible item. SetDisp merges a server page (total count, start index,
 * entries) into _lists and fills gaps with null, so that each entry sits at its given index. OSA
 * then calls CreateViewsHolder and UpdateViewsHolder. These go through UpdateListItem and
 * GetItemInfo to the row's own SetDisp, which also receives the _club_no that SetDisp stored. A
 * null slot still draws a row, but without player data.
 */
using Com.TheFallenGames.OSA.Core;
using static RALVEREL.lcs;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class SatelliteDetail_PlayersPanel_TableInfo_Item_Expand : OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        #region Initialization

        /// <summary>
        /// One slot per item index, where null marks an index whose data has not arrived. The
        /// length of this list is the item count given to OSA.
        /// </summary>
        public List<P_MTT_Table_User_Change> _lists = new List<P_MTT_Table_User_Change>();

        /// <summary>
        /// Club number passed to each row; it stays -1 until the first SetDisp.
        /// </summary>
        private int _club_no = -1;

        #endregion

        #region OSA implementation



        /// <summary>
        /// Empties the data each time the object is enabled. If OSA is already set up, it is told
        /// there are now zero items, so rows from an earlier view are not shown.
        /// </summary>
        protected override void OnEnable()
        {
            _lists.Clear();
            if (IsInitialized)
                ResetItems(_lists.Count);
        }

        protected override void OnDisable()
        {
            // Stops any scroll inertia while hidden.
            StopMovement();
        }

        /// <summary>
        /// Merges one page into _lists. Example: 10 slots held, total 6, start 4, two entries. Four
        /// slots are trimmed and indices 4 and 5 are overwritten. The length now differs from 10,
        /// so no per-item refresh runs and ResetItems(6) redraws every row at the end.
        /// </summary>
        public void SetDisp(int club_no_, int total_cnt_, int start_idx_, List<P_MTT_Table_User_Change> lists_)
        {
            _club_no = club_no_;
            // Length before merging; it decides between a per-item refresh and a full ResetItems.
            int prev_cnt = _lists.Count;

            // 초기 초기값
            if (total_cnt_ == 0)
            {
                // A zero total empties the list, and the final ResetItems applies that if anything
                // was held.
                _lists.Clear();
            }
            else
            {
                // total_cnt_로 부터 증감의 갯수를 구한다.
                int add_cnt = prev_cnt - total_cnt_;
                // Trims from the end when the server total shrank; when the total grew, add_cnt is
                // negative and the loop runs zero times.
                for (int n = 0; n < add_cnt; n++)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // 대기하다가 빈값이 있을 경우 채워준다.
                if (_lists.Count < start_idx_)
                {
                    // Pads at the end so that index start_idx_ exists. Example: count 3, start
                    // 10 adds 8 nulls, giving 11 slots.
                    int null_insert_count = (start_idx_ + 1) - _lists.Count;

                    for (int n = 0; n < null_insert_count; n++)
                    {
                        _lists.Add(null);
                    }
                }

                // Entries are written in order from start_idx_ onward.
                int idx = start_idx_;
                foreach (P_MTT_Table_User_Change info in lists_)
                {
                    bool need_refresh_item = false;

                    if (_lists.Count > idx)
                    {
                        // The slot needs a redraw when it was empty or held a different entry.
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

                    // Per-item redraw happens only while the length still equals the old one; if
                    // the length changed, the closing ResetItems redraws everything instead.
                    // Example: 6 slots, total 6, start 2, three entries, so indices 2 to 4 are
                    // updated in place and refreshed if they changed.
                    if (prev_cnt == _lists.Count)
                    {
                        if (need_refresh_item)
                        {
                            ForceUpdateViewsHolderIfVisible(idx);
                        }
                    }

                    ++idx;
                }

                // Pads with nulls up to the server total, so the scroll view has its full length
                // before the remaining pages arrive.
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
                // Rebuilds OSA's item count only when the length changed.
                ResetItems(_lists.Count);
            }
        }
        #endregion

        #region Callbacks from the views holders - i.e. From the MonoBehaviours that hold the UI

        /// <summary>
        /// Does nothing when an index has no visible holder. Otherwise it passes the index, the
        /// club and the slot's data (possibly null) to the row component on the holder's root.
        /// </summary>
        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
            {
                return;
            }

            SatelliteDetail_PlayersPanel_TableInfo_Item_ExpandItem go_item = item_.root.GetComponent<SatelliteDetail_PlayersPanel_TableInfo_Item_ExpandItem>();
            if (null != go_item)
            {
                go_item.SetDisp(idx_, _club_no, GetItemInfo(idx_));
            }
        }

        P_MTT_Table_User_Change GetItemInfo(int idx_)
        {
            // An out-of-range index yields null, the same as an empty slot.
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }
        #endregion

        #region Data retrieving



        #endregion

        #region Sizing

        protected override void Start()
        {
            // Turns off OSA's gallery effect before the base setup runs.
            _Params.effects.Gallery.OverallAmount = 0f;
            base.Start();
        }

        #endregion

        #region OSA implementation

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            BaseItemViewsHolder instance = new BaseItemViewsHolder();
            // Builds the holder from the configured prefab under the content transform.
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Looks up the holder shown at this index; it is null when not visible, and
            // UpdateListItem then skips it.
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(ivh, newOrRecycled.ItemIndex);
        }

        // The implementation is taken from OSA implementation in order to update item index.
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            // The base code moves the holder to its new index first; the redraw after it picks up
            // the data and stripe colour for that index.
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(ivh, shiftedViewsHolder.ItemIndex);
        }

        #endregion
    }
}
