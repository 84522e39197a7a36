/*
 * Drives a recycling OSA scroll list of refer-a-friend reward rows. SetDisp copies the server's
 * event list into _lists so it matches the response's length. When the length is unchanged, only
 * the changed visible rows are redrawn; otherwise the whole list is reset, and in both cases the
 * list then scrolls to the first claimable row. Draw_P_Refer_Friend_Event_Referrer_Reward_RES
 * marks one row claimed after a reward reply. Each row is drawn through UpdateListItem with its
 * own entry and both neighbours, and a SetDisp call made before OSA has initialized is kept in
 * _data and replayed from OnInitialized.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Refer_A_Friend_Event_List_Scroll : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        /// <summary>
        /// Latest response passed to SetDisp, kept so OnInitialized can apply data that arrived
        /// before initialization finished.
        /// </summary>
        lcs_msg.P_Refer_Friend_Event_Get_RES _data = null;
        protected override void OnDisable()
        {
            // Halts any ongoing scroll movement when the list is disabled.
            StopMovement();
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();

            if(_data != null)
                SetDisp(_data);
        }

        public void Draw_P_Refer_Friend_Event_Referrer_Reward_RES(lcs_msg.P_Refer_Friend_Event_Referrer_Reward_RES pk_)
        {
            if (_lists == null)
            {
                return;
            }

            // Rows are indexed from zero while friend_cnt counts from one, e.g. friend_cnt 3 marks
            // _lists[2]; a friend_cnt of 0 or one beyond the list is ignored.
            var index = pk_.friend_cnt - 1;

            if (0 > index || index >= _lists.Count)
                return;
            
            _lists[index].event_state = _e_refer_friend_event_state.claimed;

            // Only the changed row is redrawn, and only if its holder is currently on screen.
            ForceUpdateViewsHolderIfVisible(index);

        }

        /// <summary>
        /// Row data in display order; its Count is what OSA is given through ResetItems.
        /// </summary>
        List<lcs.P_Refer_Friend_Event_Data> _lists = new List<lcs.P_Refer_Friend_Event_Data>();
        public void SetDisp(lcs_msg.P_Refer_Friend_Event_Get_RES info_)
        {
            _data = info_;
            // Before initialization only _data is recorded, and OnInitialized calls back into this
            // method.
            if (!IsInitialized)
                return;

            

            var old_list_count = _lists.Count;
            var new_list_offset = 0;
            var new_list_count = info_.event_data_list.Count;

            // An empty response clears every row, and the ResetItems call below then shows an
            // empty list.
            if(new_list_count == 0)
            {
                _lists.Clear();
            }
            else
            {
                // Shrinks from the end first, e.g. 5 old rows and 3 new ones removes the last 2; a
                // negative count removes nothing.
                var remove_count = old_list_count - new_list_count;
                for (int i = 0; i < remove_count; ++i)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                if (_lists.Count < new_list_offset)
                {
                    var gap = new_list_offset + 1 - _lists.Count;
                    for (int i =0; i < gap; ++i)
                    {
                        _lists.Add(null);
                    }
                }

                var idx = new_list_offset;
                foreach (var info in info_.event_data_list)
                {
                    var update = false;
                    if (_lists.Count > idx)
                    {
                        if (_lists[idx] == null || _lists[idx] != info)
                            update = true;

                        _lists[idx] = info;
                    }
                    else
                    {
                        _lists.Add(info);
                        update = true;
                    }

                    // Per-row redraws happen only while the length still equals the old one, i.e.
                    // no rows were added or removed; any length change is handled by the single
                    // ResetItems call below instead.
                    if (old_list_count == _lists.Count)
                    {
                        if (update)
                            this.ForceUpdateViewsHolderIfVisible(idx);
                    }
                    ++idx;
                }

                if (_lists.Count < new_list_count)
                {
                    var gap = new_list_count - _lists.Count;
                    for (int i = 0; i < gap; ++i)
                    {
                        _lists.Add(null);
                    }
                }
            }


            // ResetItems rebuilds the views for the new count and is skipped when the length is
            // unchanged, because those rows were already refreshed in place.
            if (old_list_count != _lists.Count)
                ResetItems(_lists.Count, false);

            // Scrolls to the first row in the enable_claim state, or to row 0 when there is none.
            ScrollTo(Math.Max(GetFirstEnableClaimIdx(), 0), 0, 0);
        }

        int GetFirstEnableClaimIdx()
        {
            for (int i = 0; i < _lists.Count; ++i)
            {
                if(_e_refer_friend_event_state.enable_claim == _lists[i].event_state)
                    return i;
            }
            return 0;
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
                return;

            var item_script = item_.root.GetComponent<Refer_A_Friend_Event_List_Item>();
            
            if (null != item_script)
            {
                item_script.gameObject.SetActive(true);
                // Passes the previous and next entries along with the row's own; at either end
                // GetItemInfo yields null for the missing neighbour.
                item_script.SetDisp(idx_, GetItemInfo(idx_ - 1), GetItemInfo(idx_ + 1), GetItemInfo(idx_));
            }
        }

        lcs.P_Refer_Friend_Event_Data GetItemInfo(int idx_)
        {
            // Out-of-range indices, including -1 and Count, return null instead of throwing.
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }

        protected override void Start()
        {
            // Sets the gallery effect amount to 0 before base.Start runs.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();
        }
        protected override void OnDestroy()
        {
        }
        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, activateRootGameObject: true);

            return instance;
        }
        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Redraws through the visible holder at this index; UpdateListItem does nothing when
            // that index is not visible.
            var item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);

            UpdateListItem(item, newOrRecycled.ItemIndex);

            // Asks OSA for a twin pass so item sizes are measured again after the content changed.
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
            // A holder shifted to a new index by an insert or removal is redrawn, since its own
            // entry and its neighbours are now different.
            var item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);

            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
    }
}
