/*
 * Runs a recycling scroll list of one club's games on the OSA adapter: view index 0 is the club
 * info header, 1 is the filter header, 2 onward are game rows from the club's current game data,
 * and the last index is a spacer row. Row sizes come from CollectItemsSizes on a reset and from
 * GetModelCurrentSize whenever a row is resized. The spacer height is recalculated after count and
 * size changes so a short list still fills the viewport. One game row and the filter row can
 * animate between collapsed and expanded, and Update advances those animations each frame. Game
 * data arrives page by page through SetDisp, and further pages are asked for through
 * _send_packet_event, so SetClubNo must be called first because every model lookup goes through
 * the club number.
 */
using System;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using Com.TheFallenGames.OSA.DataHelpers;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Util.Animations;

namespace RALVEREL
{
    /// <summary>
    /// Builds its views holders from ClubGameList models and sizes rows from the serialized _Params
    /// height tables.
    /// </summary>
    public class Lobby_Club_Game_List_Scroll : OSA<ClubGameList.MyParams, ClubGameList.BaseVH>, ClubGameList.IOSAExpand
    {
        #region Unity inspector fields

        /// <summary>
        /// Prefab of the expand panel; GetExpand clones it on first use.
        /// </summary>
        [SerializeField]
        public Lobby_Club_Game_List_Item_Expand _origin;
        /// <summary>
        /// Receives the filter row as a sticky header in OnInitialized and is refreshed after every
        /// filter size change.
        /// </summary>
        [SerializeField]
        private Lobby_Club_Game_List_StickyHeader _stick_header;

        /// <summary>
        /// Shown when the server reports zero games, hidden while a fresh list is loading.
        /// </summary>
        [SerializeField]
        private GameObject _no_data_obj;

        #endregion

        /// <summary>
        /// The single clone of _origin, parented under this list and reused until it is destroyed.
        /// </summary>
        private Lobby_Club_Game_List_Item_Expand _expand;

        /// <summary>
        /// Passed to ModelHeader1.GetPanelHeight, so it changes the club header height.
        /// </summary>
        public bool _multiview_scroll_yn;

        /// <summary>
        /// Returns the shared expand panel, creating it when the field is null, when Unity reports
        /// the object as destroyed, or when IsAssigned reports it as unassigned.
        /// </summary>
        public Lobby_Club_Game_List_Item_Expand GetExpand()
        {
            if (_expand == null || !Util.UnityObjectExtensions.IsAssigned(_expand))
            {
                _expand = Instantiate(_origin);
                _expand.transform.SetParent(transform);
            }

            return _expand;
        }

        /// <summary>
        /// Sum of all row sizes from the last reset pass of CollectItemsSizes; it is written there
        /// and nowhere else in this class.
        /// </summary>
        double _total_height;

        /// <summary>
        /// Key into DataManager for the header, filter, spacer and game models; all of them are
        /// looked up again on each access.
        /// </summary>
        int _clubNo;

        /// <summary>
        /// Evaluated on every use, so a club change or a new sub info is seen at once without
        /// caching.
        /// </summary>
        private DataManager.ClubGameInfoSub GameData => DataManager.Instance.GetClubGameInfo(_clubNo).GetCurrentSubInfo();

        public void SetClubNo(int clubNo)
        {
            _clubNo = clubNo;
        }

        public int GetClubNo()
        {
            return _clubNo;
        }

        /// <summary>
        /// Maps a view index to its model. With 3 games the count is 6: index 0 gives
        /// currentClubInfo, 1 gives filter, 2 to 4 give games[0] to games[2], and 5 gives dummy.
        /// Out-of-range indexes are logged and return null.
        /// </summary>
        protected ClubGameList.H_BaseModel GetModel(int item_idx_)
        {
            if (0 > item_idx_ || item_idx_ >= GetDataItemsCount())
            {
                // The logged total uses the same plus-three layout as GetDataItemsCount.
                HSDebug.NErrLog("scroll_test", $"Model idx:{item_idx_} total_cnt:{GameData.games.Count + 3}");
                return null;
            }

            var info = DataManager.Instance.GetClubGameInfo(_clubNo);
            if (item_idx_ == 0)
                return info.currentClubInfo;
            if (1 == item_idx_)
                return info.filter;
            // Tested before the games lookup, so with zero games index 2 is the spacer and never
            // games[0].
            if (item_idx_ == GetDataItemsCount() - 1)
                return info.dummy;

            // The minus-two offset matches ConvertItemIdxToData.
            return GameData.games[item_idx_ - 2];
        }

        /// <summary>
        /// Stops OSA from cancelling user animations when the item count or an item size changes,
        /// so the expand animations survive the resize and spacer updates that happen on every
        /// animation frame.
        /// </summary>
        protected override void Start()
        {
            _Params.Animation.Cancel.UserAnimations.OnCountChanges = false;
            _Params.Animation.Cancel.UserAnimations.OnSizeChanges = false;
            base.Start();
        }

        /// <summary>
        /// Non-null only while one game row is animating; at most one game row animates at a time.
        /// </summary>
        ExpandCollapseAnimationState _ExpandCollapseAnimation_game;
        /// <summary>
        /// Remembers that the filter ended fully expanded once its animation finished;
        /// IsFilterExpand falls back to it.
        /// </summary>
        private bool _expand_filter_yn;
        /// <summary>
        /// Non-null only while the filter row is animating.
        /// </summary>
        ExpandCollapseAnimationState _ExpandCollapseAnimation_filter;

        protected override void OnEnable() 
        {
            base.OnEnable();
            // Subscribes the paging check to the once-per-second signal; OnDisable removes the
            // same handler.
            FSSignalService.Connect(true, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }
        protected override void OnDisable() 
        {
            FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
            // Disabling collapses both rows instantly, forgets the remembered expanded game and
            // ends any running detail request, so re-enabling starts with nothing expanded.
            ResetGameExpand();
            ResetFilterExpand();
            _expand_tour_no = -1;
            _expand_table_no = -1;
            SendDetailInfoReq(false);
            base.OnDisable();
        }

        void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            // SendUpdate sends only when the computed window start changed, so most ticks send
            // nothing.
            SendUpdate();
        }
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The sticky header shows a VHHeader2, the filter row type.
            _stick_header.InitWithCustomItemViewsHolder<ClubGameList.VHHeader2>(this);

            //stick header 2 position sync 확인을 위한 계산
            double tmp = Content.rect.height - _Params._heights[1];
            // The loop adds to the field's current value, and being public the field can carry a
            // serialized value into the count.
            do
            {
                _sticky_min_item_cnt++;
            }
            while (!(tmp < _Params._heights[2] * _sticky_min_item_cnt));
            //스크롤 위치 초기화
            ResetScroll(true, true);
        }

        /// <summary>
        /// Re-binds the given holder to this club's filter model and passes this list along.
        /// </summary>
        public void UpdateModels(ClubGameList.IHierarchyNodeViewsHolder vh_)
        {
            vh_.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter, this);
        }

        protected override void Update()
        {
            base.Update();

            if (!IsInitialized)
                return;
            // Keeps the data index of the first visible row for SendUpdate; it is negative (-2 or
            // -1) while a header row is first.
            if (VisibleItemsCount > 0)
            {
                _view_index = ConvertItemIdxToData(GetItemViewsHolder(0).ItemIndex);
            }
            else
            {
                _view_index = 0;
            }

            // Animations move only after initialization, one step per frame, game row first.
            if (_ExpandCollapseAnimation_game != null) AdvanceExpandCollapseAnimationGame();
            if (_ExpandCollapseAnimation_filter != null) AdvanceExpandCollapseAnimationFilter();
        }
        public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount, int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false, bool keepVelocity = false)
        {
            base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving, contentPanelEndEdgeStationary, keepVelocity);
        }

        /// <summary>
        /// Picks the prefab by model type: prefabs[0] club header, [1] filter, [2] game row, [3]
        /// spacer. An unknown model type throws.
        /// </summary>
        protected override ClubGameList.BaseVH CreateViewsHolder(int itemIndex)
        {
            var model = GetModel(itemIndex);

            Type type = model.CachedType;

            if (type == typeof(ClubGameList.ModelHeader1))
            {
                ClubGameList.VHHeader1 vh = new ClubGameList.VHHeader1();
                vh.Init(_Params.prefabs[0], _Params.Content, itemIndex, true, true);
                // A new club header is filled at once with PrevDisp for the current club, passing
                // true; PrevDisp_VHHeader1 calls it with false.
                vh.PrevDisp(_clubNo, true);
                return vh;
            }
            else if (type == typeof(ClubGameList.ModelHeader2))
            {
                ClubGameList.VHHeader2 vh = new ClubGameList.VHHeader2();
                vh.Init(_Params.prefabs[1], _Params.Content, itemIndex, true, true);
                // Gives the filter holder a reference back to this list.
                vh._parent = this;
                return vh;
            }
            else if (type == typeof(ClubGameList.ExpandableModel))
            {
                ClubGameList.ExpandableVH vh = new ClubGameList.ExpandableVH();
                vh.Init(_Params.prefabs[2], _Params.Content, itemIndex, true, true);
                // Gives the game row holder a reference back to this list.
                vh._parent = this;
                return vh;
            }
            else if (type == typeof(ClubGameList.EmptyWeightData))
            {
                ClubGameList.VHNoData vh = new ClubGameList.VHNoData();
                vh.Init(_Params.prefabs[3], _Params.Content, itemIndex, true, true);
                return vh;
            }
            else
            {
                throw new InvalidOperationException("Unrecognized model type: " + type.Name);
            }
        }

        /// <summary>
        /// Acts only when row 0 is visible and is a VHHeader1.
        /// </summary>
        public void PrevDisp_VHHeader1()
        {
            var item = GetItemViewsHolderIfVisible(0);
            if (item != null)
            {
                if (item is ClubGameList.VHHeader1 recycler_item)
                {
                    recycler_item.PrevDisp(_clubNo, false);
                }
            }
        }
        
        /// <summary>
        /// The header height depends on IsShowCreateBtn, so the view is refreshed and then row 0 is
        /// resized to the new panel height.
        /// </summary>
        public void UpdateViews_VHHeader1()
        {
            var item = GetItemViewsHolderIfVisible(0);
            if (item != null)
            {
                if (item is ClubGameList.VHHeader1 recycler_item)
                {
                    recycler_item.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo);
                    ResizeViewsHolderIfVisible(0, DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo);
                }
            }
        }
        protected override void UpdateViewsHolder(ClubGameList.BaseVH newOrRecycled)
        {
            // Recycled holders are bound to whatever model now sits at their index.
            var model = GetModel(newOrRecycled.ItemIndex);

            newOrRecycled.UpdateViews(model);
        }

        /// <summary>
        /// Sets every size only on a RESET with at least one item; other change modes keep the
        /// sizes the base class collected. Game rows always get the collapsed height here, and an
        /// expanded row is grown later through ResizeViewsHolderIfVisible.
        /// </summary>
        protected override void CollectItemsSizes(ItemCountChangeMode changeMode, int count, int indexIfInsertingOrRemoving, ItemsDescriptor itemsDesc)
        {
            base.CollectItemsSizes(changeMode, count, indexIfInsertingOrRemoving, itemsDesc);

            if (changeMode != ItemCountChangeMode.RESET)
                return;
            if (count == 0)
                return;

            int start = 0;
            int end = start + count;
            _total_height = 0;

            // Sizes are written between BeginChangingItemsSizes and EndChangingItemsSizes as one
            // batch starting at index 0.
            itemsDesc.BeginChangingItemsSizes(start);

            for (int i = start; i < end; ++i)
            {
                var model = GetModel(i);

                Type type = model.CachedType;

                if (type == typeof(ClubGameList.ModelHeader1))
                {
                    itemsDesc[i] = ClubGameList.ModelHeader1.GetPanelHeight(_multiview_scroll_yn, DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo.IsShowCreateBtn(_clubNo));
                }
                else if (type == typeof(ClubGameList.ModelHeader2))
                {
                    // Filter height goes from the collapsed height to the expanded height of the
                    // selected game type. Example: 100 collapsed, 300 expanded, ExpandedAmount 0.5
                    // gives 200.
                    itemsDesc[i] = Mathf.Lerp(_Params._heights[1], _Params.expandableItemExpandFactor_filter[DataManager.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index], DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount);
                }
                else if(type == typeof(ClubGameList.ExpandableModel))
                {
                    itemsDesc[i] = _Params._heights[2];
                }
                else if(type == typeof(ClubGameList.EmptyWeightData))
                {
                    // The spacer uses the height last stored by SetDummyItem.
                    itemsDesc[i] = DataManager.Instance.GetClubGameInfo(_clubNo).dummy.GetHeight();
                }
                
                _total_height += itemsDesc[i];
            }

            itemsDesc.EndChangingItemsSizes();
        }
        
        protected override void OnItemIndexChangedDueInsertOrRemove(ClubGameList.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
        }
        
        /// <summary>
        /// A holder is reused only when it can present the model type at the new index, so a game
        /// row holder never shows a header model.
        /// </summary>
        protected override bool IsRecyclable(ClubGameList.BaseVH potentiallyRecyclable, int indexOfItemThatWillBecomeVisible, double sizeOfItemThatWillBecomeVisible)
        {
            var model = GetModel(indexOfItemThatWillBecomeVisible);
            if (!potentiallyRecyclable.CanPresentModelType(model.CachedType))
                return false;

            return true;
        }

        protected override void CancelUserAnimations()
        {
            // Dropping both states stops Update from advancing them; models keep the
            // ExpandedAmount they last reached.
            _ExpandCollapseAnimation_game = null;
            _ExpandCollapseAnimation_filter = null;
            base.CancelUserAnimations();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        /// <summary>
        /// Expanding only sends the detail start request and does not start the animation here;
        /// collapsing ends the detail request and runs the collapse animation straight away.
        /// </summary>
        public void OnExpandCollapseButtonClicked(ClubGameList.ExpandableVH vh, bool send_pk_yn_ = false)
        {
            if (vh == null)
                return;

            int idx = vh.ItemIndex;

            var model = GetModel(idx) as ClubGameList.ExpandableModel;

            if (model == null || model._data == null)
                return;
            var expand_idx = GetCurGameExpandViewIdx();
            // Clicking any row other than the current target, or with nothing expanded (-1),
            // counts as an expand.
            bool expand_bool = expand_idx == idx ? false : true;
            // A click on the same row while it is still collapsing is treated as an expand as
            // well.
            if (!expand_bool && _ExpandCollapseAnimation_game != null && !_ExpandCollapseAnimation_game.IsExpanding)
            {
                expand_bool = true;
            }
            if (expand_bool)
            {
                SendDetailInfoReq(true, model._data.table_no);
            }
            else
            {
                SendDetailInfoReq(false);
                DoExpandOrCollapse(vh.ItemIndex);
            }
        }

        /// <summary>
        /// Start stores the request id through the out argument; end is sent only while that id is
        /// non-zero and then clears it, so a second end sends nothing.
        /// </summary>
        private void SendDetailInfoReq(bool start_yn_, int table_no_ = 0)
        {
            if (!start_yn_)
            {
                if (_request_uid != 0)
                {
                    SocketManager.Instance.Sender.lcs_club_P_Club_RG_Detail_End_REQ(_request_uid);
                    _request_uid = 0;
                }
            }
            else
            {
                SocketManager.Instance.Sender.lcs_club_P_Club_RG_Detail_Start_REQ(_clubNo, table_no_, out _request_uid);
            }
        }

        public void OnFilterExpandCollapseButtonClicked()
        {
            // A running filter animation is finished first and its end amount applied, so the
            // toggle below starts from a settled state.
            if (_ExpandCollapseAnimation_filter != null)
            {
                _ExpandCollapseAnimation_filter.ForceFinish();
                DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount = _ExpandCollapseAnimation_filter.CurrentExpandedAmount;
                ResizeViewsHolderIfVisible(1, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
                _ExpandCollapseAnimation_filter = null;

                _stick_header.UpdateHeaderViews();
            }
            var animState = new ExpandCollapseAnimationState(_Params.UseUnscaledTime, default(Com.TheFallenGames.OSA.Core.Data.Animations.AnimationFunctionType));
            // The animation start is read before the model is set to 0.001 below, so an expand
            // still animates from the old amount while the first resize already sees a non-zero
            // amount.
            animState.initialExpandedAmount = DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount;
            animState.duration = ani_secs;
            // Only an exact 1 counts as expanded; any smaller amount is treated as collapsed and
            // expands to 1.
            if (DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount == 1f)
            {
                animState.targetExpandedAmount = 0f;
            }
            else
            {
                //ui 딜레이 앞당기기 시도
                DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount = 0.001f;
                animState.targetExpandedAmount = 1f;
            }
            animState.itemIndex = 1;

            // Opening the filter asks again for the last sent window with the blind list flag set.
            var sendyn = 1f == animState.targetExpandedAmount ? true : false;
            _ExpandCollapseAnimation_filter = animState;
            // The filter height changes the space left for the spacer, so it is recalculated with
            // each toggle.
            SetDummyItem(GameData.games.Count);

            var vh = GetItemViewsHolderIfVisible(1);
            vh?.root.GetComponent<Lobby_Club_Game_List_filter_Item>().SetExpand(true);

            ResizeViewsHolderIfVisible(1, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            _stick_header.UpdateHeaderViews();
            if (sendyn)
            {
                _send_packet_event?.Invoke(_sended_view_index, _c_cl_page_count, true, true);
            }
        }

        /// <summary>
        /// Starts a 0-to-1 or 1-to-0 animation on one game row after settling any animation already
        /// running. If the old one was expanding, the row expanded before it snaps shut and the old
        /// target snaps fully open. If it was collapsing, its row snaps shut. Choosing the same row
        /// again then collapses it from 1.
        /// </summary>
        public void DoExpandOrCollapse(int item_idx)
        {
            var model = GetModel(item_idx) as ClubGameList.ExpandableModel;
            if (model == null || model._data == null)
                return;

            if (_ExpandCollapseAnimation_game != null)
            {
                int prev_itemIndex = _ExpandCollapseAnimation_game.itemIndex;
                bool prev_is_expanding = _ExpandCollapseAnimation_game.IsExpanding;

                _ExpandCollapseAnimation_game = null;

                if (prev_is_expanding)
                {
                    if (-1 != ViewIndexOfCurrentlyExpandedItem)
                    {
                        HSDebug.IsTrue(prev_itemIndex != ViewIndexOfCurrentlyExpandedItem, "expand_test", $"DoExpandOrCollapse _ViewIndexOfCurrentlyExpandedItem:{ViewIndexOfCurrentlyExpandedItem} view_idx:{prev_itemIndex}");
                        StopExpandForModel(ViewIndexOfCurrentlyExpandedItem);
                    }
                    StopExpandForModel(prev_itemIndex, true);
                }
                else
                {
                    HSDebug.IsTrue(-1 == ViewIndexOfCurrentlyExpandedItem || prev_itemIndex == ViewIndexOfCurrentlyExpandedItem, "expand_test", $"DoExpandOrCollapse _ViewIndexOfCurrentlyExpandedItem:{ViewIndexOfCurrentlyExpandedItem} view_idx:{prev_itemIndex}");
                    StopExpandForModel(prev_itemIndex);
                }
            }

            var animState = new ExpandCollapseAnimationState(_Params.UseUnscaledTime, default(Com.TheFallenGames.OSA.Core.Data.Animations.AnimationFunctionType));
            animState.duration = ani_secs;
            // The direction comes from ExpandYn: an expanded row collapses from 1 to 0, any other
            // row expands from 0 to 1.
            animState.targetExpandedAmount = model.ExpandYn == true ? 0f : 1f;
            animState.initialExpandedAmount = model.ExpandYn == true ? 1f : 0f;
            animState.itemIndex = item_idx;
            _ExpandCollapseAnimation_game = animState;

            if (false == model.ExpandYn)
            {
                // The row is marked expanded at amount 0 when the animation starts. Its tour and
                // table numbers are kept so SetDisp can tell when a page reload puts a different
                // game at this index.
                model.SetExpand(true, 0);
                _expand_tour_no = model._data.tour_no;
                _expand_table_no = model._data.table_no;

                // The visual row is updated only if it is currently visible.
                GetItemViewsHolderIfVisible(item_idx)?.root.GetComponent<Lobby_Club_Game_List_Item>().SetExpand(true);

            }
            // The opening row shrinks the space left for the spacer, so it is recalculated.
            SetDummyItem(GameData.games.Count);
        }

        /// <summary>
        /// Collapsed size by index: 0 and 1 read _heights directly, the last index is the spacer's
        /// stored height, and every other index is a collapsed game row.
        /// </summary>
        private float GetDefaultSize(int item_idx_)
        {
            if(2 > item_idx_)
            {
                return _Params._heights[item_idx_];
            }
            else
            if(item_idx_ == GetDataItemsCount() - 1)
            {
                return DataManager.Instance.GetClubGameInfo(_clubNo).dummy.GetHeight();
            }
            else
            {
                return _Params._heights[2]; ;
            }
        }

        /// <summary>
        /// modelClubGameList의 사이즈 를 리턴
        /// </summary>
        /// <param name="item_idx_">viewindex</param>
        /// <param name="model"></param>
        /// <returns></returns>
        public float GetModelCurrentSize(int item_idx_, ClubGameList.H_BaseModel model)
        {
            var size = GetDefaultSize(item_idx_);
            Type type = model.CachedType;
            if (type == typeof(ClubGameList.ModelHeader1))
            {
                return ClubGameList.ModelHeader1.GetPanelHeight(_multiview_scroll_yn, ((ClubGameList.ModelHeader1)(object)model).IsShowCreateBtn(_clubNo));
            }
            else if(type == typeof(ClubGameList.ModelHeader2))
            {
                return Mathf.Lerp(size, _Params.expandableItemExpandFactor_filter[((ClubGameList.ModelHeader2)(object)model)._game_type_button_index], ((ClubGameList.ModelHeader2)(object)model).ExpandedAmount);
            }
            else if(type == typeof(ClubGameList.EmptyWeightData))
            {
                return (float)((ClubGameList.EmptyWeightData)(object)model).GetHeight();
            }
            else
            {
                // Any type not matched above is cast to H_ExpandableModel.
                return Mathf.Lerp(size, _Params.expandableItemExpandFactor_game, ((ClubGameList.H_ExpandableModel)(object)model).ExpandedAmount);
            }
        }
        /// <summary>
        /// The size request goes to OSA whether or not the row is visible; only the visible
        /// holder's transform is touched afterwards.
        /// </summary>
        public void ResizeViewsHolderIfVisible(int itemIndex, ClubGameList.H_BaseModel model)
        {
            float finalSize = GetModelCurrentSize(itemIndex, model);
            bool skipAnimationVisiblyUnchangedItems = false;
            RequestChangeItemSizeAndUpdateLayout(itemIndex, finalSize, _Params.freezeItemEndEdgeWhenResizing, true, skipAnimationVisiblyUnchangedItems);
            var vh = GetItemViewsHolderIfVisible(itemIndex);
            if (vh != null)
            {
                // The scale is multiplied by 0.99 and then set back to the saved value, so its
                // final value is unchanged.
                Vector3 scale = vh.root.localScale;
                vh.root.localScale *= 0.99f;
                vh.root.localScale = scale;
            }
        }

        /// <summary>
        /// While a new row expands, the row expanded before it shrinks by the inverse amount: at
        /// amount 0.3 the new row sits at 0.3 and the old at 0.7. When the animation is done, a
        /// collapse clears the expanded index and the row's flags, and an expand makes its target
        /// the expanded index.
        /// </summary>
        private void ManageCollapseOfPreviouslyExpandedItem_game()
        {
            if (ViewIndexOfCurrentlyExpandedItem != -1
                && _ExpandCollapseAnimation_game.IsExpanding
                )
            {
                HSDebug.IsTrue(_ExpandCollapseAnimation_game.itemIndex != ViewIndexOfCurrentlyExpandedItem,"ecept","ManageCollapseOfPreviouslyExpandedItem_game");
                // At the end the old row is snapped shut rather than set to amount 0 through the
                // inverse.
                if (_ExpandCollapseAnimation_game.IsDone)
                {
                    StopExpandForModel(ViewIndexOfCurrentlyExpandedItem);
                }
                else
                {
                    var _model = (GetModel(ViewIndexOfCurrentlyExpandedItem) as ClubGameList.ExpandableModel);
                    if (_model != null)
                    {
                        _model.ExpandedAmount = _ExpandCollapseAnimation_game.CurrentExpandedAmountInverse;
                        ResizeViewsHolderIfVisible(ViewIndexOfCurrentlyExpandedItem, _model);
                    }
                }
            }
            if (_ExpandCollapseAnimation_game.IsDone)
            {
                if (!_ExpandCollapseAnimation_game.IsExpanding)
                {
                    ViewIndexOfCurrentlyExpandedItem = -1;
                    (GetModel(_ExpandCollapseAnimation_game.itemIndex) as ClubGameList.ExpandableModel)?.SetExpand(false, 0);
                    GetItemViewsHolderIfVisible(_ExpandCollapseAnimation_game.itemIndex)?.root.GetComponent<Lobby_Club_Game_List_Item>().SetExpand(false);
                }
                else
                {
                    ViewIndexOfCurrentlyExpandedItem = _ExpandCollapseAnimation_game.itemIndex;
                }
            }
        }

        /// <summary>
        /// -1 means no game row is fully expanded; during an animation the target index is held in
        /// the animation state instead.
        /// </summary>
        int ViewIndexOfCurrentlyExpandedItem
        {
            get { return _ViewIndexOfCurrentlyExpandedItem; }
            set { _ViewIndexOfCurrentlyExpandedItem = value; }
        }
        /// <summary>
        /// Moves the game row one animation step. When collapsing, the spacer is recalculated
        /// before the row shrinks; when expanding, it is recalculated after the row grows. The row
        /// is then checked against the previously expanded row, and the animation is dropped once
        /// done.
        /// </summary>
        private void AdvanceExpandCollapseAnimationGame()
        {
            int itemIdx = _ExpandCollapseAnimation_game.itemIndex;
            var _model = (GetModel(itemIdx) as ClubGameList.ExpandableModel);
            _model.ExpandedAmount = _ExpandCollapseAnimation_game.CurrentExpandedAmount;
            if (0 == _ExpandCollapseAnimation_game.targetExpandedAmount)
            {
                SetDummyItem(GameData.games.Count);
                ResizeViewsHolderIfVisible(itemIdx, _model);
            }
            else
            {
                ResizeViewsHolderIfVisible(itemIdx, _model);
                SetDummyItem(GameData.games.Count);
            }
            ManageCollapseOfPreviouslyExpandedItem_game();

            if (_ExpandCollapseAnimation_game != null && _ExpandCollapseAnimation_game.IsDone)
            {
                // After an expand completes the row is scrolled into range. Example: content
                // height 1000, row y -700, expanded height 450 gives -1150, below -1000, so the
                // list scrolls by -150. If the row's y is above minus the filter prefab height, it
                // scrolls by that difference instead.
                var sendyn = _ExpandCollapseAnimation_game.IsExpanding;
                _ExpandCollapseAnimation_game = null;
                if (sendyn)
                {
                    var vh = GetItemViewsHolderIfVisible(ViewIndexOfCurrentlyExpandedItem);
                    if (vh != null)
                    {
                        if (-Content.rect.height > vh.root.anchoredPosition.y - _Params.expandableItemExpandFactor_game)
                        {
                            //ui 딜레이 앞당기기 시도
                            ScrollByAbstractDelta(vh.root.anchoredPosition.y - _Params.expandableItemExpandFactor_game - -Content.rect.height);
                        }
                        else
                        if (-_Params.prefabs[1].rect.height < vh.root.anchoredPosition.y)
                        {
                            ScrollByAbstractDelta(vh.root.anchoredPosition.y - -_Params.prefabs[1].rect.height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the filter one animation step with the same spacer ordering as the game animation,
        /// and updates the sticky header every frame. When done it records whether the filter ended
        /// open and re-binds the visible filter row.
        /// </summary>
        private void AdvanceExpandCollapseAnimationFilter()
        {
            int itemIdx = _ExpandCollapseAnimation_filter.itemIndex;
            DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount = _ExpandCollapseAnimation_filter.CurrentExpandedAmount;
            if (0 == _ExpandCollapseAnimation_filter.targetExpandedAmount)
            {
                SetDummyItem(GameData.games.Count);
                ResizeViewsHolderIfVisible(itemIdx, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            }
            else
            {
                ResizeViewsHolderIfVisible(itemIdx, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
                SetDummyItem(GameData.games.Count);
            }
            _stick_header.UpdateHeaderViews();

            if (_ExpandCollapseAnimation_filter != null && _ExpandCollapseAnimation_filter.IsDone)
            {
                _expand_filter_yn = _ExpandCollapseAnimation_filter.targetExpandedAmount != 0 ? true : false;

                _ExpandCollapseAnimation_filter = null;
                var vh = GetItemViewsHolderIfVisible(itemIdx);
                if(vh != null)
                {
                    vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter);
                }
            }
            _stick_header.UpdateHeaderViews();
        }

        /// <summary>
        /// Opens the tour popup for the first loaded game with this tour number and table number 0;
        /// rows with no data yet are skipped.
        /// </summary>
        public void TourOpenDetailPopup(int tour_no_)
        {
            for (int i = 0; i < GameData.games.Count; i++)
            {
                var model = GameData.games[i];
                if(model._data != null
                    && model._data.tour_no == tour_no_
                    && model._data.table_no == 0
                    )
                {
                    OpenTourDetailPopup(model._data);
                    return;
                }
            }
        }
        /// <summary>
        /// Closes the multi-table and tournament information popups before showing the tournament
        /// information popup for this club.
        /// </summary>
        public void OpenTourDetailPopup(lcs._s_club_game_data data_)
        {
            if (data_ == null)
                return;

            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable);
            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
            FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Club(-1, _clubNo
                , data_.tour_no
                , data_.name
                , data_.start_time
                , data_.si_no
                );
        }
        /// <summary>
        /// Expands the loaded row with tour number 0 and this table number, converted to a view
        /// index. If that row is already the expand target the loop stops and nothing changes.
        /// </summary>
        public void ExpandRGItem(int table_no_)
        {
            for (int i = 0; i < GameData.games.Count; i++)
            {
                var model = GameData.games[i];
                if (model._data != null
                    && model._data.tour_no == 0
                    && model._data.table_no == table_no_
                    )
                {
                    var item_view_idx = ConvertItemIdxToView(i);
                    if (item_view_idx == GetCurGameExpandViewIdx())
                    {
                        //이미 expand 상태라면
                        break;
                    }
                    DoExpandOrCollapse(item_view_idx);
                    return;
                }
            }
        }

        /// <summary>
        /// Applies a new name only when the shown club has this number and ClubManager has an entry
        /// for it, then re-binds the club header if it is visible.
        /// </summary>
        public void RenameClub(int club_no_)
        {
            if (DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo.club_data == null) return;

            if (DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo.club_data.club_no == club_no_)
            {
                var _pk = LazySingleton<ClubManager>.Instance.GetClubInfoByClubNo(club_no_);
                if (_pk != null)
                {
                    DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo.club_data.club_name = _pk.club_name;
                    var item = GetItemViewsHolderIfVisible(0);
                    if (item != null)
                    {
                        item.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).currentClubInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Forwarded to the club info component on row 0 only while that row is visible.
        /// </summary>
        public void Draw_P_Club_Main_Lobby_InGame_RES(lcs_club.P_Club_Main_Lobby_InGame_RES pk_)
        {
            var item = GetItemViewsHolderIfVisible(0);
            if (item != null)
            {
                item.root.GetComponent<Lobby_Club_Game_List_clubinfo_Item>().Draw_P_Club_Main_Lobby_InGame_RES(pk_);
            }
        }

        /// <summary>
        /// Forwarded to the club info component on row 0, passing false, only while that row is
        /// visible.
        /// </summary>
        public void UpdateNavigationBtn()
        {
            var item = GetItemViewsHolderIfVisible(0);
            if (item != null)
            {
                item.root.GetComponent<Lobby_Club_Game_List_clubinfo_Item>().UpdateNavigationBtn(false);
            }
        }

        /// <summary>
        /// Keeps the latest detail packet for the wait-list handlers below and signals listeners
        /// with its table number.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Update_INFO(lcs_club.P_Club_RG_Detail_Update_INFO pk_)
        {
            if (pk_ == null)
                return;

            _detail_pk = pk_;

            FSSignalService.Emit(FSSignalKeys.UpdateClubLobbyScrollRGDetail, new HSVariant().AppendInt("table_no", pk_.table_no));
            
        }

        /// <summary>
        /// Listeners receive a start index, a row count and two flags. SendUpdate passes true and
        /// the blind list flag; CheckTotalCnt passes false and false.
        /// </summary>
        [SerializeField]
        public MyIntEvent _send_packet_event = new MyIntEvent();

        [Serializable]
        public class MyIntEvent : UnityEvent<int, int, bool, bool> { }

        /// <summary>
        /// Backing field for ViewIndexOfCurrentlyExpandedItem; -1 means none.
        /// </summary>
        int _ViewIndexOfCurrentlyExpandedItem = -1;

        /// <summary>
        /// A running animation's target takes priority over the settled index. With check_expand_
        /// set, a row that is collapsing reports -1.
        /// </summary>
        public int GetCurGameExpandViewIdx(bool check_expand_ = false)
        {
            if(_ExpandCollapseAnimation_game != null)
            {
                if (check_expand_ && false == _ExpandCollapseAnimation_game.IsExpanding)
                    return -1;
                return _ExpandCollapseAnimation_game.itemIndex;
            }

            return ViewIndexOfCurrentlyExpandedItem;
        }

        /// <summary>
        /// Any running filter animation counts as expanded, even one that is closing.
        /// </summary>
        public bool IsFilterExpand()
        {
            if (_ExpandCollapseAnimation_filter != null)
                return true;

            return _expand_filter_yn;
        }

        public void SetFilterDisp(lcs_club.P_Club_Game_List_Start_RES pk_)
        {
            // The blind list is stored only when the packet says it carries one.
            if (!pk_.is_req_rg_blind_list)
                return;

            DataManager.Instance.GetClubGameInfo(_clubNo).filter._rg_blind_list = pk_.rg_blind_list;

            var vh = GetItemViewsHolderIfVisible(1);
            if (vh != null)
            {
                vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            }
        }

        public void SetFilterDisp(lcs_club.P_Club_Game_List_Update_INFO info_)
        {
            // Stored on the filter model and shown at once if the filter row is visible.
            DataManager.Instance.GetClubGameInfo(_clubNo).filter._club_game_list = info_;

            var vh = GetItemViewsHolderIfVisible(1);
            if (vh != null)
            {
                vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            }
        }

        /// <summary>
        /// Smallest game count that fills the viewport under the filter; computed in OnInitialized.
        /// </summary>
        public int _sticky_min_item_cnt = 0;

        /// <summary>
        /// Closes the filter, refreshes it and its sticky header, then reloads through the
        /// tab-change branch with a blind list request.
        /// </summary>
        public void Reload()
        {
            ResetFilterExpand();

            var vh = GetItemViewsHolderIfVisible(1);
            if (vh != null)
            {
                vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            }
            _stick_header.UpdateHeaderViews();

            ResetScroll(true, true);
        }

        /// <summary>
        /// The expanded filter height depends on this button index, so the filter is closed before
        /// the list is rebuilt.
        /// </summary>
        public void SetGameFilterView(int game_type_button_index_)
        {
            DataManager.Instance.GetClubGameInfo(_clubNo).filter._game_type_button_index = game_type_button_index_;
            ResetFilterExpand();

            var vh = GetItemViewsHolderIfVisible(1);
            if (vh != null)
            {
                vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            }
            _stick_header.UpdateHeaderViews();

            ResetScroll(true, true);
        }

        /// <summary>
        /// Merges one page of games starting at data index start_idx_, replacing only entries that
        /// already exist and differ (is_same). The list is then grown or shrunk to total_cnt_.
        /// </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<lcs._s_club_game_data> lists_)
        {
            GameData.recv_data_yn = true;
            _no_data_obj?.SetActive(total_cnt_ == 0);

            for (int i = 0; i < lists_.Count; ++i)
            {
                int idx = start_idx_ + i;
                if (GameData.games.Count <= idx)
                    break;
                if (!lists_[i].is_same(ref GameData.games[idx]._data))
                {
                    GameData.games[idx]._data = lists_[i];
                    var vh = GetItemViewsHolderIfVisible(ConvertItemIdxToView(idx));
                    if (vh != null)
                    {
                        vh.UpdateViews(GameData.games[idx]);
                    }
                }
            }
            // Growing creates rows up to the total: with 0 rows, total 30 and a 10-item page at 0,
            // entries 0 to 9 get data and 10 to 29 are placeholders with null data.
            if (total_cnt_ > GameData.games.Count)
            {
                int add_cnt = total_cnt_ - GameData.games.Count;
                int game_cnt = GameData.games.Count;
                ClubGameList.ExpandableModel[] new_models = new ClubGameList.ExpandableModel[add_cnt];
                for (int i = 0; i < add_cnt; ++i)
                {
                    new_models[i] = CreateModelFromPk(game_cnt + i, start_idx_, ref lists_);
                }
                GameData.games.InsertRange(GameData.games.Count, new_models);
                //content 입력
                if (InsertAtIndexSupported)
                {
                    // The models are already in the list, so inserting at GetItemsCount()-1 places
                    // the new rows just before the spacer.
                    InsertItems(GetItemsCount()-1, new_models.Length);
                }
                else
                {
                    ResetItems(GetDataItemsCount());
                }
            }
            else
            if (total_cnt_ < GameData.games.Count)
            {
                int rem_cnt = GameData.games.Count - total_cnt_;
                GameData.games.RemoveRange(GameData.games.Count - rem_cnt, rem_cnt);
                if (RemoveFromIndexSupported)
                {
                    // Removes the rows just before the spacer. Example: 13 items (10 games)
                    // shrinking to 7 removes 3 rows from index 9, which are games 7 to 9, and the
                    // spacer moves to index 9.
                    RemoveItems(GetItemsCount() - rem_cnt - 1, rem_cnt);
                }
                else
                {
                    ResetItems(GetDataItemsCount());
                }
            }

            // If the row at the expanded index now holds a different game, the expand is reset. If
            // it was still opening, this page is searched for the remembered game and that row is
            // snapped open at its new index.
            var expand_idx = GetCurGameExpandViewIdx();
            if (-1 != expand_idx)
            {
                var model = GetModel(expand_idx) as ClubGameList.ExpandableModel;
                if (model != null && model._data != null)
                {
                    if (_expand_tour_no != model._data.tour_no || _expand_table_no != model._data.table_no)
                    {
                        var check_view_idx = GetCurGameExpandViewIdx(true);
                        ResetGameExpand();
                        //스크롤과 expand응답이 겹친 경우
                        if (expand_idx == check_view_idx)
                        {
                            for (int i = 0; i < lists_.Count; i++)
                            {
                                if (lists_[i].tour_no == _expand_tour_no && lists_[i].table_no == _expand_table_no)
                                {
                                    int index = ConvertItemIdxToView(start_idx_ + i);
                                    StopExpandForModel(index, true);
                                }
                            }
                        }
                    }
                }
            }

            // The game count may have changed, so the spacer is recalculated.
            SetDummyItem(GameData.games.Count);

            // Keeps the end of the furthest page received. Example: a 10-item page at 20 gives 29,
            // which is at least a previous 25, so the value becomes 30.
            if (start_idx_ + lists_.Count - 1 >= _recv_total_cnt)
            {
                _recv_total_cnt = start_idx_ + lists_.Count;
            }

            CheckTotalCnt();
        }

        /// <summary>
        /// Rows inside the page's range take their data from it (start 0 with 10 items covers
        /// indexes 0 to 9); all others become placeholders with null data.
        /// </summary>
        private ClubGameList.ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<lcs._s_club_game_data> lists_)
        {
            if (start_idx_ <= idx_ && idx_ < start_idx_ + lists_.Count)
            {
                return new ClubGameList.ExpandableModel(lists_[idx_ - start_idx_]);
            }
            return new ClubGameList.ExpandableModel(null);
        }

        private int ConvertItemIdxToView(int idx_)
        {
            // Data index to view index: game 3 is shown at view index 5.
            return idx_ + 2; //ModelHeader1 개수
        }

        private int ConvertItemIdxToData(int idx_)
        {
            // View index to data index: view index 5 is game 3, and header rows give negative
            // values.
            return idx_ - 2; //ModelHeader1 개수
        }

        /// <summary>
        /// When more rows exist than have been received, the next block is requested from the
        /// received count with three pages' worth of rows. Example: 30 rows and 10 received sends
        /// (10, page count × 3, false, false). A received count above the row count is clamped
        /// down.
        /// </summary>
        public void CheckTotalCnt()
        {
            if (GameData.games.Count != _recv_total_cnt)
            {
                if (GameData.games.Count < _recv_total_cnt)
                {
                    _recv_total_cnt = GameData.games.Count;
                }
                else
                {
                    _send_packet_event?.Invoke(_recv_total_cnt, _c_cl_page_count * 3, false, false);
                }
            }
        }
        public void ClearVisibleAllItems()
        {
            ClearVisibleItems();
        }
        /// <summary>
        /// Finishes any filter animation and leaves the filter model at amount 0 with the open flag
        /// cleared; callers re-bind the filter row and reset the list afterwards.
        /// </summary>
        public void ResetFilterExpand()
        {
            if (_ExpandCollapseAnimation_filter != null)
            {
                _ExpandCollapseAnimation_filter.ForceFinish();
                ResizeViewsHolderIfVisible(1, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
                _ExpandCollapseAnimation_filter = null;
            }
            _expand_filter_yn = false;
            DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount = 0f;
        }

        /// <summary>
        /// Snaps one game row without animation: closed at amount 0 with the expanded index
        /// cleared, or open at amount 1 with the expanded index set to this row. The visible item
        /// is set to match, calling SetExpand(true) only when it is not already expanded, and the
        /// row is then resized.
        /// </summary>
        private void StopExpandForModel(int view_idx_, bool expand_yn = false)
        {
            var model = (GetModel(view_idx_) as ClubGameList.ExpandableModel);
            if (model != null)
            {
                if (!expand_yn)
                {
                    model.SetExpand(false, 0);
                    ViewIndexOfCurrentlyExpandedItem = -1;
                }
                else
                {
                    model.SetExpand(true, 1f);
                    ViewIndexOfCurrentlyExpandedItem = view_idx_;
                }

                var vh = GetItemViewsHolderIfVisible(view_idx_);
                if (vh != null)
                {
                    if (!expand_yn)
                    {
                        vh.root.GetComponent<Lobby_Club_Game_List_Item>().SetExpand(false);
                    }
                    else if (!vh.root.GetComponent<Lobby_Club_Game_List_Item>().IsExpanded())
                    {
                        vh.root.GetComponent<Lobby_Club_Game_List_Item>().SetExpand(true);
                    }
                }
                ResizeViewsHolderIfVisible(view_idx_, model);
            }
        }

        /// <summary>
        /// Closes every game row instantly. If an expand was running, the row expanded before it is
        /// closed as well as the animation target. It ends with no animation and index -1, and
        /// leaves the detail request and remembered game numbers untouched.
        /// </summary>
        public void ResetGameExpand()
        {
            if (_ExpandCollapseAnimation_game != null)
            {
                int view_idx = _ExpandCollapseAnimation_game.itemIndex;

                if (_ExpandCollapseAnimation_game.IsExpanding)
                {
                    HSDebug.IsTrue(-1 == ViewIndexOfCurrentlyExpandedItem || ViewIndexOfCurrentlyExpandedItem != _ExpandCollapseAnimation_game.itemIndex, "expand_test", $"ResetGameExpand _ViewIndexOfCurrentlyExpandedItem:{ViewIndexOfCurrentlyExpandedItem} _ExpandCollapseAnimation_game.itemIndex:{_ExpandCollapseAnimation_game.itemIndex}");
                    if (-1 != ViewIndexOfCurrentlyExpandedItem)
                    {
                        StopExpandForModel(ViewIndexOfCurrentlyExpandedItem);
                    }
                }
                else
                {
                    HSDebug.IsTrue(-1 == ViewIndexOfCurrentlyExpandedItem || view_idx == ViewIndexOfCurrentlyExpandedItem, "expand_test", $"ResetGameExpand _ViewIndexOfCurrentlyExpandedItem:{ViewIndexOfCurrentlyExpandedItem}");
                }
                _ExpandCollapseAnimation_game = null;
                StopExpandForModel(view_idx);
            }
            else if (-1 != ViewIndexOfCurrentlyExpandedItem)
            {
                StopExpandForModel(ViewIndexOfCurrentlyExpandedItem);
            }
            _ExpandCollapseAnimation_game = null;
            ViewIndexOfCurrentlyExpandedItem = -1;
        }
        /// <summary>
        /// Does nothing before initialization. Clears paging state and closes any game expand. A
        /// filter that was closing ends closed and one that was opening snaps fully open. The rows
        /// are then rebuilt and data is requested.
        /// </summary>
        public void ResetScroll(bool changed_tab_yn_ = false, bool is_req_rg_blind_list_ = false)
        {
            if (!IsInitialized)
                return;
            ClearData(true);
            ResetGameExpand();

            if (_ExpandCollapseAnimation_filter != null)
            {
                if (0 == _ExpandCollapseAnimation_filter.targetExpandedAmount)
                {
                    ResetFilterExpand();
                }
                else
                {
                    _ExpandCollapseAnimation_filter.ForceFinish();
                    _ExpandCollapseAnimation_filter = null;
                    DataManager.Instance.GetClubGameInfo(_clubNo).filter.ExpandedAmount = 1f;
                    _expand_filter_yn = true;
                }
            }

            if (!changed_tab_yn_)
            {
                _no_data_obj?.SetActive(false);
                // Before the rows are rebuilt, the spacer is sized for zero games.
                SetDummyItem(0);

                // The list also starts again when it still holds another club's rows (a club switch to a club
                // with no games kept yet).
                if (0 < GameData.games.Count || GetItemsCount() != GetDataItemsCount())
                {
                    GameData.games.Clear();
                    ResetItems(GetDataItemsCount());
                }
                else
                {
                    int data_idx = GetDataItemsCount() - 1;
                    var vh = GetItemViewsHolderIfVisible(data_idx);
                    if (vh != null)
                    {
                        vh.UpdateViews(DataManager.Instance.GetClubGameInfo(_clubNo).dummy);
                    }
                }
            }
            else
            {
                var view_idx = GetCurGameExpandViewIdx();
                if (-1 != view_idx)
                {
                    GameData.games[ConvertItemIdxToData(view_idx)].ExpandedAmount = 0f;
                }
                ViewIndexOfCurrentlyExpandedItem = -1;

                if (!GameData.recv_data_yn)
                {
                    _no_data_obj?.SetActive(false);
                }
                else
                {
                    _no_data_obj?.SetActive(!(0 < GameData.games.Count));
                }
                ClearVisibleItems();
                // Resizing is skipped because ResetItems right after collects every size again.
                SetDummyItem(GameData.games.Count, false);
                ResetItems(GetDataItemsCount());

            }

            // ClearData(true) reset the last sent index to -1, so this request is compared against
            // that reset value.
            SendUpdate(is_req_rg_blind_list_);
        }
        /// <summary>
        /// Start index of the last page request; -1 makes the next SendUpdate send whatever it
        /// computes.
        /// </summary>
        int _sended_view_index = -1;
        /// <summary>
        /// Starts paging over without touching the rows or expand state, keeping the remembered
        /// expanded game.
        /// </summary>
        public void ResetScrollByFilter()
        {
            ClearScrollData();
            SendUpdate();
        }

        public int GetDataItemsCount()
        {
            // For zero games this is 3: club header, filter and spacer.
            return GameData.games.Count + 3/*GameList1,2 + dummy*/;
        }

        /// <summary>
        /// Height of the spacer that fills the viewport under the filter. Example: content 1000,
        /// filter 200, row 150, 2 games closed gives 1000-200-300 = 500. With one row fully open at
        /// 450 the extra 300 leaves 200. It is 0 once the count reaches _sticky_min_item_cnt and
        /// never negative.
        /// </summary>
        private float GetDummyHeight(int item_cnt_)
        {
            if (item_cnt_ >= _sticky_min_item_cnt)
                return 0;
            var filter_size = GetModelCurrentSize(1, DataManager.Instance.GetClubGameInfo(_clubNo).filter);
            float dummy = Content.rect.height - filter_size;
            float game_item_all_size = _Params._heights[2] * item_cnt_;
            var expand_view_idx = GetCurGameExpandViewIdx();
            if (-1 != expand_view_idx)
            {
                var model = GetModel(expand_view_idx);
                game_item_all_size += Mathf.Lerp(_Params._heights[2], _Params.expandableItemExpandFactor_game, (model as ClubGameList.ExpandableModel).ExpandedAmount) - _Params._heights[2];
            }
            dummy -= game_item_all_size;
            return dummy > 0f ? dummy : 0;
        }
        private void SetDummyItem(int item_cnt_, bool resize_item_yn_ = true)
        {
            // The spacer row is resized only when TrySetHeight returns true and there are items;
            // the spacer is always the last index.
            if (DataManager.Instance.GetClubGameInfo(_clubNo).dummy.TrySetHeight(GetDummyHeight(item_cnt_)))
            {
                if (resize_item_yn_ && 0 < GetItemsCount())
                {
                    ResizeViewsHolderIfVisible(GetItemsCount() - 1, DataManager.Instance.GetClubGameInfo(_clubNo).dummy);
                }
            }
        }

        private void SendUpdate(bool is_req_rg_blind_list_ = false)
        {
            // Works on copies, so the window start and page count only change through
            // GlobalFunction.GetScrollViewIdx.
            int tmp_view_idx = _view_index;
            int tmp_page_count = _c_cl_page_count;
            GlobalFunction.GetScrollViewIdx(ref tmp_view_idx, ref tmp_page_count);
            // Only a changed window start is sent, which keeps the per-second signal from
            // repeating the same request.
            if (tmp_view_idx != _sended_view_index)
            {
                _sended_view_index = tmp_view_idx;
                _send_packet_event?.Invoke(_sended_view_index, tmp_page_count, true, is_req_rg_blind_list_);
            }
        }

        /// <summary>
        /// Duration in seconds of both the game and filter animations, shared by every instance.
        /// </summary>
        static float ani_secs = 0.2f;

        /// <summary>
        /// Rows per page, from GlobalFunction.CalcPageCount over the prefabs; reset by both clear
        /// methods.
        /// </summary>
        int _c_cl_page_count;
        int _page_cnt;
        /// <summary>
        /// Data index of the first visible row, refreshed in Update.
        /// </summary>
        int _view_index;
        /// <summary>
        /// End of the furthest page received, compared against the row count by CheckTotalCnt.
        /// </summary>
        int _recv_total_cnt;

        private void GetScrollViewIdx(ref int view_idx_, ref int page_count_)
        {
            var new_page_count = Math.Min(page_count_ * 5, 50);
            var new_view_idx = view_idx_ - Math.Max((new_page_count - page_count_) / 2, 0);
            page_count_ = new_page_count;
            view_idx_ = Math.Max(0, new_view_idx);
        }

        /// <summary>
        /// Also forgets the remembered expanded game, unlike ClearScrollData; init_yn_ decides
        /// whether the last sent index is cleared as well.
        /// </summary>
        private void ClearData(bool init_yn_ = false)
        {
            if(init_yn_)
            {
                _sended_view_index = -1;
            }
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.prefabs);
            _view_index = 0;
            _recv_total_cnt = 0;

            _expand_tour_no = -1;
            _expand_table_no = -1;
        }
        
        /// <summary>
        /// Same paging reset as ClearData(true), but the remembered expanded game numbers are kept.
        /// </summary>
        private void ClearScrollData()
        {
            _sended_view_index = -1;
            _c_cl_page_count = GlobalFunction.CalcPageCount(_Params.prefabs);
            _view_index = 0;
            _recv_total_cnt = 0;
        }
        /// <summary>
        /// Latest detail packet; the wait-list handlers update it in place only for its own table.
        /// </summary>
        public lcs_club.P_Club_RG_Detail_Update_INFO _detail_pk;
        /// <summary>
        /// A wait-list result is applied only for the table of the stored detail packet, and is
        /// drawn on that row only if it is visible.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Wait_List_Add_RES(lcs_club.P_Club_RG_Detail_Wait_List_Add_RES res_)
        {
            if (_detail_pk == null) return;

            if (_detail_pk.table_no != res_.table_no) return;

            _detail_pk.reg_order_num = res_.reg_order_num;

            var item = FindVisibleItem(0, res_.table_no);
            if (item != null)
            {
                item.root.GetComponent<Lobby_Club_Game_List_Item>().Draw_P_Club_RG_Detail_Wait_List_Add_RES(res_);
            }

        }
        /// <summary>
        /// Copies the wait-list state onto the stored packet, then draws it on the matching row if
        /// visible.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES res_)
        {
            if (_detail_pk == null) return;

            if (_detail_pk.table_no != res_.table_no) return;

            _detail_pk.wait_list_on = res_.wait_list_on;
            _detail_pk.wait_user_cnt = res_.wait_user_cnt;

            var item = FindVisibleItem(0, res_.table_no);
            if (item != null)
            {
                item.root.GetComponent<Lobby_Club_Game_List_Item>().Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(res_);
            }
        }
        /// <summary>
        /// Scans only visible holders at index 2 or above and returns the first game row whose data
        /// matches both numbers, or null.
        /// </summary>
        private ClubGameList.BaseVH FindVisibleItem(int tour_no_, int table_no_)
        {
            for (int i = 0; i < VisibleItemsCount; i++)
            {
                ClubGameList.BaseVH item = GetItemViewsHolder(i);
                if (2 <= item.ItemIndex)
                {
                    var old_model = GetModel(item.ItemIndex);
                    if (typeof(ClubGameList.ExpandableModel) == old_model.CachedType)
                    {
                        ClubGameList.ExpandableModel model_game = (ClubGameList.ExpandableModel)(object)old_model;
                        if(model_game._data != null
                            && model_game._data.tour_no == tour_no_
                            && model_game._data.table_no == table_no_
                            )
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Acts only when a row is expanded or opening and its game has this table. It closes the
        /// row at once, forgets the remembered game and, if asked, ends the detail request.
        /// </summary>
        public void Draw_CloseExpand(int table_no_,bool send_pk_ = false)
        {
            var expand_view_idx = GetCurGameExpandViewIdx(true);
            if (-1 != expand_view_idx)
            {
                int data_idx = ConvertItemIdxToData(expand_view_idx);

                if (GameData.games[data_idx]._data.table_no == table_no_)
                {
                    ResetGameExpand();
                    _expand_tour_no = -1;
                    _expand_table_no = -1;
                    if (send_pk_)
                    {
                        SendDetailInfoReq(false);
                    }
                }
            }
        }

        public int GetPageCnt()
        {
            return _page_cnt;
        }

        /// <summary>
        /// Re-binds every visible holder to the model now at its index.
        /// </summary>
        public void RefreshVisibleItems()
        {
            for (var i = 0; i < VisibleItemsCount; ++i)
            {
                var item = GetItemViewsHolder(i);

                if (item != null)
                {
                    item.UpdateViews(GetModel(item.ItemIndex));
                }
            }
        }

        /// <summary>
        /// Tour and table of the last row opened by DoExpandOrCollapse; -1 means none. SetDisp uses
        /// them to find that game after a page reload.
        /// </summary>
        public int _expand_tour_no = -1;
        public int _expand_table_no = -1;
        /// <summary>
        /// Id of the running detail request; 0 means none is open.
        /// </summary>
        ushort _request_uid;
    }
}
