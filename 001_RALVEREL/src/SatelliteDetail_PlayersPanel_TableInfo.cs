/*
 * Drives a scrolling, server-fed list of tournament tables on top of the OSA scroll adapter, and
 * lets one row at a time expand into a taller detail view. InitScroll and OSA initialization both
 * call ResetScroll, and whichever comes second sends the first table-list request. Replies go
 * through Draw_P_MTT_Tables_Change_INFO into SetDisp, which merges rows into _lists, matches the
 * adapter's item count and asks for missing rows via CheckTotalCnt. Update records the first
 * visible index every frame, and the per-second signal sends a new request from that index when it
 * has moved. An expand click from a row reaches OnExpandCollapseButtonClicked, which starts the
 * size animations stepped in Update and requests table detail; the reply comes back through
 * Draw_P_MTT_Tables_Detail_Change_INFO.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.Util.Animations;
using static RALVEREL.lcs;
using static RALVEREL.lcs_mtt;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{

    public class SatelliteDetail_PlayersPanel_TableInfo : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        /// <summary>
        /// Passed to GlobalFunction.CalcPageCount in ResetScroll; the result becomes the page size
        /// sent with every table-list request.
        /// </summary>
        [SerializeField] GameObject[] _goItems;
        /// <summary>
        /// Shown only when the latest list reply reports a total count of zero or less.
        /// </summary>
        [SerializeField] GameObject _no_data_obj;
        /// <summary>
        /// Rows per page; CheckTotalCnt asks for three times this many rows when filling gaps.
        /// </summary>
        private int _c_cl_page_count = 0;
        /// <summary>
        /// Item index of the first visible row, rewritten every frame in Update.
        /// </summary>
        private int _view_index = 0;
        /// <summary>
        /// Index last sent by OnSignalNoticeTimeChange; a new request goes out only when
        /// _view_index differs from it.
        /// </summary>
        private int _sended_view_index = 0;
        /// <summary>
        /// One past the highest row index filled from a reply, compared with _lists.Count in
        /// CheckTotalCnt to decide whether more rows must be requested.
        /// </summary>
        private int _recv_total_cnt = 0;
        /// <summary>
        /// Set by InitScroll and cleared by OnDisable or renewal; while set, further InitScroll
        /// calls are ignored.
        /// </summary>
        private bool _view_start = false;

        /// <summary>
        /// Latest detail reply for this tournament, kept even when no row can show it, so a row
        /// that becomes expanded later can redraw from it in its SetExpand.
        /// </summary>
        public P_MTT_Tables_Detail_Change_INFO _table_detail_info;

        /// <summary>
        /// Zero means no list subscription is held: end_view then does nothing and start_view may
        /// allocate one.
        /// </summary>
        private int _mtt_table_info_key = 0; // table info key

        // 토너먼트 테이블 정보
        public List<ClientModel> _lists = new List<ClientModel>();

        // 토너먼트 정보
        int _club_no = -1;
        int _tour_no = -1;
        long _gc_key = -1;  // 접속종류 체크용

        // 확장된 테이블 인덱스
        public int _expand_item_idx = -1;

        // 애니메이션
        ExpandCollapseAnimationState _ExpandCollapseAnimation;
        /// <summary>
        /// Growing and shrinking rows use separate slots, so a newly expanded row and the
        /// previously expanded one can animate in the same frames.
        /// </summary>
        ExpandCollapseAnimationState _ContractCollapseAnimation;
        /// <summary>
        /// Seconds each expand or collapse animation takes.
        /// </summary>
        const float EXPAND_COLLAPSE_ANIM_DURATION = 0.2f;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // ResetScroll returns early until OSA is initialized and InitScroll has set the ids,
            // so whichever of the two happens last sends the first request.
            ResetScroll();
        }
        protected override void OnEnable()
        {
            base.OnEnable();
            // Subscribes to the once-per-second signal that drives OnSignalNoticeTimeChange;
            // OnDisable disconnects it.
            Set_Signal_Manager(true);
        }

        protected override void OnDisable()
        {
            base.StopMovement();
            Set_Signal_Manager(false);

            // 마지막 확장 중인 것 타입을 변경해서 클리어 한다.
            if (-1 != _expand_item_idx)
            {
                // Snaps the expanded row back to the default size without animation and forgets
                // it, so the row is not left open while disabled.
                bool withDefaultAnimation = false;
                RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, _Params.DefaultItemSize, false, true, withDefaultAnimation, false);
                _expand_item_idx = -1;
            }

            // 정보 보기 취소
            if (_view_start)
            {
                // Clearing _view_start lets the next InitScroll run again; end_view then ends the
                // list subscription for the current key.
                _view_start = false;
                end_view();
            }

            base.OnDisable();
        }

        private void start_view()
        {
            // A key is allocated only when none is held.
            if (_mtt_table_info_key != 0)
                return;

            _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
        }

        public void renewal()
        {
            // Clears the started state and replaces the key without sending an end request for the
            // old one.
            _view_start = false;
            _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
        }

        public void end_view()
        {
            // With no key held there is nothing to end, so a second call sends nothing.
            if (_mtt_table_info_key == 0)
                return;

            // Collapses the expanded row at once, then redraws visible rows, which now all take
            // the non-expanded path of RefreshVisibleItems.
            if (-1 != _expand_item_idx)
            {
                bool withDefaultAnimation = false;
                RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, _Params.DefaultItemSize, false, true, withDefaultAnimation, false);
                _expand_item_idx = -1;
            }
            RefreshVisibleItems();

            // Ends the subscription for this key and zeroes it, so start_view will allocate a new
            // one.
            SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_End_REQ(_mtt_table_info_key);
            _mtt_table_info_key = 0;
        }

        private void Set_Signal_Manager(bool init_)
        {
            // init_ true connects and false disconnects the same handler, keeping OnEnable and
            // OnDisable symmetric.
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }
        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            // Limits scroll-driven requests to one per second tick: a request from the first
            // visible index, with a fresh key, goes out only if that index changed since the last
            // one sent. Example: scrolling from row 0 to row 12 within a second sends one request
            // starting at 12 on the next tick.
            if (_view_index != _sended_view_index)
            {
                _sended_view_index = _view_index;
                _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
                SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, _sended_view_index, _c_cl_page_count,
                    true, false, false, _mtt_table_info_key);
            }
        }

        // 초기화
        void ClearData()
        {
            _c_cl_page_count = 0;
            _view_index = 0;
            _sended_view_index = 0;
            _lists.Clear();
            _recv_total_cnt = 0;

            _expand_item_idx = -1;

            _table_detail_info = null;

            // 애니메이션 강제 원복
            ForceStopAnimation(ref _ExpandCollapseAnimation);
            ForceStopAnimation(ref _ContractCollapseAnimation);
        }


        // 리셋
        public void InitScroll(int club_no_, int tour_no_, long gc_key_)
        {
            // A tournament number of zero is ignored.
            if (tour_no_ == 0)
                return;

            // Only the first call after enabling or renewal takes effect.
            if (_view_start == true)
                return;
            _view_start = true;

            _club_no = club_no_;
            _tour_no = tour_no_;
            _gc_key = gc_key_;

            // ResetScroll replaces the key start_view may have just allocated before it sends the
            // first request.
            start_view();
            ResetScroll();
        }

        // 총 갯수 체크하기
        public void CheckTotalCnt()
        {
            // Compares all slots in _lists, placeholders included, with one past the highest row
            // actually filled.
            if (_lists.Count != _recv_total_cnt)
            {
                if (_lists.Count < _recv_total_cnt) //총 카운트가 준 경우
                {
                    // The marker is lowered to match the shrunken list and nothing is requested.
                    _recv_total_cnt = _lists.Count;
                    return;
                }
                // Slots past the marker are still placeholders, so the next block is requested
                // from _recv_total_cnt for three pages. Example: total 50, page 10, first reply
                // fills rows 0–9; _lists has 50 slots and the marker is 10, so 30 rows from 10 are
                // asked for; if that reply fills 10–39 the marker becomes 40 and the next request
                // starts at 40; at 50 the counts match and requests stop.
                SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, (_recv_total_cnt), _c_cl_page_count * 3,
                    false, true, false, _mtt_table_info_key);
            }
        }

        public void ResetScroll()
        {
            if (false == IsInitialized)
                return;

            // Both ids must have been set by InitScroll; until then this returns and a later
            // InitScroll runs it again.
            if (-1 == _club_no || -1 == _tour_no)
                return;

            // 데이터 초기화
            ClearData();

            // 첫 페이지 갯수 초기화
            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItems);

            // 테이블 정보 시작
            _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
            // Every reset takes a fresh key, and the request starts at index 0 because ClearData
            // zeroed _view_index.
            SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, _view_index, _c_cl_page_count,
                    true, true, false, _mtt_table_info_key);
        }

        // 토너먼트 테이블 정보
        public void Draw_P_MTT_Tables_Change_INFO(P_MTT_Tables_Change_INFO pk_)
        {
            SetDisp(pk_.total_cnt, pk_.s_idx, pk_.datas);
        }

        // 개별 정보
        public void Draw_P_MTT_Tables_Detail_Change_INFO(P_MTT_Tables_Detail_Change_INFO info_)
        {
            // Replies for another tournament are dropped before caching.
            if (_tour_no != info_.tourNo)
                return;
            // Cached before any visibility check so an expanded row scrolled into view later can
            // draw it from SetExpand.
            _table_detail_info = info_;

            // 확장되어 있고 그 아이템이 눈에 보일 경우?
            if (-1 != _expand_item_idx)
            {
                // Forwarded only when a row is expanded, its view is visible, and its model holds
                // data for the same table number.
                var visibleItem = GetItemViewsHolderIfVisible(_expand_item_idx);
                if (null != visibleItem)
                {
                    var model = GetItem(_expand_item_idx);
                    if (model != null && model._data != null)
                    {
                        // 다른 테이블에 대해서 날아왔다면 무시다.
                        if (model._data.table_no != info_.table_no)
                            return;

                        var item = visibleItem.root.GetComponent<SatelliteDetail_PlayersPanel_TableInfo_Item>();
                        if (null != item)
                        {
                            item.Draw_P_MTT_Tables_Detail_Change_INFO(info_);
                        }
                    }
                }
            }
        }

        public void SetDisp(int total_cnt_, int start_idx_, List<P_MTT_Table_Change> lists_)
        {
            // A total of zero or less shows the empty-state object.
            _no_data_obj.SetActive(total_cnt_ > 0 ? false : true);

            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // 삭제
                int removeCount = _lists.Count - total_cnt_;
                // Trims from the tail down to the new total; a negative removeCount skips the
                // loop.
                for (int i = 0; i < removeCount; ++i)
                    _lists.RemoveAt(_lists.Count - 1);

                // 추가(빈 공간)
                int addEmpty = start_idx_ - _lists.Count;
                // Pads with null placeholders up to the reply's start index, so incoming rows land
                // at their absolute positions. Example: empty list, total 20, start 10, five rows:
                // ten placeholders, rows at 10–14, then five trailing placeholders give 20 slots.
                for (int i = 0; i < addEmpty; ++i)
                    _lists.Add(new ClientModel(0, null));

                // 추가&갱신
                for (int i = 0; i < lists_.Count; ++i)
                {
                    // Existing slots are overwritten, and the received marker only grows, to one
                    // past the highest index written.
                    int idx = start_idx_ + i;
                    if (_lists.Count > idx)
                        _lists[idx]._data = lists_[i];
                    else
                        _lists.Add(new ClientModel(0, lists_[i]));
                    if (idx >= _recv_total_cnt)
                        _recv_total_cnt = idx + 1;
                }

                // 추가(빈 공간)
                int left = total_cnt_ - _lists.Count;
                // Trailing placeholders bring _lists to exactly total_cnt_ slots.
                for (int i = 0; i < left; ++i)
                    _lists.Add(new ClientModel(0, null));
            }

            // Adds/Removes items, if they are not of the required amount
            if (_lists.Count > GetItemsCount())
                InsertItems(GetItemsCount(), _lists.Count - GetItemsCount(), false, false);
            else if (_lists.Count < GetItemsCount())
            {
                // The adapter count is matched to _lists by adding or removing items only at the
                // tail, so indices of kept items do not shift.
                var removeCount = GetItemsCount() - _lists.Count;
                RemoveItems(GetItemsCount() - removeCount, removeCount, false, false);
            }

            // Visible rows are redrawn from the merged data before CheckTotalCnt may request more.
            RefreshVisibleItems();

            // 총합계 체크하기
            CheckTotalCnt();
        }

        // 변경사항을 아이템들에게 다시 표시한다.
        private void RefreshVisibleItems()
        {
            // Updating is useful when you want to refresh the look of the items because you changed their models, but the VH type stayed the same.
            // So the currently existing (visible) items are simply updated
            for (int i = 0; i < VisibleItemsCount; i++)
            {
                var item = GetItemViewsHolder(i);
                if (null != item)
                {
                    // 확장된 아이템인지 체크하기
                    if (item.itemIndexInView == _expand_item_idx)
                    {
                        // 화면에 표시중이라면?
                        var visibleItem = GetItemViewsHolderIfVisible(_expand_item_idx);
                        // The expanded row skips UpdateListItem; only when its view shows a
                        // different table than its model is the item's SetExpand called with true,
                        // which calls OnExpandCollapseButtonClicked for the item's stored index.
                        if (null != visibleItem)
                        {
                            var model = GetItem(_expand_item_idx);
                            if (model != null && model._data != null)
                            {
                                var table_info_item = visibleItem.root.GetComponent<SatelliteDetail_PlayersPanel_TableInfo_Item>();
                                // 원래 보여줬던 테이블이 아닐 경우만 다시
                                if (null != table_info_item && table_info_item._table_no != model._data.table_no)
                                {
                                    table_info_item.SetExpand(true);
                                }
                            }
                        }
                        // The regular redraw is skipped so the open detail view is not
                        // overwritten.
                        continue;
                    }

                    // 기존 데이터에 대한 처리
                    UpdateListItem(item, item.itemIndexInView);
                }
            }
        }

        // item을 셋팅해 준다.
        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_) return;

            var item = item_.root.GetComponent<SatelliteDetail_PlayersPanel_TableInfo_Item>();
            if (null != item)
            {
                var hold = GetItem(idx_);
                if (hold == null) return;
                // Placeholder slots still reach the item, whose SetDisp returns on null data and
                // leaves the view as it was.
                item.SetDisp(idx_, _club_no, _tour_no, hold._data);
            }
        }

        void AdvanceExpandCollapseAnimation()
        {
            // Drops an animation whose row index no longer exists in _lists, for example after the
            // list shrank.
            if (_ExpandCollapseAnimation != null && this.GetItem(_ExpandCollapseAnimation.itemIndex) == null)
                _ExpandCollapseAnimation = null;

            if (_ExpandCollapseAnimation != null)
            {
                int itemIndex = _ExpandCollapseAnimation.itemIndex;
                // Each frame copies the animation's current amount into the model and resizes the
                // row from it.
                this.GetItem(itemIndex).ExpandedAmount = _ExpandCollapseAnimation.CurrentExpandedAmount;
                this.ResizeViewsHolderIfVisible(itemIndex);

                if (_ExpandCollapseAnimation != null && _ExpandCollapseAnimation.IsDone)
                {
                    // Once expansion completes, the row is scrolled to the start of the viewport.
                    this.ScrollTo(_ExpandCollapseAnimation.itemIndex, 0f, 0f);
                    _ExpandCollapseAnimation = null;
                }
            }

            if (_ContractCollapseAnimation != null && this.GetItem(_ContractCollapseAnimation.itemIndex) == null)
                _ContractCollapseAnimation = null;

            if (_ContractCollapseAnimation != null)
            {
                int itemIndex = _ContractCollapseAnimation.itemIndex;
                this.GetItem(itemIndex).ExpandedAmount = _ContractCollapseAnimation.CurrentExpandedAmount;
                this.ResizeViewsHolderIfVisible(itemIndex);

                // A finished collapse is only dropped; no scroll follows.
                if (_ContractCollapseAnimation != null && _ContractCollapseAnimation.IsDone)
                    _ContractCollapseAnimation = null;
            }
        }

        /// <summary>
        /// Every expanded row gets this same fixed height, whatever its detail contents.
        /// </summary>
        float GetModelExpandedSize()
        {
            // 생성된 아이템들 중 범위를 벗어나는 것들이 있을 경우 아이템 사이즈 관련 튕김이 발생한다. 몇 번의 테스트를 거쳐서 1106을 사용한다.
            return 1106;
        }
        float GetModelCurrentSize(ClientModel model)
        {
            float expandedSize = this.GetModelExpandedSize();
            // Interpolates between default and expanded height by ExpandedAmount; for example
            // DefaultItemSize 100 with amount 0.5 gives 603.
            return Mathf.Lerp(_Params.DefaultItemSize, expandedSize, model.ExpandedAmount);
        }

        // ExpandCollapse 에니메이션 시에 호출
        public void ResizeViewsHolderIfVisible(int itemIndex)
        {
            // Callers check GetItem for null first, since the size is read from the model.
            var model = this.GetItem(itemIndex);

            float size = this.GetModelCurrentSize(model);

            bool withDefaultAnimation = false;
            // Resizes without OSA's built-in animation, because the frame-by-frame stepping is
            // done in AdvanceExpandCollapseAnimation.
            this.RequestChangeItemSizeAndUpdateLayout(itemIndex, size, false, true, withDefaultAnimation, false);

            var vh = this.GetItemViewsHolderIfVisible(itemIndex);

            if (vh != null)
            {
                // Workaround-ish: there seems to be a bug with the MaskableGraphic when the used mask is a RectTransform, sometimes not redrawing itself.
                // Toggling its scale fixes it
                // https://issuetracker.unity3d.com/issues/masked-graphic-renders-overlapping-issue
                var bodyRT = vh.root;
                var oldScale = bodyRT.localScale;
                bodyRT.localScale = oldScale * 0.99f;
                bodyRT.localScale = oldScale;
            }
        }


        // 테이블 리스트 데이타
        lcs.P_MTT_Table_Change GetItemInfo(int idx_)
        {
            // Out-of-range indices return null, and placeholder slots return null data.
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            return _lists[idx_]._data;
        }

        ClientModel GetItem(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            return _lists[idx_];
        }

        /// <summary>
        /// Takes the field by ref so the caller's slot can be nulled after the final amount is
        /// applied.
        /// </summary>
        void ForceStopAnimation(ref ExpandCollapseAnimationState anim_)
        {
            if (anim_ != null)
            {
                int idx = anim_.itemIndex;
                var item = GetItem(idx);
                // The amount read after ForceFinish is applied to the model and the row size
                // before the slot is cleared.
                anim_.ForceFinish();
                if (null != item)
                {
                    item.ExpandedAmount = anim_.CurrentExpandedAmount;
                    ResizeViewsHolderIfVisible(idx);
                }
                anim_ = null;
            }
        }

        void SetItemExpand(ClientModel model_, int item_idx_)
        {
            // 에니메이션 작업중이라면 취소를 한다.
            if (_ContractCollapseAnimation != null && _ContractCollapseAnimation.itemIndex == item_idx_)
                ForceStopAnimation(ref _ContractCollapseAnimation);

            float duration = EXPAND_COLLAPSE_ANIM_DURATION;
            bool useUnscaledTime = _Params.UseUnscaledTime;
            // Starts from the model's current amount, so a row that is mid-collapse expands from
            // its present height toward 1.
            var anim = new ExpandCollapseAnimationState(useUnscaledTime);
            {
                anim.initialExpandedAmount = model_.ExpandedAmount;
                anim.duration = duration;
                anim.itemIndex = item_idx_;
                anim.targetExpandedAmount = 1.0f;
            }

            // 기존 애니메이션중 작업중인 것을 즉시 끝낸다. 
            if (_ExpandCollapseAnimation != null)
                ForceStopAnimation(ref _ExpandCollapseAnimation);

            // An earlier expansion has been finished at once before this one takes the slot, so
            // only one row grows at a time.
            _ExpandCollapseAnimation = anim;
        }

        void SetItemContract(ClientModel model_, int item_idx_)
        {
            // 에니메이션 작업중이라면 취소를 한다.
            if (_ExpandCollapseAnimation != null && _ExpandCollapseAnimation.itemIndex == item_idx_)
                ForceStopAnimation(ref _ExpandCollapseAnimation);

            float duration = EXPAND_COLLAPSE_ANIM_DURATION;
            bool useUnscaledTime = _Params.UseUnscaledTime;
            // Mirrors SetItemExpand with a target of 0 and its own slot, so it can run alongside
            // another row's expansion.
            var anim = new ExpandCollapseAnimationState(useUnscaledTime);
            {
                anim.initialExpandedAmount = model_.ExpandedAmount;
                anim.duration = duration;
                anim.itemIndex = item_idx_;
                anim.targetExpandedAmount = 0f;
            }

            // 기존 에니메이션중 작업중인 것을 즉시 끝낸다. 
            if (_ContractCollapseAnimation != null)
                ForceStopAnimation(ref _ContractCollapseAnimation);

            _ContractCollapseAnimation = anim;
        }

        // 개별 item에 아예를 하려면 SatelliteDetail_PlayersPanel_TableInfo_Item 에 OnClickExpand 을 수정해야 한다.
        // 아이템 확장 버튼 처리
        public void OnExpandCollapseButtonClicked(int item_idx_)
        {
            var model = GetItem(item_idx_);
            // Unknown indices are ignored.
            if (model == null) return;

            // 닫기 처리
            if (-1 != _expand_item_idx && _expand_item_idx != item_idx_)
            {
                // A different row is open and gets closed first; the index is cleared before
                // redrawing, so UpdateListItem draws that row collapsed.
                int old_expand_item = _expand_item_idx;
                _expand_item_idx = -1;

                var oldExpandVistsItem = GetItemViewsHolderIfVisible(old_expand_item);
                if (oldExpandVistsItem != null)
                {
                    UpdateListItem(oldExpandVistsItem, oldExpandVistsItem.itemIndexInView);
                    var oldExpandModel = GetItem(old_expand_item);
                    if (null != oldExpandModel)
                    {
                        SetItemContract(oldExpandModel, old_expand_item);
                    }
                }
                else
                {
                    // An off-screen previous row is snapped to default size without animation.
                    bool anim = false;
                    RequestChangeItemSizeAndUpdateLayout(old_expand_item, _Params.DefaultItemSize, false, true, anim, false);
                }
            }

            // 확장, 닫기를 한다.
            if (-1 == _expand_item_idx)
            {
                _expand_item_idx = item_idx_;
                SetItemExpand(model, item_idx_);
            }
            else
            {
                // An index still set here can only be the clicked row, since a different one was
                // cleared above, so this click collapses it after redrawing visible rows.
                _expand_item_idx = -1;
                RefreshVisibleItems();
                SetItemContract(model, item_idx_);
            }

            // 확장 에니메이션 동작 처리
            if (-1 == _expand_item_idx)
            {
                // With nothing expanded, the detail request is ended.
                SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_End_REQ(0, 0);
                return;
            }
            else
            {
                var info = GetItemInfo(_expand_item_idx);
                if (null != info)
                {
                    // The reply arrives through Draw_P_MTT_Tables_Detail_Change_INFO.
                    SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_REQ(_tour_no, info.table_no, TableInfoManager.Instance.GetGCIndex(_gc_key));
                }
            }
        }

        protected override void Start()
        {
            // Turns off the gallery effect before the base Start runs.
            _Params.effects.Gallery.OverallAmount = 0f;

            base.Start();
        }

        // 현재 아이템 인덱스
        // - 정보 갱신신호 보낼 대 그 시점의 인덱스를 알기위해
        protected override void Update()
        {
            base.Update();
            if (false == IsInitialized) return;

            // Holder 0 is the first visible one, so its ItemIndex is the position
            // OnSignalNoticeTimeChange sends; with no visible rows it falls back to 0.
            if (VisibleItemsCount > 0)
            {
                // 시작 인덱스 기록
                _view_index = GetItemViewsHolder(0).ItemIndex;
            }
            else
            {
                _view_index = 0;
            }

            // Animations are stepped only while at least one is active.
            if (_ExpandCollapseAnimation != null || _ContractCollapseAnimation != null)
                AdvanceExpandCollapseAnimation();
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var item = new BaseItemViewsHolder();
            // Every row is built from the same prefab under the content container.
            item.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return item;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // The holder is fetched again by index as visible; UpdateListItem returns when that
            // lookup gives null.
            var holder = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);

            UpdateListItem(holder, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

            // Rows shifted by an insert or removal are redrawn for their new index.
            var holder = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(holder, shiftedViewsHolder.ItemIndex);
        }

        protected override void CancelUserAnimations()
        {
            // Drops both animations without applying a final amount, leaving rows at the size they
            // last had.
            _ExpandCollapseAnimation = null;
            _ContractCollapseAnimation = null;
            base.CancelUserAnimations();
        }

        /// <summary>
        /// Per-row model: _data is null for placeholder slots, and ExpandedAmount runs from 0
        /// (default height) to 1 (expanded height).
        /// </summary>
        public class ClientModel
        {
            public float ExpandedAmount { get; set; }
            public lcs.P_MTT_Table_Change _data;

            public ClientModel(float ExpandedAmount_, lcs.P_MTT_Table_Change data_)
            {
                ExpandedAmount = ExpandedAmount_;
                _data = data_;
            }
        }

    }
}
