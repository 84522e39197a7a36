/*
 * Shows the detail view of an MTT: play state and time, total running time, entries, memo,
 * satellite stage, current and next blinds, and a level-up timer. SetSINO must run before
 * SetDisplay, because BlindStack picks its blind format from the game type. SetDisplay stores the
 * two packets that every other method reads and moves _type out of none. Once _type has left none,
 * FixedUpdate works out the blind/break phase each physics step, restarts the timer when that
 * phase changes, and updates the next-break text. While enabled, a per-second signal refreshes the
 * state and time texts through the parent panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	//종료된 mtt 정보 패널
	public class SatelliteDetail_Detail_MTT_End_Panel : MonoBehaviour
	{
		[SerializeField] private SatelliteDetailPanel _parent;
		[SerializeField] private Text _play_state_text;
		[SerializeField] private Image _play_state_image;
		[SerializeField] private Text _play_time_head_text;
		[SerializeField] private Text _play_time_text;
		[SerializeField] private Text _play_total_runningtime_text;
		[SerializeField] private Text _play_entries_title_text;
		[SerializeField] private Text _play_entries_text;

		[SerializeField] private GameObject _stage_group_obj;
		[SerializeField] private Text _current_blind_text;
		[SerializeField] private Text _level_text;
		[SerializeField] private TimeBank_LevelUp _timer;
		[SerializeField] private Text _next_break_time_text;
		[SerializeField] private Text _next_blind_text;

		
		[SerializeField] private GameObject _memo_obj;
		[SerializeField] private Text _memo_text;
		
		[SerializeField] private SatelliteDetail_Detail_MTT_End_Scroll _sub_info;
		[SerializeField] private GGLayoutGroupChild _detail_obj;
		private lcs.P_MTT_Lobby_Detail_Update_Data _detailChangeInfo;
		private lcs.P_MTT_Lobby_Detail_Data _detailInfo;

		private _e_si_no _si_no; // 게임(홀덤 or 섯다)
		private _e_type _type;
		/// <summary>
		/// none means idle (disabled, or no data yet); start marks the first SetDisplay; the other
		/// three are the phases FixedUpdate computes.
		/// </summary>
		public enum _e_type
		{
			none,
			start,
			normal,
			not_in_break,
			in_break
		}

		void OnEnable()
		{
			Set_Signal_Manager(true);
		}

		void OnDisable()
		{
			// Going back to none stops FixedUpdate and timer restarts until the next SetDisplay.
			_type = _e_type.none;
			Set_Signal_Manager(false);
		}

		void Set_Signal_Manager(bool init_)
		{
			FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
		}

		public void OnSignalNoticeTimeChange(HSVariant vParam)
		{
			// Runs on every TimeSecondChanged signal while enabled, so the state and time texts
			// advance each second.
			_parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);
		}

		void Awake()
		{
			// The callback is wired in Awake, so it is in place before any timer started from
			// SetDisplay can end.
			_timer._callbackTimeEnd = OnTimerEnd;
		}

		public void SetSINO(_e_si_no si_no_)
		{
			_si_no = si_no_;
		}

		public void SetDisplay(lcs.P_MTT_Lobby_Detail_Update_Data detail_update_pk_, lcs.P_MTT_Lobby_Detail_Data detail_pk_)
		{
			_detailChangeInfo = detail_update_pk_;
			_detailInfo = detail_pk_;

			if (_e_type.none == _type)
			{
				// Only the first SetDisplay after enabling sets start; later calls keep the phase
				// FixedUpdate last set.
				_type = _e_type.start;
			}

			_parent.SetDPTourState(_play_state_text, _play_state_image, _play_time_head_text, _play_time_text);

			StateStepCheck();
			BlindStack();
			_sub_info.SetDisp(detail_pk_);

			// Shows the span from start_time to end_time, formatted in hours.
			_play_total_runningtime_text.text = GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.start_time), GlobalTimeManager.ToLocalTime(_detailChangeInfo.end_time)));

			// Without re-entries only the total entries are shown. With re-entries the total is
			// followed by buy-ins and re-entries in brackets, e.g. 120 buy-ins and 30 re-entries
			// give 150 then (120/30).
			if (_detailInfo.re_entry_cnt <= 0)
			{
				_play_entries_title_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entries");
				_play_entries_text.text = GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins + _detailChangeInfo.re_entrys);
			}
			else
			{
				_play_entries_title_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_entries_u_r");
				_play_entries_text.text = string.Format("{0:N}({1:N}/{2:N})", GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins + _detailChangeInfo.re_entrys), GlobalFunction.DisplayNumerical(_detailChangeInfo.buyins), GlobalFunction.DisplayNumerical(_detailChangeInfo.re_entrys));
			}

			if (null != _memo_obj)
			{
				_memo_obj.SetActive(false == string.IsNullOrEmpty(_detailInfo.memo));
				// Text and position are touched only when the memo differs from what is shown, so
				// repeated updates with the same memo do nothing.
				if (true == _memo_obj.activeSelf && 0 != _memo_text.text.CompareTo(_detailInfo.memo))
				{
					_memo_text.text = _detailInfo.memo;

					RectTransform memo_rect = _memo_text.GetComponent<RectTransform>();
					// The y offset is -32 line heights, e.g. a font lineHeight of 20 gives -640.
					memo_rect.anchoredPosition = new Vector2(memo_rect.anchoredPosition.x, -(64 * _memo_text.font.lineHeight / 2));
				}
			}
			StartCoroutine(_detail_obj?.VResize());
		}

		public void StateStepCheck()
        {
			if (_detailInfo.satellite_group == 0)
			{
				_stage_group_obj.SetActive(false);
				return;
			}
			_stage_group_obj.SetActive(true);

			// Builds a child name from the group and stage, e.g. group 2, stage 1 gives
			// "2Stage1Act", and activates that child.
			_stage_group_obj.transform.Find(string.Format("{0}Stage{1}Act", (int)_detailInfo.satellite_group, (int)_detailInfo.satellite_stage)).gameObject.SetActive(true);
		}

		public void BlindStack()
        {
			if (ModuleGameType.ToGame(_si_no) == _e_game.SixPlusHo)
			{
				// SixPlusHo shows only the small blind with the ante; other games show "sb / bb"
				// with the ante.
				_current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
				_next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0}</color></size></b>\n{1} {2}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
			}
			else
			{
				_current_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_bb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.curr_blind_ante));
				_next_blind_text.text = string.Format("<b><size=40><color=#1BC0CA>{0} / {1}</color></size></b>\n{2} {3}", GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_sb), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_bb), LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_ante"), GlobalFunction.DisplayNumerical(_detailChangeInfo.next_blind_ante));
			}

			_level_text.text = string.Format("{0} {1}", LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_level"), _detailChangeInfo.curr_level);
			// The timer starts only when SetDisplay has moved _type off none and the packet has a
			// blind-up time. In standby, the current blind stop time is passed; otherwise it is 0.
			if (_e_type.none != _type && 0 != _detailChangeInfo.blind_up_time)
            {
				_timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, _detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0);
			}
		}

		private void OnTimerEnd()
        {
			// The timer is chained to the next level only when the next blinds differ from the
			// current ones in small blind, big blind or ante.
			if (_detailChangeInfo.curr_blind_sb != _detailChangeInfo.next_blind_sb || _detailChangeInfo.curr_blind_bb != _detailChangeInfo.next_blind_bb || _detailChangeInfo.curr_blind_ante != _detailChangeInfo.next_blind_ante)
			{
				// Example: with blind_up_time T and an interval of 600, the next level begins at T
				// + 600. The timer restarts only if that is still in the future and the panel is
				// active.
				var next_level_time = _detailChangeInfo.blind_up_time + _detailChangeInfo.blind_interval;
				if (DateTime.Now < GlobalTimeManager.ToLocalTime(next_level_time) && _e_type.none != _type)
                {
					_timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, next_level_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, _detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0);
				}
			}
		}

		void FixedUpdate()
		{
			if (_e_type.none == _type)
            {
				return;
            }
			_e_type check_type = _e_type.none;
			long checkSec = 0;
			
			System.DateTime nowTime = System.DateTime.Now;
			long time = GlobalTimeManager.ToSVTime(nowTime, false);

			// 브레이크타임 체크
			if (_detailInfo.break_time_yn && _detailChangeInfo.next_break_time_end < _detailChangeInfo.blind_up_time && _detailChangeInfo.next_break_time_end > time) // 블라인드 끝나는 시간이 브레이크 타임보다 늦어도 상관없음
			{
				checkSec = GlobalTimeManager.GetSVRemainSecs(nowTime, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));
				if (_detailChangeInfo.next_break_time_start > time) // 브레이크 시간 아님
				{
					checkSec -= GlobalTimeManager.GetSVRemainSecs(GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start), GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
					check_type = _e_type.not_in_break;
				}
				else
				{
					checkSec -= GlobalTimeManager.GetSVRemainSecs(nowTime, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_end));
					check_type = _e_type.in_break;
				}
			}
			else
			{
				checkSec = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.blind_up_time));
				check_type = _e_type.normal;
			}

			// 블라인드시간 체크
			if (_detailChangeInfo.blind_interval < checkSec)
				checkSec = _detailChangeInfo.blind_interval;

			// The timer restarts only when the phase changes. The first step after SetDisplay
			// always restarts it, since start never equals a computed phase.
			if (check_type != _type)
			{
				_type = check_type;
				_timer.PlayTimeBank_LevelUp(_detailChangeInfo.blind_interval, _detailChangeInfo.blind_up_time, _detailChangeInfo.next_break_time_start, _detailChangeInfo.next_break_time_end, _detailChangeInfo.lr_state == tour._e_lr_state.standby ? _detailChangeInfo.curr_blind_stop_time : 0);
			}

			// 브레이크 타임
			if (false == _detailInfo.break_time_yn)
			{
				_next_break_time_text.text = "";
			}
			else
			{
				// This text follows the server's break_time_in_yn flag, not the phase computed
				// above.
				if (_detailChangeInfo.break_time_in_yn)
				{
					_next_break_time_text.text = "Break time in progress.";
				}
				else
				{
					// Seconds from now to the next break start, shown in minutes.
					var check_sec = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(_detailChangeInfo.next_break_time_start));
					_next_break_time_text.text = string.Format("Next Break {0}", GlobalTimeManager.GetTimeStringMinute(check_sec, false));
				}
			}
		}
	}
}
