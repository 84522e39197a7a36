/*
 * Shows a tournament's blind structure as a scrolling list of levels, with the current level
 * highlighted, plus the starting chips. Init hands the keys to the list, and the list asks the
 * server for the tour's blinds info when it is enabled and still empty. The reply reaches the
 * panel's Draw_P_Tour_Blinds_Info_RES, which records the blind set number and passes the reply to
 * the list. The list draws from the DataManager cache when the set is there. Otherwise it requests
 * the detail, then caches and draws it when the GetClubMTTBlindInfo signal delivers it.
 * State-change packets only move the highlighted level.
 */
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.CustomAdapters.GridView;
using Com.TheFallenGames.OSA.DataHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SatelliteDetail_BlindsPanel : MonoBehaviour
    {
		[SerializeField] private SatelliteDetail_BlindsPanel_List _body;
        [SerializeField] private Text _starting_chips_text; // 스타팅 칩
        private int _tour_no;
		/// <summary>
		/// Blind set from the last blinds reply; it stays 0 until one arrives, and UpdateDisplay
		/// looks up the cache with it.
		/// </summary>
		private int _blind_set_no = 0;

		private long _gc_key;
		private _e_si_no _si_no;

		int _club_no = -1;

		#region 기본함수
		private void Awake()
		{
		}

		private void Start()
		{
		}

		private void OnEnable()
		{
		}
		private void OnDisable()
		{
		}
		#endregion

		public void Draw_P_Tour_Blinds_Info_RES(lcs_mtt.P_Tour_Blinds_Info_RES pk_)
		{
			// An inactive panel drops the reply entirely, so the chips text, the stored blind set
			// and the list all keep their previous values.
			if (false == gameObject.activeSelf)
				return;

			//블라인드 정보
			_starting_chips_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_starting_chips"), GlobalFunction.DisplayGameChip(true, _club_no, pk_.start_chips));
			_blind_set_no = pk_.blind_set_no;

			_body.Draw_P_Tour_Blinds_Info_RES(pk_);
		}

		public void UpdateDisplay()
		{
			if (false == gameObject.activeSelf)
				return;
			// This only redraws from the cache and sends no request when the set is not cached.
			_body.UpdateDisplay(_blind_set_no);
		}

		public void Init(long gc_key_, int club_no_ , int tour_no_, _e_si_no si_no_)
		{
			_club_no = club_no_;
			_tour_no = tour_no_;
			_gc_key = gc_key_;
			_si_no = si_no_;
			// Init only stores the keys; the first request goes out when the list is enabled or
			// view is called.
			_body.InitScroll(_gc_key, _club_no, _tour_no, _si_no);
		}


		public void view()
		{
			// StartDisplay still does nothing when the list already holds rows.
			_body.StartDisplay();
		}

		public void Draw_P_MTT_State_Change_INFO(lcs_mtt.P_MTT_State_Change_INFO pk_)
		{
			_body.Draw_P_MTT_State_Change_INFO(pk_);
		}
	}


	/// <summary>
	/// _lists holds one P_Blind per row, and row i shows level _start_level_no + i.
	/// </summary>
	public class SatelliteDetail_BlindsPanel_List : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
	{
		public List<lcs.P_Blind> _lists = new List<lcs.P_Blind>();
		/// <summary>
		/// Level to highlight; it is set from each blinds reply and moved by state-change packets.
		/// </summary>
		private int _cur_level = 0;
		private int _start_level_no = 0;
		int _club_no = -1;
		int _tour_no = -1;

		private long _gc_key;
		private _e_si_no _si_no;

		// Event Handlers
		protected override void OnEnable()
		{
			// Requests first, then subscribes, so a detail signal can only arrive after the
			// subscription if the reply takes a network round trip.
			StartDisplay();
			Set_Signal_Manager(true);
		}
		protected override void OnDisable()
		{
			StopMovement();
			Set_Signal_Manager(false);
			// Clearing the list makes the next enable request the blinds again rather than showing
			// stale rows; the tour number from Init is kept for that request.
			_lists.Clear();
		}

		public void InitScroll(long gc_key_ , int club_no_, int tour_no_, _e_si_no si_no_)
		{
			_club_no = club_no_;
			_tour_no = tour_no_;
			_gc_key = gc_key_;
			_si_no = si_no_;
		}

		public void StartDisplay()
		{
			// A tour number of -1 means InitScroll has not run yet, so there is nothing to ask
			// for.
			if (-1 == _tour_no)
				return;

			if (false == gameObject.activeSelf)
				return;

			// Rows already loaded mean the data is present; OnDisable clears them, so each
			// re-enable fetches again.
			if (0 < _lists.Count)
				return;

			#region 서버에 요청
			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Info_REQ(false, _tour_no, (int)_gc_key);
			#endregion
		}

		public void Draw_P_MTT_State_Change_INFO(lcs_mtt.P_MTT_State_Change_INFO pk_)
		{
			if (-1 == _tour_no)
				return;

			// A level change before any rows exist is ignored; the blinds reply that fills the
			// list carries its own current level.
			if (0 == _lists.Count)
				return;

			//진행하고있는 레벨과 동일하면 패스
			if (_cur_level == pk_.curr_blind_level)
				return;

			// Refresh makes the visible rows re-run UpdateListItem, which compares each row's
			// level with the new _cur_level.
			_cur_level = pk_.curr_blind_level;

			// 블라인드 스크롤영역 갱신 
			Refresh(false, true);
		}

		public void Draw_P_Tour_Blinds_Info_RES(lcs_mtt.P_Tour_Blinds_Info_RES pk_)
		{
			_cur_level = pk_.current_level;

			#region 해당 blind set의 값이 존재하는 refresh 아닌 경우 detail info 요청
			// On a cache miss, this reply only triggers the detail request; drawing waits for the
			// signal handled in Slot_OnSignal_MTT_Information_PanelBlinds_Body.
			var lists = FSMonoSingleton<DataManager>.Instance.GetBlindStructure(pk_.blind_set_no, pk_.tour_no);
			if (null == lists)
			{
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Detail_Info_REQ(pk_.tour_no ,pk_.blind_set_no, (int)_gc_key, false);
				return;
			}
			#endregion

			// 블라인드 스크롤영역 갱신
			SetDisp(lists.level_start, lists.datas.Count, 0, lists.datas);
		}

		public void UpdateDisplay(int blind_set_no_)
		{
			#region 해당 blind set의 값이 존재하는 refresh
			var lists = FSMonoSingleton<DataManager>.Instance.GetBlindStructure(blind_set_no_, _tour_no);
			// If the set is not cached, the rows shown stay as they are.
			if (null != lists)
			{
				SetDisp(lists.level_start, lists.datas.Count, 0, lists.datas);
			}
			#endregion
		}

		#region send receive
		private void Set_Signal_Manager(bool init_)
		{
			// Called with true from OnEnable and false from OnDisable, so the handler listens only
			// while the list is enabled.
			FSSignalService.Connect(init_, FSSignalKeys.GetClubMTTBlindInfo, Slot_OnSignal_MTT_Information_PanelBlinds_Body);
		}

		public void Slot_OnSignal_MTT_Information_PanelBlinds_Body(HSVariant vParam)
		{
			if (vParam.IsExistKey("info"))
			{
				lcs_mtt.P_Tour_Blinds_Detail_Info_RES pk = (lcs_mtt.P_Tour_Blinds_Detail_Info_RES)vParam.GetObject("info");

				// The detail is cached before drawing so that UpdateDisplay and later blinds
				// replies for the same set skip the request.
				FSMonoSingleton<DataManager>.Instance.AddBlindStructure(pk.blind_set_no, pk.tour_no, pk);

				SetDisp(pk.level_start, pk.datas.Count, 0, pk.datas);
			}
		}
		#endregion

		/// <summary>
		/// Merges lists_ into _lists from start_idx_ and sizes _lists to total_cnt_. Example: with
		/// 10 rows and 8 new entries at index 0, the last 2 rows are removed, rows 0–7 are
		/// replaced, and ResetItems rebuilds with 8 items. A total_cnt_ of 0 empties the list.
		/// </summary>
		public void SetDisp(int start_level_no_, int total_cnt_, int start_idx_, List<lcs.P_Blind> lists_)
		{
			_start_level_no = start_level_no_;

			int old_cnt = _lists.Count;
			// SOH 초기화 요청
			if (total_cnt_ == 0)
			{
				_lists.Clear();
			}
			else
			{
				// SOH 줄이는것
				int remove_cnt = old_cnt - total_cnt_;
				// Trims from the end when there are fewer entries; a negative count (list growing)
				// skips the loop.
				for (int i = 0; i < remove_cnt; ++i)
				{
					var remove_idx = _lists.Count - 1;
					_lists.RemoveAt(remove_idx);
				}

				// SOH First 넣기
				if (_lists.Count < start_idx_)
				{
					// Pads with null rows up to and including start_idx_. Example: with 0 rows and
					// start_idx_ 2, three nulls are added, and the first entry then replaces index
					// 2.
					var First_cnt = (start_idx_ + 1) - _lists.Count;
					for (int i = 0; i < First_cnt; ++i)
						_lists.Add(null);
				}

				// SOH 추가 및 갱신
				var cur_no = start_idx_;

				foreach (var data in lists_)
				{
					var refresh = false;

					if (_lists.Count > cur_no)
					{
						// This is a reference comparison, so a new packet object counts as changed
						// even when its values are equal.
						if (null == _lists[cur_no] || _lists[cur_no] != data)
						{
							refresh = true;
						}

						// SOH 갱신
						_lists[cur_no] = data;
					}
					else
					{
						// SOH 추가
						_lists.Add(data);
						refresh = true;
					}

					// Visible rows are forced to redraw only when the row count is unchanged; when
					// the count changed, ResetItems below redraws everything.
					if (old_cnt == _lists.Count)
					{
						if (refresh)
						{
							ForceUpdateViewsHolderIfVisible(cur_no);
						}
					}
					cur_no++;
				}

				// SOH 나머지
				if (_lists.Count < total_cnt_)
				{
					// Fills the rest with nulls when lists_ has fewer entries than total_cnt_;
					// UpdateListItem skips null rows.
					var null_cnt = total_cnt_ - _lists.Count;
					for (int i = 0; i < null_cnt; i++)
						_lists.Add(null);
				}
			}

			// 전체 갱신
			if (old_cnt != _lists.Count)
			{
				// OSA is told the new item count only when the size changed; same-size updates
				// rely on the forced redraws above.
				ResetItems(_lists.Count, false, false);
			}
		}

		private void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
				return;

			var LocalData = GetItemInfo(idx_);
			if (null == LocalData)
				return;

			// Example: with level_start 1, row index 4 shows level 5 and is highlighted when
			// _cur_level is 5.
			var level = _start_level_no + idx_;

			var comp = item_.root.GetComponent<SatelliteDetail_BlindsPanel_List_Item>();
			if (null != comp)
			{
				comp.SetDisp(_club_no , _cur_level == level, level, GetItemInfo(idx_), _si_no);
			}
		}

		private lcs.P_Blind GetItemInfo(int idx_)
		{
			// Out-of-range indices give null, the same result as a padded row.
			if (0 > idx_ || _lists.Count <= idx_)
				return null;
			return _lists[idx_];
		}

		protected override void Start()
		{
			// The gallery effect amount is set to zero before base.Start runs.
			_Params.effects.Gallery.OverallAmount = 0.0f;
			base.Start();
		}

		protected override void OnDestroy()
		{
		}

		#region OSA implementation
		protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
		{
			var item = new BaseItemViewsHolder();
			item.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
			return item;
		}

		// This is called anytime a holder is recycled or created, so that it can be updated to hold the data
		// of the item at the specified index.
		// The ItemPrefab you chose for this views holder's prefab is guaranteed to be the same that was
		// used to create the views holder in `CreateViewsHolder`
		protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
		{
			// The holder is drawn only if OSA reports it as visible at that index; otherwise
			// UpdateListItem returns on null.
			var gridHolder = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
			UpdateListItem(gridHolder, newOrRecycled.ItemIndex);
		}

		protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
		{
			base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);

			var gridHolder = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
			// After an insert or remove shifts a holder, it is redrawn for its new index, so its
			// level number and highlight follow the row.
			UpdateListItem(gridHolder, shiftedViewsHolder.ItemIndex);
		}

		#endregion
	}

}
