/*
 * Drives the expanded PLO filter panel. It splits the blind list held by Club_PLO_Filter into
 * pages of four for Club_PLO_Filter_Expand_Scroll, and it keeps six game-type on/off buttons in
 * step with the per-club selections that ClubManager stores. Button clicks and the reset button
 * write to ClubManager first, then redraw the buttons and ask the filter to refresh its scroll.
 * The on and off object arrays are read by the same index as _game_types.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
	public class Club_PLO_Filter_Expand : MonoBehaviour {
		[SerializeField]
		private Club_PLO_Filter _club_plo_filter;
		[SerializeField]
		private Club_PLO_Filter_Expand_Scroll _plo_filter_scroll;
		[SerializeField]
		private GameObject[] _off_button_obj;
		[SerializeField]
		private GameObject[] _on_button_obj;
		/// <summary>
		/// Index i here pairs with _on_button_obj[i] and _off_button_obj[i], so both serialized
		/// arrays need at least six entries, in this order.
		/// </summary>
		_e_filter_club_gametype[] _game_types = new _e_filter_club_gametype[] {
					_e_filter_club_gametype.plo4 ,
					_e_filter_club_gametype.plo5 ,
					_e_filter_club_gametype.plo6 ,
					_e_filter_club_gametype.plo4_hl ,
					_e_filter_club_gametype.plo5_hl ,
					_e_filter_club_gametype.plo6_hl ,
		};

		/// <summary>
		/// Cached in Awake, so ScrollDisplay and the reset loop rely on Awake having run first.
		/// </summary>
		int _gameTypeCount;		
		private void Awake() {
			_gameTypeCount = _game_types.Length;
		}

		public Club_PLO_Filter GetNLHFilter() {
			return _club_plo_filter;
		}

		public void ScrollDisplay() {
			_club_plo_filter.ButtonUpdate();
			// The page count is the ceiling of count/4. For example, 10 blinds give 10/4 = 2, plus
			// one for the remainder of 2, so three pages holding 4, 4 and 2.
			int total_page = _club_plo_filter.GetBlindFilterList().Count / 4;
			if (_club_plo_filter.GetBlindFilterList().Count % 4 > 0) total_page++;
			List<List<P_Ring_Blind>> lists = new List<List<P_Ring_Blind>>();
			for(int i=0; i<total_page; i++) {				
				lists.Add(new List<P_Ring_Blind>());	
				for(int j= 0; j < 4; j++) {
					// The bound check only trims the last page; every earlier page is full.
					if((i * 4 ) + j < _club_plo_filter.GetBlindFilterList().Count) {
						lists[i].Add(_club_plo_filter.GetBlindFilterList()[(i * 4) + j]);
					}
				}
			}
			// Pages are always placed from index 0, and the page count doubles as the total, so
			// the scroll ends up holding exactly these pages.
			_plo_filter_scroll.SetDisp(total_page, 0, lists, _club_plo_filter.Club_No);
			for(int i = 0; i < _gameTypeCount; i++) {
				SetButtonEnable(i, LazySingleton<ClubManager>.Instance.get_PLO_select(_game_types[i], _club_plo_filter.Club_No));
			}
		}

		void SetButtonEnable(int index_, bool enable_yn_) {
			_on_button_obj[index_].SetActive(enable_yn_);
			_off_button_obj[index_].SetActive(!enable_yn_);
		}

		public void SendFilterGameListUpdate(bool is_req_rg_blind_list_ = false) {
			_club_plo_filter.ButtonUpdate();
			_club_plo_filter.ResetScroll(is_req_rg_blind_list_);
		}

		public void OnClickClose() {
			_club_plo_filter.CloseExpandPopup();
		}

		/// <summary>
		/// The stored lists are cleared and every game type is set to false before the buttons and
		/// pages are redrawn, so the redraw reads the cleared state.
		/// </summary>
		public void OnClickResetButton() {
			LazySingleton<ClubManager>.Instance.Clear_PLO_Game_Filter_List(_club_plo_filter.Club_No);
			_club_plo_filter.ResetToggle();
			for(int i = 0; i<_gameTypeCount; i++) {
				LazySingleton<ClubManager>.Instance.AddGameTableFilter_PLO_select(_game_types[i], false, _club_plo_filter.Club_No);
			}
			for(int i=0; i< _gameTypeCount; i++) {
				SetButtonEnable(i, false);
			}
			ScrollDisplay();
			SendFilterGameListUpdate(true);
		}

		/// <summary>
		/// Reads the stored selection, then stores and shows its opposite. For example, a plo5
		/// entry that is on becomes off, and the list is refreshed with true.
		/// </summary>
		public void OnClickButton(int idx_) {
			bool is_on = LazySingleton<ClubManager>.Instance.get_PLO_select(_game_types[idx_], _club_plo_filter.Club_No);

			SetButtonEnable(idx_, !is_on);
			LazySingleton<ClubManager>.Instance.AddGameTableFilter_PLO_select(_game_types[idx_], !is_on, _club_plo_filter.Club_No);
			SendFilterGameListUpdate(true);
		}

	}
}
