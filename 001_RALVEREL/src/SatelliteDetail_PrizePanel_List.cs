/*
 * Prize list for a tournament, shown through OSA, together with the request session that feeds it.
 * The session is keyed by _mtt_prize_key: start_view opens it with a Start request, and end_view
 * closes it with an End request and sets the key back to 0. OnDisable calls end_view. Each prize
 * packet carries the whole list, so Draw_P_MTT_Prize_Change_INFO calls SetDisp with start 0 and a
 * total equal to the packet's length. Rows are drawn by UpdateListItem through each holder's
 * SatelliteDetail_PrizePanel_List_Item.
 */
using Com.TheFallenGames.OSA.Core;
using static RALVEREL.lcs;
using static RALVEREL.lcs_mtt;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class SatelliteDetail_PrizePanel_List : OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        [SerializeField]
        private SatelliteDetail_PrizePanel_List_Item _goItem;
        #region Initialization

        /// <summary>
        /// One slot per prize row; a null slot has no data yet.
        /// </summary>
        public List<_s_prize_info> _lists = new List<_s_prize_info>();

        /// <summary>
        /// Rows per page, from CalcPageCount.
        /// </summary>
        private int _c_cl_page_count = 0;
        private int _page_cnt = 0;

        private int _club_no = 0;
        private int _tour_no = 0;
        private long _gc_key = 0;

        /// <summary>
        /// Request session key; 0 means no session is open.
        /// </summary>
        private int _mtt_prize_key = 0;

        #endregion

        #region OSA implementation

        protected override void OnEnable()
        {
            // Clears the data on enable, so a reopened panel starts empty.
            _lists.Clear();
            if (IsInitialized)
                ResetItems(_lists.Count);
        }

        protected override void OnDisable()
        {
            StopMovement();
            // Because the session is closed on disable, the server request ends whenever the list
            // is hidden.
            end_view();
        }

        public void start_view()
        {
            // An existing key is reused, so calling start_view twice does not allocate a second
            // key.
            if(_mtt_prize_key == 0)
                _mtt_prize_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();

            // The gc key is sent as int.
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Prize_Start_REQ(_club_no, _tour_no, _mtt_prize_key, (int)_gc_key);
        }

        public void renewal()
        {
            // Always takes a fresh key, so the following start_view keeps it and sends Start under
            // the new key.
            _mtt_prize_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();

            start_view();
        }

        public void end_view()
        {
            // With no session open there is nothing to end, so repeated end_view calls do nothing.
            if(_mtt_prize_key == 0)
            {
                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Prize_End_REQ(_mtt_prize_key, (int)_gc_key);
            // Cleared so that the next start_view allocates again.
            _mtt_prize_key = 0;
        }

        /// <summary>
        /// Stores the identifiers that later requests use, and measures the page size from the row
        /// prefab.
        /// </summary>
        public void InitScroll(long gc_key_, int club_no_, int tour_no_)
        {
            _club_no = club_no_;
            _tour_no = tour_no_;
            _gc_key = gc_key_;

            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItem.gameObject);
            _page_cnt = _c_cl_page_count;
        }

        /// <summary>
        /// Merges a page by index. Example with a full-list packet: 8 slots held and 5 prizes
        /// arrive. Three slots are trimmed and indices 0 to 4 are overwritten; since 5 differs from
        /// 8, one ResetItems(5) redraws everything.
        /// </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<_s_prize_info> lists_)
        {
            int prev_cnt = _lists.Count;

            // 초기 초기값
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // total_cnt_로 부터 증감의 갯수를 구한다.
                int add_cnt = prev_cnt - total_cnt_;
                // Runs only when the new total is smaller than the current length.
                for (int n = 0; n < add_cnt; n++)
                {
                    _lists.RemoveAt(_lists.Count - 1);

                }

                // 대기하다가 빈값이 있을 경우 채워준다.
                if (_lists.Count < start_idx_)
                {
                    // Example: count 2, start 5 adds 4 nulls at the end, giving 6 slots.
                    int null_insert_count = (start_idx_ + 1) - _lists.Count;

                    for (int n = 0; n < null_insert_count; n++)
                    {
                        _lists.Add(null);
                    }
                }

                int idx = start_idx_;
                foreach (_s_prize_info info in lists_)
                {
                    bool need_refresh_item = false;

                    if (_lists.Count > idx)
                    {
                        // An empty or different slot needs a redraw.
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

                    // Per-row refresh happens only when the length is unchanged; otherwise the
                    // final ResetItems covers it. Example: 5 held and 5 arrive, so each changed
                    // index from 0 to 4 is refreshed in place.
                    if (prev_cnt == _lists.Count)
                    {
                        if (need_refresh_item)
                        {
                            ForceUpdateViewsHolderIfVisible(idx);
                        }
                    }

                    ++idx;
                }

                // Pads to the total. When called from Draw_P_MTT_Prize_Change_INFO, the entries
                // already reach the total, so nothing is added.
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
                // A change in length rebuilds OSA's items.
                ResetItems(_lists.Count);
            }
        }
        #endregion

        #region Callbacks from the views holders - i.e. From the MonoBehaviours that hold the UI

        /// <summary>
        /// Skips holders that are not visible; otherwise passes the club and the possibly null
        /// data.
        /// </summary>
        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
            {
                return;
            }

            SatelliteDetail_PrizePanel_List_Item go_item = item_.root.GetComponent<SatelliteDetail_PrizePanel_List_Item>();
            if (null != go_item)
            {
                go_item.SetDisp(_club_no, GetItemInfo(idx_));
            }
        }

        _s_prize_info GetItemInfo(int idx_)
        {
            // The bounds check returns null for any index outside the list.
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;

            return _lists[idx_];
        }
        #endregion

        #region Prize
        public void Draw_P_MTT_Prize_Change_INFO(P_MTT_Prize_Change_INFO pk_)
        {
            // Takes the whole list each time, starting at index 0.
            SetDisp(pk_.datas.Count, 0, pk_.datas);
        }

        #endregion

        #region Data retrieving



        #endregion

        #region Sizing

        protected override void Start()
        {
            // Disables the gallery effect before OSA starts.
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
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Null when this index is not currently visible.
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(ivh, newOrRecycled.ItemIndex);
        }

        // The implementation is taken from OSA implementation in order to update item index.
        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            // Redraws after the base code has moved the holder to its shifted index.
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            BaseItemViewsHolder ivh = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(ivh, shiftedViewsHolder.ItemIndex);
        }

        #endregion
    }
}
