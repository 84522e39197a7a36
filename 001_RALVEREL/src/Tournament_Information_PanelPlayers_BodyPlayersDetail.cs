/*
 * Shows a ranking-ordered player list in an OSA scroll view that the server fills one page at a
 * time, along with the overall player count. SetDisp merges each page into _lists at its start
 * index and pads unknown slots with null, so the list length matches the total. It then refreshes
 * only the changed visible rows, or resets the whole view when the length changed.
 * UpdateViewsHolder hands each visible row its entry, which may be null, together with the club,
 * bounty, state and big blind values stored by SetDisp.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
  public class Tournament_Information_PanelPlayers_BodyPlayersDetail : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
  {
    /// <summary>
    /// Indexed by absolute row position; slots not yet received hold null.
    /// </summary>
    public List<lcs.P_MTT_Table_User_Change> _lists = new List<lcs.P_MTT_Table_User_Change>();
    [SerializeField] private GameObject _bountyObj;

    private int _club_no = -1;

    private tour._e_bounty _bountyType;
    private tour._e_state _state;

    private int _bb;

    /// <summary>
    /// Emptying the list on enable keeps rows from an earlier showing from reappearing before fresh
    /// data arrives through SetDisp.
    /// </summary>
    protected override void OnEnable()
    {
      _lists.Clear();
      if (IsInitialized) ResetItems(_lists.Count, false);
    }

    protected override void OnDisable()
    {
      StopMovement();
    }

    /// <summary>
    /// Example: with 5 rows held, total 100, start 20 and a page of 10, the list is padded to 21,
    /// the page fills slots 20 to 29, nulls fill up to 100, and ResetItems runs because the length
    /// changed.
    /// </summary>
    public void SetDisp(int club_no_, int total_cnt_, int start_idx_, tour._e_bounty bountyType, tour._e_state state, int bb, List<lcs.P_MTT_Table_User_Change> lists_)
    {
      _club_no = club_no_;

      _bountyType = bountyType;
      _state = state;
      _bb = bb;

      _bountyObj.SetActive(_bountyType != tour._e_bounty.none);

      // Sorting by ranking puts the page's entries in row order before they are written from
      // start_idx_.
      if (lists_ != null && lists_.Count > 0)
        lists_ = lists_.OrderBy(x => x.ranking).ToList();

      int chg_idx = _lists.Count;
      if (total_cnt_ == 0) {
        _lists.Clear();
      }
      else
      {
        //  남은 인원
        int cnt_ = (_lists.Count - total_cnt_);
        // Removes rows beyond the new total; when the total grew, cnt_ is negative and nothing is
        // removed.
        for (int i = 0; i < cnt_; i++)
          _lists.RemoveAt(_lists.Count - 1);

        //  시작 인원부터 채움
        if (_lists.Count < start_idx_)
        {
          // Pads at the end so the page lands at start_idx_, with one more slot than the gap
          // needs.
          cnt_ = (start_idx_ + 1) - _lists.Count;
          for (int i = 0; i < cnt_; i++)
            _lists.Add(null);
        }

        int idx = start_idx_;
        foreach (var x in lists_)
        {
          bool chg = false;
          if (_lists.Count > idx)
          {
            if (_lists[idx] == null || _lists[idx] != x)
              chg = true;

            _lists[idx] = x;
          }
          else
          {
            _lists.Add(x);
            chg = true;
          }

          // Per-row refresh is used only while the length is still unchanged; once a row is
          // appended, the final ResetItems redraws everything instead.
          if (chg_idx == _lists.Count)
          {
            if (chg)
              ForceUpdateViewsHolderIfVisible(idx);
          }

          ++idx;
        }

        //  여유분 채움
        if (_lists.Count < total_cnt_)
        {
          cnt_ = total_cnt_ - _lists.Count;
          for (int i = 0; i < cnt_; i++)
            _lists.Add(null);
        }
      }

      // Any length change, including clearing on a zero total, rebuilds the adapter's item count.
      if (chg_idx != _lists.Count)
        ResetItems(_lists.Count, false);
    }

    private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
    {
      if (null == item_) return;

      Lobby_Mtt_Infomation_Players_PlayersDetail_Item item_obj_ = item_.root.GetComponent<Lobby_Mtt_Infomation_Players_PlayersDetail_Item>();
      if (null != item_obj_)
        item_obj_.SetDisp(_club_no, _bountyType, _state, _bb, GetItemInfo(idx_));
    }

    /// <summary>
    /// Out-of-range indexes return null, the same as slots not yet received.
    /// </summary>
    private lcs.P_MTT_Table_User_Change GetItemInfo(int idx_)
    {
      if (idx_ < 0 || _lists.Count <= idx_) return null;
      return _lists[idx_];
    }

    protected override void Start()
    {
      Parameters.effects.Gallery.OverallAmount = 0.0f;

      base.Start();
    }

    protected override void OnDestroy()
    { }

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

    /// <summary>
    /// A holder shifted by an insert or removal is rebound to the data at its new index.
    /// </summary>
    protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
    {
      base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

      BaseItemViewsHolder item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);

      UpdateListItem(item, shiftedViewsHolder.ItemIndex);
    }
  }
}
