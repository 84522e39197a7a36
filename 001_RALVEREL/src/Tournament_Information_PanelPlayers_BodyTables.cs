/*
 * Drives a server-fed, paged list of tournament tables in an OSA scroll view, where one row at a
 * time can be expanded to show table detail. InitScroll and ResetScroll store the tournament keys,
 * allocate a sequential request key and request the first page; on each TimeSecondChanged signal,
 * another request is sent if the first visible row, tracked in Update, has moved. SetDisp merges
 * received pages into _lists, matches the adapter's item count to them and may ask for more rows.
 * A click toggles a row's expansion through two animation slots advanced in Update and starts or
 * ends a detail request, whose reply reaches the expanded row through
 * Draw_P_MTT_Tables_Detail_Change_INFO.
 */
using UnityEngine;
using Com.TheFallenGames.OSA.CustomParams;
using System.Collections.Generic;
using UnityEngine.UI;

using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.Core.Data.Animations;
using Com.TheFallenGames.OSA.Data;
using Com.TheFallenGames.OSA.Components.VH;
using Com.TheFallenGames.OSA.Util;
using Com.TheFallenGames.OSA.Util.Animations;
using Com.TheFallenGames.OSA.DataHelpers;
using System;
using static UnityEngine.UI.Toggle;
using DG.Tweening;

namespace RALVEREL
{
  public class Tournament_Information_PanelPlayers_BodyTables : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
  {
    /// <summary>
    /// Per-row model: the received table entry, or null for a slot not yet received, plus the row's
    /// expansion fraction from 0 (default height) to 1 (fully expanded).
    /// </summary>
    public class ClientModel
    {
      public lcs.P_MTT_Table_Change _data;

      public int _bb = 0;

      public float ExpandedAmount { get; set; }

      public ClientModel(float ExpandedAmount_, lcs.P_MTT_Table_Change data_, int bb)
      {
        ExpandedAmount = ExpandedAmount_;
        _data = data_;
        _bb = bb;
      }
    }

    public List<ClientModel> _lists = new List<ClientModel>();

    [SerializeField] private GameObject[] _goItems = null;
    [SerializeField] private GameObject _no_data_obj = null;

    private int _club_no = -1;
    private int _tour_no = -1;
    private long _gc_key = -1;

    private int _c_cl_page_count = 0;
    /// <summary>
    /// Item index of the first visible holder, refreshed every Update; _sended_view_index is the
    /// last index a request was sent for.
    /// </summary>
    private int _view_index = 0;
    private int _sended_view_index = 0;
    /// <summary>
    /// One past the highest index that SetDisp has filled with received data.
    /// </summary>
    private int _recv_total_cnt = 0;

    private bool _view_start = false;

    private int _bb = 0;
    public lcs_mtt.P_MTT_Tables_Detail_Change_INFO _table_detail_info = null;

    // 상세정보 확장
    public int _expand_item_idx = -1;
    private int _mtt_table_info_key = 0;
    /// <summary>
    /// Two slots let one row grow while the previously expanded row shrinks at the same moment.
    /// </summary>
    ExpandCollapseAnimationState _ExpandCollapseAnimation, _ContractCollapseAnimation;

    const float EXPAND_COLLAPSE_ANIM_DURATION = 0.2f;

    tour._e_bounty _bountyType;
    tour._e_state _state;

    /// <summary>
    /// ResetScroll returns early until the adapter is initialized and the ids are set, so calling
    /// it here and from InitScroll requests the first page whenever the later of the two happens.
    /// </summary>
    protected override void OnInitialized()
    {
      base.OnInitialized();
      ResetScroll();
    }

    public void SetBountyType(tour._e_bounty bountyType)
    {
      _bountyType = bountyType;
    }

    public void SetState(tour._e_state state)
    {
      _state = state;
    }

    protected override void OnEnable()
    {
      base.OnEnable();

      Set_Signal_Manager(true);
    }

    protected override void OnDisable()
    {
      StopMovement();

      Set_Signal_Manager(false);

      // The expanded row is returned to default height and forgotten before the view ends.
      if (-1 != _expand_item_idx)
      {
        bool instant = false;
        RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, _Params.DefaultItemSize, false, true, instant);

        _expand_item_idx = -1;
      }

      if (_view_start)
      {
        _view_start = false;

        end_view();
      }

      base.OnDisable();
    }

    ////  테이블 뷰 시작
    private void start_view()
    {
      // An existing key is kept, so a second call does not replace it.
      if (0 != _mtt_table_info_key) return;

      _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
    }

    public void renewal()
    {
      // Clearing _view_start lets the next InitScroll run again; a fresh key is allocated at once.
      _view_start = false;

      _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();
    }

    public void end_view()
    {
      // A zero key means no view is open, so the end request is not sent twice.
      if (0 == _mtt_table_info_key) return;

      if (-1 != _expand_item_idx)
      {
        bool instant = false;
        RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, _Params.DefaultItemSize, false, true, instant);

        _expand_item_idx = -1;
      }

      RefreshVisibleItems();

      LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_End_REQ(_mtt_table_info_key);

      _mtt_table_info_key = 0;
    }

    private void Set_Signal_Manager(bool init_)
    {
      FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
    }

    public void OnSignalNoticeTimeChange(HSVariant vParam)
    {
      // At most one request per second signal, sent only when scrolling moved the first visible
      // row; each request gets a new key.
      if (_view_index != _sended_view_index)
      {
        _sended_view_index = _view_index;

        _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();

        LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, _sended_view_index, _c_cl_page_count,    
                                                                                    true, false, true, 
                                                                                    _mtt_table_info_key);
      }
    }

    private void ClearData()
    {
      _c_cl_page_count = 0;
      _view_index = 0;
      _sended_view_index = 0;

      _lists.Clear();
      _recv_total_cnt = 0;

      _expand_item_idx = -1;
      _table_detail_info = null;

      ForceStopAnimation(ref _ExpandCollapseAnimation);
      ForceStopAnimation(ref _ContractCollapseAnimation);
    }

    //  필요한 정보 세팅
    public void InitScroll
      (int club_no_
      , int tour_no_
      , long gc_key_
      , tour._e_state state
    )
    {
      // A zero tournament number is ignored, and while a view is started, repeat calls do nothing
      // until OnDisable or renewal clears _view_start.
      if (0 == tour_no_) return;
      if (_view_start) return;

      _view_start = true;

      _club_no = club_no_;
      _tour_no = tour_no_;
      _gc_key = gc_key_;
      _state = state;

      start_view();

      ResetScroll();
    }

    //  추가 정보
    public void CheckTotalCnt()
    {
      // With fewer rows held than counted, the count is clamped down; with more, rows from
      // _recv_total_cnt onward are requested, three pages' worth. Example: total 50 with rows 0 to
      // 9 received gives _recv_total_cnt 10, so the request starts at index 10.
      if (_lists.Count != _recv_total_cnt)
      {
        if (_lists.Count < _recv_total_cnt)
          _recv_total_cnt = _lists.Count;
        else
          LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, _recv_total_cnt, _c_cl_page_count * 3, false, true, true, _mtt_table_info_key);
      }
    }

    public void ResetScroll()
    {
      if (!IsInitialized) return;

      if (-1 == _club_no || -1 == _tour_no) return;

      // ClearData empties _lists before stopping animations, so the force-stop only finishes the
      // state objects without resizing rows.
      ClearData();

      // The page count is recomputed on each reset, then the first page from index 0 is requested
      // under a new key.
      _c_cl_page_count = GlobalFunction.CalcPageCount(_goItems);

      _mtt_table_info_key = DataManager.Instance.alloc_sequential_key();

      LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Start_REQ(_tour_no, (int)_gc_key, _view_index, _c_cl_page_count, 
                                                                                  true, true, true, 
                                                                                  _mtt_table_info_key);
    }

    public void Draw_P_MTT_Tables_Change_INFO(lcs_mtt.P_MTT_Tables_Change_INFO pk_, int bb)
    {
      SetDisp(pk_.total_cnt, pk_.s_idx, bb, pk_.datas);
    }

    public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_)
    {
      // Replies for another tournament are dropped; for this one, the info is stored even when no
      // row is expanded.
      if (_tour_no != info_.tourNo) return;

      _table_detail_info = info_;

      if (-1 != _expand_item_idx)
      {
        var item = GetItemViewsHolderIfVisible(_expand_item_idx);
        if (null != item)
        {
          var table_item = GetItem(_expand_item_idx);
          if (null != table_item && null != table_item._data)
          {
            // A reply for a table other than the one in the expanded row is ignored.
            if (table_item._data.table_no != info_.table_no) return;

            var item_obj = item.root.GetComponent<Lobby_Mtt_Infomation_Players_Tables_Item>();
            if (null != item_obj)
              item_obj.Draw_P_MTT_Tables_Detail_Change_INFO(info_);
          }
        }
      }
    }

    public void SetDisp(int total_cnt_, int start_idx_, int bb, List<lcs.P_MTT_Table_Change> lists_)
    {
      // The empty-state object shows when the total is zero or negative.
      _no_data_obj.SetActive(0 >= total_cnt_);

      _bb = bb;

      if (0 == total_cnt_)
      {
        _lists.Clear();
      }
      else
      {
        //  남은 갯수 삭제
        int cnt_ = (_lists.Count - total_cnt_);
        for (int i = 0; i < cnt_; i++)
          _lists.RemoveAt(_lists.Count - 1);

        //  시작 인원부터 채우기
        cnt_ = start_idx_ - _lists.Count;
        for (int i = 0; i < cnt_; i++)
        {
          _lists.Add(new ClientModel(0, null, 0));
        }

        for (int i = 0; i < lists_.Count; i++)
        {
          int idx_ = start_idx_ + i;
          if (_lists.Count > idx_)
          {
            // Existing models keep their ExpandedAmount and _bb; only the table entry is replaced.
            _lists[idx_]._data = lists_[i];
          }
          else
          {
            _lists.Add(new ClientModel(0, lists_[i], bb));
          }

          // Example: a page of 10 starting at 20 leaves _recv_total_cnt at 30 or more.
          if (idx_ >= _recv_total_cnt)
            _recv_total_cnt = idx_ + 1;
        }

        //  여유분 채움
        cnt_ = total_cnt_ - _lists.Count;
        for (int i = 0; i < cnt_; i++)
          _lists.Add(new ClientModel(0, null, 0));
      }

      // The adapter's count is brought to _lists.Count by appending or removing at the end, so the
      // indexes of remaining rows do not shift.
      if (_lists.Count > GetItemsCount())
      {
        InsertItems(GetItemsCount(), _lists.Count - GetItemsCount(), false, false);
      }
      else if (_lists.Count < GetItemsCount())
      {
        int iv_ = GetItemsCount() - _lists.Count;
        RemoveItems(GetItemsCount() - iv_, iv_, false, false);
      }

      RefreshVisibleItems();

      // Run after every page, so further rows keep being requested while the list holds more slots
      // than have been received.
      CheckTotalCnt();
    }

    //  보이는 아이템 리프레쉬
    private void RefreshVisibleItems()
    {
      for (int i = 0; i < VisibleItemsCount; i++)
      {
        var item = GetItemViewsHolder(i);
        if (null != item)
        {
          // The expanded row is not rebound here; it only gets SetExpand(true) when its component
          // shows a different table than the model now holds.
          if (item.itemIndexInView == _expand_item_idx)
          {
            var current_BH = GetItemViewsHolderIfVisible(_expand_item_idx);
            if (null != current_BH)
            {
              var table_item = GetItem(_expand_item_idx);
              if (null != table_item && null != table_item._data)
              {
                Lobby_Mtt_Infomation_Players_Tables_Item item_obj = current_BH.root.GetComponent<Lobby_Mtt_Infomation_Players_Tables_Item>();
                if (null != item_obj && item_obj._table_no != table_item._data.table_no)
                  item_obj.SetExpand(true);
              }
            }
          }
          else
            UpdateListItem(item, item.itemIndexInView);
        }
      }
    }

    //  아이템에 데이터 표시
    private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
    {
      if (null == item_) return;

      Lobby_Mtt_Infomation_Players_Tables_Item item_obj_ = item_.root.GetComponent<Lobby_Mtt_Infomation_Players_Tables_Item>();
      if (null != item_obj_)
      {
        var temp_item = GetItem(idx_);
        // Indexes beyond _lists leave the row untouched; a padded slot passes null data to the
        // row.
        if (null == temp_item) return;

        item_obj_.SetDisp(idx_, _club_no, _tour_no, _bountyType, _state, _bb, temp_item._data);
      }
    }

    //  애니메이션
    void AdvanceExpandCollapseAnimation()
    {
      if (null != _ExpandCollapseAnimation && null == GetItem(_ExpandCollapseAnimation.itemIndex))
        _ExpandCollapseAnimation = null;

      if (null != _ExpandCollapseAnimation)
      {
        int itemIndex = _ExpandCollapseAnimation.itemIndex;

        var item = GetItem(itemIndex);
        // The row height follows the animation each frame; an animation whose row has left
        // _lists is dropped above.
        item.ExpandedAmount = _ExpandCollapseAnimation.CurrentExpandedAmount;
        ResizeViewsHolderIfVisible(itemIndex);

        // A finished expansion scrolls the list to that row.
        if (null != _ExpandCollapseAnimation && _ExpandCollapseAnimation.IsDone)
        {
          ScrollTo(_ExpandCollapseAnimation.itemIndex);

          _ExpandCollapseAnimation = null;
        }
      }

      // The contract slot follows the same steps but does not scroll when done.
      if (null != _ContractCollapseAnimation && null == GetItem(_ContractCollapseAnimation.itemIndex))
        _ContractCollapseAnimation = null;

      if (null != _ContractCollapseAnimation)
      {
        int itemIndex = _ContractCollapseAnimation.itemIndex;

        var item = GetItem(itemIndex);
        item.ExpandedAmount = _ContractCollapseAnimation.CurrentExpandedAmount;
        ResizeViewsHolderIfVisible(itemIndex);

        if (null != _ContractCollapseAnimation && _ContractCollapseAnimation.IsDone)
        {
          _ContractCollapseAnimation = null;
        }
      }
    }

    float GetModelExpandedSize()
    {
      float s = 657f;

      return s;
    }

    float GetModelCurrentSize(ClientModel model)
    {
      float expandedSize = GetModelExpandedSize();
      // Height moves linearly from DefaultItemSize at amount 0 to 657 at 1; if DefaultItemSize
      // were 100, amount 0.5 gives 378.5.
      return Mathf.Lerp(_Params.DefaultItemSize, expandedSize, model.ExpandedAmount);
    }

    /// <summary>
    /// Sets the row's layout size from its model's current expansion, once per frame during
    /// animations; each caller here first checks that the index lies inside _lists.
    /// </summary>
    public void ResizeViewsHolderIfVisible(int itemIndex)
    {
      ClientModel model = GetItem(itemIndex);
      float newSize = GetModelCurrentSize(model);

      bool instant = false;
      RequestChangeItemSizeAndUpdateLayout(itemIndex, newSize, false, true, instant);

      //  여기서부터는 visual stuffs
      var item = GetItemViewsHolderIfVisible(itemIndex);
      if (null != item)
      {
        var originalScale = item.root.localScale;
        item.root.localScale = originalScale * 0.99f;
        item.root.localScale = originalScale;
      }
    }

    private lcs.P_MTT_Table_Change GetItemInfo(int idx_)
    {
      if (idx_ < 0 || _lists.Count <= idx_) return null;
      return _lists[idx_]._data;
    }

    private ClientModel GetItem(int idx_)
    {
      if (idx_ < 0 || _lists.Count <= idx_) return null;
      return _lists[idx_];
    }

    //  숨김
    void ForceStopAnimation(ref ExpandCollapseAnimationState anim_)
    {
      if (null != anim_)
      {
        int itemIndex = anim_.itemIndex;

        var item = GetItem(itemIndex);
        anim_.ForceFinish();
        if (null != item)
        {
          item.ExpandedAmount = anim_.CurrentExpandedAmount;
          ResizeViewsHolderIfVisible(itemIndex);
        }

        anim_ = null;
      }
    }

    //  확장
    void SetItemExpand(ClientModel model_, int item_idx_)
    {
      //  수축 진행중이면 
      if (null != _ContractCollapseAnimation && _ContractCollapseAnimation.itemIndex == item_idx_)
        ForceStopAnimation(ref _ContractCollapseAnimation);

      //  확장되어 있어야할 항목 애니메이션 시작
      ExpandCollapseAnimationState anim = new ExpandCollapseAnimationState(_Params.UseUnscaledTime, AnimationFunctionType.EASE_OUT_STICK);
      anim.initialExpandedAmount = model_.ExpandedAmount;
      anim.duration = EXPAND_COLLAPSE_ANIM_DURATION;
      anim.itemIndex = item_idx_;
      anim.targetExpandedAmount = 1f;  //  확장

      // Only one expansion runs; a previous one is finished at once before being replaced.
      if (null != _ExpandCollapseAnimation)
        ForceStopAnimation(ref _ExpandCollapseAnimation);

      _ExpandCollapseAnimation = anim;
    }

    //  축소
    void SetItemContract(ClientModel model_, int item_idx_)
    {
      //  확장 진행중이면 
      if (null != _ExpandCollapseAnimation && _ExpandCollapseAnimation.itemIndex == item_idx_)
        ForceStopAnimation(ref _ExpandCollapseAnimation);

      //  수축사 되어있어야할 항목 애니메이션 시작
      ExpandCollapseAnimationState anim = new ExpandCollapseAnimationState(_Params.UseUnscaledTime, AnimationFunctionType.EASE_OUT_STICK);
      anim.initialExpandedAmount = model_.ExpandedAmount;
      anim.duration = EXPAND_COLLAPSE_ANIM_DURATION;
      anim.itemIndex = item_idx_;
      anim.targetExpandedAmount = 0f;  //  수축

      // Only one contraction runs; a previous one is finished at once before being replaced.
      if (null != _ContractCollapseAnimation)
        ForceStopAnimation(ref _ContractCollapseAnimation);

      _ContractCollapseAnimation = anim;
    }

    public void OnExpandCollapseButtonClicked(int item_idx_)
    {
      var model = GetItem(item_idx_);
      if (null == model) return;

      // On switching rows, the old one is forgotten first so UpdateListItem rebinds it normally;
      // it then shrinks by animation if visible, or is set straight to default height if not.
      if (-1 != _expand_item_idx && _expand_item_idx != item_idx_)
      {
        int prev_idx = _expand_item_idx;
        _expand_item_idx = -1;

        var item = GetItemViewsHolderIfVisible(prev_idx);
        if (null != item)
        {
          UpdateListItem(item, item.itemIndexInView);

          var model_expand = GetItem(prev_idx);
          if (null != model_expand)
            SetItemContract(model_expand, prev_idx);
        }
        else
        {
          bool instant = false;
          RequestChangeItemSizeAndUpdateLayout(prev_idx, _Params.DefaultItemSize, false, true, instant);
        }
      }

      // With nothing expanded the clicked row expands; otherwise the clicked row was the expanded
      // one, so it collapses.
      if (-1 == _expand_item_idx)
      {
        _expand_item_idx = item_idx_;
        SetItemExpand(model, item_idx_);
      }
      else
      {
        _expand_item_idx = -1;
        RefreshVisibleItems();
        SetItemContract(model, item_idx_);
      }

      // Detail is requested for the newly expanded table, or ended when no row remains expanded.
      if (-1 == _expand_item_idx)
        LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_End_REQ(0, 0);
      else
      {
        var item_info = GetItemInfo(_expand_item_idx);
        if (null != item_info)
          LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_REQ(_tour_no, item_info.table_no, LazySingleton<TableInfoManager>.Instance.GetGCIndex(_gc_key));
      }
    }

    protected override void Start()
    {
      Parameters.effects.Gallery.OverallAmount = 0.0f;

      base.Start();
    }

    protected override void Update()
    {
      base.Update();
      if (!IsInitialized) return;

      // The first visible holder's item index feeds the once-per-second re-request check.
      if (0 < VisibleItemsCount)
        _view_index = GetItemViewsHolder(0).ItemIndex;
      else
        _view_index = 0;

      if (null != _ExpandCollapseAnimation || null != _ContractCollapseAnimation)
        AdvanceExpandCollapseAnimation();
    }

    protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
    {
      BaseItemViewsHolder root = new BaseItemViewsHolder();
      root.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
      return root;
    }

    protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
    {
      BaseItemViewsHolder item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);

      UpdateListItem(item, newOrRecycled.ItemIndex);
    }

    protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
    {
      base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

      BaseItemViewsHolder item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);

      UpdateListItem(item, shiftedViewsHolder.ItemIndex);
    }

    /// <summary>
    /// Both slots are dropped without applying their final sizes, leaving rows at whatever height
    /// they had reached.
    /// </summary>
    protected override void CancelUserAnimations()
    {
      _ExpandCollapseAnimation = null;
      _ContractCollapseAnimation = null;

      base.CancelUserAnimations();
    }
  }
}
