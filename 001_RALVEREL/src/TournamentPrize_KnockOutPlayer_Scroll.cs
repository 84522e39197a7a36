/*
 * Keeps a paged list of knocked-out players for an OSA recycling scroll view. SetDisp merges one
 * page of entries into _lists and pads unknown slots with null. It rebuilds the scroller only when
 * the list length changes; otherwise it refreshes just the visible rows whose data changed. View
 * holders pull their data from _lists by index through UpdateListItem and GetItemInfo, and null
 * slots render as blank entries.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using System.Collections.Generic;
using UnityEngine;

using hs_network;
using static RALVEREL.gcs;


namespace RALVEREL
{
	public class TournamentPrize_KnockOutPlayer_Scroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, BaseItemViewsHolder>
	{
		private List<gcs.P_TG_Knock_Out_User_Data> _lists = new List<gcs.P_TG_Knock_Out_User_Data>();

		[SerializeField]
		private GameObject _no_data_obj = null;

		/// <summary>
		/// Stops any scrolling momentum when the view is disabled.
		/// </summary>
		protected override void OnDisable()
		{
			base.StopMovement();
		}

		/// <summary>
		/// total_cnt_ is the full list size and start_idx_ is the index of the page's first entry.
		/// Example: with an empty list, total 30, start 0 and 10 entries, items fill 0–9, nulls pad
		/// the list to 30, and the count change triggers ResetItems(30). The next page, with start
		/// 10, overwrites the nulls at 10–19; the count stays 30, so each changed visible row is
		/// force-updated instead of reset.
		/// </summary>
		public void SetDisp( int total_cnt_, int start_idx_, List<gcs.P_TG_Knock_Out_User_Data> lists_ )
		{
			int old_cnt_ = _lists.Count;
			_no_data_obj.SetActive( 0 >= lists_.Count );
			if( 0 == total_cnt_ )
				_lists.Clear();
			else if( null != _lists
				&& null != lists_ )
			{
				// A smaller total trims entries from the end; a non-positive difference removes
				// nothing.
				int remove_cnt_ = old_cnt_ - total_cnt_;
				for( int i = 0; i < remove_cnt_; ++i )
					_lists.RemoveAt( _lists.Count - 1 );
				if( _lists.Count < start_idx_ )
				{
					// Pads at the end when the page starts past the current end, so the page
					// lands at the right index.
					int insert_cnt_ = (start_idx_ - _lists.Count);
					for( int i = 0; i < insert_cnt_; ++i )
						_lists.Add( null );
				}

				int idx_ = start_idx_;
				gcs.P_TG_Knock_Out_User_Data oldData_ = null;
				foreach( gcs.P_TG_Knock_Out_User_Data data_ in lists_ )
				{
					// Marks the slot as changed when it was empty or when != reports a different
					// entry.
					bool equle_ = false;

					if( _lists.Count > idx_ )
					{
						oldData_ = _lists[ idx_ ];
						if( null == oldData_
							|| oldData_ != data_ )
						{
							equle_ = true;
						}
						_lists[ idx_ ] = data_;
					}
					else
					{
						_lists.Add( data_ );
						equle_ = true;
					}

					// Rows are refreshed one by one only while the length is unchanged; any growth
					// is handled by the ResetItems call at the end.
					if( old_cnt_ == _lists.Count )
					{
						if( equle_ )
							ForceUpdateViewsHolderIfVisible( idx_ );
					}
					++idx_;
				}

				if( _lists.Count < total_cnt_ )
				{
					int insert_cnt_ = total_cnt_ - _lists.Count;
					for( int i = 0; i < insert_cnt_; ++i )
						_lists.Add( null );
				}
			}
			if( old_cnt_ != _lists.Count )
				ResetItems( _lists.Count, keepVelocity: false, contentPanelEndEdgeStationary: false );
		}

		private void UpdateListItem( BaseItemViewsHolder item_, int idx_ )
		{
			if( null == item_ )
				return;

			TournamentPrize_KnockOut_Player_Item _entry = item_.root.GetComponent<TournamentPrize_KnockOut_Player_Item>();
			if( null != _entry )
			{
				_entry.gameObject.SetActive( true );
				_entry.SetDisp( GetItemInfo( idx_ ) );
			}
		}

		private P_TG_Knock_Out_User_Data GetItemInfo( int idx_ )
		{
			if( idx_ < 0
				|| _lists.Count <= idx_ )
				return null;
			return _lists[ idx_ ];
		}

		/// <summary>
		/// The gallery effect amount is zeroed before base.Start initialises the scroller.
		/// </summary>
		protected override void Start()
		{
			_Params.effects.Gallery.OverallAmount = 0;
			base.Start();
		}

		protected override void OnDestroy()
		{

		}

		//OSA
		#region overrides
		protected override BaseItemViewsHolder CreateViewsHolder( int itemIndex )
		{
			var instance = new BaseItemViewsHolder();
			instance.Init( _Params.ItemPrefab, _Params.Content, itemIndex );
			return instance;
		}

		/// <summary>
		/// Fills the row, then schedules a twin pass so OSA recomputes item sizes after the content
		/// is set.
		/// </summary>
		protected override void UpdateViewsHolder( BaseItemViewsHolder newOrRecycled )
		{
			var item_ = GetItemViewsHolderIfVisible( newOrRecycled.ItemIndex );

			UpdateListItem( item_, newOrRecycled.ItemIndex );

			ScheduleComputeVisibilityTwinPass( false );
		}

		protected override float UpdateItemSizeOnTwinPass( BaseItemViewsHolder viewsHolder )
		{
			return base.UpdateItemSizeOnTwinPass( viewsHolder );
		}

		protected override void RebuildLayoutDueToScrollViewSizeChange()
		{
			base.RebuildLayoutDueToScrollViewSizeChange();
		}

		/// <summary>
		/// Rebinds a row that moved after an insert or remove to the data at its new index.
		/// </summary>
		protected override void OnItemIndexChangedDueInsertOrRemove( BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex )
		{
			base.OnItemIndexChangedDueInsertOrRemove( shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex );

			var item_ = GetItemViewsHolderIfVisible( shiftedViewsHolder.ItemIndex );

			UpdateListItem( item_, shiftedViewsHolder.ItemIndex );
		}
		#endregion
	}
}
