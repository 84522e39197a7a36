/*
 * Virtualized OSA list of one panel's leaderboard rows, loaded from the server in windows. It
 * holds one ExpandableModel per row of the reported total, with null data for rows not yet
 * received. SendUpdate(true) requests the first three pages. Once SetDisp has seen a new view uid,
 * a once-a-second signal calls SendUpdate(false), which requests a new window when the first
 * visible row (tracked in Update) leaves the middle page of the last one, and then refreshes
 * visible rows' countdowns. SetDisp writes received rows into place and grows or shrinks the list
 * to the total.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using static RALVEREL.lcs;
using UnityEngine;
using RALVEREL.LeaderboardPlayerMain;
using Com.TheFallenGames.OSA.Core;
using System;

namespace RALVEREL 
{
    public class club_leaderboard_player_main_scroll : OSA<BaseParamsWithPrefab, BaseVH>
    {
        [SerializeField]
        private club_leaderboard_player_main_panel _parent = null;

        [SerializeField]
        private GameObject _no_data_obj = null;

        /// <summary>
        /// Rows per page, set by InitScroll from the item prefab; request sizes are multiples of
        /// it.
        /// </summary>
        private int _c_cl_page_count = 0;

        public List<ExpandableModel> _lists = new List<ExpandableModel>();

        /// <summary>
        /// _view_index is the first visible row; _sended_view_index and _sended_page_cnt are the
        /// start and row count of the last request sent.
        /// </summary>
        private int _view_index = 0;
        private int _sended_view_index = 0;
        private int _sended_page_cnt = 0;

        private bool _check_scroll = false;

        private int _view_uid = 0;

        public int PageCount => _c_cl_page_count;

        public void SetCheckScroll( bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
        }

        public int GetClubNo()
        {
            return _parent.GetClubNo();
        }

        private void ClearScrollData()
        {
            _view_index = 0;
            _sended_view_index = 0;
            // Resets the request window to three pages from row 0, matching what SendUpdate(true)
            // sends.
            _sended_page_cnt = _c_cl_page_count * 3;
            _lists.Clear();
            ResetItems(0, keepVelocity: false, contentPanelEndEdgeStationary: true);
        }

        public void SendUpdate(bool init_yn_)
        {
            if( init_yn_)
            {
                _check_scroll = false;
                _sended_view_index = 0;
                _sended_page_cnt = _c_cl_page_count * 3;

                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
            }
            else
            {
                int s_idx = _view_index;
                int page_cnt = _c_cl_page_count;
                // GetScrollViewIdx adjusts the start and count by ref into the window to request
                // for this view position.
                GlobalFunction.GetScrollViewIdx(ref s_idx, ref page_cnt);

                if (_sended_view_index == s_idx && page_cnt == _sended_page_cnt)
                    return;

                // The middle page of the last window is the zone needing no request. With 10 rows
                // per page and a window of 0 and 30, t_s_idx is 0 + 30 / 3 = 10 and t_e_idx is 20,
                // so a first visible row of 5 or 25 falls outside it. A sent count of 0, as after
                // OnDisable, puts the zone at the sent start itself.
                int t_s_idx = _sended_view_index;
                if (_sended_page_cnt != 0)
                {
                    t_s_idx = _sended_view_index + (_sended_page_cnt / 3);
                }
                int t_e_idx = t_s_idx + _c_cl_page_count;

                if ( (_view_index < t_s_idx) || ( _view_index > t_e_idx))
                {
                    // In the example above, a first visible row of 5 ends here, because the
                    // initial window from row 0 already holds it.
                    if( _view_index < t_s_idx)
                    {
                        // 위로 전송되어 보내주고 있을경우는 추가로 보내주지 않는다.
                        if (_sended_view_index == 0 && _sended_page_cnt == (_c_cl_page_count * 3))
                            return;
                    }

                    _sended_view_index = s_idx;
                    _sended_page_cnt = page_cnt;

                    _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
                }


            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            FSSignalService.Connect(true, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        protected override void OnDisable()
        {
            FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
            _sended_view_index = 0;
            _sended_page_cnt = 0;
            base.OnDisable();
        }

        private void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            if (false == _check_scroll)
                return;
            SendUpdate(false);
            for (int i = 0; i < VisibleItemsCount; i++)
            {
                var model_vh = GetItemViewsHolderIfVisible(GetItemViewsHolder(i).ItemIndex);
                if (null != model_vh)
                {
                    model_vh.root.GetComponent<club_leaderboard_player_main_scroll_item>().OnTimeSec();
                }
            }
        }

        private ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<P_Club_TLB_List_Data> lists_)
        {
            // Rows inside the received range [start, start + count) get their packet entry; any
            // other row gets a model with null data until a later packet fills it.
            if( start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                return new ExpandableModel( lists_[ idx_ - start_idx_] );
            }

            return new ExpandableModel( null);
        }

        public void SetDisp( int view_uid_, int total_cnt_, int start_idx_, List<P_Club_TLB_List_Data> lists_)
        {
            // A new view uid comes from a fresh InitPanel, so old rows are cleared and the
            // per-second refresh is enabled.
            if (_view_uid != view_uid_)
            {
                _check_scroll = true;
                _view_uid = view_uid_;
                ClearScrollData();
            }
            _no_data_obj?.SetActive(total_cnt_ == 0);

            for( int i = 0; i < lists_.Count; ++i)
            {
                int pos = start_idx_ + i;
                // Only rows already in the list are updated here; rows beyond it are created by
                // the growth step below from the same packet.
                if( _lists.Count <= pos)
                {
                    break;
                }

                if ( lists_[ i].is_same( ref _lists[ pos]._data))
                {
                    continue;
                }
                _lists[ pos]._data = lists_[ i];

                var item = GetItemViewsHolderIfVisible(pos);
                if (item != null)
                {
                    item.UpdateViews(_lists[pos]);
                }
            }

            // Example: an empty list with total 100, start 0 and 30 entries adds 100 models, rows
            // 0-29 with data and 30-99 with null data. They are appended through InsertItems when
            // OSA supports it, or by resetting the count otherwise.
            if (total_cnt_ > _lists.Count)
            {
                // 증가 됨
                int add_cnt = total_cnt_ - _lists.Count;
                int cur_cnt = _lists.Count;

                ExpandableModel[] add_items = new ExpandableModel[add_cnt];
                for ( int i = 0; i < add_cnt; ++i)
                {
                    add_items[i] = CreateModelFromPk( ( cur_cnt + i), start_idx_, ref lists_);
                }

                _lists.InsertRange( _lists.Count, add_items);

                if (InsertAtIndexSupported)
                {
                    InsertItems(GetItemsCount(), add_items.Length, false, true);
                }
                else
                {
                    ResetItems(_lists.Count, false, true);
                }
            }
            else if (total_cnt_ < _lists.Count)
            {
                // Rows above the new total are dropped from the tail, and the OSA item count
                // follows.
                int rm_cnt = _lists.Count - total_cnt_;
                _lists.RemoveRange(_lists.Count - rm_cnt, rm_cnt);

                // 감소 됨
                if (RemoveFromIndexSupported)
                {
                    RemoveItems(GetItemsCount() - rm_cnt, rm_cnt, false, true);
                }
                else
                {
                    ResetItems(_lists.Count, false, true);
                }
            }

            // When the server sent fewer rows than requested and more remain, the recorded count
            // shrinks to what arrived. A request of 30 from row 0 with 20 received and a total of
            // 100 becomes 20, moving SendUpdate's middle zone to start at 0 + 20 / 3 = 6.
            if (_sended_page_cnt > lists_.Count)
            {
                if( total_cnt_ > ( start_idx_ + lists_.Count))
                {
                    _sended_page_cnt = lists_.Count;
                }
            }
        }

        protected RALVEREL.LeaderboardPlayerMain.H_BaseModel GetModel(int item_idx_)
        {
            if ( 0 > item_idx_ || item_idx_ >= _lists.Count)
            {
                HSDebug.NErrLog("scroll_test", string.Format($"Model idx:{item_idx_} total_cnt:{_lists.Count}"));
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
            _Params.effects.Gallery.OverallAmount = 0f;

            base.Start();
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        protected override void Update()
        {
            base.Update();

            if (!IsInitialized)
            {
                return;
            }

            // The first visible holder's index feeds SendUpdate's window check; with no visible
            // items it falls back to 0.
            if (VisibleItemsCount > 0)
            {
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

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        protected override BaseVH CreateViewsHolder(int itemIndex)
        {
            var temp_model = GetModel(itemIndex);
            RALVEREL.LeaderboardPlayerMain.BaseVH instance = new RALVEREL.LeaderboardPlayerMain.BaseVH();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, activateRootGameObject: true, callCollectViews: true);
            instance._parent = this;
            return instance;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override void UpdateViewsHolder(RALVEREL.LeaderboardPlayerMain.BaseVH newOrRecycled)
        {
            RALVEREL.LeaderboardPlayerMain.H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
            newOrRecycled.UpdateViews(model);
        }
    }
}
