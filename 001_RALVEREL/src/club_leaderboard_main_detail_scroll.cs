using System.Collections.Generic;
using RALVEREL;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs_base;
using Localization;
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    /// <summary>
    /// Scrolling list of one leaderboard's rank rows, filled page by page from server updates; the
    /// rows live in _lists and OSA only creates views for the visible ones.
    /// </summary>
    public class club_leaderboard_main_detail_scroll : OSA<BaseParamsWithPrefab, LeaderboardMainDetail.BaseVH>
    {
        [SerializeField]
        private club_leaderboard_main_detail_panel _parent = null;

        /// <summary>
        /// Also picks which sub-view every row shows, so it must be set by InitScroll before rows
        /// are drawn.
        /// </summary>
        public LeaderboardMainDetail._e_type item_type { get; private set; }
        public List<LeaderboardMainDetail.ExpandableModel> _lists = new List<LeaderboardMainDetail.ExpandableModel>();

        [SerializeField]
        private GameObject _no_data_obj = null;
        [SerializeField]
        private GameObject[] _category_objs = null;

        [SerializeField]
        private UnityEngine.UI.Text _no_data_text = null;

        /// <summary>
        /// Rows that fit in one screen, from CalcPageCount on the item prefab; it stays 0 until
        /// InitScroll runs.
        /// </summary>
        private int _c_cl_page_count = 0;
        public int PageCount => _c_cl_page_count;

        private int _view_index = 0;
        /// <summary>
        /// Start index and row count of the last range requested, used to skip repeat requests for
        /// the same window.
        /// </summary>
        private int _sended_view_index = 0;
        private int _sended_page_cnt = 0;

        /// <summary>
        /// Stays false until the first SetDisp for a new view uid, so the per-second timer sends no
        /// scroll requests before the first answer arrives.
        /// </summary>
        private bool _check_scroll = false;
        /// <summary>
        /// Id of the view the rows belong to; when an update carries a different id, the old rows
        /// are dropped.
        /// </summary>
        private int _view_uid = 1;

        public void SetCheckScroll(bool check_scroll_)
        {
            _check_scroll = check_scroll_;
        }

        public void InitScroll(bool is_union_, _e_leaderboard_state lb_state_)
        {
            item_type = GetItemType(is_union_, lb_state_);

            // The three category headers are indexed by the _e_type value, so the enum order must
            // match the order of _category_objs.
            for (int i = 0; i < 3; ++i)
            {
                _category_objs[i].SetActive((int)item_type == i);
            }

            // Depends on Parameters, so this must run after OSA has its parameters.
            _c_cl_page_count = GlobalFunction.CalcPageCount(Parameters.ItemPrefab);
        }

        public LeaderboardMainDetail._e_type GetItemType(bool is_union_, _e_leaderboard_state lb_state_)
        {
            // An announced leaderboard always shows the upcoming layout, whatever is_union_ is.
            LeaderboardMainDetail._e_type type = LeaderboardMainDetail._e_type.upcomming;
            if (_e_leaderboard_state.announced == lb_state_)
            {
                type = LeaderboardMainDetail._e_type.upcomming;
            }
            else if (is_union_)
            {
                type = LeaderboardMainDetail._e_type.inprogress_union;
            }
            else
            {
                type = LeaderboardMainDetail._e_type.inprogress_club;
            }
            return type;
        }

        public int GetClubNo()
        {
            return _parent.GetClubNo();
        }

        /// <summary>
        /// Resets to the first window; the asked count is three pages, e.g. 8 rows per page asks
        /// for 24.
        /// </summary>
        private void ClearScrollData()
        {
            _view_index = 0;
            _sended_view_index = 0;
            _sended_page_cnt = _c_cl_page_count * 3;

            _lists.Clear();
            ResetItems(0, false, true);
        }

        /// <summary>
        /// With init_yn_ true, always asks for the first three pages from index 0 and stops the
        /// timer-driven checks until data arrives.
        /// </summary>
        public void SendUpdate(bool init_yn_)
        {
            if (init_yn_)
            {
                _check_scroll = false;
                _sended_view_index = 0;
                _sended_page_cnt = _c_cl_page_count * 3;
                _parent.SendLiveEventList(_sended_view_index, _sended_page_cnt);
                return;
            }

            int view_index_ = _view_index;
            int page_cnt_ = _c_cl_page_count;
            // Turns the top visible row into the window start and size to request; both are
            // changed in place.
            GlobalFunction.GetScrollViewIdx(ref view_index_, ref page_cnt_);
            if (_sended_view_index == view_index_ && page_cnt_ == _sended_page_cnt)
                return;

            // Middle page of the last request, e.g. start 0 and count 24 at 8 per page give 8,
            // with the allowed range 8 to 16.
            int s_idx__ = _sended_view_index;
            if (_sended_page_cnt != 0)
                s_idx__ = _sended_view_index + _sended_page_cnt / 3;

            int e_idx__ = s_idx__ + _c_cl_page_count;

            // Only asks again once the top row has left the middle page of what was last asked, so
            // small scrolls send nothing.
            if (_view_index < s_idx__ || _view_index > e_idx__)
            {
                // While the full three-page window is held from the first row, scrolling up past
                // its middle sends no new request.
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
            // Disconnect before the base disable so no timer tick reaches a disabled list.
            FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);

            // Zero marks that nothing was asked, so the next SendUpdate(false) uses the last start
            // as the window middle.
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
        /// Rows outside the received page get a model with null data as a placeholder until their
        /// page comes in.
        /// </summary>
        private LeaderboardMainDetail.ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<P_Club_TLB_Rank> lists_)
        {
            if (start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                return new LeaderboardMainDetail.ExpandableModel(lists_[idx_ - start_idx_]);
            }
            return new LeaderboardMainDetail.ExpandableModel(null);
        }
        #region pk에 대한 정보
        public void SetDisp(int view_uid_, int total_cnt_, int start_idx_, List<lcs_base.P_Club_TLB_Rank> lists_, ls._e_err_t err_cd_ )
        {
            // A new view id means a fresh list, so old rows and request state are cleared before
            // the rows are filled.
            if (_view_uid != view_uid_)
            {
                _check_scroll = true;

                _view_uid = view_uid_;
                ClearScrollData();
            }

            _no_data_obj?.SetActive(total_cnt_ == 0);
            if (total_cnt_ == 0)
            {
                // No rows and a success code shows the no-ranking message; any other code shows
                // the aggregation message.
                if(ls._e_err_t.no_error_value_1 == err_cd_)
                    _no_data_text.text = StringExtension.ParceNewLine( LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_ranking_info"));
                else
                    _no_data_text.text = StringExtension.ParceNewLine( LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_leaderboard_rank aggregation"));
            }

            // Only rows already in _lists are updated here; new ones are added below by the count
            // change.
            for (int i = 0; i < lists_.Count; ++i)
            {
                int idx__ = start_idx_ + i;
                if (_lists.Count <= idx__)
                    break;

                // Only rows whose data changed are redrawn, and only if their view is visible.
                if (lists_[i].is_same(ref _lists[idx__]._data, false) == false)
                {
                    _lists[idx__]._data = lists_[i];
                    LeaderboardMainDetail.BaseVH item_ = GetItemViewsHolderIfVisible(idx__);
                    if (item_ != null)
                        item_.UpdateViews(_lists[idx__]);
                }
            }

            // Grows the list to total_cnt_, filling the received rows and leaving placeholders for
            // the rest.
            if (total_cnt_ > _lists.Count)
            {
                int add_cnt_ = total_cnt_ - _lists.Count;
                int c_idx_ = _lists.Count;
                LeaderboardMainDetail.ExpandableModel[] add_lists_ = new LeaderboardMainDetail.ExpandableModel[add_cnt_];
                for (int i = 0; i < add_cnt_; ++i)
                {
                    add_lists_[i] = CreateModelFromPk(c_idx_ + i, start_idx_, ref lists_);
                }

                _lists.InsertRange(_lists.Count, add_lists_);

                // OSA is told only the count change; with no insert support the whole list is
                // reset to the new count.
                if (InsertAtIndexSupported)
                    InsertItems(GetItemsCount(), add_lists_.Length, false, true);
                else
                    ResetItems(_lists.Count, false, true);
                
            }
            else if (total_cnt_ < _lists.Count)
            {
                int remove_cnt_ = _lists.Count - total_cnt_;

                // Extra rows are taken from the end, so their indexes match the OSA items removed
                // next.
                _lists.RemoveRange(_lists.Count - remove_cnt_, remove_cnt_);

                if (RemoveFromIndexSupported)
                    RemoveItems(GetItemsCount() - remove_cnt_, remove_cnt_, false, true);
                else
                    ResetItems(_lists.Count, false, true);
            }

            // If the server sent fewer rows than asked while more remain, the asked count is
            // lowered to what came back, so the next window middle shifts.
            if (_sended_page_cnt > lists_.Count && total_cnt_ > start_idx_ + lists_.Count)
                _sended_page_cnt = lists_.Count;
        }
        #endregion

        protected LeaderboardMainDetail.H_BaseModel GetModel(int item_idx_)
        {
            // Out-of-range indexes log an error and return null; callers here read the model
            // without a null check.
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
            // Turns off the gallery effect before base.Start initializes OSA, which reads the
            // parameters.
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
                // Holds the index of the first visible row, which SendUpdate uses to place the
                // request window.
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

        protected override LeaderboardMainDetail.BaseVH CreateViewsHolder(int itemIndex)
        {
            var model = GetModel(itemIndex);
            var item_type_ = model.CachedType;

            LeaderboardMainDetail.BaseVH vh = new LeaderboardMainDetail.BaseVH();

            // The ViewsHolder is just a container object using which OSA keeps your views alive
            // Instead of Instantiate-ing the frefab yourself, let the OSA do it
            vh.Init(Parameters.ItemPrefab, Parameters.Content, itemIndex);
            vh._parent = this;

            return vh;
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(LeaderboardMainDetail.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }

        protected override void UpdateViewsHolder(LeaderboardMainDetail.BaseVH newOrRecycled)
        {
            LeaderboardMainDetail.H_BaseModel model = GetModel(newOrRecycled.ItemIndex);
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
