/*
 * Drives a recycled, paged scroll list of L$ history entries that mixes date headers with info
 * rows, fed by the parent popup. Init and ChangeFilter reset paging and ask the parent to send a
 * request through SendUpdate. SetDisp takes the answer, merges the grouped list into _lists, pads
 * it with nulls up to the expected total, and resizes the view. Scrolling reports an index to
 * CheckNeedUpdate, which asks for a larger next page once the user nears the end of the loaded
 * rows. _send_req_yn holds back scroll-triggered requests until SetDisp receives the pending
 * answer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;


namespace RALVEREL
{
   public class TDollarHistoryPopup_Panel : MonoBehaviour
   {
		// 인스펙터에서 할당.
      [SerializeField] private LoopListView2 _view;

      [SerializeField] private GameObject[] _go_items;
      [SerializeField] private TDollarHistoryPopup _go_parent;

		// 스크롤이 업데이트 되는 과정을 처리하기 위한 변수
      private int		_c_cl_page_count;
		private int		_page_cnt; // 한번에 페이지 
      /// <summary>
      /// Total count of real (non-header) rows that the server last reported. Once _view_index
      /// reaches it, scrolling sends no more requests.
      /// </summary>
      private int _total_cnt_for_realdata;
      /// <summary>
      /// Running count of data rows received, increased by pk_.datas.Count in SetDisp and sent as
      /// the start index of the next request.
      /// </summary>
      private int _view_index;

      /// <summary>
      /// True while a request is pending. It is set before each SendUpdate and cleared in SetDisp.
      /// </summary>
      private bool _send_req_yn = false;
      private int _scroll_index = 0;

		public List<TDollarHistory.GroupListData> _lists = new List<TDollarHistory.GroupListData>(); //< 데이터 집합

      [SerializeField] private GameObject _no_data_obj;


      private void Awake()
      {
         // Registers OnUpdate as the item factory. The list starts with zero items and grows
         // through SetListItemCount.
         _view.InitListView( 0 , OnUpdate);

         _view.mOnScrollChangedAction = new Action<int>( OnScrollChangedAction );
      }

		private void OnEnable()
		{
			// Each enable starts with an empty view and cleared paging state. Requests then go out
			// from Init or ChangeFilter.
			_view.SetListItemCount( 0, true );

			_total_cnt_for_realdata = 0;
			_view_index	= 0;
			_send_req_yn = false;
			_lists.Clear();
		}

		public void ChangeFilter()
		{
			//	데이터 리셋
			_total_cnt_for_realdata = 0;
			_view_index	= 0;
			_send_req_yn = false;
		
      	_page_cnt = _c_cl_page_count;
      	_lists.Clear();

			_send_req_yn = true;
   		_go_parent.SendUpdate( _view_index, true );

      } // func


      private void OnDisable()
      {
      }


      public void Init()
      {
         _view.ResetListView(true);
         // The page size is computed only here, so Init must run before scrolling can request more
         // rows.
         _c_cl_page_count = GlobalFunction.CalcPageCount( _go_items );

			_page_cnt = _c_cl_page_count;
			_send_req_yn = true;

		 	_go_parent.SendUpdate( _view_index, true );
      }


      public int GetPageCnt()
      {
         return _page_cnt;
      }


      private void OnScrollChangedAction( int idx_ )
      {
         _scroll_index = idx_;
         CheckNeedUpdate();
      }


      private void CheckNeedUpdate()
      {
         if( _send_req_yn == true )
            return;
         if( _total_cnt_for_realdata <= _view_index )
            return;

         // Asks for more once the scroll index passes one base page before _view_index. For
         // example, with a base of 10 and 40 rows received, scrolling to index 31 sends a request
         // starting at 40 for 30 rows.
         if( _scroll_index > ( _view_index - _c_cl_page_count ) )
         {
            _page_cnt = _c_cl_page_count * 3;
            _send_req_yn = true;
			 	_go_parent.SendUpdate( _view_index, false );
         }
		} // func


      /// <summary>
      /// 데이터 설정.
      /// </summary>
      public void SetDisp(lcs_sys.P_ME_TDollar_History_RES pk_, int total_cnt_, int start_idx_, List<TDollarHistory.GroupListData> lists_ )
      {
			// Count before merging. It is compared at the end to decide whether the view must be
			// resized.
			int _pre_list_cnt = _lists.Count;

			_total_cnt_for_realdata = pk_.total_cnt;

			_view_index += pk_.datas.Count;
			_send_req_yn = false;

			// A response starting at index 0 is a fresh first page, so the view is emptied before
			// the new count is applied.
			if( pk_.s_idx == 0 )
			{
				_view.SetListItemCount( 0 );
			}
         // The empty-state object is shown exactly when the incoming grouped list is empty.
         _no_data_obj.SetActive( ( lists_.Count > 0 ) ? false : true );

			// A total of zero drops all entries and paging counters. The resize below then runs
			// only if rows were held before.
			if( total_cnt_ == 0 )
			{
				_lists.Clear();
				_total_cnt_for_realdata = 0;
				_view_index	= 0;
			}
			else
			{
			 	// 리스트에서 기존의 보유 카운트 만큼 지운다.
			 		int _pre_list_remove_cnt = _pre_list_cnt - total_cnt_;
			 		// Trims the tail when the list is longer than the new total. For example, 25
			 		// held with total_cnt_ 20 removes 5; a negative difference removes nothing.
			 		for( int i = 0; i < _pre_list_remove_cnt; ++ i )
			 		{
			 			_lists.RemoveAt( _lists.Count - 1 );
			 		}

			 	// 리스트에 포맷 만큼 붙인다.( null )
			 		if( _lists.Count < start_idx_ )
			 		{
		
			 			// Pads the end with nulls so start_idx_ becomes a valid index.
			 			int _add_format_cnt = start_idx_ + 1 - _lists.Count;
			 			for( int i = 0; i < _add_format_cnt; ++ i )
			 			{
			 				_lists.Add( null );
			 			}
			 		}

			 		// Copies lists_ into _lists from start_idx_, overwriting held slots and
			 		// appending past the end. _check_yn marks slots whose object changed.
			 		int view_idx = start_idx_;
			 		foreach( var temp_data in lists_ )
			 		{
			 			bool _check_yn = false;
						   
			 			if( _lists.Count > view_idx )
			 			{
			 				// This is a reference comparison: a slot that already holds the same
			 				// object is not redrawn.
			 				if( _lists[ view_idx ] == null
			 					||( _lists[ view_idx ] != temp_data ) )
			 				{
			 					_check_yn = true;
			 				}

			 				_lists[ view_idx ] = temp_data;
			 			}
			 			else
			 			{
			 				_lists.Add( temp_data );
			 				_check_yn = true;
			 			}

						   if ( _check_yn == true )
						   {
							   // Only a currently shown row is redrawn here. If no item comes
							   // back, UpdateListItem returns at once and the row is built later
							   // in OnUpdate.
							   LoopListViewItem2 item = _view.GetShownItemByItemIndex( view_idx );
							   UpdateListItem( item, view_idx );
						   }
						   ++view_idx;
					}

					// Null placeholders fill the list up to total_cnt_ so the view can size for
					// rows not yet loaded. GetItemType treats them as info rows, and the info item
					// ignores null data.
					if( _lists.Count < total_cnt_ )
					{
						int _add_cnt = total_cnt_ - _lists.Count;
						for( int i = 0; i < _add_cnt; ++i )
						{
							_lists.Add( null );
						}
					}
			 }

			 // 목록이 현재의 전체 카운트와 다르면 갱신 여부를 묻지 않고 업데이트 한다
			 if( _pre_list_cnt			!= _lists.Count )
			 {
				 // Resizes only when the entry count changed.
				 _view.SetListItemCount( _lists.Count, false );
			 }

			 // Rechecks right away, since the newly loaded rows may already fall short of the
			 // current scroll position.
			 CheckNeedUpdate();
		} // func


      private void UpdateListItem( LoopListViewItem2 item_, int idx_ )
      {
         if ( null == item_ )
         {
            return;
         }

         _e_type type = GetItemType( idx_ );
         if ( _e_type.date == type )
         {
            TDollarHistoryPopup_Date_Item info = item_.GetComponent<TDollarHistoryPopup_Date_Item>();
            if ( null != info )
            {
               info.SetDisp( GetItemInfo( idx_ ) );
               return;
            }
         }
         else
         {
            TDollarHistoryPopup_Info_Item info = item_.GetComponent<TDollarHistoryPopup_Info_Item>();
            if ( null != info )
            {
               info.SetDisp( GetItemInfo( idx_ ) );
            }
         }
      } // func


      /// <summary>
      /// 데이터 리턴.
      /// </summary>
      private TDollarHistory.GroupListData GetItemInfo( int idx_ )
      {
         if ( idx_ < 0 || _lists.Count <= idx_ )
         {
            return null;
         }

         return _lists[ idx_ ];
      } // func


      /// <summary>
      /// 내부 업데이트.
      /// </summary>
      private LoopListViewItem2 OnUpdate( LoopListView2 view_, int idx_ )
      {
         if ( idx_ < 0 || _lists.Count <= idx_ )
         {
            return null;
         }

         // The prefab is picked by item type: _go_items index 0 for date headers and 1 for info
         // rows, matching the _e_type values.
         LoopListViewItem2 item = view_.NewListViewItem( _go_items[ ( int )GetItemType( idx_ ) ].name );
         UpdateListItem( item, idx_ );
         return item;
      }


      /// <summary>
      /// 타입 리턴.
      /// </summary>
      private _e_type GetItemType( int idx_ )
      {
         // Null and out-of-range slots count as info rows; only entries flagged is_main are date
         // headers.
         TDollarHistory.GroupListData data = GetItemInfo( idx_ );
         if ( null == data )
         {
            return _e_type.info;
         }

         if ( true == data.is_main )
         {
            return _e_type.date;
         }

         return _e_type.info;
      }


      /// <summary>
      /// 데이터 요청.
      /// </summary>
      public void OnClickDataExport()
      {
      }


      /// <summary>
      /// 날짜탭 클릭.
		///	NOTE : Scroll뷰에 Button으로 넣어도 됨.
      /// </summary>
      public void OnClickSortDateTab( int sort_index_ )
      {
         ChangeFilter();
      }


      public enum _e_type : int
      {
         date = 0,
         info,
      }
   }
}
