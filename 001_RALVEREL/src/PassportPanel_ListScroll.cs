/*
 * Runs the recycled tour list on the OSA scroll base and decides when to ask the parent panel for
 * more rows. Rows live in _lists as one model per server index plus one extra slot; models past
 * the received range hold null data until a later page fills them. Requests use a window three
 * pages wide kept in _sended_view_index and _sended_page_cnt; Update tracks the first visible
 * index, and a once-per-second signal re-checks the window while _check_scroll is set. SetDisp
 * resets everything when a response carries a new view key.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using static RALVEREL.lcs;

namespace RALVEREL
{
	public class PassportPanel_ListScroll : Com.TheFallenGames.OSA.Core.OSA<BaseParamsWithPrefab, LiveEvent.BaseVH>
	{
		[SerializeField] private PassportPanel _parrent;
		[SerializeField] private GameObject _no_data_obj;
		
		public List<LiveEvent.ExpandableModel>	_lists			= new List<LiveEvent.ExpandableModel>();
		/// <summary>
		/// Rows per page computed from the item prefab by InitScroll; it must be set before any
		/// SendUpdate, since window sizes are built from it.
		/// </summary>
		private int											_c_cl_page_count;	// list Get count
		/// <summary>
		/// Item index of the first visible views holder, refreshed each frame in Update.
		/// </summary>
		private int											_view_index;
		/// <summary>
		/// Start and size of the last window requested; OnDisable zeroes both.
		/// </summary>
		private int											_sended_view_index;
		private int											_sended_page_cnt;
		/// <summary>
		/// Enables polling: set true once the first page under a new view key arrives, false on a
		/// fresh request or on deactivation.
		/// </summary>
		private bool										_check_scroll;
		/// <summary>
		/// View key of the data now held; a different key in SetDisp means a fresh list.
		/// </summary>
		private int											_view_uid;
		
		public int PageCount => _c_cl_page_count;

		public void SetCheckScroll(bool check_scroll_)
		{
			_check_scroll	= check_scroll_;
		}

		public void InitScroll()
		{
			_c_cl_page_count = GlobalFunction.CalcPageCount(_Params.ItemPrefab);
		}
		
		// data,scroll location etc initialize 
		private void ClearScrollData()
		{
			_view_index				= 0;
			_sended_view_index	= 0;
			_sended_page_cnt		= _c_cl_page_count * 3;
			_lists.Clear();
			ResetItems(0, false, true);
		}
		
		/// <summary>
		/// PacketTransmission
		/// </summary>
		/// <param name="init_yn_">initialization in case true, Moving in case false</param>
		public void SendUpdate(bool init_yn_, bool is_reg_view_list_, bool is_req_filter_brand_list_, bool is_req_register_tour_list_)
		{
			if (init_yn_)
			{
				// A fresh request always asks from index 0 for three pages, e.g. 30 rows for a
				// page count of 10, and pauses polling until the reply arrives.
				_check_scroll	= false;
				_sended_view_index = 0;
				_sended_page_cnt		= _c_cl_page_count * 3;
				_parrent.SendLiveEventList(_sended_view_index, _sended_page_cnt, is_reg_view_list_, is_req_filter_brand_list_, is_req_register_tour_list_);
				return;
			} 

			int s_idx_ = _view_index;
			int size_ = _c_cl_page_count;
			// GetScrollViewIdx adjusts the start and size in place from the visible index and page
			// size; a window identical to the last request sends nothing.
			GlobalFunction.GetScrollViewIdx(ref s_idx_, ref size_);
			if (_sended_view_index == s_idx_ && size_ == _sended_page_cnt)
			{
				return;
			}

			// next_index_ is one page into the last window and box_idx_ one page past that; with a
			// window starting at 0 of 30 rows and 10 rows per page, a visible index from 10 to 20
			// sends nothing.
			int next_index_ = _sended_view_index;
			if (_sended_page_cnt != 0)
			{
				next_index_ = _sended_view_index + (_sended_page_cnt / 3);
			}
			int box_idx_ = next_index_ + _c_cl_page_count;
			if (_view_index >= next_index_ && _view_index <= box_idx_)
			{
				return;
			}

			// While the initial window is still the last one sent, a visible index above its
			// middle page also sends nothing, since that window already starts at row 0.
			if (_view_index < next_index_ && _sended_view_index == 0 && _sended_page_cnt == _c_cl_page_count * 3)
			{
				return;
			}

			// Otherwise the new window is remembered and requested with the caller's flags.
			_sended_view_index	= s_idx_;
            _sended_page_cnt		= size_;
            _parrent.SendLiveEventList(_sended_view_index, _sended_page_cnt, is_reg_view_list_, is_req_filter_brand_list_, is_req_register_tour_list_);
		}
		#region MonoBehavior
		protected override void OnEnable()
		{
			base.OnEnable();
			FSSignalService.Connect(true, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
		}

		protected override void OnDisable()
		{
			FSSignalService.Connect(false, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);

			// With the window zeroed, the next non-initial SendUpdate compares against an empty
			// window.
			_sended_view_index	= 0;
			_sended_page_cnt	= 0;
			
			base.OnDisable();
		}

		private void OnSignalNoticeTimeChange(HSVariant vParam)
		{
			if (false == _check_scroll)
			{
				return;
			}
			// Polling never asks for the brand filter list or the registered tours.
			SendUpdate(false, true, false, false);
		}
		#endregion MonoBehavior
		private LiveEvent.ExpandableModel CreateModelFromPk(int idx_, int start_idx_, ref List<P_Live_Tour_Item> lists_)
		{
			// idx_ maps into lists_ offset by start_idx_; e.g. start 30 with 20 rows covers 30 to
			// 49, and idx 55 yields a model with null data.
			if (start_idx_ <= idx_ && idx_ < (start_idx_ + lists_.Count))
			{
				return new LiveEvent.ExpandableModel(lists_[idx_ - start_idx_]);
			}

			return new LiveEvent.ExpandableModel(null);
		}

		public void SetDisp(int view_uid_, int total_cnt_, int start_idx_, List<P_Live_Tour_Item> lists_)
		{ // DisplayData
			// New view key: clear models and scroll, reset the window to three pages, and start
			// polling.
			if (_view_uid != view_uid_)
			{
				_check_scroll = true;
				_view_uid = view_uid_;
				ClearScrollData();
			}

			_no_data_obj?.SetActive(total_cnt_ == 0);

			// Index total_cnt_ is never in the received range, so this extra slot's model always
			// holds null data.
			int count_ = total_cnt_ + 1; // Add Filter tap, Top Banner

			// data gainedItemUpdate
			for (int i = 0; i < lists_.Count; i++)
			{
				int insert_idx_ = start_idx_ + i;

				// Only slots already created are refreshed here; after a reset _lists is empty, so
				// a first page skips this loop and is filled by the add step below.
				if (_lists.Count <= insert_idx_)
				{
					break;
				}

				// A model is replaced and its visible row redrawn only when is_same reports a
				// difference.
				if (lists_[i].is_same(ref _lists[insert_idx_]._data, false) == false)
				{
					_lists[insert_idx_]._data = lists_[i];

					var vh_ = GetItemViewsHolderIfVisible(insert_idx_);
					if (null != vh_)
					{
						vh_.UpdateViews(_lists[insert_idx_]);
					}
				}
			}

			// list Add
			if (count_ > _lists.Count)
			{
				// Example: total 50, start 0, 30 rows on an empty list gives count_ 51, so 51
				// models are appended, 0 to 29 with data and 30 to 50 empty.
				int add_cnt_ = count_ - _lists.Count;
				int box_count_ = _lists.Count;
				LiveEvent.ExpandableModel[] new_items_ = new LiveEvent.ExpandableModel[add_cnt_];
				for (int i = 0; i < add_cnt_; i++)
				{
					new_items_[i] = CreateModelFromPk(box_count_ + i, start_idx_, ref lists_);
				}

				_lists.InsertRange(_lists.Count, new_items_);
				// Appends the new items at the end where OSA supports insertion; otherwise the
				// item count is reset.
				if (InsertAtIndexSupported == true) // UseIndexInsert
				{
					InsertItems(GetItemsCount(), new_items_.Length, false, true);
				}
				else
				{
					ResetItems(_lists.Count, false, true);
				}
			}
			else if (count_ < _lists.Count)
			{
				// When the total shrinks, surplus models are dropped from the end and the scroll
				// removes the same number of trailing items.
				int remove_count_ = _lists.Count - count_;
				_lists.RemoveRange(_lists.Count - remove_count_, remove_count_);
				if (RemoveFromIndexSupported == true)
				{
					RemoveItems(GetItemsCount() - remove_count_, remove_count_, false, true);
				}
				else
				{
					ResetItems(_lists.Count, false, true);
				}
			}

			// If the server returned fewer rows than requested while more remain, the window size
			// shrinks to what came back; asking 30 and getting 20 at start 0 of 50 sets it to 20.
			if (_sended_page_cnt > lists_.Count && total_cnt_ > (start_idx_ + lists_.Count))
			{
				_sended_page_cnt = lists_.Count;
			}
		}

		protected LiveEvent.H_BaseModel GetModel(int item_idx_)
		{
			// Out-of-range indexes are logged and yield null.
			if (0 > item_idx_ || item_idx_ >= _lists.Count)
			{
				HSDebug.NErrLog("scroll_test",
					string.Format(string.Format("Model idx:{0} total_cnt:{1}", item_idx_, _lists.Count)));
				return null;
			}
			return _lists[item_idx_];
		}

		public int GetItemCnt()
		{
			return _lists.Count;
		}

		public void UpdateItemByTourNo(int tour_no_)
		{
			// Walks only visible views holders; rows off screen pick up the change when they are
			// next bound.
			for (var i = 0; i < VisibleItemsCount; i++)
			{
				var item_index_ = GetItemViewsHolder(i).ItemIndex;
				var model_		= GetModel(item_index_) as LiveEvent.ExpandableModel;
				if (model_ != null && model_._data != null && model_._data.live_tour_no == tour_no_)
				{
					var vh_ = GetItemViewsHolderIfVisible(item_index_);
					if (null != vh_)
					{
						vh_.UpdateViews(model_);
					}
				}
			}
		}

		protected override void Start()
		{
			// Set before base.Start so the gallery effect is off when OSA initialises.
			_Params.effects.Gallery.OverallAmount = 0;
			base.Start();
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();
		}

		protected override void Update()
		{
			base.Update();

			if (IsInitialized == false)
			{
				return;
			}

			if (VisibleItemsCount > 0)
			{
				// Views holder 0 is the first visible one; this index feeds SendUpdate's window
				// checks.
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

		public override void ChangeItemsCount(ItemCountChangeMode changeMode, int itemsCount,
			int indexIfInsertingOrRemoving = -1, bool contentPanelEndEdgeStationary = false,
			bool keepVelocity = false)
		{
			base.ChangeItemsCount(changeMode, itemsCount, indexIfInsertingOrRemoving,
				contentPanelEndEdgeStationary, keepVelocity);
		}

		#region overrides
		/// <summary>
		/// Creates a new views holder from params.ItemPrefab, attached to the content panel
		/// </summary>
		/// <param name="itemIndex"></param>
		/// <returns>The new views holder</returns>
		protected override LiveEvent.BaseVH CreateViewsHolder(int itemIndex)
		{
			var vh_ = new LiveEvent.BaseVH();
			vh_.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
			vh_._parent = this;
			return vh_;
		}

		/// <summary>
		/// Called when a views holder's index changes due to an insert or remove
		/// </summary>
		/// <param name="shiftedViewsHolder"></param>
		protected override void OnItemIndexChangedDueInsertOrRemove(LiveEvent.BaseVH shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
		{
			base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
		}

		// This is the main method, you are supposed to update the views holder based on the underlying data
		/// <summary>
		/// Binds the model at the views holder's index to a new or recycled views holder
		/// </summary>
		protected override void UpdateViewsHolder(LiveEvent.BaseVH newOrRecycled)
		{ 
			// The model is looked up by item index and passed on as is, including null when the
			// index is out of range.
			LiveEvent.H_BaseModel model_ = GetModel(newOrRecycled.ItemIndex);

			newOrRecycled.UpdateViews(model_);
		}
		#endregion
	}
}
