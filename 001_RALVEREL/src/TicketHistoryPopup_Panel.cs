/*
 * Drives the recycled, paged scroll list of ticket history, mixing date headers and info rows.
 * Init, ChangeFilter and the scroll-triggered CheckNeedUpdate ask the parent popup to send
 * requests. _send_req_yn holds back scroll requests until SetDisp receives the answer. SetDisp
 * merges the parent's grouped list into _lists, pads it with nulls to the expected total, and
 * sizes the view one slot larger than the list. OnUpdate builds hidden placeholder items for slots
 * past the list, and UpdateListItem shows them again when they are reused with data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;



namespace RALVEREL
{
   public class TicketHistoryPopup_Panel : MonoBehaviour
   {
	// 인스펙터에서 할당.
      [SerializeField] private LoopListView2 _view = null;

		[SerializeField] private GameObject[] _go_items; 
      [SerializeField] private TicketHistoryPopup _go_parent;

		// 스크롤이 업데이트 되는 과정을 처리하기 위한 변수
      private int		_c_cl_page_count;
		private int		_page_cnt; // 한번에 페이지 
      /// <summary>
      /// Count of real rows the server last reported, with headers excluded. Scrolling stops
      /// requesting once _view_index reaches it.
      /// </summary>
      private int _total_cnt_for_realdata;
      /// <summary>
      /// Running count of data rows received, used as the start index of the next request.
      /// </summary>
      private int _view_index;

      private bool _send_req_yn = false;
      private int _scroll_index = 0;

      public	List<TicketHistory.GroupListData>	_lists = new List<TicketHistory.GroupListData>(); //< 데이터 집합

      [SerializeField] private GameObject _no_data_obj;


      private void Awake()
      {
         // OnUpdate becomes the item factory; the list starts with zero items.
         _view.InitListView( 0 , OnUpdate);

         _view.mOnScrollChangedAction = new Action<int>( OnScrollChangedAction );
      }

      private void OnEnable()
      {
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
         _view.ResetListView( true );
         // The page size is computed only here, so Init must run before scrolling can request
         // more.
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

         // For example, with a base of 10 and 30 rows received, a scroll index above 20 requests
         // 30 more rows starting at 30.
         if( _scroll_index > ( _view_index - _c_cl_page_count ) )
         {
            _page_cnt = _c_cl_page_count * 3;
            _send_req_yn = true;
			 	_go_parent.SendUpdate( _view_index, false );
         }
		} // func


      /// <summary>
      /// 데이터 설정.
		/// NOTE : 날짜와 아이템 같이 처리해주세요.
      /// </summary>
      public void SetDisp(lcs_sys.P_ME_Ticket_History_RES pk_, int total_cnt_, int start_idx_, List<TicketHistory.GroupListData> lists_ )
      {
			// 더미를 붙이기전 적용된 리스트 카운트
			int _pre_list_cnt = _lists.Count;

			_total_cnt_for_realdata = pk_.total_cnt;

			_view_index += pk_.datas.Count;
			_send_req_yn = false;

			// A response at index 0 is a fresh first page, so the view is emptied first.
			if( pk_.s_idx == 0 )
			{
				_view.SetListItemCount( 0, true );
			}
         // The empty-state object is shown exactly when the incoming grouped list is empty.
         _no_data_obj.SetActive( ( lists_.Count > 0 ) ? false : true );

			// A total of zero clears entries and paging counters.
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
		
			 			// Pads with nulls up to and including start_idx_. For example, 3 held and
			 			// a start of 5 adds 3, which makes index 5 valid.
			 			int _add_format_cnt = start_idx_ + 1 - _lists.Count;
			 			for( int i = 0; i < _add_format_cnt; ++ i )
			 			{
			 				_lists.Add( null );
			 			}
			 		}

			 		int view_idx = start_idx_;
			 		foreach( var temp_data in lists_ )
			 		{
			 			bool _check_yn = false;
						   
			 			if( _lists.Count > view_idx )
			 			{
			 				// This is a reference comparison: a slot already holding the same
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
              // Only a currently shown row is redrawn here. A missing item makes UpdateListItem
              // return, and the row is built later in OnUpdate.
              LoopListViewItem2 item = _view.GetShownItemByItemIndex(view_idx);
              UpdateListItem( item, view_idx );
            }
            ++view_idx;
					}

					// Null placeholders stand for rows not loaded yet and are treated as info
					// rows.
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
				 // A non-empty list gets one extra view slot. For example, 12 entries size the
				 // view to 13, and OnUpdate renders index 12 as a hidden info item.
				 _view.SetListItemCount( _lists.Count == 0 ? _lists.Count : _lists.Count + 1, false);
			 }

			 // Rechecks at once, since the new rows may already fall short of the scroll position.
			 CheckNeedUpdate();
		} // func


      private void UpdateListItem( LoopListViewItem2 item_, int idx_ )
      {
         if ( null == item_ )
         {
            return;
         }

         // Items built hidden by OnUpdate can be reused for real data, so they are reactivated
         // before drawing.
         if ( !item_.gameObject.activeSelf )
         {
            item_.gameObject.SetActive( true );
         }

         _e_type type = GetItemType( idx_ );
         if ( _e_type.date == type )
         {
            TicketHistoryPopup_Date_Item info = item_.GetComponent<TicketHistoryPopup_Date_Item>();
            if ( null != info )
            {
               info.SetDisp( GetItemInfo( idx_ ) );
               return;
            }
         }
         else
         {
            TicketHistoryPopup_Info_Item info = item_.GetComponent<TicketHistoryPopup_Info_Item>();
            if ( null != info )
            {
               info.SetDisp( GetItemInfo( idx_ ) );
            }
         }
      } // func


      /// <summary>
      /// 데이터 리턴.
      /// </summary>
      private TicketHistory.GroupListData GetItemInfo( int idx_ )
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
         if ( idx_ < 0 )
         {
            return null;
         }

         LoopListViewItem2 item = null;
         // Indexes past the list, such as the extra slot, get an inactive info item instead of
         // null.
         if ( _lists.Count <= idx_ )
         {
            item = view_.NewListViewItem( _go_items[ (int)_e_type.info ].name );
            item.gameObject.SetActive( false );
            return item;
         }

         // _go_items index 0 is the date prefab and 1 the info prefab, matching _e_type.
         item = view_.NewListViewItem( _go_items[ ( int )GetItemType( idx_ ) ].name );
         UpdateListItem( item, idx_ );
         return item;
      }


      /// <summary>
      /// 타입 리턴.
      /// </summary>
      private _e_type GetItemType( int idx_ )
      {
         // Null and out-of-range slots count as info rows; only is_main entries are date headers.
         TicketHistory.GroupListData data = GetItemInfo( idx_ );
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
