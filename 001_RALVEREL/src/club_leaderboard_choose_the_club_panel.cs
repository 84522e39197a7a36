/*
 * Drives a paged, selectable club list for the choose-clubs popup. A load starts with SendUpdate,
 * which asks the parent popup for three pages' worth of rows from index 0. Each response arrives
 * in SetDisp, which merges it through MakeScrollData and, while rows remain, requests the next
 * slice, so the whole list is fetched by chained requests. Rows not yet received are placeholder
 * models with null data, so the adapter holds as many rows as the server total less duplicates.
 * Selection lives both on each model and in the parent popup's selected set, and changes are
 * mirrored to the parent through OnClubSelectChanged.
 */
using Com.TheFallenGames.OSA.Core;
using Lean.Gui;
using static RALVEREL.lcs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using hs_network;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

namespace RALVEREL
{
    public class club_leaderboard_choose_the_club_panel : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, LeaderboardChooseTheClubs.BaseVH>
    {
        [SerializeField]
        private club_leaderboard_choose_the_club_popup _parrent;
        [SerializeField]
        private GameObject _no_data_obj;

        /// <summary>
        /// Rows per page, taken from the item prefab by InitScroll. InitScroll must run before
        /// SendUpdate, or the first request asks for zero rows.
        /// </summary>
        private int _c_cl_page_count = 0;

        /// <summary>
        /// Start index and size of the latest request.
        /// </summary>
        private int _sended_view_index = 0;
        private int _sended_page_cnt = 0;
        /// <summary>
        /// Gates the per-second timer. It is false from SendUpdate until the first page of the new
        /// load arrives, so filter polling pauses while a reload is pending.
        /// </summary>
        private bool _check_scroll = false;
        /// <summary>
        /// Counts rows dropped as duplicates since the list was last cleared.
        /// </summary>
        private int _deleted_cnt = 0;
        public int PageCount
        {
            get { return _c_cl_page_count; }
        }
        public void SetCheckScroll(bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
        }

        private void ClearScrollData()
        {
            _sended_view_index = 0;
            _sended_page_cnt = _c_cl_page_count * 3;
            _deleted_cnt = 0;

            _lists.Clear();
            ResetItems(0);
        }

        public void SendUpdate()
        {
            _check_scroll = false;

            _sended_view_index = 0;
            _sended_page_cnt = _c_cl_page_count * 3;
            _parrent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribed only while enabled; OnDisable removes the handler and zeroes the request
            // state.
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
            if (_check_scroll == false) return;
            _parrent.OnSecTimer();
        }

        /// <summary>
        /// Builds the model for row idx_. When idx_ falls inside the received slice, it wraps that
        /// club with the selection the parent already records and registers it with the parent.
        /// Otherwise it returns a placeholder with null data and no selection. For example, start
        /// 10 with 5 clubs gives real models for rows 10 to 14 only.
        /// </summary>
        LeaderboardChooseTheClubs.ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<P_Club_TLB_SelectClub> lists_)
        {
            if (start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                bool selected_ = _parrent.IsPrevSelected(lists_[idx_ - start_idx_].club_no);
                OnClubSelectChanged(lists_[idx_ - start_idx_].club_no, lists_[idx_ - start_idx_].club_name, selected_);
                return new LeaderboardChooseTheClubs.ExpandableModel(lists_[idx_ - start_idx_], selected_);
            }
            return new LeaderboardChooseTheClubs.ExpandableModel(null,false);
        }

        public void OnClubSelectChanged(int club_no_, string selected_club_name_, bool select_yn_)
        {
            _parrent.UpdatePrevSelected(club_no_, selected_club_name_, select_yn_);
        }

        public void callbackChangeSelect(int club_no_ , string selected_club_name_, bool select_yn_)
        {
            // Updates the row's own flag so that a recycled view shows the new state; the parent's
            // set is updated even if no loaded row matches.
            int idx = _lists.FindIndex(ref_ => ref_ != null && ref_._data.club_no == club_no_);
            if (-1 != idx)
            {
                _lists[idx].selected_yn = select_yn_;
            }
            OnClubSelectChanged(club_no_, selected_club_name_, select_yn_);
        }

        /// <summary>
        /// Placeholders are flagged too, so rows loaded later keep the choice (see MakeScrollData).
        /// Only loaded rows are reported to the parent.
        /// </summary>
        public void callbackChangeSelectAll(bool select_yn_)
        {
            for (int i = 0; i < _lists.Count; ++i)
            {
                _lists[i].selected_yn = select_yn_;
                if (_lists[i]._data != null)
                {
                    OnClubSelectChanged(_lists[i]._data.club_no, _lists[i]._data.club_name, select_yn_);
                }
            }
            // Only views currently on screen are redrawn; the others pick up the flag when
            // UpdateViewsHolder binds them.
            for (int i = 0; i < base.VisibleItemsCount; ++i)
            {
                int idx = base.GetItemViewsHolder(i).ItemIndex;
                LeaderboardChooseTheClubs.ExpandableModel model = GetModel(idx) as LeaderboardChooseTheClubs.ExpandableModel;
                if (model != null && model._data != null)
                {
                    LeaderboardChooseTheClubs.BaseVH vh = base.GetItemViewsHolderIfVisible(idx);
                    if (vh != null)
                    {
                        vh.UpdateViews(model);
                    }
                }
            }
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<P_Club_TLB_SelectClub> lists_)
        {
            // A response starting at 0 begins a new load: the list is cleared and the timer gate
            // reopens.
            if (start_idx_ == 0)
            {
                _check_scroll = true;
                ClearScrollData();
            }
            _no_data_obj?.SetActive(total_cnt_ == 0);
            int recv_cnt_ = lists_.Count;
            MakeScrollData(total_cnt_, start_idx_, lists_);
            
            // If the server returned fewer rows than requested while more remain, later requests
            // shrink to that size. For example, with a page count of 5 the first request asks for
            // 15 from index 0; if 10 of 40 arrive, the next request is index 10, size 10.
            if(_sended_page_cnt > recv_cnt_ && total_cnt_ > start_idx_ + recv_cnt_)
            {
                _sended_page_cnt = recv_cnt_;
            }
            // Chains the next request until the rows received reach the total.
            if (total_cnt_ > start_idx_ + recv_cnt_)
            {
                _sended_view_index += _sended_page_cnt;
                _parrent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
            }
        }
        /// <summary>
        /// Merges one response into _lists. Clubs already present anywhere in the list are removed
        /// from lists_, which is the response's own list, and the running duplicate count is taken
        /// off the total. The remaining clubs overwrite existing rows from start_idx_ on where they
        /// differ. The list then grows with new models, or shrinks from the end, to match the
        /// adjusted total.
        /// </summary>
        public void MakeScrollData(int total_cnt_, int start_idx_, List<P_Club_TLB_SelectClub> lists_)
        {
            int idx = 0;
            while (idx < this._lists.Count)
            {
                if (this._lists[idx]._data != null)
                {
                    int i = lists_.FindIndex((P_Club_TLB_SelectClub x) => x.club_no == this._lists[idx]._data.club_no);
                    if (-1 != i)
                    {
                        this._deleted_cnt++;
                        lists_.RemoveAt(i);
                    }
                }
                idx++;
            }
            // Uses the count since the last clear, so duplicates dropped from earlier pages still
            // shorten the total.
            total_cnt_ -= this._deleted_cnt;
            for (int j = 0; j < lists_.Count; j++)
            {
                int list_idx = start_idx_ + j;
                // Rows past the current end are not written here; they are appended below through
                // CreateModelFromPk.
                if (this._lists.Count <= list_idx)
                {
                    break;
                }
                if (!lists_[j].is_same(ref this._lists[list_idx]._data, false))
                {
                    bool was_empty_ = this._lists[list_idx]._data == null;
                    this._lists[list_idx]._data = lists_[j];
                    // A filled placeholder keeps a selection made on it earlier, for example by
                    // select all; otherwise the parent's record decides.
                    bool is_selected_ = (was_empty_ && this._lists[list_idx].selected_yn) || this._parrent.IsPrevSelected(this._lists[list_idx]._data.club_no);
                    this._lists[list_idx].selected_yn = is_selected_;
                    OnClubSelectChanged(this._lists[list_idx]._data.club_no, _lists[list_idx]._data.club_name, is_selected_);
                    LeaderboardChooseTheClubs.BaseVH vh = base.GetItemViewsHolderIfVisible(list_idx);
                    if (vh != null)
                    {
                        vh.UpdateViews(this._lists[list_idx]);
                    }
                }
            }
            if (total_cnt_ > this._lists.Count)
            {
                int add_cnt = total_cnt_ - this._lists.Count;
                int first_idx = this._lists.Count;
                LeaderboardChooseTheClubs.ExpandableModel[] localModels = new LeaderboardChooseTheClubs.ExpandableModel[add_cnt];
                for (int k = 0; k < add_cnt; k++)
                {
                    localModels[k] = this.CreateModelFromPk(first_idx + k, start_idx_, ref lists_);
                }
                this._lists.InsertRange(this._lists.Count, localModels);
                // Adds views at the end when the adapter supports insertion; otherwise it rebuilds
                // all item views.
                if (base.InsertAtIndexSupported)
                {
                    base.InsertItems(base.GetItemsCount(), localModels.Length, false, true);
                    return;
                }
                base.ResetItems(this._lists.Count);
                return;
            }
            else if (total_cnt_ < this._lists.Count)
            {
                // Trims rows from the end, so the first total_cnt_ rows remain.
                int remove_cnt = this._lists.Count - total_cnt_;
                this._lists.RemoveRange(this._lists.Count - remove_cnt, remove_cnt);
                if (base.RemoveFromIndexSupported)
                {
                    base.RemoveItems(base.GetItemsCount() - remove_cnt, remove_cnt, false, true);
                    return;
                }
                base.ResetItems(this._lists.Count);
            }
    }
        protected LeaderboardChooseTheClubs.H_BaseModel GetModel(int item_idx_)
        {
            // Out-of-range indexes are logged and return null instead of throwing.
            if (0 > item_idx_ || item_idx_ >= _lists.Count)
            {
                HSDebug.NErrLog("scroll_test", string.Format("Model idx:{0} total_cnt:{1}", item_idx_, _lists.Count),
                    283, "GetModel",
                    "C:\\Projects\\alrano.cl.pc.service\\Assets\\Scripts\\Popup\\club_leaderboard\\club_leaderboard_choose_the_club_panel.cs");
                return null;
            }
            return _lists[item_idx_];
        }
        public int GetItemCnt()
        {
            return _lists.Count;
        }

        #region Overrider
        protected override void Start()
        {
            // The gallery effect amount is zeroed before the base Start runs.
            _Params.effects.Gallery.OverallAmount = 0;
            base.Start();
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        #region Changing the content

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }


        #endregion


        #region Items' constant size

        #endregion


        #region Views creation and update

        protected override LeaderboardChooseTheClubs.BaseVH CreateViewsHolder(int itemIndex)
        {
            LeaderboardChooseTheClubs.H_BaseModel base_model_ = GetModel(itemIndex);
            LeaderboardChooseTheClubs.BaseVH instance = new LeaderboardChooseTheClubs.BaseVH();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            // Each holder this panel creates gets a link back to it.
            instance._parent = this;
            return instance;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(LeaderboardChooseTheClubs.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override void UpdateViewsHolder(LeaderboardChooseTheClubs.BaseVH newOrRecycled)
        {
            // The model may be null when the index is out of range.
            LeaderboardChooseTheClubs.H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
            newOrRecycled.UpdateViews(model);
        }
        #endregion
        #endregion

        /// <summary>
        /// One model per row, indexed by item index; models with null _data are placeholders for
        /// rows not yet received.
        /// </summary>
        public List<LeaderboardChooseTheClubs.ExpandableModel> _lists = new List<LeaderboardChooseTheClubs.ExpandableModel>();
    }
}
