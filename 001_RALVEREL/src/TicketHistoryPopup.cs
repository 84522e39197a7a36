/*
 * Runs the ticket history request cycle. It builds each request, filters responses by view id,
 * groups returned rows under date headers, and hands the grouped list to the panel. The panel
 * starts paging through Init, ChangeFilter and scrolling, each ending in SendUpdate. Every reset
 * takes a fresh view id, so Draw_P_ME_Ticket_History_RES drops answers to older requests. The
 * filter button, the ticket selector and the ShowPopup parameters set the filter type and ticket
 * number sent with each request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;



namespace RALVEREL
{
   public class TicketHistoryPopup : BasePopupMonoBehaviour
   {
      [SerializeField] private TicketHistoryPopup_UpperScroll _scroll;
      [SerializeField] private TicketHistoryPopup_Panel _panel;

      /// <summary>
      /// Id of the current request series. It is replaced on every reset so that stale responses
      /// can be told apart.
      /// </summary>
      private int		_view_uid;

      /// <summary>
      /// Position supplied by the server and sent back in the next request; zeroed on reset.
      /// </summary>
      private long	_db_start_idx;
      /// <summary>
      /// Number of date headers in _group_list, so _group_list.Count minus this value is the number
      /// of data rows held.
      /// </summary>
      private int		_group_item_count;
      //	서버에서 받은 값이 그룹에서 몇번째에 들어 있었나?
      private int		_panel_s_idx;

      private int _ticket_no;

      [SerializeField] private UIFilter _filter;
      private FilterInfo _filterInfo;
      private int _selectFilterIdx;
      private _e_filter_ticket_history _ft_history_ty = _e_filter_ticket_history.all;

	   // OSA에서 사용하는 리스트(데이터 소스)
		private List<TicketHistory.GroupListData> _group_list = new List<TicketHistory.GroupListData>();

      /// <summary>
      /// True only until the first request is sent, since no shown code sets it back. The ticket
      /// list for the upper scroll is therefore asked for once.
      /// </summary>
      private bool _is_request_ticket_list = true;


      // ----------------
      public TicketHistoryPopup() : base( PopupController.PopupType.TicketHistoryPopup ) {}
      public override long onGetGCKey()	{ return 0;	}


      private void Start()
      {
         _filter._button.onClick.AddListener( OnClickFilter );
      }


      /// <summary>
      /// 팝업 오픈.
      /// </summary>
      /// <returns></returns>
      public override bool ShowPopup()
      {
         {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if ( rt != null )
                UIUtil.SetOffsets( rt, 0, 0, 0, 0 );
         }

         // panel_s_idx and ticket_idx come from the popup parameters; the first filter entry is
         // the default.
         _panel_s_idx = _vParam.GetInt( "panel_s_idx" );
			_ticket_no = _vParam.GetInt( "ticket_idx" ); //< 유저가 선택한, 해당 티켓의 기록을 요청 (더하기 리스트에서 호출 예정)

         _filterInfo = FilterDataHelper.GetFilterInfo( _e_filter_type.TicketHistory );
         FilterInfo.Data defaultData = _filterInfo.data[ 0 ];
         _filter.SetFilterData( defaultData );

         _panel.gameObject.SetActive( true );
         _panel.Init();
         return true;
      }




		/// <summary>
		/// 팝업 닫기.
		/// </summary>
		override public void ClosePopup( bool auto_close_ = false )
      {
         base.ClosePopup( auto_close_ );
      }


		/// <summary>
		/// 업데이트 요청.
		/// </summary>
		public void SendUpdate( int s_idx_, bool change_filter_ = false )
      {
			// A reset allocates a new view id and drops the grouped rows and header count before
			// sending. Paging requests keep them.
			if( change_filter_ == true )
			{
				_view_uid 				= DataManager.Instance.alloc_sequential_key();
				_db_start_idx 			= 0;
				_group_list.Clear();
				_group_item_count		= 0;
			}

			SocketManager.Instance.Sender.lcs_P_ME_Ticket_History_REQ( _view_uid, _ticket_no, _ft_history_ty, s_idx_, _panel.GetPageCnt(), _db_start_idx, _is_request_ticket_list );

         _is_request_ticket_list = false;
		} // func



      /// <summary>
      /// 티켓 선택.
      /// </summary>
      public void ChangedTicketNo( int ticket_no_ )
      {
         // Selecting the current ticket again does nothing. Otherwise the panel resets and
         // requests again with the new ticket number.
         if ( ticket_no_ == _ticket_no )
            return;

         _ticket_no = ticket_no_;
		
         _panel.ChangeFilter();
		} // func


		/// <summary>
		/// 업데이트 응답.
		/// </summary>
		public void Draw_P_ME_Ticket_History_RES( lcs_sys.P_ME_Ticket_History_RES pk_ )
      {
         // Ignores responses to an older view id.
         if ( pk_.view_uid != _view_uid )
         {
            return;
         }

       _db_start_idx = pk_.db_start_idx;

       _ticket_no = pk_.ticket_no;

       if ( pk_.is_request_ticket_list )
       {
         _scroll.SetDisp( pk_.ticket_list, _panel_s_idx );
       }


				for( int _item_list_idx = 0; _item_list_idx < pk_.datas.Count; ++_item_list_idx )
				{
					TicketHistory.GroupListData _added_info;

					int _real_pos_idx = pk_.s_idx + _item_list_idx;

					// Rejects a batch that would leave a gap: a row's position may not exceed the
					// data rows already held. For example, with 20 rows held, a batch at s_idx 25
					// is logged and the response is dropped before the panel update.
					if( _real_pos_idx != 0
						&& _real_pos_idx > ( _group_list.Count - _group_item_count ) )
					{
						 HSDebug.ErrLog( "TDollar_History", "Draw_P_ME_Ticket_History_RES real_pos:" + _real_pos_idx + " pre_list_cnt:" + ( _group_list.Count - _group_item_count ) );
						return;
					}

                // 새 날짜의 경우.
                if ( _real_pos_idx == 0
                    || GlobalTimeManager.CheckSame_MonthDate( _group_list[ _group_list.Count - 1 ].list.log_time, pk_.datas[ _item_list_idx ].log_time ) == false )
                {
                    // 헤더를 넣는다.
                    _added_info = new TicketHistory.GroupListData();
                    // Position 0 is tested first, so the last entry is never read from an empty
                    // list. A header reuses the row's data so the date item can read its log_time.
                    // For example, rows dated d1, d1, d2 from position 0 become header, row, row,
                    // header, row, adding two headers.
                    _added_info.is_main = true;
                    _added_info.list = pk_.datas[ _item_list_idx ];
                    _group_list.Add( _added_info );

					_group_item_count++;
				}


				// 항목 입력.
					 _added_info = new TicketHistory.GroupListData();
					 _added_info.is_main = false;
				 _added_info.list = pk_.datas[ _item_list_idx ];

            _group_list.Add( _added_info);

				} // for( int _item_list_idx = 0; _item_list_idx < pk_.datas.Count; ++_item_list_idx )


			// The panel gets the whole grouped list from index 0. The total is the server's row
			// total plus the headers so far, so trailing null slots stand for rows not loaded yet.
			_panel.SetDisp( pk_, pk_.total_cnt + _group_item_count, 0, _group_list );
        } // func


      /// <summary>
      /// 팝업 닫기.
      /// </summary>
      private System.Collections.IEnumerator ClosePopupRoutine()
         {
         // Plays the move-out animation when one is attached and waits for it before closing.
         FullScreenPanelOpenAnimator fullScreenPopupOpenAnimator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
         if ( fullScreenPopupOpenAnimator != null )
         {
            yield return StartCoroutine( fullScreenPopupOpenAnimator.MoveOutFullScreen() );
         }

         ClosePopup();
      }

      /// <summary>
      /// 팝업 닫기.
      /// </summary>
      public override void OnClickClose()
      {
      	LazySingleton<RALVEREL.SystemManager>.Instance.Sound.PlayOneShot( SoundService._e_effect.buttun_click );

         StartCoroutine( ClosePopupRoutine() );
      }


      private void OnClickFilter()
      {
         PopupManager.Instance.ShowFilterPopup( _filterInfo, _selectFilterIdx, OnCompleteSelectOrder, ETheme.Light );
      }


      private void OnCompleteSelectOrder(int idx)
      {
         _filter.SetFilterData( _filterInfo.data[ idx ] );
         _selectFilterIdx = idx;
         // The chosen entry's etc value is cast to the history filter type sent with later
         // requests.
         _ft_history_ty   = (_e_filter_ticket_history)_filterInfo.data[ idx ].etc;
         _panel.ChangeFilter();
      }
   }
}
