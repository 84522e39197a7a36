/*
 * Shows the tournament player ranking as a virtualized OSA list that is filled page by page from
 * server packets. InitScroll stores keys and allocates a request key, and a once-per-second time
 * signal sends a players-start request whenever the first visible index, tracked in Update,
 * differs from the last index requested. Players-change packets reach SetDisp, which sizes _lists
 * to the server total, fills received rows and pads unknown ones with empty models; ReDisp then
 * matches the adapter's item count. One row at a time can be expanded: this asks for that player's
 * table detail and animates the row's height. end_view sends the end request and clears the key.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.Util.Animations;

namespace RALVEREL
{
	public class Tournament_Information_PanelPlayers_BodyPlayers : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
	{
		[SerializeField]
		private GameObject[] _goItems = null;
		[SerializeField]
		private GameObject _no_data_obj = null;

		/// <summary>
		/// Page size used in requests, computed from _goItems in ResetScroll. CheckTotalCnt asks
		/// for three pages at once.
		/// </summary>
		int _c_cl_page_count = 0;
		/// <summary>
		/// Index of the first visible item, refreshed every Update. The timer compares it against
		/// _sended_view_index to decide when to request.
		/// </summary>
		int _view_index = 0;
		/// <summary>
		/// One past the highest row index filled from server data. CheckTotalCnt lowers it when the
		/// list has shrunk below it.
		/// </summary>
		int _recv_total_cnt = 0;
		/// <summary>
		/// Set by InitScroll so a second InitScroll is ignored. Timer requests run only while it is
		/// set, and renewal and OnDisable clear it.
		/// </summary>
		bool _view_start = false;
		_e_si_no _si_no = _e_si_no.none;
		RALVEREL.tour._e_state _state = RALVEREL.tour._e_state.none;
		RALVEREL.tour._e_lr_state _lr_state = RALVEREL.tour._e_lr_state.none;
		RALVEREL.tour._e_satellite_stage _satelliteStage = RALVEREL.tour._e_satellite_stage.none;
		RALVEREL.tour._e_multiday_step _multiDayStep = RALVEREL.tour._e_multiday_step.none;
		public lcs_mtt.P_MTT_Tables_Detail_Change_INFO _table_detail_info = null;
		
		// 몇 번부터 시작했는지 확인 하기 위해
		int _sended_view_index = -1;
		
		public List<ClientModel> _lists = new List<ClientModel>();
		
		int		_club_no = -1;
		int		_tour_no = -1;
		
		long	_gc_key = -1;
		
		/// <summary>
		/// Key tied to the current server subscription. A value of 0 means no view is open, which
		/// start_view and end_view both check.
		/// </summary>
		int _mtt_player_info_key = 0;
		
		/// <summary>
		/// Index of the single expanded row, or -1 when every row is at default size.
		/// </summary>
		public int _expand_item_idx = -1;
		
		// Animations
		ExpandCollapseAnimationState _ExpandCollapseAnimation;
		ExpandCollapseAnimationState _ContractCollapseAnimation;
		private const float EXPAND_COLLAPSE_ANIM_DURATION = .2f; // seconds

		/// <summary>
		/// Passed unchanged to every row in UpdateListItem.
		/// </summary>
		RALVEREL.tour._e_bounty _bountyType;
		#region implemented abstract members of OSA
		
		/// <summary>
		/// Rows that arrived before initialization were only stored in _lists, so ReDisp creates
		/// their items now.
		/// </summary>
		protected override void OnInitialized()
		{
			base.OnInitialized();
			ReDisp();
		}

		public void SetBountyType(RALVEREL.tour._e_bounty bountyType)
		{
			_bountyType = bountyType;
		}
		
		/// <summary>
		/// Showing the view restarts the list from scratch. Clearing _sended_view_index matters
		/// when ResetScroll returns early, because the timer then re-requests on its next tick.
		/// </summary>
		public void OnChangedView( bool show_yn_ )
		{
			if( show_yn_ == true )
			{
				_sended_view_index = -1;
				
				ResetScroll();
			}
		}

		/// <summary>
		/// The time signal listener is connected on enable and disconnected on disable, so requests
		/// only tick while the list is active.
		/// </summary>
		protected override void OnEnable()
		{
			base.OnEnable();
			
			Set_Signal_Manager( true );
		}
		
		/// <summary>
		/// The expanded row snaps back to default size without animation. If a view was started, it
		/// is ended so the server stops sending while the list is hidden.
		/// </summary>
		protected override void OnDisable()
		{
			base.StopMovement();
			
			Set_Signal_Manager( false );

			if( -1 != _expand_item_idx )
			{
				var use_change_anim = false;
				RequestChangeItemSizeAndUpdateLayout( _expand_item_idx, _Params.DefaultItemSize, false, true, use_change_anim );
				
				_expand_item_idx = -1;
			}
			
			if( true == _view_start )
			{
				_view_start = false;

				_sended_view_index = -1;
				
				end_view();
			}
			
			base.OnDisable();
		}
		#endregion
		
		/// <summary>
		/// Only allocates a key; it sends nothing. The first request is sent by the next timer
		/// tick, because _sended_view_index is -1 and never equals _view_index.
		/// </summary>
		private void start_view()
		{
			if( 0 != _mtt_player_info_key )
			{
				return;
			}
			
			_mtt_player_info_key = FSMonoSingleton< DataManager >.Instance.alloc_sequential_key();
		}
		
		/// <summary>
		/// A fresh key is allocated and the started flag cleared, so the InitScroll that follows is
		/// not blocked.
		/// </summary>
		public void renewal()
		{
			_view_start = false;
			
			_mtt_player_info_key = FSMonoSingleton< DataManager >.Instance.alloc_sequential_key();
		}
		
		/// <summary>
		/// Does nothing when no key is held, so calling it twice sends only one end request.
		/// </summary>
		public void end_view()
		{
			if( 0 == _mtt_player_info_key )
			{
				return;
			}
			
			if( -1 != _expand_item_idx )
			{
				var use_change_anim = false;
				RequestChangeItemSizeAndUpdateLayout( _expand_item_idx, _Params.DefaultItemSize, false, true, use_change_anim );
				_expand_item_idx = -1;
			}
			
			RefreshVisibleItems();
			
			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_End_REQ( ( int ) _gc_key, _mtt_player_info_key );
			_mtt_player_info_key = 0;
		}
		
		private void Set_Signal_Manager( bool init_ )
		{
			FSSignalService.Connect( init_,
				FSSignalKeys.TimeSecondChanged,
				new FSSignal.Listen( OnSignalNoticeTimeChange ) );

		}
		
		/// <summary>
		/// Example: the list is scrolled so item 40 is first visible while 0 was last sent. The
		/// next tick records 40, allocates a new key, and requests a page starting at 40.
		/// </summary>
		public void OnSignalNoticeTimeChange( HSVariant vParam )
		{
			if( !_view_start )
			{
				return;
			}
			
			if( _view_index != _sended_view_index )
			{
				_sended_view_index = _view_index;
				_mtt_player_info_key = FSMonoSingleton< DataManager >.Instance.alloc_sequential_key();
				
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ( ( int ) _gc_key, _tour_no, _sended_view_index, _c_cl_page_count, true, false, true, _mtt_player_info_key );
			}
		}
		
		/// <summary>
		/// Resets paging, the list, context fields and the expanded row, and finishes any running
		/// height animation at once.
		/// </summary>
		private void ClearData()
		{
			_c_cl_page_count = 0;
			
			_view_index = 0;
			_sended_view_index = -1;
			
			_lists.Clear();
			
			_recv_total_cnt = 0;
			_si_no = _e_si_no.none;
			_state = RALVEREL.tour._e_state.none;
			_lr_state = RALVEREL.tour._e_lr_state.none;
			
			_expand_item_idx = -1;
			_table_detail_info = null;
			
			// Animations
			ForceStopAnimation( ref _ExpandCollapseAnimation );
			ForceStopAnimation( ref _ContractCollapseAnimation );
		}
		
		/// <summary>
		/// A zero tour number is rejected outright.
		/// </summary>
		public void InitScroll( int club_no_, int tour_no_, long gc_key_, _e_si_no si_no, RALVEREL.tour._e_state state )
		{
			// 삭제시 목록이 잘못 로딩되는 문제 해결
            if (0 == tour_no_)
                return;
			
			if( _view_start == true )
				return;
			
			_view_start = true;
			
			_club_no = club_no_;	// 마우스 휠 이벤트 발생 시 사용 할 선수 리스트의 클럽 번호
			_tour_no = tour_no_;
			_gc_key = gc_key_;
			_si_no = si_no;
			_state = state;
			
			start_view();
		}

		/// <summary>
		/// Example: the total is 100 and rows 0 to 19 have arrived, so _recv_total_cnt is 20 and
		/// _lists.Count is 100. This sends a request from 20 for three pages. If the list shrank
		/// below the received count, the count is lowered instead.
		/// </summary>
		public void CheckTotalCnt()
		{
			if( _lists.Count != _recv_total_cnt )
			{
				if( _lists.Count < _recv_total_cnt )
				{
					_recv_total_cnt = _lists.Count;
				}
				else
				{
					LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ( ( int ) _gc_key, _tour_no, _recv_total_cnt, _c_cl_page_count * 3, false, true, true, _mtt_player_info_key );
				}
			}
		}
		
		/// <summary>
		/// Returns until InitScroll has set the club and tour numbers. After ClearData, _view_index
		/// is 0, so the first page is requested from the top and marked as sent, which stops the
		/// timer from repeating it.
		/// </summary>
		public void ResetScroll()
		{
			if( -1 == _club_no || -1 == _tour_no )
				return;
						
			ClearData();	// 스크롤 리셋 
			
			_c_cl_page_count = GlobalFunction.CalcPageCount( _goItems );

			_mtt_player_info_key = FSMonoSingleton< DataManager >.Instance.alloc_sequential_key();
			
			_sended_view_index = _view_index;

			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ( ( int ) _gc_key, _tour_no, _view_index, _c_cl_page_count, true, true, true, _mtt_player_info_key );
		}

		public void Draw_P_MTT_Players_Change_INFO( lcs_mtt.P_MTT_Players_Change_INFO pk_ )
		{
			_state = pk_.state;
			_lr_state = pk_.lr_type;
			SetDisp( pk_.total_cnt, pk_.s_idx, pk_.curr_blind_bb, pk_.datas );
		}

		/// <summary>
		/// Packets for other tours are ignored. The detail is applied only when the expanded row is
		/// visible, has data, and sits at the packet's table.
		/// </summary>
		public void Draw_P_MTT_Tables_Detail_Change_INFO( lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_ )
		{
			if( _tour_no != info_.tourNo )
				return;
			
			_table_detail_info = info_;
			
			if( -1 != _expand_item_idx )
			{
				var expand_item = GetItemViewsHolderIfVisible( _expand_item_idx );

				if( null != expand_item )
				{
					var item = GetItem( _expand_item_idx );
					
					if( null != item && null != item._data )
					{
						if( item._data.table_no != info_.table_no )
						{
							return;
						}

						var player_item = expand_item.root.GetComponent< Lobby_Mtt_Infomation_Players_Players_Item >();
					
						if( null != player_item )
						{	
							player_item.Draw_P_MTT_Tables_Detail_Change_INFO( info_ );
						}
					}
				}
			}
		}

		public void SetState(RALVEREL.tour._e_state state, RALVEREL.tour._e_satellite_stage satelliteStage, RALVEREL.tour._e_multiday_step multiDayStep)
		{
			_state = state;
			_satelliteStage = satelliteStage;
			_multiDayStep = multiDayStep;
		}

		/// <summary>
		/// Example: _lists has 5 rows, the total is 10, the start is 8 and two rows arrive. Nothing
		/// is trimmed; indexes 5 to 7 are padded with empty models, rows 8 and 9 are appended,
		/// _recv_total_cnt becomes 10, and no tail padding is needed.
		/// </summary>
		public void SetDisp( int total_cnt_, int start_idx_ ,int bb, List< lcs.P_MTT_InGame_Rank_Change > lists_ )
		{
			_no_data_obj.SetActive( 0 >= total_cnt_ );
			
			if( 0 == total_cnt_ )
			{
				_lists.Clear();
			}
			else
			{
				// Drops rows from the end when the server total has shrunk.
				var minus = _lists.Count - total_cnt_;
				for( var i = 0; i < minus; ++i )
				{
					_lists.RemoveAt( _lists.Count - 1 );
				}
				
				var remain_plus = start_idx_ - _lists.Count;
				for( var i = 0; i < remain_plus; ++i )
				{
					// Gap rows before the received page carry the big blind but no data and no
					// multi-day step.
					_lists.Add( new ClientModel( 0, bb, RALVEREL.tour._e_multiday_step.none, null ) );
				}
				
				for( var i = 0; i < lists_.Count; ++i )
				{
					var idx = start_idx_ + i;
					if( _lists.Count > idx )
					{
						_lists[ idx ]._data = lists_[ i ];
					}
					else
					{
						_lists.Add( new ClientModel( 0, bb, _multiDayStep, lists_[ i ] ) );
					}
					
					if( idx >= _recv_total_cnt )
					{
						_recv_total_cnt = idx + 1;
					}
				}

				var plus = total_cnt_ - _lists.Count;
				for( var i = 0; i < plus; ++i )
				{
					_lists.Add( new ClientModel( 0, bb, _multiDayStep, null ) );
				}
			}
			
			// Before initialization only _lists is updated; OnInitialized builds the items later.
			if( true == IsInitialized )
			{
				ReDisp();
			}
			
			CheckTotalCnt();
		}
		
		/// <summary>
		/// Items are appended or removed at the end only, so existing indexes keep matching _lists.
		/// </summary>
		private void ReDisp()
		{
			if( _lists.Count > GetItemsCount() )
			{
				InsertItems( GetItemsCount(), _lists.Count - GetItemsCount() );
			}
			else if( _lists.Count < GetItemsCount() )
			{
				var minus = GetItemsCount() - _lists.Count;
				RemoveItems( GetItemsCount() - minus, minus );
			}
			
			RefreshVisibleItems();
		}
		
		/// <summary>
		/// The expanded row is not redrawn through UpdateListItem. It only has SetExpand(true)
		/// called when its shown nickname differs from the model's. Every other visible row is
		/// fully redrawn.
		/// </summary>
		private void RefreshVisibleItems()
		{
			for( var i = 0; i < VisibleItemsCount; ++i )
			{
				var item = GetItemViewsHolder( i );
				
				if( null != item )
				{
					if( item.itemIndexInView == _expand_item_idx )
					{
						var expand_item = GetItemViewsHolderIfVisible( _expand_item_idx );
						if( null != expand_item )
						{
							var item_data = GetItem( _expand_item_idx );
							
							if( null != item_data && null != item_data._data )
							{
								var player_item = expand_item.root.GetComponent< Lobby_Mtt_Infomation_Players_Players_Item >();
								
								if( null != player_item && player_item._nick_name != item_data._data.nickname )
									player_item.SetExpand( true );
							}
						}
					}
					else
					{
						UpdateListItem( item, item.itemIndexInView );
					}
				}
			}
		}
		
		/// <summary>
		/// Rows with no data yet still get drawn; info._data is null for padding rows.
		/// </summary>
		private void UpdateListItem( BaseItemViewsHolder item_, int idx_ )
		{
			if( null == item_ )
				return;
			
			var player_item = item_.root.GetComponent< Lobby_Mtt_Infomation_Players_Players_Item >();
			if( null != player_item )
			{
				var info = GetItem( idx_ );
				if( null == info )
					return;
				player_item.SetDisp( idx_, _si_no, _club_no, _tour_no, _state, _lr_state, _lists.Count, _bountyType,info._multiDayStep,info._bb, info._data );
			}
		}
		
		#region Animations

		protected override void CancelUserAnimations()
		{
			_ExpandCollapseAnimation = null;
			_ContractCollapseAnimation = null;
			base.CancelUserAnimations();
		}

		/// <summary>
		/// An animation whose row index no longer exists in _lists is dropped. Otherwise the
		/// model's expanded amount is updated and the row resized, and a finished expand scrolls
		/// its row into view.
		/// </summary>
		void AdvanceExpandCollapseAnimation()
		{
			if( null != _ExpandCollapseAnimation && null == GetItem( _ExpandCollapseAnimation.itemIndex ) )
				_ExpandCollapseAnimation = null;

			if( null != _ExpandCollapseAnimation )
			{
				var itemIndex = _ExpandCollapseAnimation.itemIndex;

				GetItem( itemIndex ).ExpandedAmount = _ExpandCollapseAnimation.CurrentExpandedAmount;
				ResizeViewsHolderIfVisible( itemIndex );
				if( null != _ExpandCollapseAnimation && _ExpandCollapseAnimation.IsDone )
				{
					ScrollTo( _ExpandCollapseAnimation.itemIndex, 0, 0 ); // make sure it's visible in case its size increased
					_ExpandCollapseAnimation = null;
				}
			}

			if( null != _ContractCollapseAnimation && null == GetItem( _ContractCollapseAnimation.itemIndex ) )
				_ContractCollapseAnimation = null;

			if( null != _ContractCollapseAnimation )
			{
				var itemIndex = _ContractCollapseAnimation.itemIndex;

				GetItem( itemIndex ).ExpandedAmount = _ContractCollapseAnimation.CurrentExpandedAmount;
				ResizeViewsHolderIfVisible( itemIndex );
				if( null != _ContractCollapseAnimation && _ContractCollapseAnimation.IsDone )
				{
					_ContractCollapseAnimation = null;
				}
			}
		}

		float GetModelExpandedSize()
		{
			return 658.0f;
		}

		/// <summary>
		/// Example: with a default size of 100 and an ExpandedAmount of 0.5, the result is 100 +
		/// (658 − 100) × 0.5 = 379.
		/// </summary>
		float GetModelCurrentSize( ClientModel model )
		{
			var expandedSize = GetModelExpandedSize();

			return Mathf.Lerp( _Params.DefaultItemSize, expandedSize, model.ExpandedAmount );
		}

		public void ResizeViewsHolderIfVisible( int itemIndex )
		{
			var model = GetItem( itemIndex );
			var sizeOfTarget = GetModelCurrentSize( model );
			var use_change_anim = false;
			RequestChangeItemSizeAndUpdateLayout( itemIndex, sizeOfTarget, false, true, use_change_anim );

			// Just for the effect/animation: resize the actual root too, not only the views holder (to create a smoother animation)
			var visibleViewsHolder = GetItemViewsHolderIfVisible( itemIndex );

			if( null != visibleViewsHolder )
			{
				var oldScale = visibleViewsHolder.root.localScale;
				visibleViewsHolder.root.localScale = oldScale * 0.99f;
				visibleViewsHolder.root.localScale = oldScale;
			}
		}
		
		/// <summary>
		/// Out-of-range indexes, including negative ones, return null rather than throwing.
		/// </summary>
		private lcs.P_MTT_InGame_Rank_Change GetItemInfo( int idx_ )
		{
			if( _lists.Count <= idx_ )
				return null;
            if(idx_ <0)
                return null;
			
			return _lists[ idx_ ]._data;
		}

		private ClientModel GetItem( int idx_ )
		{
			if( _lists.Count <= idx_ )
				return null;
            if(idx_ <0)
                return null;
			
			return _lists[ idx_ ];
		}

		/// <summary>
		/// The animation is finished at once and its final amount applied to the row if it still
		/// exists. The reference is cleared through ref.
		/// </summary>
		void ForceStopAnimation( ref ExpandCollapseAnimationState anim_ )
		{
			if( null != anim_ )
			{
				var itemIndex = anim_.itemIndex;
				var item = GetItem( itemIndex );
               
				anim_.ForceFinish();

				if( null != item )
				{
					item.ExpandedAmount = anim_.CurrentExpandedAmount;
					ResizeViewsHolderIfVisible( itemIndex );
				}
				anim_ = null;
			}
		}

		/// <summary>
		/// A contract already running on the same row is finished first so two animations don't
		/// fight over its height. Any earlier expand on another row is finished before being
		/// replaced.
		/// </summary>
		void SetItemExpand( ClientModel model_, int item_idx_ )
		{
			if( null != _ContractCollapseAnimation && _ContractCollapseAnimation.itemIndex == item_idx_ )
			{
				ForceStopAnimation( ref _ContractCollapseAnimation );
			}
			
			var anim = new ExpandCollapseAnimationState( _Params.UseUnscaledTime, Com.TheFallenGames.OSA.Core.Data.Animations.AnimationFunctionType.Smooth );
			anim.initialExpandedAmount = model_.ExpandedAmount;
			anim.duration = EXPAND_COLLAPSE_ANIM_DURATION;
			anim.itemIndex = item_idx_;
			anim.targetExpandedAmount = 1f;
			
			if( null != _ExpandCollapseAnimation )
			{
				ForceStopAnimation( ref _ExpandCollapseAnimation );
			}
			
			_ExpandCollapseAnimation = anim;
		}

		/// <summary>
		/// Mirror of SetItemExpand, animating the amount back to 0 over the same duration.
		/// </summary>
		void SetItemContract( ClientModel model_, int item_idx_ )
		{
			if( null != _ExpandCollapseAnimation && _ExpandCollapseAnimation.itemIndex == item_idx_ )
			{
				ForceStopAnimation( ref _ExpandCollapseAnimation );
			}
			
			var anim = new ExpandCollapseAnimationState( _Params.UseUnscaledTime, Com.TheFallenGames.OSA.Core.Data.Animations.AnimationFunctionType.Smooth );
			anim.initialExpandedAmount = model_.ExpandedAmount;
			anim.duration = EXPAND_COLLAPSE_ANIM_DURATION;
			anim.itemIndex = item_idx_;
			anim.targetExpandedAmount = 0f;
			
			if( null != _ContractCollapseAnimation )
			{
				ForceStopAnimation( ref _ContractCollapseAnimation );
			}
			
			_ContractCollapseAnimation = anim;
		}

		/// <summary>
		/// Example: row 3 is expanded and row 7 is clicked. Row 3 contracts, animated if visible or
		/// snapped otherwise, row 7 expands, and table detail is requested for row 7's table.
		/// Clicking row 7 again collapses it and sends the detail end request.
		/// </summary>
		public void OnExpandCollapseButtonClicked( int item_idx_ )
		{
			var item = GetItem( item_idx_ );
			if( null == item )
				return;

			if( -1 != _expand_item_idx )
			{
				if( _expand_item_idx != item_idx_ )
				{
					var old_idx = _expand_item_idx;
					_expand_item_idx = -1;

					var old_item_holder = GetItemViewsHolderIfVisible( old_idx );
					
					if( null != old_item_holder )
					{
						UpdateListItem( old_item_holder, old_item_holder.itemIndexInView );	// ClientModel 갱신이 필요 할 경우 End로 그냥 갱신 해줌
						var old_model = GetItem( old_idx );
						if( null != old_model )
						{
							SetItemContract( old_model, old_idx );
						}
					}
					else
					{
						var use_change_anim = false;
						RequestChangeItemSizeAndUpdateLayout( old_idx, _Params.DefaultItemSize, false, true, use_change_anim );
					}
				}
			}
			
			if( -1 == _expand_item_idx )
			{
				_expand_item_idx = item_idx_;
				
				SetItemExpand( item, item_idx_ );
			}
			else
			{
				_expand_item_idx = -1;
				RefreshVisibleItems();
				SetItemContract( item, item_idx_ );
			}

			// With no row expanded the detail subscription is ended. Otherwise detail is requested
			// only when the expanded row already has data.
			if( -1 == _expand_item_idx )
			{
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_End_REQ( 0, 0 );
			}
			else
			{
				var info = GetItemInfo( _expand_item_idx );

				if( null != info )
				{
					LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_REQ( _tour_no, info.table_no, LazySingleton<TableInfoManager>.Instance.GetGCIndex( _gc_key ) );
				}
			}
		}
		# endregion
		
		protected override void Start()
		{
			// You may also initialize your adapter here
			_Params.effects.Gallery.OverallAmount = 0f; // disable gallery effect

			base.Start();
		}

		/// <summary>
		/// The first visible item's index feeds the timer's paging requests. Animations advance
		/// only while one exists.
		/// </summary>
		protected override void Update()
		{
			base.Update();

			if( false == IsInitialized )
				return;

			if( 0 < VisibleItemsCount )
			{
				_view_index = GetItemViewsHolder( 0 ).ItemIndex;
			}
			else
			{
				_view_index = 0;
			}

			if( null != _ExpandCollapseAnimation || null != _ContractCollapseAnimation )
			{
				AdvanceExpandCollapseAnimation();
			}
		}
		
		// Helper classes
		
		public class ClientModel // models should be as small as possible, with less references as possible
		{
			/// <summary>
			/// Ranges from 0 (default size) to 1 (658), and is read by GetModelCurrentSize.
			/// </summary>
			public float ExpandedAmount { get; set; }
			/// <summary>
			/// Stays null until the server sends this row.
			/// </summary>
			public lcs.P_MTT_InGame_Rank_Change _data;
			public int _bb;
			public tour._e_multiday_step _multiDayStep;
			public ClientModel(float ExpandedAmount_, int bb, tour._e_multiday_step multiDayStep, lcs.P_MTT_InGame_Rank_Change data_) 
			{ 
				ExpandedAmount = ExpandedAmount_;
				_data = data_;
				_bb = bb;
				_multiDayStep = multiDayStep;
			}
		}
		
		// Mandatory. Invoked whenever the adapter needs a new ViewsHolder to represent an unseen item.
		// Default implementation simply returns  new BaseItemViewsHolder();
		protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
		{
			var instance = new BaseItemViewsHolder();
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, true, true);
			return instance;
		}

		// Mandatory.
		protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
		{

			// The holder is looked up again by index; if it is not visible, UpdateListItem returns
			// without drawing.
			var item = GetItemViewsHolderIfVisible( newOrRecycled.ItemIndex );
			
			UpdateListItem( item, newOrRecycled.ItemIndex );
		}
		
		protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
		{
			base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

			// Redraws the shifted holder so it shows the row now at its new index.
			var item = GetItemViewsHolderIfVisible( shiftedViewsHolder.ItemIndex );
			
			UpdateListItem( item, shiftedViewsHolder.ItemIndex );
		}
	}
}
