/*
 * Keeps a paged, virtualized OSA list of gift-membership log entries for a club admin screen.
 * _lists mirrors the server's total result count and holds null placeholders for rows not yet
 * fetched. SetDisp writes each received page at its start index and resets the view only when the
 * count changes. Each frame, Update takes the index of the last visible row, and CheckNeedUpdate
 * asks the parent popup for a new page once that row falls outside the requested window from
 * _view_index to _view_index + _page_cnt - 1. InitScroll must run first to set the club and the
 * base page size from _goItems.
 */
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Lobby_Club_Admin_MembershipSendHistory_Panel : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
	{
		public       List<lcs.P_Gift_Membership_Log> _lists = new List<lcs.P_Gift_Membership_Log>();
        [SerializeField] private GameObject[]    _goItems;
        [SerializeField] private Lobby_Club_Admin_MembershipSendHistory_Popup _goParent;
        /// <summary>
        /// Base page size set by InitScroll. _page_cnt starts at this value and becomes five times
        /// it after the first scroll-driven request.
        /// </summary>
        private                  int             _c_cl_page_count = 0;
        private                  int             _page_cnt        = 0;
        private                  int             _club_no         = -1;
        private                  int             _view_index      = 0;
        [SerializeField]
        private GameObject _no_data_obj;
        private lcs_club.P_Club_Admin_Gift_Membership_Log_RES _pk;

        protected override void OnEnable()
        {
	        // 열때 마다 정보 클리어
	        ClearData();
        }
        
        protected override void OnDisable()
        {
	        StopMovement();
        }

        #region OSA implementation
        /// <summary>
        /// Empties the data but resizes the view only once OSA is initialized, which lets OnEnable
        /// call it before Start has run.
        /// </summary>
        void ClearData()
        {
	        _view_index = 0;
	        _lists.Clear();

	        // if already initialized, update UI 
	        if (IsInitialized)
		        ResetItems(_lists.Count);
        } 

        public void InitScroll(int club_no_, int sort_index_)
        {
	        _club_no = club_no_;
	        ClearData();
	        _c_cl_page_count = GlobalFunction.CalcPageCount(_goItems);
	        _page_cnt = _c_cl_page_count;
	        
	        _goParent.SendUpdate(0);
        }
        
        /// <summary>
        /// Does nothing before OSA is initialized. Otherwise it drops all rows and refetches from
        /// index 0 with the base page size.
        /// </summary>
        public void ResetScroll()
        {
	        if (!IsInitialized)
		        return;

	        _view_index = 0;
	        _page_cnt = _c_cl_page_count;
	        _lists.Clear();
	        ResetItems(_lists.Count, true);

	        _goParent.SendUpdate(_view_index);
        }

        public int GetPageCnt()
        {
	        return _page_cnt;
        }

        /// <summary>
        /// Example with a base page count of 10, _page_cnt 50 and 5 visible rows. Scrolling back to
        /// index 20 while _view_index is 40 requests from max(0, 20-4-30) = 0. Passing index 60
        /// while the window is 0..49 requests from 60-4-10 = 46. A backward request leaves more
        /// room behind the row than a forward one.
        /// </summary>
        private void CheckNeedUpdate(int index_)
        {
	        if (_view_index > index_)
	        {
		        _page_cnt = _c_cl_page_count * 5;
		        _view_index = Mathf.Max(0, (index_ - (VisibleItemsCount - 1)) - _c_cl_page_count*3);
		        _goParent.SendUpdate(_view_index);
		        return;
	        }
        
	        if (index_ > _view_index + (_page_cnt - 1))
	        {
		        _page_cnt = _c_cl_page_count * 5;
		        _view_index = Mathf.Max(0, (index_ - (VisibleItemsCount - 1)) - _c_cl_page_count);
		        _goParent.SendUpdate(_view_index);
	        }
        }

        public  void SetDisp(lcs_club.P_Club_Admin_Gift_Membership_Log_RES pk_)
        {
	        _pk = pk_;
	        
	        // The empty-state object depends on whether this page has rows (datas), not on
	        // total_cnt.
	        _no_data_obj.SetActive(_pk.datas.Count <= 0 ? true : false);
	        
	        int table_cnt = _lists.Count;
	        if (_pk.total_cnt == 0)
	        {
		        _lists.Clear();
		        _view_index = 0;
	        }
	        else
	        {
		        // Trims from the end when the server total is below the number of rows held; a
		        // zero or negative difference removes nothing.
		        int replace_count = table_cnt - _pk.total_cnt;
		        for (int i = 0; i < replace_count; i++)
			        _lists.RemoveAt(_lists.Count-1);
		        
		        if (_lists.Count < _pk.s_idx)
		        {
			        // Pads with nulls at the end so that index s_idx exists before the page is
			        // written.
			        int insert_cnt = (_pk.s_idx + 1) - _lists.Count;
			        for (int i = 0; i < insert_cnt; i++)
				        _lists.Add(null);
		        }

		        int idx = _pk.s_idx;
		        foreach (lcs.P_Gift_Membership_Log data_ in _pk.datas)
		        {
			        bool is_update = false;
			        if (_lists.Count > idx)
			        {
				        // A row counts as changed when its slot held a placeholder or a different
				        // entry.
				        if (_lists[idx] == null || _lists[idx] != data_)
					        is_update = true;

				        _lists[idx] = data_;
			        }
			        else
			        {
				        _lists.Add(data_);
				        is_update = true;
			        }

			        // Single visible rows are refreshed only when the count is unchanged;
			        // otherwise ResetItems at the end redraws the list.
			        if (table_cnt == _lists.Count)
			        {
				        if (is_update)
					        ForceUpdateViewsHolderIfVisible(idx);
			        }

			        idx++;
		        }
		        
		        // Trailing placeholders bring the list up to total_cnt, so the OSA item count
		        // matches the server total.
		        if (_lists.Count < _pk.total_cnt)
		        {
			        int insert_cnt = _pk.total_cnt - _lists.Count;
			        for (int i = 0; i < insert_cnt; i++)
				        _lists.Add(null);
		        }
	        }

	        if (table_cnt != _lists.Count)
		        ResetItems(_lists.Count);
        }

        private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
	        // _pk is required because the time zone offset comes from the last response.
	        if (item_ == null || _pk == null)
		        return;
	        
	        Lobby_Club_Admin_MembershipSendHistory_Item item = item_.root.GetComponent<Lobby_Club_Admin_MembershipSendHistory_Item>();
	        if (null != item)
		        item.SetDisp(_club_no, GetItemInfo(idx_), _pk.time_zone_minute);
        }
        
        private lcs.P_Gift_Membership_Log GetItemInfo(int idx_)
        {
	        // Out-of-range indices return null, and null placeholders are passed on to the item as
	        // they are.
	        if (idx_ < 0 || _lists.Count <= idx_)
		        return null;

	        return _lists[idx_];
        }
		#endregion
		
		#region Overrides
		protected override   void Start()
		{
			// The gallery effect is switched off before base.Start initializes OSA.
			_Params.effects.Gallery.OverallAmount = 0f;
			base.Start();
		}
		
		protected override   void Update()
		{
			base.Update();

			if (!IsInitialized)
				return;
			
			// 마지막 아이템이 보여질때 체크 
			int last_item_index = -1;
			if (VisibleItemsCount > 0)
			{
				last_item_index = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
				CheckNeedUpdate(last_item_index);
			}
		}

        protected override void OnDestroy()
        {
        }
		#endregion

		#region OSA overrides
		protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
			BaseItemViewsHolder instance = new BaseItemViewsHolder();
	        instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

	        return instance;
        }
        
        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
	        // Only visible holders are drawn; UpdateListItem ignores a null lookup.
	        BaseItemViewsHolder item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
	        UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
	        // Always call base, as it is responsible for making sure the view is in the correct tree order (useful when it should be drawn behind or in front of others)
	        base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

	        BaseItemViewsHolder item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
	        UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
        #endregion
    }
}
