/*
 * Shows a tournament's blind levels and its starting chips in a recycled scroll list. ResDataInfo
 * routes each incoming packet by its type. Init records the club, tournament and game ids.
 * start_view, renewal, blind-info replies and state-change notices all lead to ResetScroll. While
 * no blind set number is known, ResetScroll asks the server for blind info; that reply stores the
 * set, the current level and the starting chips, then calls ResetScroll again. With a set known,
 * SendListUpdate uses the DataManager's cached structure or requests it, and either way ResList
 * builds the rows for the scroll.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
	public class Tournament_Information_BlindsPanel : MonoBehaviour, IHierarchyTourInformation
	{
		[SerializeField] protected Tournament_Information_BlindsScroll _scroll = null;
		[SerializeField] private Text _startingChipsText = null;
		[SerializeField] private Text _blindSubTitleText = null;


		private int _viewUid;
		private int _clubNo;
		private int _tourNo;
		private int _unionNo;
		private long _gcKey;
		private _e_si_no _siNo;
		int _blindSetNo;

		int _currentLV;
		/// <summary>
		/// -1 means no page has been handled yet. SendListUpdate ignores a request for the same
		/// start index it handled last.
		/// </summary>
		int _sendDataIdx = -1;

		public void OnChangedView (bool show_yn_) {
		}

		public void Init (long gc_key_, int club_no_, int tour_no_, _e_si_no si_no) {
			_clubNo = club_no_;
			_tourNo = tour_no_;
			_gcKey = gc_key_;
			_siNo = si_no;
			_unionNo = LazySingleton<ClubManager>.Instance.get_club_union(_clubNo);
			_blindSubTitleText.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(ModuleGameType.ToGame(_siNo) == _e_game.SixPlusHo ? "label_button_blinds" : "label_mtt_info_blinds_blind");
		}

		public void start_view (tour._e_state _state) {
			ResetScroll();
		}

		public void end_view () {

		}

		public void renewal () {
			ResetScroll();
		}

		public int GetPanelIndex () { return 2; }

		public void ResDataInfo (hs_network.pk_encoder pk) {
			if (pk is lcs_mtt.P_Tour_Blinds_Detail_Info_RES res) {
				ResList(res);
			}
			else if (pk is lcs_mtt.P_Tour_Blinds_Info_RES resInfo) {
				ResBlindInfo(resInfo);
			}
			else if (pk is lcs_mtt.P_MTT_State_Change_INFO resStateInfo) {
				ResStateChangeInfo(resStateInfo);
			}
		}

		/// <summary>
		/// Levels are numbered from 1 in the order the server sends them, and the row for
		/// _currentLV is flagged. After the level equal to multiday_end_blind_level, an extra row
		/// holding only the day number is added. For example, end level 3 with 5 levels gives rows
		/// 1, 2, 3, marker, 4, 5 (six rows). An end level of 0 adds no marker.
		/// </summary>
		void ResList (lcs_mtt.P_Tour_Blinds_Detail_Info_RES res) {
			int multiday = res.multiday_step.GetDay();
			int endLv = res.multiday_end_blind_level;
			var dataList = new System.Collections.Generic.List<Tournament_Information_BlindsScroll.ModelData>();

			int level = 0;
			foreach (var item in res.datas) {
				level++;
				dataList.Add(new Tournament_Information_BlindsScroll.ModelData() { clubNo = _clubNo, data = item, lv = level, si_no = _siNo, isCurrentLv = _currentLV == level });
				if (endLv == level) {
					dataList.Add(new Tournament_Information_BlindsScroll.ModelData() { data = item, multiDay = multiday });
				}
			}

			_scroll.SetDisp(dataList.Count, 0, dataList);
		}

		void ResBlindInfo (lcs_mtt.P_Tour_Blinds_Info_RES res) {
			_currentLV = res.current_level;
			_blindSetNo = res.blind_set_no;
			_startingChipsText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_blinds_startingchips") ,GlobalFunction.DisplayGameChip(true, _clubNo, res.start_chips));
			ResetScroll();
		}


		void ResStateChangeInfo (lcs_mtt.P_MTT_State_Change_INFO info) {
			this._currentLV = info.curr_blind_level;
			ResetScroll();
		}

		protected virtual void ResetScroll () {
			// The scroll creates Data in its Awake, so a call made before then does nothing.
			if (_scroll.Data == null) return;
			if (_blindSetNo == 0) {
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Info_REQ(true, _tourNo, (int)_gcKey);
				return;
			}
			// Cleared so that the SendListUpdate(0) below is not skipped as a repeat of the last
			// page.
			_sendDataIdx = -1;
			_viewUid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();

			SendListUpdate(0);
		}

		void SendListUpdate (int startIdx) {
			if (_sendDataIdx == startIdx) return;
			_sendDataIdx = startIdx;
			var res = FSMonoSingleton<DataManager>.Instance.GetBlindStructure(_blindSetNo, _tourNo);
			if (res == null) {
				LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Blinds_Detail_Info_REQ(_tourNo, _blindSetNo, (int)_gcKey, true);
			}
			else {
				// A cached structure is passed back through ResDataInfo as though it had just
				// arrived from the network.
				ResDataInfo(res);
			}
		}
	}

}
