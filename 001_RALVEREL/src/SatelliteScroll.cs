/*
 * Drives a recycled scroll list of online satellite entries that the server fills in pages.
 * SatellitePanel passes data to SetDisp, which keeps one model per row in _lists and adds
 * placeholder models for rows not yet received, so the scroll length matches the server's total.
 * Update records the first visible row. On each TimeSecondChanged signal while _check_scroll is
 * set, SendUpdate compares that row with the window last requested and, once the view has left the
 * window's middle page, asks the parent for a new window. A change of view uid wipes the models
 * and restarts from row 0.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL
{
    public class SatelliteScroll : OSA<BaseParamsWithPrefab, OnlineSatellite.BaseVH>
    {
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        [SerializeField] private SatellitePanel _parrent;
        /// <summary>
        /// Shown only while the server reports a total of zero rows.
        /// </summary>
        [SerializeField] private GameObject _no_data_obj;

        /// <summary>
        /// The number of rows that fit on one page, computed from the item prefab by InitScroll.
        /// Initial windows span three of these pages.
        /// </summary>
        private int _c_cl_page_count;

        /// <summary>
        /// Index of the first visible row, refreshed every frame by Update; 0 when nothing is
        /// visible.
        /// </summary>
        private int _view_index;
        /// <summary>
        /// Together with _sended_page_cnt, this describes the window last requested: its first row
        /// and its row count.
        /// </summary>
        private int _sended_view_index;
        private int _sended_page_cnt;
        /// <summary>
        /// Gates the per-second refresh. An initial SendUpdate clears it, and SetDisp sets it again
        /// when it sees a new view uid.
        /// </summary>
        private bool _check_scroll;
        /// <summary>
        /// Identifies the data set the current models belong to; results with a different uid
        /// replace everything.
        /// </summary>
        private int _view_uid;
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        #region public
        /// <summary>
        /// 자동 전환 체크 변수 설정
        /// </summary>
        /// <param name="check_scroll_"> 자동 전환 체크여부 </param>
        public void SetCheckScroll(bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public void InitScroll()
        {
            // Must run before SendUpdate, because the window sizes are built from this count.
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
        }

        public BaseParamsWithPrefab GetParams()
        {
            return _Params;
        }
        #endregion

        #region private
        /// <summary>
        /// 이벤트가 꼬였을 때 전체 데이터 정리
        /// </summary>
        void ClearScrollData()
        {
            _view_index = 0;
            _sended_view_index = 0;
            // Restores the window that an initial request asks for: three pages starting at row 0.
            _sended_page_cnt = _c_cl_page_count * 3;

            _lists.Clear();
            if (IsInitialized)
            {
                // Only an initialised adapter can be reset. Before that, OnInitialized picks up
                // the emptied list.
                ResetItems(0, false, true);
            }
        }

        public void SendUpdate(bool init_yn_, bool is_reg_view_list_)
        {
            if (init_yn_)
            {
                // Refreshes stay off until SetDisp receives a new uid, so no scroll-driven request
                // is sent alongside the initial one.
                _check_scroll = false;

                _sended_view_index = 0;
                _sended_page_cnt = _c_cl_page_count * 3;

                _parrent.SendOnlineSatelliteList(
                        _sended_view_index,
                        _sended_page_cnt,
                        is_reg_view_list_);
            }
            else
            {
                int send_s_idx = _view_index;
                int cur_page_cnt = _c_cl_page_count;
                // GetScrollViewIdx adjusts the start row and row count in place. If they equal the
                // last request, nothing is sent.
                GlobalFunction.GetScrollViewIdx(ref send_s_idx, ref cur_page_cnt);
                if (_sended_view_index == send_s_idx && cur_page_cnt == _sended_page_cnt)
                {
                    return;
                }

                //보낸 index + 한페이지에 보여줄수 있는 item 카운트를 합은 scroll 하단에 보여지는 item으로 판단한다.
                int se_idx = _sended_view_index;

                if (_sended_page_cnt != 0)
                {
                    // A window of three pages is assumed, so a third of its size skips the page
                    // above the view, and se_idx to se_end_idx is the middle page. For example,
                    // with 10 rows per page, a request from row 0 for 30 rows gives a middle page
                    // of rows 10 to 20. A view index of 25 then triggers a request, while 15 does
                    // not.
                    int sended_head_cnt = _sended_page_cnt / 3;
                    se_idx = _sended_view_index + sended_head_cnt;
                }

                int se_end_idx = se_idx + _c_cl_page_count;

                if (_view_index < se_idx || _view_index > se_end_idx)
                {
                    // Above the first initial window there are no rows to fetch, so in the example
                    // a view inside rows 0 to 9 does not resend.
                    if (_view_index < se_idx && _sended_view_index == 0 && _sended_page_cnt == _c_cl_page_count * 3)
                    {
                        return;
                    }

                    _sended_view_index = send_s_idx;
                    _sended_page_cnt = cur_page_cnt;

                    _parrent.SendOnlineSatelliteList(
                            _sended_view_index,
                            _sended_page_cnt,
                            is_reg_view_list_);
                }
            }
        }
        #endregion

        #region Overrides 
        protected override void OnEnable()
        {
            base.OnEnable();
            Set_Signal_Manager(true);
        }

        protected override void OnDisable()
        {
            StopMovement();
            Set_Signal_Manager(false);

            // With the sent window zeroed, the middle page collapses to the first page after the
            // last start row. The next non-initial SendUpdate therefore requests unless the view
            // lies within that page.
            _sended_view_index = 0;
            _sended_page_cnt = 0;
            base.OnDisable();
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }
        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            // Runs on each TimeSecondChanged signal, but only while connected between OnEnable and
            // OnDisable.
            if (!_check_scroll)
            {
                return;
            }

            SendUpdate(false, true);
        }

        OnlineSatellite.ExpandableModel CreateModelFromPk(int idx_
                , int start_idx_, ref List<lcs._s_open_tour_info> lists_)
        {
            // Rows inside the received block take their data from it; all others get a model with
            // null data as a placeholder. For example, a block starting at 20 with 10 rows maps
            // index 25 to lists_[5] and gives index 35 a placeholder.
            if (start_idx_ <= idx_ && idx_ < (start_idx_ + lists_.Count))
            {
                return new OnlineSatellite.ExpandableModel(lists_[idx_ - start_idx_]);
            }

            return new OnlineSatellite.ExpandableModel(null);
        }

        public void SetDisp(int view_uid_
                , int total_cnt_
                , int start_idx_
                , List<lcs._s_open_tour_info> lists_)
        {
            // 콜백 uid값이 변경되었을 경우.
            if (_view_uid != view_uid_)
            {
                // A new uid means a fresh data set: refreshes are re-enabled, and all models and
                // the sent window are reset before the rows are applied.
                _check_scroll = true;

                _view_uid = view_uid_;
                ClearScrollData();
            }

            if (null != _no_data_obj)
            {
                _no_data_obj.SetActive(0 == total_cnt_);
            }

            for (int i = 0; i < lists_.Count; ++i)
            {
                int real_pos = start_idx_ + i;

                // Rows past the current model count are not patched here; the growth step below
                // creates them from the same packet through CreateModelFromPk.
                if (_lists.Count <= real_pos)
                {
                    break;
                }

                // Only rows whose data differ are replaced, and only visible ones are redrawn.
                // Hidden rows pick up the new data when they are next bound.
                bool same_yn = lists_[i].is_same(ref _lists[real_pos]._data, false);
                if (!same_yn)
                {
                    _lists[real_pos]._data = lists_[i];

                    if (IsInitialized)
                    {
                        OnlineSatellite.BaseVH vh = GetItemViewsHolderIfVisible(real_pos);
                        if (vh != null)
                        {
                            vh.UpdateViews(_lists[real_pos]);
                        }
                    }
                }
            }

            if (total_cnt_ > _lists.Count)//접수한 리스트가 더 작을 경우
            {
                // The list grows at the end up to the server total. For example, with 30 models, a
                // total of 45 and a packet of 10 rows starting at row 30, rows 30 to 39 get data
                // and rows 40 to 44 are placeholders.
                int ins_count = total_cnt_ - _lists.Count;
                int before_size = _lists.Count;

                OnlineSatellite.ExpandableModel[] insert_items = new OnlineSatellite.ExpandableModel[ins_count];
                for (int i = 0; i < ins_count; ++i)
                {
                    insert_items[i] = CreateModelFromPk(before_size + i, start_idx_, ref lists_);
                }

                _lists.InsertRange(_lists.Count, insert_items);

                if (IsInitialized)
                {
                    // InsertItems appends only the new rows at the end; without insert support,
                    // the whole adapter is reset to the new count.
                    if (InsertAtIndexSupported)
                    {
                        InsertItems(GetItemsCount(), insert_items.Length, false, true);
                    }
                    else
                    {
                        ResetItems(_lists.Count, false, true);
                    }
                }
            }
            else if (total_cnt_ < _lists.Count)   //Out 혹은 종료 하였을 경우
            {
                // Extra rows are dropped from the end, so a shrinking total trims the bottom of
                // the list rather than particular entries.
                int remove_cnt = _lists.Count - total_cnt_;
                _lists.RemoveRange(_lists.Count - remove_cnt, remove_cnt);

                if (IsInitialized)
                {
                    if (RemoveFromIndexSupported)
                    {
                        RemoveItems(GetItemsCount() - remove_cnt, remove_cnt, false, true);
                    }
                    else
                    {
                        ResetItems(_lists.Count, false, true);
                    }
                }
            }

            // When the server returns fewer rows than requested while more rows exist past the
            // block, the recorded window shrinks to what arrived. For example, a 30-row request
            // answered with 12 rows of a 50-row total sets it to 12, so the next SendUpdate treats
            // 4 rows as the head.
            if (_sended_page_cnt > lists_.Count && total_cnt_ > (start_idx_ + lists_.Count))
            {
                _sended_page_cnt = lists_.Count;
            }
        }

        protected OnlineSatellite.H_BaseModel GetModel(int item_idx_)
        {
            // Out-of-range indexes are logged and yield null instead of throwing.
            if (item_idx_ < 0 || item_idx_ >= _lists.Count)
            {
                HSDebug.NErrLog("scroll_test", string.Format(
                    string.Format("Model idx:{0} total_cnt:{1}"
                     , item_idx_, _lists.Count)));
                return null;
            }

            return _lists[item_idx_];
        }

        public int GetItemCnt()
        {
            return _lists.Count;
        }

        protected override void Start()
        {
            // Calling this initializes internal data and prepares the adapter to handle item count changes
            _Params.effects.Gallery.OverallAmount = 0;
            // The gallery effect amount is set before base.Start so the value is in place when the
            // adapter initialises.
            base.Start();
        }

        // Called when ready
        protected override void OnInitialized()
        {
            base.OnInitialized(); // ABSOLUTELY NEEDED!

            // This will invoke CreateViewsHolder, UpdateViewsHolder, OnHoldersBlockCycleChanged
            ResetItems(_lists.Count, false, true);
        }

        protected override void Update()
        {
            base.Update();

            // Not initialized until the declared count is > 0, 
            // which means CreateViewsHolder/UpdateViewsHolder didn't get called this frame
            if (!IsInitialized)
            {
                return;
            }

            if (VisibleItemsCount > 0)
            {
                // Holder 0 is the first visible holder, so _view_index tracks the top row that
                // SendUpdate measures against the requested window.
                _view_index = GetItemViewsHolder(0).ItemIndex;
            }
            else
            {
                _view_index = 0;
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        // *IMPORTANT*: while using ChangeItemsCount and ChangeItemCountTo DO NOT suppose that the scroll view will be immediately changed; 
        // in this method THERE'S ONLY THE RAW LOGIC of changing the count. VISUALLY, however, the elements are animated and changed later, 
        // therefore DO NOT handle UI changes before the items are animated and actually changed!
        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount
                , int indexIfInsertingOrRemoving = -1
                , bool contentPanelEndEdgeStationary = false
                , bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount
                    , indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        /// <summary>This is where the <see cref="BaseVH"/> gets instantiated. The prefab is taken from <see cref="BaseParamsWithPrefab.ItemPrefab"/></summary>
        /// <param name="itemIndex">Index from the adapter's model</param>
        /// <returns></returns>
        protected override OnlineSatellite.BaseVH CreateViewsHolder(int itemIndex)
        {
            var lay = GetModel(itemIndex).CachedType;
            var instance = new OnlineSatellite.BaseVH();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
            // Binds the holder back to this adapter after Init has built it from the shared item
            // prefab under the content panel.
            instance._parent = this;

            return instance;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(OnlineSatellite.BaseVH shiftedViewsHolder
                , int oldIndex
                , bool wasInsert
                , int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder
                    , oldIndex
                    , wasInsert
                    , removeOrInsertIndex);
        }

        /// <summary>This where we populate the data into the item's views. 
        /// newOrRecycled is guaranteed to have itemIndex set to a valid index based on which you'd take your data from the model</summary>
        /// <param name="newOrRecycled"></param>
        protected override void UpdateViewsHolder(OnlineSatellite.BaseVH newOrRecycled)
        {
            OnlineSatellite.H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
            // When the index is out of range, GetModel logs it and UpdateViews receives null.
            newOrRecycled.UpdateViews(model);
        }
        #endregion
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------

        #region Members
        List<OnlineSatellite.ExpandableModel> _lists = new List<OnlineSatellite.ExpandableModel>();

        #endregion
    }
}
