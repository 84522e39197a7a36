/*
 * Runs the detail panel's virtualised ranking list on the OSA scroll view and loads rows from the
 * server in windows. _lists holds one model per ranked row, with null data for rows not yet
 * received; SetDisp merges each server page into it and grows or shrinks it to the reported total.
 * Update records the index of the first visible row. Once a page has arrived, OnSecTime calls
 * SendUpdate, which asks the panel for a new window only when that index leaves the middle page of
 * the last window sent. InitScroll must run before SendUpdate, because it sets the page size every
 * request uses.
 */
using System;
using System.Collections.Generic;
using Localization;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.LeaderboardPlayerMainDetail;

namespace RALVEREL
{
    public class club_leaderboard_player_main_detail_scroll : OSA<BaseParamsWithPrefab, LeaderboardPlayerMainDetail.BaseVH>
    {
        [SerializeField] private club_leaderboard_player_main_detail_panel _parent;

        [SerializeField] private GameObject _no_data_obj;
        [SerializeField] private GameObject[] _category_objs;
        [SerializeField] private Text _no_data_text;

        public LeaderboardPlayerMainDetail._e_type item_type { get; private set; }
        /// <summary>
        /// Rows per page, computed from the item prefab in InitScroll; requests normally cover
        /// three pages.
        /// </summary>
        private int _c_cl_page_count;
        private int _view_index;
        /// <summary>
        /// Start index and row count of the last window requested; OnDisable sets both to zero.
        /// </summary>
        private int _sended_view_index;
        private int _sended_page_cnt;
        /// <summary>
        /// Gates OnSecTime. It is false during the first request and becomes true when SetDisp sees
        /// a new view id.
        /// </summary>
        private bool _check_scroll;

        public int PageCount
        {
            get
            {
                return _c_cl_page_count;
            }
        }

        public void SetCheckScroll(bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public List<ExpandableModel> _lists = new List<ExpandableModel>();

        private int _view_uid;

        public void InitScroll(bool is_union_, _e_leaderboard_state lb_state_)
        {
            item_type = GetItemType(is_union_, lb_state_);
            // Only the first three category objects are toggled; the one shown is the one whose
            // index equals the item type's integer value.
            for (int i = 0; i < 3; i++)
            {
                _category_objs[i].SetActive((int)item_type == i);
            }

            _no_data_text.text = string.Empty;
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
        }

        public LeaderboardPlayerMainDetail._e_type GetItemType(bool is_union_, _e_leaderboard_state lb_state_)
        {
            // Announced leaderboards use the upcomming row layout; any other state takes the union
            // or club layout from the union flag.
            LeaderboardPlayerMainDetail._e_type type = LeaderboardPlayerMainDetail._e_type.upcomming;

            if (_e_leaderboard_state.announced == lb_state_)
            {
                type = _e_type.upcomming;
            }
            else
            {
                if (is_union_)
                    type = _e_type.inprogress_union;
                else
                    type = _e_type.inprogress_club;
            }
            return type;
        }

        public int GetClubNo()
        {
            return _parent.GetClubNo();
        }

        private void ClearScrollData()
        {
            _view_index = 0;
            _sended_view_index = 0;
            // Resets the request window to start 0 and three pages, the same window
            // SendUpdate(true) sends.
            _sended_page_cnt = _c_cl_page_count * 3;

            _lists.Clear();
            ResetItems(0);
        }

        public void SendUpdate(bool init_yn_)
        {
            // The first request always covers three pages from index 0 and leaves _check_scroll
            // false, so no paging check runs before the first page arrives.
            if (init_yn_)
            {
                _check_scroll = false;
                _sended_view_index = 0;
                _sended_page_cnt = _c_cl_page_count * 3;
                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
                return;
            }

            int new_sidx = _view_index;
            int new_cnt = _c_cl_page_count;
            // GetScrollViewIdx adjusts the start and count around the visible index; if the result
            // equals the last window sent, nothing is sent.
            GlobalFunction.GetScrollViewIdx(ref new_sidx, ref new_cnt);
            if (_sended_view_index == new_sidx && new_cnt == _sended_page_cnt)
                return;

            int from_idx = _sended_view_index;
            if (0 != _sended_page_cnt)
            {
                // from_idx is the start of the middle page of the last window. For example, with a
                // page size of 10, a sent start of 0 and a count of 30 give from_idx 10 and to_idx
                // 20.
                from_idx = _sended_view_index + _sended_page_cnt / 3;
            }
            int to_idx = from_idx + _c_cl_page_count;
            // A request goes out only when the first visible row leaves from_idx..to_idx. With the
            // example window, index 25 triggers one and index 15 does not.
            if (_view_index < from_idx || _view_index > to_idx)
            {
                // Scrolling above the middle page of the very first window sends nothing, because
                // that window already starts at row 0.
                if (_view_index < from_idx && 0 == _sended_view_index && _sended_page_cnt == (_c_cl_page_count * 3))
                {
                    return;
                }
                _sended_view_index = new_sidx;
                _sended_page_cnt = new_cnt;
                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
        }

        protected override void OnDisable()
        {
            // With the count at zero, the next SendUpdate measures from the stored start index
            // directly instead of from its middle page.
            _sended_view_index = 0;
            _sended_page_cnt = 0;
            base.OnDisable();
        }

        public void OnSecTime()
        {
            if (false == _check_scroll)
                return;
            SendUpdate(false);
        }
        private ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<lcs_base.P_Club_TLB_Rank> lists_)
        {
            // Returns a model for the packet row that maps to list index idx_, or an empty model
            // when idx_ is outside this packet's range; a later page can fill the empty row.
            if (start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                return new ExpandableModel(lists_[idx_ - start_idx_]);
            }
            return new ExpandableModel(null);
        }

        public void SetDisp(int view_uid_, int total_cnt_, int start_idx_, List<lcs_base.P_Club_TLB_Rank> lists_, _e_leaderboard_state lb_state_, bool counting_yn_)
        {
            // A new view id means a new session, so the list is cleared and the paging check is
            // switched on.
            if (_view_uid != view_uid_)
            {
                _check_scroll = true;
                _view_uid = view_uid_;
                ClearScrollData();
            }

            if (0 == total_cnt_)
            {
                _no_data_obj?.SetActive(true);
                // The no-data text depends on the state's integer value: below 3 it shows the
                // no-ranking message; otherwise counting_yn_ chooses between the aggregation and
                // no-players messages.
                if (3 > (int)lb_state_)
                {
                    _no_data_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_ranking_info").ParceNewLine();
                }
                else
                {
                    if (counting_yn_)
                        _no_data_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_rank aggregation").ParceNewLine();
                    else
                        _no_data_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_players").ParceNewLine();
                }
            }
            else
            {
                _no_data_obj?.SetActive(false);
                _no_data_text.text = string.Empty;
            }

            // Rows already in _lists are overwritten only when is_same reports a difference, and
            // only a visible holder is redrawn; packet rows beyond the current length are left to
            // the growth step below.
            for (int i = 0; i < lists_.Count; ++i)
            {
                int idx_ = start_idx_ + i;
                if (_lists.Count <= idx_)
                    break;

                if (false == lists_[i].is_same(ref _lists[idx_]._data))
                {
                    _lists[idx_]._data = lists_[i];

                    var view_ = GetItemViewsHolderIfVisible(idx_);
                    view_?.UpdateViews(_lists[idx_]);
                }
            }

            if (total_cnt_ > _lists.Count)
            {
                // Growth appends models for every row up to total_cnt_ and takes data from this
                // packet where it covers them. For example, 0 existing rows, a total of 100 and a
                // packet for rows 0..29 give 30 filled and 70 empty models.
                var inc_cnt = total_cnt_ - _lists.Count;
                var cur_idx = _lists.Count;
                ExpandableModel[] arr = new ExpandableModel[inc_cnt];
                for (int i = 0; i < inc_cnt; ++i)
                {
                    arr[i] = CreateModelFromPk(cur_idx + i, start_idx_, ref lists_);
                }
                _lists.InsertRange(_lists.Count, arr);
                if (InsertAtIndexSupported)
                    InsertItems(GetItemsCount(), arr.Length);
                else
                    ResetItems(_lists.Count);
            }
            else if (total_cnt_ < _lists.Count)
            {
                // Shrinking removes rows from the end until _lists.Count equals total_cnt_.
                var dec_cnt = _lists.Count - total_cnt_;
                _lists.RemoveRange(_lists.Count - dec_cnt, dec_cnt);
                if (RemoveFromIndexSupported)
                {
                    RemoveItems(GetItemsCount() - dec_cnt, dec_cnt);
                }
                else
                {
                    ResetItems(_lists.Count);
                }
            }

            // When the server returns fewer rows than were requested but more rows exist beyond
            // them, the recorded window count shrinks to what arrived. For example, asking for 30
            // from 0 and getting 20 of 100 sets the count to 20.
            if (_sended_page_cnt > lists_.Count && total_cnt_ > (start_idx_ + lists_.Count))
            {
                _sended_page_cnt = lists_.Count;
            }
        }

        protected H_BaseModel GetModel(int item_idx_)
        {
            // Out-of-range indexes log an error and return null instead of throwing.
            if (0 > item_idx_ || item_idx_ >= _lists.Count)
            {
                HSDebug.NErrLog("scroll_test", string.Format(string.Format("Model idx:{0} total_cnt:{1}", item_idx_, this._lists.Count)));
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
            // Turns off the gallery effect before OSA's own Start runs.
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
                return;

            if (VisibleItemsCount > 0)
            {
                // Holder 0 is the first visible item, so _view_index tracks the top row shown,
                // which SendUpdate compares against the requested window.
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
            var type = GetModel(itemIndex).CachedType;

            var instance = new LeaderboardPlayerMainDetail.BaseVH();
            // Each holder is built from the single item prefab and given this scroll as its
            // parent.
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            instance._parent = this;
            return instance;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(LeaderboardPlayerMainDetail.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override void UpdateViewsHolder(BaseVH newOrRecycled)
        {
            // Recycled holders are redrawn from the model at their current index; a null model
            // from GetModel is passed through as it is.
            H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
            newOrRecycled.UpdateViews(model);
        }

    }

}
