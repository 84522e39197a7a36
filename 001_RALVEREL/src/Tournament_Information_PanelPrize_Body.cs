/*
 * A recycling OSA scroll list of prize rows for one tournament. start_view subscribes to prize
 * updates with a request key allocated from DataManager. end_view unsubscribes and clears the key,
 * and renewal subscribes again under a new key. Incoming rows reach SetDisp, which sizes the local
 * list to the server's total and then either rebuilds the whole list or refreshes just the changed
 * visible rows. Views read rows back by index through UpdateListItem. Enabling the object clears
 * the list, and disabling it ends the subscription.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs;
using UnityEngine;
using Util;

namespace RALVEREL
{
    public class Tournament_Information_PanelPrize_Body : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        /// <summary>
        /// Row prefab. InitScroll measures it to work out how many rows fit on a page.
        /// </summary>
        [SerializeField] Lobby_Mtt_Infomation_Prize_Item _goItem = default(Lobby_Mtt_Infomation_Prize_Item);

        public List<_s_prize_info> _lists = new List<_s_prize_info>();

        /// <summary>
        /// Set from the prefab in InitScroll, together with _page_cnt.
        /// </summary>
        int _c_cl_page_count = -1;

        int _page_cnt = -1;

        int _club_no = -1;
        int _tour_no = -1;

        /// <summary>
        /// Zero means there is no active subscription: start_view allocates a key only when it is
        /// zero, and end_view sends nothing when it is zero.
        /// </summary>
        int _mtt_prize_key = 0;

        long _gc_key = 0L;

        protected override void OnEnable()
        {
            // Each showing starts from an empty list. ResetItems runs only once OSA is
            // initialised.
            _lists.Clear();
            if (IsInitialized)
            {
                this.ResetItems(_lists.Count, false, false);
            }
        }

        protected override void OnDisable()
        {
            // Stops any scroll motion and ends the subscription, so updates are not requested
            // while the object is disabled.
            StopMovement();

            end_view();
        }

        public void start_view()
        {
            if (_mtt_prize_key == 0)
            {
                _mtt_prize_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            }
            // Calling start_view again without end_view reuses the same key. The key is sent with
            // the gc key cast to int.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Prize_Start_REQ(_club_no, _tour_no, _mtt_prize_key, (int)_gc_key);
        }

        public void renewal()
        {
            // The new key replaces the current one before start_view, so the request goes out
            // under it.
            _mtt_prize_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            start_view();
        }

        public void end_view()
        {
            if (_mtt_prize_key == 0)
            {
                return;
            }
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Prize_End_REQ(_mtt_prize_key, (int)_gc_key);
            _mtt_prize_key = 0;
        }

        public void InitScroll(long gc_key_,int club_no_, int tour_no_)
        {
            _club_no = club_no_;
            _tour_no = tour_no_;
            _gc_key = gc_key_;

            // Both page counts start from the prefab's measured fit.
            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItem.gameObject);
            _page_cnt        = _c_cl_page_count;
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<_s_prize_info> lists_)
        {
            var currCnt = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
                _lists.Insert(0, new _s_prize_info() { prize_amount = 0, ranking = 1, ranking_end = 1 });
            }
            else
            {
                // When the server total shrinks, rows are removed from the end. For example, 8
                // held and a total of 5 removes 3. A negative difference removes nothing.
                var removeCnt = currCnt - total_cnt_;
                for (int i = 0; removeCnt > i; ++i)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // Pads the end with empty rows so start_idx_ becomes a valid index before
                // writing.
                if (_lists.Count < start_idx_)
                {
                    // For example, with 3 rows and start 6, this adds 4 empty rows to make 7, so
                    // index 6 exists. When the count already equals start_idx_, nothing is padded
                    // and the loop below appends instead.
                    var listCnt = start_idx_ + 1 - _lists.Count;
                    for (int i = 0; i < listCnt; ++i)
                    {
                        _lists.Add(default(_s_prize_info));
                    }
                }

                var idx = start_idx_;
                foreach (var item in lists_)
                {
                    bool dirty = false;
                    if (_lists.Count > idx)
                    {
                        // A row in range is replaced and marked dirty when the held entry is null
                        // or compares unequal to the incoming one. Rows past the end are appended
                        // and always marked dirty.
                        if (_lists[idx] == null || _lists[idx] != item)
                        {
                            dirty = true;
                        }
                        _lists[idx] = item;
                    }
                    else
                    {
                        _lists.Add(item);
                        dirty = true;
                    }

                    // Visible rows are refreshed one by one only while the length still equals its
                    // value on entry. If the length changed, the ResetItems call at the end
                    // redraws everything instead.
                    if (currCnt == _lists.Count)
                    {
                        if (dirty)
                        {
                            this.ForceUpdateViewsHolderIfVisible(idx);
                        }
                    }

                    idx++;
                }

                // Pads up to the total, so the list has its full length even when the packet
                // carried only part of the rows.
                if (_lists.Count < total_cnt_)
                {
                    var listCnt = total_cnt_ - _lists.Count;
                    for (int i = 0; i < listCnt; ++i)
                    {
                        _lists.Add(default(_s_prize_info));
                    }
                }
            }

            // A full reset happens only on a length change. For example, going from 5 to 5 rows
            // refreshes only the dirty visible rows, while going from 5 to 7 resets all of them.
            if (currCnt != _lists.Count)
            {
                this.ResetItems(_lists.Count, false, false);
            }
        }

        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
                return;

            Lobby_Mtt_Infomation_Prize_Item cell = item_.root.GetComponent<Lobby_Mtt_Infomation_Prize_Item>();

            if (null != cell)
            {
                cell.SetDisp(_club_no, GetItemInfo(idx_));
            }
        }

        _s_prize_info GetItemInfo(int idx_)
        {
            // An out-of-range index yields null, and the row's SetDisp receives that null.
            if (idx_ < 0 || _lists.Count <= idx_) return null;

            return _lists[idx_];
        }

        public void Draw_P_MTT_Prize_Change_INFO(lcs_mtt.P_MTT_Prize_Change_INFO pk_)
        {
            SetDisp(pk_.datas.Count, 0, pk_.datas);
        }

        protected override void Start()
        {
            // Zeroes the gallery effect amount before base.Start initialises the scroll with these
            // parameters.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();
        }

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Looks up the visible holder for the index. UpdateListItem does nothing when the
            // holder is null.
            BaseItemViewsHolder item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

            // After an insert or removal shifts a holder, it is redrawn for its new index.
            BaseItemViewsHolder item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
    }
}
