/*
 * Shows a tournament's detail page: a status badge, a countdown or elapsed time, prize, buy-in,
 * entries, stack figures and, once play starts, a play-info widget for either SNG or MTT.
 * start_view opens a server subscription identified by a sequence key, and end_view closes it;
 * OnDisable calls end_view. The start response supplies the base data and the changing data, and
 * later change notices replace the changing part. Each of these runs Display, which sets status
 * and panels through SetPanel and the figures through DisplayMainInfo. While the panel is enabled,
 * a coroutine redraws the time every 0.03 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL {
	public class Tournament_Information_PanelDetail : MonoBehaviour, IHierarchyTourInformation
	{

		[SerializeField] Text _state_text = null;
		[SerializeField] Image _state_image = null;
		[SerializeField] GameObject _go_time = null;
		[SerializeField] Text _time_head_text = null;
		[SerializeField] Text _time_text = null;
		[SerializeField] GameObject _go_need_reg = null;
		[SerializeField] Text _need_reg_text = null;
		[SerializeField] Text _prize_text = null;
		[SerializeField] Text _buyin_text = null;
		[SerializeField] Text _entries_text = null;
		[SerializeField] GameObject _totalEntriesObj = null;
		[SerializeField] Text _totalEntriesText = null;
		[SerializeField] GameObject _stackObj = null;
		[SerializeField] Text _largestStackText = null;
		[SerializeField] Text _averageStackText = null;
		[SerializeField] Text _smallestStackText = null;
		[SerializeField] Text _myStackText = null;
		[SerializeField] GameObject _myStackTitleGo = null;

		[SerializeField] GameObject _no_play_info = null;
		[SerializeField] Lobby_Mtt_Infomation_Detail_PlayInfo _play_info = null;
		[SerializeField] Lobby_Mtt_Infomation_Detail_PlayInfo _play_info_sng = null;

		[SerializeField] Lobby_Mtt_Infomation_Detail_SubInfo_Body _sub_info = null;

		[SerializeField] RectTransform _content = null;
		[SerializeField] UnityEngine.UI.ScrollRect _scroll = null;

		/// <summary>
		/// The last tournament state, and the lr_state below, copied from the server by Display.
		/// </summary>
		tour._e_state _state;
		tour._e_lr_state lr_state;

		int _tour_no;
		int _club_no;

		/// <summary>
		/// Sequence key of the open detail subscription; 0 means none is open.
		/// </summary>
		int _mtt_detail_info_key;
		long _gc_key;

		lcs.P_MTT_Lobby_Detail_Data _detailInfo = null;
		lcs.P_MTT_Lobby_Detail_Update_Data _detailChangeInfo = null;

		_e_si_no _si_no;

		void OnEnable () {
			// Stops any earlier loop so that only one time loop runs, then redraws with data
			// already received.
			StopAllCoroutines();
			StartCoroutine(DoUpdateTime());
			Display();
		}

		void OnDisable () {
			end_view();
			StopAllCoroutines();
		}

		public void Init (long gc_key_, int club_no_, int tour_no_, _e_si_no si_no) {
			_tour_no = tour_no_;
			_club_no = club_no_;
			_gc_key = gc_key_;
			// Reset so that the first server state Display sees is copied in.
			_state = tour._e_state.none;
			_si_no = si_no;
			_play_info.SetSINO(si_no);
			_play_info_sng.SetSINO(si_no);
			Display();
		}

		public void start_view (tour._e_state _state) {
			// An existing key is kept, so calling start_view twice reuses the same subscription
			// key.
			if (_mtt_detail_info_key == 0) _mtt_detail_info_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();

			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Detail_Info_Start_REQ((int)_gc_key, _tour_no,
				LazySingleton<TournamentManager>.Instance.GetEntryNo(_tour_no),
				_club_no,
				LazySingleton<ClubManager>.Instance.GetRole(_club_no).IsMasterOrManager(),
				_mtt_detail_info_key);
			// 1 is the top of a Unity ScrollRect, so the page opens scrolled to the top.
			_scroll.verticalNormalizedPosition = 1f;
		}

		public void end_view () {

			// Returns when no subscription is open. The key is reset after sending, so a second
			// call sends no further end request.
			if (_mtt_detail_info_key == 0) return;

			LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Detail_Info_End_REQ((int)_gc_key, _tour_no, _mtt_detail_info_key);
			_mtt_detail_info_key = 0;
		}

		public void renewal () {
			// A fresh key is taken before start_view, which then keeps it because it is nonzero.
			_mtt_detail_info_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
			start_view(_state);
		}

		public int GetPanelIndex () { return 0; }

		public void ResDataInfo (hs_network.pk_encoder pk) {
			if (pk is lcs_mtt.P_MTT_Detail_Change_INFO res) {
				RespDetailChangeInfo(res);
			}
			else if (pk is lcs_mtt.P_MTT_Detail_Info_Start_RES resInfo)
				RespDetailInfoStart(resInfo);
			else if (pk is lcs_club.P_Club_Set_StartTime_RES resSetTime)
				RespClubSetStartTime(resSetTime);
		}

		/// <summary>
		/// Needs the start response to have arrived first, since this writes into _detailInfo. The
		/// two times are copied because the countdowns read them from _detailInfo.
		/// </summary>
		void RespDetailChangeInfo (lcs_mtt.P_MTT_Detail_Change_INFO res) {

			_detailChangeInfo = res.detailChange;
			_detailInfo.start_time = _detailChangeInfo.start_time;
			_detailInfo.time_start_reg = _detailChangeInfo.time_start_reg;

			Display();
		}

		void RespDetailInfoStart (lcs_mtt.P_MTT_Detail_Info_Start_RES res) {
			_detailInfo = res.baseData;
			_detailChangeInfo = res.updateData;

			Display();
		}

		private void Display () {
			if (_detailInfo == null || _detailChangeInfo == null) return;
			// Skipped while the panel is hidden; OnEnable calls Display again when it is shown.
			if (gameObject.activeSelf == false) return;

			if (_state != _detailChangeInfo.state || lr_state != _detailChangeInfo.lr_state) {
				_state = _detailChangeInfo.state;
				lr_state = _detailChangeInfo.lr_state;
			}
			if (tour._e_state.play == _detailChangeInfo.state) {
				// SNG games use a separate play-info widget. SetPanel, DisplayMainInfo and
				// DisplayTime make the same choice.
				var playInfo = _si_no.IsSng() ? _play_info_sng : _play_info;
				playInfo.SetDisp_Lobby_Mtt_Infomation_Detail_PlayInfo(_club_no, _detailInfo, _detailChangeInfo);
			}

			SetPanel();
			DisplayMainInfo();
		}

		void ResizePanel () {

			// Any state at or after play hides the no-play block and shows the widget for the tour
			// type, and types other than SNG and MTT hide both widgets. The SNG and MTT cases only
			// switch on their own widget. Before play, the no-play block shows and both play
			// widgets are hidden.
			if ((int)_detailChangeInfo.state >= (int)tour._e_state.play) {
				if (_no_play_info.activeSelf) _no_play_info.SetActive(false);
				switch (_si_no.ToTourType()) {
					case _e_tour_type.sng_game:
						if (_play_info_sng.gameObject.activeSelf == false) _play_info_sng.gameObject.SetActive(true);
						break;
					case _e_tour_type.mtt_game:
						if (_play_info.gameObject.activeSelf == false) _play_info.gameObject.SetActive(true);
						break;
					default:
						if (_play_info.gameObject.activeSelf) _play_info.gameObject.SetActive(false);
						if (_play_info_sng.gameObject.activeSelf) _play_info_sng.gameObject.SetActive(false);
						break;
				}
			}
			else { 
				if (_no_play_info.gameObject.activeSelf == false) _no_play_info.SetActive(true);
				if (_play_info.gameObject.activeSelf) _play_info.gameObject.SetActive(false);
				if (_play_info_sng.gameObject.activeSelf) _play_info_sng.gameObject.SetActive(false);
			}
		}

		void SetPanel () {
			// Only the first target tour goes to the sub info; a null or empty list passes null.
			var sub_ = (_detailChangeInfo.target_tour == null || _detailChangeInfo.target_tour.Count == 0) ? null : _detailChangeInfo.target_tour[0];

			if ((int)_detailChangeInfo.state < (int)tour._e_state.play) {

				// States below play are either announced (view) or registering, each with its own
				// label, badge gradient and time heading.
				if (_detailChangeInfo.state == tour._e_state.view) {
					_state_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_announced");
					_state_image.GetComponent<UIGradient>().SetColor("#93836c", "#7c6d59");
					_time_head_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_reg_open_in");
				}
				else {
					_state_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering");
					_state_image.GetComponent<UIGradient>().SetColor("#6fbc24", "#4a9a13");
					_time_head_text.text = Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering_time");
				}

				DisplayTime();
				_sub_info.SetDisp(_club_no, _detailInfo, sub_);
				ResizePanel();
			}
			else if (tour._e_state.play == _detailChangeInfo.state) {
				var playInfo = _si_no.IsSng() ? _play_info_sng : _play_info;
				// During play the status follows lr_state: time and standby have their own labels
				// and colours, and any other value shows as running.
				switch (_detailChangeInfo.lr_state) {
					case tour._e_lr_state.time:
						playInfo.UpdateState(Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_lr"), Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_lr_time"), "#d9322a", "#cb241c");
						break;
					case tour._e_lr_state.standby:
						playInfo.UpdateState(Localization.LocalizationService.Instance.GetTextByKey("label_standby"), Localization.LocalizationService.Instance.GetTextByKey("label_resume_in"), "#707070", "#707070");
						break;
					default:
						playInfo.UpdateState(Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_running"), Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_status_running_time"), "#0eb2c1", "#0b97b0");
						break;
				}

				DisplayTime();
				_sub_info.SetDisp(_club_no, _detailInfo, sub_);
				ResizePanel();
			}
			else {
				// A state past play closes the tournament information popup.
				FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
			}
		}

		void DisplayMainInfo () {
			// Called only from Display, which has already checked both data objects.
			if (_detailInfo == null) return;

			if ((int)_detailChangeInfo.state < (int)tour._e_state.play) {
				// Before play, the prize shown is the prize amount plus the bounty amount.
				long totalPrize = _detailChangeInfo.total_prize_amount + _detailChangeInfo.total_bounty_amount;

				_prize_text.text = GlobalFunction.DisplayCash(_club_no, totalPrize);
				// A zero or negative buy-in shows as a freeroll. Otherwise the price is buy-in
				// plus fee, plus the bounty chip when a bounty type is set; for example, 100 + 10
				// + 50 = 160.
				if (_detailInfo.buyin <= 0) {
					_buyin_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("label_freeroll"));                    
				}
				else {
					if ((int)_detailInfo.bounty_ty == (int)tour._e_bounty.none) {
						_buyin_text.text = GlobalFunction.DisplayCash(_club_no, _detailInfo.buyin + _detailInfo.fee);
					} else {
						_buyin_text.text = GlobalFunction.DisplayCash(_club_no, _detailInfo.buyin + _detailInfo.fee + _detailInfo.bounty_chip);
					}				
				}
 
				_entries_text.text = GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt);

				// Day-1 entries and stack figures appear only for multiday steps of 2 to 5 days.
				// Entries show as total(unique/rest); for example, 120 total with 100 unique gives
				// 120(100/20). A zero stack shows as "-". This class never hides these blocks
				// again.
				if (_detailInfo.multiday_step.GetDay() > 1 && _detailInfo.multiday_step.GetDay() <= 5) {
					
					_totalEntriesText.text = GlobalFunction.DisplayNumerical(_detailChangeInfo.multiday_day1_players) + "(" + GlobalFunction.DisplayNumerical(_detailChangeInfo.multiday_day1_players_unique) + "/" + GlobalFunction.DisplayNumerical(_detailChangeInfo.multiday_day1_players - _detailChangeInfo.multiday_day1_players_unique) + ")";
					_totalEntriesObj.SetActive(true);

					_largestStackText.text = _detailChangeInfo.largest == 0 ? "-" : GlobalFunction.DisplayGameChip(true, _club_no, _detailChangeInfo.largest);
					_averageStackText.text = _detailChangeInfo.avgerage == 0 ? "-" : GlobalFunction.DisplayGameChip(true, _club_no, _detailChangeInfo.avgerage);
					_smallestStackText.text = _detailChangeInfo.smallest == 0 ? "-" : GlobalFunction.DisplayGameChip(true, _club_no, _detailChangeInfo.smallest);
					_myStackText.text = _detailChangeInfo.my_stack == 0 ? "-" : GlobalFunction.DisplayGameChip(true, _club_no, _detailChangeInfo.my_stack);
					_stackObj.SetActive(true);
				}

				UIUtil.ResizeWidthTextParent(_entries_text.transform.parent, _entries_text, GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt), 500f, 150f, 10f);
			}
			else {
				var playInfo = _si_no.IsSng() ? _play_info_sng : _play_info;
				// A registered player with a nonzero rank sees their rank, its ordinal suffix and
				// the players remaining. Everyone else sees players remaining over total joined.
				if (LazySingleton<TournamentManager>.Instance.IsRegistTournament(_detailInfo.tour_no) && _detailChangeInfo.my_rank != 0) {
					playInfo.UpdateEntries(Localization.LocalizationService.Instance.GetTextByKey("label_mtt_info_my_rank"),
						string.Format("<color=#FFD737><size=56>{0}{1}</size></color> / <size=40>{2}</size>"
							, GlobalFunction.DisplayNumerical(_detailChangeInfo.my_rank)
							, GlobalFunction.GetRankOrdinalTailName(_detailChangeInfo.my_rank)
							, GlobalFunction.DisplayNumerical(_detailChangeInfo.remain_user_cnt)));
				}
				else {
					playInfo.UpdateEntries(Localization.LocalizationService.Instance.GetTextByKey("label_player_left"),
						string.Format("<size=56>{0}</size> / <size=40>{1}</size>", GlobalFunction.DisplayNumerical(_detailChangeInfo.remain_user_cnt), GlobalFunction.DisplayNumerical(_detailChangeInfo.join_user_cnt)));
				}

				playInfo.UpdatePrizes(_club_no, _detailInfo, _detailChangeInfo);
			}

			// Rebuilds the layout at once so that the new text sizes apply immediately.
			UnityEngine.UI.LayoutRebuilder.ForceRebuildLayoutImmediate(transform as RectTransform);
		}

		void DisplayTime () {
			if (_detailInfo == null || _detailChangeInfo == null) return;

			int remainSecs;

			// Every call starts with the time block shown and the need-registration block hidden;
			// only the SNG case below swaps them.
			_go_time.SetActive(true);
			_go_need_reg.SetActive(false);

			if ((int)_detailChangeInfo.state < (int)tour._e_state.play) {

				// The announced state counts down to registration opening; registering counts down
				// to the start time.
				if (_detailChangeInfo.state == tour._e_state.view) {
					_time_text.color = GlobalFunction.GetColor("#ad9b82", "#000000FF");
					remainSecs = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, _detailInfo.time_start_reg.ToLocalTime(true));
					_time_text.text = GlobalTimeManager.GetTimeStringHour(remainSecs);
				}
				else {
					remainSecs = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, _detailInfo.start_time.ToLocalTime(true));
					// When the start countdown reports 0 for an SNG still below max_player, the
					// time is replaced by a message built with the max player count.
					if (remainSecs == 0 && _si_no.IsSng() && _detailInfo != null && _detailChangeInfo != null && _detailInfo.max_player > _detailChangeInfo.join_user_cnt) {
						// 클럽 SNG 경기시간 끝나고, 인원부족일때
						_go_time.SetActive(false);
						_go_need_reg.SetActive(true);
						_need_reg_text.text = string.Format(Localization.LocalizationService.Instance.GetTextByKey("msg_sng_register").ParceNewLine(), "#6DCA1B", _detailInfo.max_player);
					}
					else {
						_time_text.color = GlobalFunction.GetColor("#80ec37", "#000000FF");
						_time_text.text = GlobalTimeManager.GetTimeStringHour(remainSecs);
					}
				}
			}
			else if (_detailChangeInfo.state == tour._e_state.play) {
				var playInfo = _si_no.IsSng() ? _play_info_sng : _play_info;
				// During play the time shows the countdown to lr_end_time, the countdown to the
				// end of standby, or the seconds passed since the start, each in its own colour.
				// States past play draw no time.
				if (tour._e_lr_state.time == _detailChangeInfo.lr_state) {
					remainSecs = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, _detailChangeInfo.lr_end_time.ToLocalTime(true));
					playInfo.UpdatePlayTimeText(remainSecs, "#ef4928");
				}
				else if (tour._e_lr_state.standby == _detailChangeInfo.lr_state) {
					remainSecs = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, _detailChangeInfo.standby_end_time.ToLocalTime(true));
					playInfo.UpdatePlayTimeText(remainSecs, "#707070");
				}
				else {
					remainSecs = GlobalTimeManager.GetSVPassedSecs(_detailInfo.start_time.ToLocalTime(true));
					playInfo.UpdatePlayTimeText(remainSecs, "#0cdaff");
				}
			}
		}

		/// <summary>
		/// Runs only while the panel is enabled, since OnEnable and OnDisable stop all coroutines.
		/// </summary>
		IEnumerator DoUpdateTime () { 
			while (true) {
				DisplayTime();
				yield return new WaitForSeconds(0.03f);
			}
		}

		void RespClubSetStartTime (lcs_club.P_Club_Set_StartTime_RES res) {
			// The new time is only stored; the next DisplayTime tick shows it in the countdown.
			// This needs _detailInfo from the start response.
			_detailInfo.start_time = res.time;
		}

		#region implement IHierarchyTourInformation

		void IHierarchyTourInformation.OnChangedView (bool show_yn_) {
		}

		#endregion
	}

}
