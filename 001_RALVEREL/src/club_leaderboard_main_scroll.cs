using System;
using System.Collections.Generic;
using RALVEREL;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL
{
    /// <summary>
    /// Scrolling list of the club's leaderboards, filled page by page from server updates; it works
    /// the same way as the rank list.
    /// </summary>
    public class club_leaderboard_main_scroll : OSA<BaseParamsWithPrefab, LeaderboardMain.BaseVH>
    {
        [SerializeField]
        private club_leaderboard_main_panel _parent = null;

        public List<LeaderboardMain.ExpandableModel> _lists = new List<LeaderboardMain.ExpandableModel>();
        [SerializeField]
        private GameObject _no_data_obj = null;

        /// <summary>
        /// Rows that fit in one screen, from CalcPageCount; it is 0 until InitScroll runs.
        /// </summary>
        private int _c_cl_page_count = 0;
        public int PageCount => _c_cl_page_count;

        private int _view_index = 0;
        private int _sended_view_index = 0;
        private int _sended_page_cnt = 0;

        /// <summary>
        /// Only becomes true after the first data for a new view id, so the timer sends nothing
        /// before then.
        /// </summary>
        private bool _check_scroll = false;
        private int _view_uid = 1;

        public void SetCheckScroll(bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public void InitScroll()
        {
            _c_cl_page_count = GlobalFunction.CalcPageCount(Parameters.ItemPrefab);
        }

        public int GetClubNo()
        {
            return _parent.GetClubNo();
        }

        private void ClearScrollData()
        {
            _view_index = 0;
            _sended_view_index = 0;
            // The first window is three pages; with 8 rows per page it asks for 24 from index 0.
            _sended_page_cnt = _c_cl_page_count * 3;

            _lists.Clear();
            ResetItems(0, false, true);
        }

        /// <summary>
        /// Takes the new id before resending, so the reply clears and refills the list while
        /// keeping the last range.
        /// </summary>
        public void RefreshCurrentView(int view_uid_)
        {
            _view_uid = view_uid_;
            
             _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
        }

        public void SendUpdate(bool init_yn_)
        {
            if (init_yn_)
            {
                // Asks for the first three pages and stops timer checks until the reply sets a new
                // view id.
                _check_scroll = false;
                _sended_view_index = 0;
                _sended_page_cnt = _c_cl_page_count * 3;
                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
                return;
            }

            int view_index_ = _view_index;
            int page_cnt_ = _c_cl_page_count;
            // Changes both values in place into the window start and size for the top visible row.
            GlobalFunction.GetScrollViewIdx(ref view_index_, ref page_cnt_);
            if (_sended_view_index == view_index_ && page_cnt_ == _sended_page_cnt)
                return;

            int s_idx__ = _sended_view_index;
            // Middle page of the last request; start 0, count 24 and 8 per page give a range of 8
            // to 16 for the top row.
            if (_sended_page_cnt != 0)
                s_idx__ = _sended_view_index + _sended_page_cnt / 3;

            int e_idx__ = s_idx__ + _c_cl_page_count;

            // Sends a request only when the top row leaves that middle page.
            if (_view_index < s_idx__ || _view_index > e_idx__)
            {
                // While the full first window is held, moving up sends nothing.
                if (_view_index < s_idx__ && _sended_view_index == 0 && _sended_page_cnt == _c_cl_page_count * 3)
                    return;

                _sended_view_index = view_index_;
                _sended_page_cnt = page_cnt_;

                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
            }
        }

        // Note that you need to differentiate the enabling GameObject from the OSA's (owner component's) Awake(), OnEnable() and Start() methods.
        // When the GameObject is enabled, only OnEnable() is called (even the first time then the GameObject is created)
        // but not the other component's messages. During other OSA's initialization
        // (which is usually done from your initialization logic, but NOT from MonoBehaviour.Start()), you can use 'isInitialized' (and 'this.enabled' too, if necessary) to check that OSA has finished initializing.
        protected override void OnEnable()
        {
            // You must call base.OnEnable() in the beginning
            base.OnEnable();

            FSSignalService.Connect(true, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        protected override void OnDisable()
        {
            FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);

            // With zero, the next check takes the last start as the middle.
            _sended_view_index = 0;
            _sended_page_cnt = 0;

            base.OnDisable();
        }

        private void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            if (_check_scroll == false)
                return;

            SendUpdate(false);
        }

        /// <summary>
        /// Rows outside the received page get a model with null data until their page comes in.
        /// </summary>
        private LeaderboardMain.ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<lcs.P_Club_TLB_List_Data_Manage> lists_)
        {
            if (start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                return new LeaderboardMain.ExpandableModel(lists_[idx_ - start_idx_]);
            }
            return new LeaderboardMain.ExpandableModel(null);
        }
        #region pk에 대한 정보
        public void SetDisp(int view_uid_, int total_cnt_, int start_idx_, List<lcs.P_Club_TLB_List_Data_Manage> lists_ )
        {
            // A different view id means a new list, so rows and request state are reset first.
            if (_view_uid != view_uid_)
            {
                _check_scroll = true;

                _view_uid = view_uid_;
                ClearScrollData();
            }

            // The empty marker shows only when total_cnt_ is 0.
            _no_data_obj?.SetActive(total_cnt_ == 0);

            for (int i = 0; i < lists_.Count; ++i)
            {
                int idx__ = start_idx_ + i;
                // Existing rows are updated in place; new rows are added by the count change
                // below.
                if (_lists.Count <= idx__)
                    break;

                if (lists_[i].is_same(ref _lists[idx__]._data, false) == false)
                {
                    _lists[idx__]._data = lists_[i];
                    LeaderboardMain.BaseVH item_ = GetItemViewsHolderIfVisible(idx__);
                    if (item_ != null)
                        item_.UpdateViews(_lists[idx__]);
                }
            }

            // Grows to total_cnt_, using the received rows and placeholders for the rest.
            if (total_cnt_ > _lists.Count)
            {
                int add_cnt_ = total_cnt_ - _lists.Count;
                int c_idx_ = _lists.Count;
                LeaderboardMain.ExpandableModel[] add_lists_ = new LeaderboardMain.ExpandableModel[add_cnt_];
                for (int i = 0; i < add_cnt_; ++i)
                {
                    add_lists_[i] = CreateModelFromPk(c_idx_ + i, start_idx_, ref lists_);
                }

                _lists.InsertRange(_lists.Count, add_lists_);

                // With no insert support OSA is reset to the full count.
                if (InsertAtIndexSupported)
                    InsertItems(GetItemsCount(), add_lists_.Length, false, true);
                else
                    ResetItems(_lists.Count, false, true);
                
            }
            else if (total_cnt_ < _lists.Count)
            {
                int remove_cnt_ = _lists.Count - total_cnt_;

                // Rows are removed from the end to match the OSA items removed.
                _lists.RemoveRange(_lists.Count - remove_cnt_, remove_cnt_);

                if (RemoveFromIndexSupported)
                    RemoveItems(GetItemsCount() - remove_cnt_, remove_cnt_, false, true);
                else
                    ResetItems(_lists.Count, false, true);
            }

            // A short page with more left makes the asked count shrink to what arrived, which
            // moves the next window middle.
            if (_sended_page_cnt > lists_.Count && total_cnt_ > start_idx_ + lists_.Count)
                _sended_page_cnt = lists_.Count;
        }
        #endregion

        protected LeaderboardMain.H_BaseModel GetModel(int item_idx_)
        {
            // Returns null for a bad index after logging; the OSA callbacks use it without a
            // check.
            if (0 > item_idx_ || item_idx_ >= _lists.Count)
            {
                string msg_ = string.Format($"Model idx:{item_idx_} total_cnt:{_lists.Count}");
                HSDebug.NErrLog("scroll_test", msg_);
                return null;
            }
            return _lists[item_idx_];
        }

        public int GetItemCnt()
        {
            return _lists.Count;
        }

        #region 스코로 코어에서 가져온거

        // Important: Initialize OSA BEFORE the Start() call by Unity
        // This is because you might have more initialization code in your subclass' Start(),
        // which should be executed AFTER the OSA initialization by the base class(us)
        // Also "protected override" instead of just "protected" because OSA declares Start() as virtual
        protected override void Start()
        {
            // Must be set before base.Start, which initializes OSA from the parameters.
            Parameters.effects.Gallery.OverallAmount = 0;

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

            int pre_item_index_ = _view_index;
            if (VisibleItemsCount > 0)
            {
                // Index of the first visible row, used by SendUpdate to decide when to ask for
                // more.
                _view_index = GetItemViewsHolder(0).ItemIndex;
            }
            else
                _view_index = 0;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        #region OSA implementation

        protected override LeaderboardMain.BaseVH CreateViewsHolder(int itemIndex)
        {
            var model = GetModel(itemIndex);
            var item_type_ = model.CachedType;

            LeaderboardMain.BaseVH vh = new LeaderboardMain.BaseVH();

            // The ViewsHolder is just a container object using which OSA keeps your views alive
            // Instead of Instantiate-ing the frefab yourself, let the OSA do it
            vh.Init(Parameters.ItemPrefab, Parameters.Content, itemIndex);
            vh._parent = this;

            return vh;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(LeaderboardMain.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override void UpdateViewsHolder(LeaderboardMain.BaseVH newOrRecycled)
        {
            LeaderboardMain.H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
            // From here on, the new or recycled ViewsHolder is configured to be bound to the
            // new item, indicated by "indexInList"; so it has an index and possibly a position (view layout group applied, for example)
            // If using a ViewsHolder of a different type that the one used previously for this  same index,
            // CreateViewsHolder() should be different from the recycled one - e.g. it this belongs to a collection
            // with different sized items, their sizes should also be different, this means that only a view with the same size
            // can be recycled for it



            newOrRecycled.UpdateViews(model);
        }

        #endregion
        #endregion 스코로 코어에서 가져온거
    }
}
