/*
 * Shows a server-paged list of tournament player rank rows in an OSA scroll view, where at most
 * one row can be expanded to show its table's details. InitScroll stores the club, tour and game
 * keys, and ResetScroll clears the models and requests the first page. Each
 * Draw_P_MTT_Players_Change_INFO reply goes through SetDisp, which sizes _lists to the reported
 * total with placeholder models and fills in the received rows. SetDisp then matches the OSA item
 * count to the list and requests any rows still missing. Update records the first visible index
 * every frame, and the TimeSecondChanged signal re-requests from that index when it has moved.
 * Expanding a row animates its size, requests table details that are forwarded to the expanded
 * item, and end_view (also run on disable) stops the server feed and zeroes the request key.
 */
using UnityEngine;
using System.Collections.Generic;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.DataHelpers;
using Com.TheFallenGames.OSA.Core.Data.Animations;
using Com.TheFallenGames.OSA.Util.Animations;
using Com.TheFallenGames.OSA.CustomParams;

namespace RALVEREL
{
	public class SatelliteDetail_PlayersPanel_PlayersInfo : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
	{
		/// <summary>
		/// Passed to GlobalFunction.CalcPageCount in ResetScroll to get the page size used by every
		/// players request.
		/// </summary>
		[SerializeField] GameObject[] _goItems;
		/// <summary>
		/// SetDisp shows this when the reported total is zero or less and hides it otherwise.
		/// </summary>
		[SerializeField] GameObject _no_data_obj = null;

		int _c_cl_page_count = 0;

		int _view_index = 0;// 화면에 보이는 페이지 
		int _sended_view_index = 0;// 페이지 보낸 셋팅
		/// <summary>
		/// Holds one past the highest row index received so far, which is not a count of received
		/// rows; CheckTotalCnt compares it with _lists.Count.
		/// </summary>
		int _recv_total_cnt = 0;// 받은 전체 count

		bool _view_start = false; // 뷰 시작 유무 ?초기화?

		RALVEREL.tour._e_state _state = RALVEREL.tour._e_state.none;
		RALVEREL.tour._e_lr_state _lr_state = RALVEREL.tour._e_lr_state.none;

		/// <summary>
		/// Holds one model per OSA item index. Rows not yet received are placeholders with null
		/// _data, so the list length follows the server's total.
		/// </summary>
		public List<ClientModel> _lists = new List<ClientModel>();
		public lcs_mtt.P_MTT_Tables_Detail_Change_INFO _table_detail_info = null;

		int _club_no = -1;
		int _tour_no = -1;
		long _gc_key = -1;
		/// <summary>
		/// Index of the single expanded row, or -1 when no row is expanded.
		/// </summary>
		public int _expand_item_idx = -1;
		/// <summary>
		/// Key sent with the players requests. A value of 0 means no view is running, which
		/// start_view and end_view check.
		/// </summary>
		int _mtt_player_info_key = 0;

		public class ClientModel
		{
			/// <summary>
			/// Expansion factor from 0 (collapsed) to 1 (expanded), used as the Lerp factor in
			/// GetModelCurrentSize.
			/// </summary>
			public float ExpandedAmount { get; set; }
			public lcs.P_MTT_InGame_Rank_Change _data;
			public ClientModel(float ExpandedAmount_, lcs.P_MTT_InGame_Rank_Change data_)
			{
				ExpandedAmount = ExpandedAmount_;
				_data = data_;
			}
		}

		protected override void OnInitialized()
		{
			base.OnInitialized();

			// Sends the first request only if InitScroll has already stored the keys; InitScroll's
			// own ResetScroll call returns early before initialization, so whichever of the two
			// runs last starts loading.
			ResetScroll();
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			// Keeps OnSignalNoticeTimeChange connected only while the component is enabled;
			// OnDisable disconnects it.
			Set_Signal_Manager(true);
		}

		protected override void OnDisable()
		{
			StopMovement();
			Set_Signal_Manager(false);

			if (-1 != _expand_item_idx)
			{
				// Clear expand prepare.
				var resetToDefault = false;
				// Sets the expanded row straight back to the default size without animating, so
				// the row is not left expanded when the component is re-enabled.
				RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, Parameters.DefaultItemSize, resetToDefault);
				_expand_item_idx = -1;
			}

			// Only a started view is ended, which keeps end_view's zero-key assertion from firing.
			if (_view_start)
			{
				_view_start = false;
				end_view();
			}


			base.OnDisable();
		}

		void start_view()
		{
			// A nonzero key means a view is already running, so a second call asserts and keeps
			// the current key.
			if (_mtt_player_info_key != 0)
			{
				Debug.Assert(false, "tour: SatelliteDetail_Item.start_view 진행중..두번 호출되면 안됨");
				return;
			}

			_mtt_player_info_key = RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.alloc_sequential_key();
		}

		/// <summary>
		/// Clears the started flag so InitScroll may run again, and takes a fresh key without
		/// sending any request.
		/// </summary>
		public void renewal()
		{
			_view_start = false;
			_mtt_player_info_key = RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.alloc_sequential_key();
		}

		public void end_view()
		{
			if (_mtt_player_info_key == 0)
			{
				Debug.Assert(false, "tour: SatelliteDetail_PlayersPanel_PlayersInfo.end_view 진행중이 아닌데..너무 많이 호출되는데..");
				return;
			}

			if (-1 != _expand_item_idx)
			{
				// Clear expand prepare.
				var resetToDefault = false;
				// Collapses the row without animating, and RefreshVisibleItems then rebinds it
				// like the other rows before the end request is sent with the current key.
				RequestChangeItemSizeAndUpdateLayout(_expand_item_idx, Parameters.DefaultItemSize, resetToDefault);
				_expand_item_idx = -1;
			}

			RefreshVisibleItems();


			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_End_REQ((int)_gc_key, _mtt_player_info_key);// 끝났으니까 보내지마~
			_mtt_player_info_key = 0;
		}


		#region SIGNAL FUNTION 
		void Set_Signal_Manager(bool init_)
		{
			// When init_ is true the handler is connected; when false it is disconnected.
			FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
		}

		public void OnSignalNoticeTimeChange(HSVariant vParam)
		{
			// 변했을때 보낸다
			if (_view_index != _sended_view_index)
			{
				_sended_view_index = _view_index;
				_mtt_player_info_key = RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.alloc_sequential_key();
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ((int)_gc_key, _tour_no, _sended_view_index, _c_cl_page_count, true, false, false, _mtt_player_info_key);
			}
		}
		#endregion

		void ClearData()
		{
			_c_cl_page_count = 0;
			_view_index = 0;
			_sended_view_index = 0;

			// _lists is cleared before the animations are force-stopped, so ForceStopAnimation
			// finds no model and discards the animations without resizing any row.
			_lists.Clear();
			_recv_total_cnt = 0;
			_state = RALVEREL.tour._e_state.none;
			_lr_state = RALVEREL.tour._e_lr_state.none;

			_expand_item_idx = -1;

			_table_detail_info = null;

			ForceStopAnimation(ref _ExpandCollapseAnimation);
			ForceStopAnimation(ref _ContractCollapseAnimation);
		}

		public void InitScroll(int club_no_, int tour_no_, long gc_key_)
		{
			// A tour number of 0 is ignored.
			if (tour_no_ == 0) return;
			if (_view_start)
			{
				Debug.Assert(false, "tour: 서버에 시작 요청 두번 하는 흐름임, 업장갱신할때 한번만 하게 흐름 보장");
				return;
			}
			_view_start = true;
			_club_no = club_no_;
			_tour_no = tour_no_;
			_gc_key = gc_key_;

			// start_view takes a key, and ResetScroll replaces it with another key when it sends
			// the first request.
			start_view();

			ResetScroll();
		}

		public void CheckTotalCnt()
		{
			// A list longer than the received extent means placeholders remain at the end, so the
			// rest is requested from the next index. For example, 50 items with rows 0 to 9
			// received asks from index 10 for three times the page size. A list shorter than
			// _recv_total_cnt, as after a zero total clears the list, asserts and clamps
			// _recv_total_cnt down to the list length.
			if (_lists.Count != _recv_total_cnt)
			{
				// 현재 받은 전체 카운터 보다 클경우 ? 서버에서 잘못한거임.. 이론상ㅋ
				if (_lists.Count < _recv_total_cnt)
				{
					Debug.Assert(false, "tour: SatelliteDetail_PlayersPanel_PlayersInfo.SetDisp Client Total Count Overflow - " + _lists.Count + "/" + _recv_total_cnt);
					_recv_total_cnt = _lists.Count;
				}
				else
				{

					// 서버에서 보낸 페이지 수만큼 보내지지 않았을 경우 한번더 요청
					// 이전 - c_cl_page_count 이후 - c_cl_page_count * 3
					LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ((int)_gc_key, _tour_no, _recv_total_cnt,
						_c_cl_page_count * 3, false, true, false, _mtt_player_info_key);
				}
			}
		}

		// 초기화
		public void ResetScroll()
		{
			if (!IsInitialized)
				return;

			if (-1 == _club_no || -1 == _tour_no)
			{
				Debug.Assert(false, "tour: SatelliteDetail_PlayersPanel_PlayersInfo_Scroll.ResetScroll 초기화 안하고 호출되면 안됨");
				return;
			}

			ClearData();

			_c_cl_page_count = GlobalFunction.CalcPageCount(_goItems);

			_mtt_player_info_key = RALVEREL.FSMonoSingleton<RALVEREL.DataManager>.Instance.alloc_sequential_key();
			// The request starts from _view_index, which ClearData has just reset to 0.
			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Players_Start_REQ((int)_gc_key, _tour_no, _view_index,
				_c_cl_page_count, true, true, false, _mtt_player_info_key);
			
		}

		public void Draw_P_MTT_Players_Change_INFO(lcs_mtt.P_MTT_Players_Change_INFO pk_)
		{
			// State and lr type are stored before SetDisp because UpdateListItem passes them to
			// every row it binds.
			_state = pk_.state;
			_lr_state = pk_.lr_type;

			SetDisp(pk_.total_cnt, pk_.s_idx, pk_.datas);

		}

		public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_)
		{
			// Details for any other tournament are ignored.
			if (_tour_no != info_.tourNo)
			{
				return;
			}

			// The details are stored even when no row is expanded.
			_table_detail_info = info_;

			if (-1 != _expand_item_idx)
			{
				BaseItemViewsHolder view_holder = GetItemViewsHolderIfVisible(_expand_item_idx);
				if (view_holder != null)
				{
					ClientModel client_model = GetItem(_expand_item_idx);
					if (client_model != null && client_model._data != null)
					{
						// Details for a table other than the expanded row's table are not
						// forwarded.
						if (client_model._data.table_no != info_.table_no)
						{
							return;
						}

						SatelliteDetail_PlayersPanel_PlayersInfo_Item item = view_holder.root.GetComponent<SatelliteDetail_PlayersPanel_PlayersInfo_Item>();
						if (null != item)
						{
							item.Draw_P_MTT_Tables_Detail_Change_INFO(info_);
						}
					}
				}
			}
		}

		/// <summary>
		/// Resizes _lists to total_cnt_ and writes the received rows from start_idx_. Example: with
		/// an empty list, total 50, start 0 and 10 rows, nothing is trimmed or padded first, the
		/// rows land at indexes 0 to 9, _recv_total_cnt becomes 10, and 40 placeholders follow. A
		/// later total of 30 against 50 models trims the last 20 first. Rows past the total are
		/// still appended, so the list can end up longer than total_cnt_.
		/// </summary>
		public void SetDisp(int total_cnt_, int start_idx_, List<lcs.P_MTT_InGame_Rank_Change> lists_)
		{
			if (total_cnt_ > 0)
			{
				_no_data_obj.SetActive(false);
			}
			else
			{
				_no_data_obj.SetActive(true);
			}

			if (total_cnt_ == 0)
			{
				// A zero total drops every model, and the OSA sync below then removes all items.
				_lists.Clear();
			}
			else
			{
				// total_cnt_이 변경 되었다거나 하는 이유로 리스트 재조정 하는 과정
				var remove_size = _lists.Count - total_cnt_;
				for (int i = 0; i < remove_size; i++)
				{
					_lists.RemoveAt(_lists.Count - 1);
				}

				// Pads with placeholders up to start_idx_, so the received rows land at their
				// server indexes.
				var add_size = start_idx_ - _lists.Count;
				for (int i = 0; i < add_size; i++)
				{
					_lists.Add(new ClientModel(0, null)); // OSA Item은 모델+그 모델을 사이즈 보정하기위한 위치 보정치가 필요함
				}

				for (int i = 0; i < lists_.Count; i++)
				{
					var idx = start_idx_ + i;
					if (_lists.Count > idx)
					{
						_lists[idx]._data = lists_[i];
					}
					else
					{
						_lists.Add(new ClientModel(0, lists_[i]));
					}

					// Tracks the received extent as the highest index plus one.
					if (idx >= _recv_total_cnt)
					{
						_recv_total_cnt = idx + 1;
					}
				}

				// total_cnt_이 변경 되었다거나 하는 이유로 리스트 재조정 하는 과정
				var add_size_last = total_cnt_ - _lists.Count;
				for (int i = 0; i < add_size_last; i++)
				{
					_lists.Add(new ClientModel(0, null)); // OSA Item은 모델+그 모델을 사이즈 보정하기위한 위치 보정치가 필요함
				}
			}

			// Matches the OSA item count to _lists.Count by inserting or removing at the end, so
			// existing items keep their indexes.
			if (_lists.Count > GetItemsCount())
			{
				InsertItems(GetItemsCount(), _lists.Count - GetItemsCount(), false);
			}
			else if (_lists.Count < GetItemsCount())
			{
				var count = GetItemsCount() - _lists.Count;
				RemoveItems(GetItemsCount() - count, count, false);
			}

			RefreshVisibleItems();
			// May send a follow-up request for the rows that are still missing.
			CheckTotalCnt();
		}

		void RefreshVisibleItems()
		{
			for (int i = 0; i < VisibleItemsCount; ++i)
			{
				var itemViewsHolder = GetItemViewsHolder(i);
				if (null != itemViewsHolder)
				{
					// The expanded row is not rebound here. It only gets SetExpand(true) when its
					// item's nickname differs from its model's nickname.
					if (itemViewsHolder.itemIndexInView == _expand_item_idx)
					{
						BaseItemViewsHolder view_holder = GetItemViewsHolderIfVisible(_expand_item_idx);
						if (view_holder != null)
						{
							ClientModel client_model = GetItem(_expand_item_idx);
							if (client_model != null && client_model._data != null)
							{
								SatelliteDetail_PlayersPanel_PlayersInfo_Item item = view_holder.root.GetComponent<SatelliteDetail_PlayersPanel_PlayersInfo_Item>();
								if (null != item && item._nick_name != client_model._data.nickname)
								{
									item.SetExpand(true);
								}
							}
						}
					}
					else
					{
						UpdateListItem(itemViewsHolder, itemViewsHolder.itemIndexInView);
					}
				}

			}
		}

		void UpdateListItem(BaseItemViewsHolder item_, int idx_)
		{
			if (null == item_)
			{
				return;
			}

			SatelliteDetail_PlayersPanel_PlayersInfo_Item item = item_.root.GetComponent<SatelliteDetail_PlayersPanel_PlayersInfo_Item>();
			if (null != item)
			{
				var model = GetItem(idx_);
				if (model == null)
				{
					return;
				}
				// Placeholder rows pass null _data to the item's SetDisp, along with the whole
				// list length.
				item.SetDisp(idx_, _club_no, _tour_no, _state, _lr_state, _lists.Count, model._data);
			}
		}

		#region EXPANCOLLAPCE

		ExpandCollapseAnimationState _ExpandCollapseAnimation;
		ExpandCollapseAnimationState _ContractCollapseAnimation;

		const float EXPAND_COLLAPSE_ANIM_DURATION = .2f;

		/// <summary>
		/// Runs from Update while either animation exists. Each step copies the animation's current
		/// amount into the model and resizes the row, and an animation whose index no longer has a
		/// model is dropped. A finished expansion scrolls to its row before being cleared; a
		/// finished contraction is simply cleared.
		/// </summary>
		private void AdvanceExpandCollapseAnimation()
		{
			if (null != _ExpandCollapseAnimation && null == GetItem(_ExpandCollapseAnimation.itemIndex))
			{
				_ExpandCollapseAnimation = null;
			}

			if (null != _ExpandCollapseAnimation)
			{
				int expanding_item_idx = _ExpandCollapseAnimation.itemIndex;
				var item = GetItem(expanding_item_idx);
				item.ExpandedAmount = _ExpandCollapseAnimation.CurrentExpandedAmount;
				ResizeViewsHolderIfVisible(expanding_item_idx);
				if ((null != _ExpandCollapseAnimation) && _ExpandCollapseAnimation.IsDone)
				{
					ScrollTo(_ExpandCollapseAnimation.itemIndex, 0f, 0f);
					_ExpandCollapseAnimation = null;
				}
			}

			if (null != _ContractCollapseAnimation && null == GetItem(_ContractCollapseAnimation.itemIndex))
			{
				_ContractCollapseAnimation = null;
			}

			if (null != _ContractCollapseAnimation)
			{
				var contracting_item_idx = _ContractCollapseAnimation.itemIndex;
				var item = GetItem(contracting_item_idx);
				item.ExpandedAmount = _ContractCollapseAnimation.CurrentExpandedAmount;
				ResizeViewsHolderIfVisible(contracting_item_idx);

				if ((null != _ContractCollapseAnimation) && _ContractCollapseAnimation.IsDone)
				{
					_ContractCollapseAnimation = null;
				}
			}

		}


		float GetModelExpandedSize()
		{
			// A fully expanded row targets this fixed size.
			var expanded_size = 1106.0f;
			return expanded_size;
		}

		float GetModelCurrentSize(ClientModel model)
		{
			float toSize = GetModelExpandedSize();
			// Example: with a default item size of 100 and ExpandedAmount 0.5, the size is 100 +
			// (1106 - 100) * 0.5 = 603.
			return Mathf.Lerp(Parameters.DefaultItemSize, toSize, model.ExpandedAmount);
		}

		public void ResizeViewsHolderIfVisible(int itemIndex)
		{
			var model = GetItem(itemIndex);
			var sizeOrDiameter = GetModelCurrentSize(model);

			var resetToDefault = false;
			// The size request runs whether or not the row is visible; only the scale step below
			// needs a views holder.
			RequestChangeItemSizeAndUpdateLayout(itemIndex, sizeOrDiameter, resetToDefault);

			var vh = GetItemViewsHolderIfVisible(itemIndex);
			if (null != vh)
			{
				// The scale is set to 99% and then restored at once, so the row ends the call at
				// its original scale.
				var s = vh.root.localScale;
				vh.root.localScale = s * .99f;
				vh.root.localScale = s;
			}
		}
		#endregion

		lcs.P_MTT_InGame_Rank_Change GetItemInfo(int idx_)
		{
			// Out-of-range indexes return null, and placeholder rows return their null _data.
			if (idx_ < 0 || _lists.Count <= idx_)
				return null;

			return _lists[idx_]._data;
		}

		ClientModel GetItem(int idx_)
		{
			if (idx_ < 0 || _lists.Count <= idx_)
				return null;

			return _lists[idx_];
		}

		/// <summary>
		/// Jumps the animation to its end and applies the final amount to its model if that index
		/// still has one. It then clears the caller's field through the ref.
		/// </summary>
		void ForceStopAnimation(ref ExpandCollapseAnimationState anim_)
		{
			if (null != anim_)
			{
				var item_idx = anim_.itemIndex;
				var item = GetItem(item_idx);
				anim_.ForceFinish();
				if (null != item)
				{
					item.ExpandedAmount = anim_.CurrentExpandedAmount;
					ResizeViewsHolderIfVisible(item_idx);
				}
				anim_ = null;
			}
		}

		void SetItemExpand(ClientModel model_,int item_idx_)
		{
			// A contraction of the same row is finished first, so the expansion starts from the
			// amount that contraction left.
			if ((null != _ContractCollapseAnimation) && (_ContractCollapseAnimation.itemIndex == item_idx_))
			{
				ForceStopAnimation(ref _ContractCollapseAnimation);
			}

			ExpandCollapseAnimationState state = new ExpandCollapseAnimationState(Parameters.UseUnscaledTime, AnimationFunctionType.EaseInOutCubic);
			state.initialExpandedAmount = model_.ExpandedAmount;
			state.duration = EXPAND_COLLAPSE_ANIM_DURATION;
			state.itemIndex = item_idx_;
			state.targetExpandedAmount = 1; // expanded

			// Only one expansion runs at a time; an older one jumps to fully expanded before it is
			// replaced.
			if (null != _ExpandCollapseAnimation)
			{
				ForceStopAnimation(ref _ExpandCollapseAnimation);
			}
			_ExpandCollapseAnimation = state;
		}

		void SetItemContract(ClientModel model_, int item_idx_)
		{
			// A running expansion of the same row is finished first, so the contraction starts
			// from its final amount.
			if ((null != _ExpandCollapseAnimation) && (_ExpandCollapseAnimation.itemIndex == item_idx_))
			{
				ForceStopAnimation(ref _ExpandCollapseAnimation);
			}

			ExpandCollapseAnimationState state = new ExpandCollapseAnimationState(Parameters.UseUnscaledTime, AnimationFunctionType.EaseInOutCubic);
			state.initialExpandedAmount = model_.ExpandedAmount;
			state.duration = EXPAND_COLLAPSE_ANIM_DURATION;
			state.itemIndex = item_idx_;
			state.targetExpandedAmount = 0; // contracted

			// Only one contraction runs at a time; an older one jumps to fully contracted before
			// it is replaced.
			if (null != _ContractCollapseAnimation)
			{
				ForceStopAnimation(ref _ContractCollapseAnimation);
			}

			_ContractCollapseAnimation = state;
		}

		void RestoreItem(int item_idx_)
		{
			// A visible row is rebound with its normal content and animated closed. An off-screen
			// row is set straight to the default size.
			var item = GetItemViewsHolderIfVisible(item_idx_);
			if (null != item)
			{
				UpdateListItem(item, item.itemIndexInView);

				var view = GetItem(item_idx_);
				if (view != null)
				{
					SetItemContract(view, item_idx_);
				}
			}
			else
			{
				// Clear expand prepare.
				bool resetToDefault = false;
				RequestChangeItemSizeAndUpdateLayout(item_idx_, Parameters.DefaultItemSize, resetToDefault);
			}
		}

		public void OnExpandCollapseButtonClicked(int item_idx_)
		{
			var model = GetItem(item_idx_);
			if (null == model) return;

			// Clicking a different row first restores the row that was expanded. Its index is
			// cleared before RestoreItem, so the branch below then expands the clicked row.
			if (-1 != _expand_item_idx && _expand_item_idx != item_idx_)
			{
				int idx = _expand_item_idx;
				_expand_item_idx = -1;
				// 펼처져 있던 애니메이션 정리
				RestoreItem(idx);
			}
			

		
			if (-1 == _expand_item_idx)
			{
				_expand_item_idx = item_idx_;
				SetItemExpand(model, item_idx_);

			}
			else
			{
				// The index is cleared before RefreshVisibleItems, so this row is rebound like the
				// others before it animates closed.
				_expand_item_idx = -1;
				RefreshVisibleItems();
				SetItemContract(model, item_idx_);
			}

			// A collapse ends the table detail feed. An expansion requests details for the row's
			// table, which placeholder rows skip because their data is null.
			if (-1 == _expand_item_idx)
			{
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_End_REQ(0, 0);
			}
			else
			{
				lcs.P_MTT_InGame_Rank_Change item = GetItemInfo(_expand_item_idx);
				if (null != item)
				{
					LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tables_Detail_REQ(_tour_no, item.table_no,
						LazySingleton<TableInfoManager>.Instance.GetGCIndex(_gc_key));
				}
			}
			
		}
		#region Unity methods
		protected override void Start()
		{
			// Set before base.Start, so the adapter starts with the gallery effect amount at zero.
			Parameters.effects.Gallery.OverallAmount = 0;
			base.Start();
		}

		protected override void Update()
		{
			base.Update();

			if (!IsInitialized)
				return;

			if (VisibleItemsCount > 0)
			{
				// The time signal compares this first visible item index against
				// _sended_view_index.
				_view_index = GetItemViewsHolder(0).ItemIndex;
			}
			else
			{
				_view_index = 0;
			}

			if (null != _ExpandCollapseAnimation || null != _ContractCollapseAnimation)
			{
				AdvanceExpandCollapseAnimation();
			}
		}
		#endregion
		#region OSA implementation
		protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
		{
			var instance = new BaseItemViewsHolder();
			// Each holder instantiates the configured prefab under the content and activates it.
			instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex, activateRootGameObject: true, callCollectViews: true);
			return instance;
		}

		protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
		{
			
			// Binding goes through UpdateListItem, which returns early when the lookup finds no
			// visible holder.
			BaseItemViewsHolder vh = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
			UpdateListItem(vh, newOrRecycled.ItemIndex);
		}

		protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder,
			int oldIndex, bool wasInsert, int removeOrInsertIndex)
		{
			base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
			// Rebinds a shifted row at its new index after items are inserted or removed.
			BaseItemViewsHolder vh = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
			UpdateListItem(vh, shiftedViewsHolder.ItemIndex);
		}

		protected override void CancelUserAnimations()
		{
			// Both animations are dropped without applying their final amounts, so rows keep
			// whatever size their last step gave them.
			_ExpandCollapseAnimation = null;
			_ContractCollapseAnimation = null;

			base.CancelUserAnimations();
		}

		#endregion

	}
}
