/*
 * Shows a seat's turn timer. Refresh reads the table by gc key and the seat's timer type and
 * remaining seconds, then decides whether to show the blinking notice, the draining slider and the
 * countdown text. PlayTimeBank builds one DOTween sequence that drains the slider over the
 * remaining seconds. Alongside it, a joined per-second sequence blinks the notice, updates the
 * text and plays an alert. When the sequence completes, SetTimeOut may send a timeout request for
 * the local seat. Stop kills the sequence and hides the object; Initialize, OnDisable and the
 * early exits of Refresh all call it.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TimeBank : MonoBehaviour
	{
		[SerializeField] private GameObject _goTurnNotice;

		[SerializeField] private Text _lock_time_text;

		[SerializeField] private PlayerSeatTimeBank _timeBankBtn;

		[Header("Gauge")]
		[SerializeField] private Slider _slider;

		[SerializeField] private GameObject _barGr;

		[SerializeField] private GameObject _barRed;

		private const float c_alert_sound_time = 5.0f; // 남은 initeger 초 부터 경고음 시작
		private _e_time _type = _e_time.turnWaitTime;
		private bool _isMySeat = false;
		private bool _show_turn_notice_yn = false;

		private Int64 _gc_key;

		private NHPLOInputController _inputController;

		private Sequence _sequence;

		//======================================================================
		public void Initialize(Int64 gc_key_, NHPLOInputController inputController_)
		{
			Stop();
			_isMySeat = false;
			_type = _e_time.turnWaitTime;
			_gc_key = gc_key_;
			_inputController = inputController_;
		}
		public void HideTurnNotice()
		{
			Stop();
			_lock_time_text.gameObject.SetActive(false);
		}

		private void OnDisable()
		{
			Stop();
		}

		public void Refresh(SeatInfo seatInfo)
		{
			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo == null)
				return;

			// The multi-table button is told about the timer on every refresh, before any early
			// exit.
			GameUIManager.Instance.GetMultiTableBtn().OnChangeTimer(tableInfo.GetGCIndex());

			// A missing seat or a zero timer type hides the timer.
			if (seatInfo == null || seatInfo.GetTimerType() == 0)
			{
				Stop();
				return;
			}
			//======================================================================
			UInt16 time = seatInfo.GetTimerRemainSecs();
			if (0 >= time)
			{
				Stop();
				return;
			}
			//======================================================================
			ResetSequence();
			// Any running sequence has already been killed at this point, so this refresh replaces
			// the countdown instead of adding a second one.
			_isMySeat = seatInfo.IsMySeat();
			_type = seatInfo.GetTimerType();
			bool notice = false;
			if (_type == _e_time.turn_time_bank)
			{
				notice = true;
			}
			else if (seatInfo.GetTimerShowNotice())
			{
				notice = true;
			}

			bool sliderShow = false;
			// During the blind state the slider shows only for other seats. Otherwise it shows
			// only for wait timers or time-bank timers.
			if (tableInfo.GetState() == _e_table_state_t.CO_STATE_BLIND)
			{
				sliderShow = !seatInfo.IsMySeat();
			}
			else
			{
				sliderShow = _e_time.turnWaitTime == _type || _e_time.turn_time_bank == _type;
			}

			// Countdown text shows for lock-wait timers, and for other players' time-bank timers.
			bool isLockTimeText = _e_time.turnLockWaitTime == _type || (!_isMySeat && _e_time.turn_time_bank == _type);
			PlayTimeBank(time, _type, _isMySeat, notice, sliderShow, isLockTimeText);
		}

		private void PlayTimeBank(int sec, _e_time timeType, bool isMySeat, bool showNotice, bool isShowSlider, bool isTimeText)
		{
			gameObject.SetActive(true);

			_goTurnNotice.SetActive(false);

			// The red bar marks time-bank time, and the green bar marks any other timer.
			bool timeBankBGRed = _e_time.turn_time_bank == timeType;
			_barRed.SetActive(timeBankBGRed);
			_barGr.SetActive(!timeBankBGRed);
			_slider.gameObject.SetActive(isShowSlider);
			if (isTimeText)
			{
				_lock_time_text.text = string.Empty;
			}
			_lock_time_text.gameObject.SetActive(isTimeText);

			//======================================================================
			_sequence = DOTween.Sequence();
			if (isShowSlider)
			{
				_slider.value = 1.0f;
				_sequence.Append(_slider.DOValue(0.0f, sec).SetEase(Ease.Linear));
			}
			else
			{
				_slider.value = 0.0f;
			}
			//======================================================================
			_show_turn_notice_yn = true;

			Sequence updateTimeSequence = DOTween.Sequence();
			// Each of the sec steps appends its callbacks and then a one-second interval, so the
			// callbacks fire at the start of each second.
			for (int n = 0; n < sec; ++n)
			{
				if (showNotice)
				{
					// The notice toggles every second. It starts visible because
					// _show_turn_notice_yn was just set to true.
					updateTimeSequence.AppendCallback(() => {
						_goTurnNotice.SetActive(_show_turn_notice_yn);
						_show_turn_notice_yn = !_show_turn_notice_yn;
					});
				}
			
				if (isTimeText)
				{
					// Copied into a local so that each closure keeps its own value. For sec 3 the
					// text reads 3, then 2, then 1.
					int remainTime = sec - n;
					updateTimeSequence.AppendCallback(() => {
						_lock_time_text.text = remainTime.ToString();
					});
				}

				// The alert is added only for the local seat, when the total exceeds 5 seconds, at
				// the step where 5 remain. For sec 12 that is step n 7, so the alert fires after 7
				// seconds.
				if (isMySeat && sec > c_alert_sound_time && Math.Abs(sec - c_alert_sound_time - n) < 0.1f)
				{
					updateTimeSequence.AppendCallback(()=> {
						TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
						if (tableInfo != null)
						{
							// In multi-process mode with smart focus on, the alert uses the
							// always-play variant. Otherwise it is played with this table's index.
							if (App.IsMultiProcess() && LazySingleton<SystemManager>.Instance.Setting.IsSmartFocus())
							{
								LazySingleton<SystemManager>.Instance.Sound.PlayOneShot_AlwaysPlay(SoundService._e_effect.Time_Alert);
							}
							else
							{
								LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Time_Alert, tableInfo.GetGCIndex());
							}
						}
					});
				}
				updateTimeSequence.AppendInterval(1.0f);
			}
			// Join runs the per-second steps alongside the slider tween. The 0.05 s interval is
			// appended after both, and then onComplete calls SetTimeOut.
			_sequence.Join(updateTimeSequence);
			_sequence.AppendInterval(0.05f);
			_sequence.onComplete = SetTimeOut;
		}

		public void ClearStageEnd()
		{
			Stop();
		}

		public void Stop()
		{
			ResetSequence();

			_type = _e_time.none;
			_goTurnNotice.SetActive(false);
			gameObject.SetActive(false);
		}

		//======================================================================
		private void ResetSequence()
		{
			if (null != _sequence)
			{
				_sequence.Kill();
				_sequence = null;
			}
		}

		/// <summary>
		/// Nothing happens unless the time-bank button allows sending a timeout. Other seats then
		/// just stop. For the local seat with a pending select command, it sends the timeout
		/// request, clears the command, clears the input controls and hides the button.
		/// </summary>
		private void SetTimeOut()
		{
			if (false == _timeBankBtn.IsSendTimeOut())
				return;

			Stop();

			if (false == _isMySeat)
				return;

			TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if (tableInfo != null && null != tableInfo.GetSelectCmd())
			{
				LazySingleton<SocketManager>.Instance.Sender.game_P_Timeout_REQ(_gc_key, tableInfo.GetState());
				tableInfo.SetSelectCmd(null);
				HSDebug.IsTrue(null != _inputController, "ActionButton_test", "null == _inputController");
				if (null != _inputController)
				{
					_inputController.SetControls(InputController.None, true);
				}
				_timeBankBtn.Hide();
			}
		}
	}

}
