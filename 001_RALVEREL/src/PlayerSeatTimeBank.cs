/*
 * Runs a seat's time-bank button and countdown as four states that FixedUpdate moves forward by
 * clock time: none until the view time, view until the start time, play until the end time, then
 * end. InitData sets those times from the server's turn timer. If the bank has already started,
 * InitData goes straight to play. When the start time comes during view, play is entered only if
 * bank seconds remain and the pressed object is active. Entering play sends a start command and
 * rewrites the seat's timer and TimeBank display; otherwise the state ends. IsSendTimeOut and
 * GetUsedSecs read the resulting state.
 */
using System;
using static RALVEREL.gcs_base;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class PlayerSeatTimeBank : MonoBehaviour
    {
        [SerializeField]
        private PlayerSeat _player_seat;
        [SerializeField]
        private GameObject _pressed_obj;
        [SerializeField]
        private GameObject _normal_obj;
        [SerializeField]
        private Text[] _time_text;

        /// <summary>
        /// Gates FixedUpdate and IsSendTimeOut; OnDisable clears it, so a re-enabled seat stays
        /// idle and reports timeout until InitData runs again.
        /// </summary>
        private bool _init_yn = false;
        private DateTime _view_time;
        private DateTime _start_time;
        private DateTime _end_time;
        /// <summary>
        /// The declared order of _e_state matters: DpTimer tests `&lt; play`, so none and view show
        /// the "+N" bank amount, while play and end show the countdown.
        /// </summary>
        private _e_state _state;

        private bool _time_bank_must_use = false;
        /// <summary>
        /// Filled from a byte parameter, so it is always 0 to 255 even though it is stored as
        /// ushort.
        /// </summary>
        private ushort _time_bank_remain_time = 0;

        private void Awake()
        {
            Hide();
        }

        private void OnDisable()
        {
            _init_yn = false;
            Hide();
        }

        public void InitData(bool time_bank_show_now_, bool time_bank_must_use_, byte time_bank_remain_time_, _s_timer timer_, bool already_start_yn_ = false)
        {
            _time_bank_must_use = time_bank_must_use_;
            _time_bank_remain_time = time_bank_remain_time_;

            if (!already_start_yn_)
            {
                //서버 타임을 이용해서 처리한다.
                int server_remain_time = GlobalTimeManager.GetSVRemainSecsByTimer(timer_);

                _state = _e_state.none;
                // The bank starts when the turn timer runs out. For example, 8 s left on the turn
                // and a 30 s bank give a start of now+8 s and an end of now+38 s.
                _start_time = DateTime.Now.AddSeconds(server_remain_time);
                _end_time = _start_time.AddSeconds(time_bank_remain_time_);

                if (time_bank_show_now_)
                {
                    _view_time = DateTime.Now;
                }
                else
                {
                    // The button appears half the turn's total length before the turn ends. With
                    // total_secs 20 and 8 s remaining, the view time is now+8−10 = now−2 s, so the
                    // next FixedUpdate shows it.
                    _view_time = DateTime.Now.AddSeconds(server_remain_time).AddMilliseconds(-((timer_.total_secs * 1000) / 2));
                }
            }
            else
            {
                // _time_bank_must_use is already assigned above, so the pressed look here follows
                // the must-use flag.
                OnStartView();

                _state = _e_state.play;
                // The view time is not read once the state is play, so it is simply reset.
                _view_time = default;
                _start_time = DateTime.Now;
                _end_time = _start_time.AddSeconds(time_bank_remain_time_);
            }

            _init_yn = true;
        }

        public void Hide()
        {
            _pressed_obj.SetActive(false);
            _normal_obj.SetActive(false);
        }

        private void OnStartView()
        {
            SetPress(_time_bank_must_use);

            DpTimer();
        }

        public void SetPress(bool pressed_yn_)
        {
            _pressed_obj.SetActive(pressed_yn_);
            _normal_obj.SetActive(!pressed_yn_);
        }

        private int GetRemainSecs()
        {
            // Adding 999 ms rounds the shown seconds up. 2.3 s left gives (int)3.299 = 3, and the
            // display reaches 0 only once the real end time has passed.
            DateTime end_time = _end_time.AddMilliseconds(999);

            //끝시간이 현재 시간보다 작을경우 0으로 처리한다 (over time)
            if (end_time <= DateTime.Now)
            {
                return 0;
            }

            double remain_secs = (double)(end_time - DateTime.Now).TotalSeconds;
            return (int)remain_secs;
        }

        public ushort GetUsedSecs()
        {
            // A bank that was only shown, or never pressed, reports no usage because it never
            // reached play.
            if (_state != _e_state.play)
            {
                return 0;
            }

            if (DateTime.Now <= _start_time)
            {
                return 0;
            }

            // Elapsed time is truncated to whole seconds, so 4.9 s since start gives 4.
            return (ushort)((long)(DateTime.Now - _start_time).TotalMilliseconds / 1000);
        }

        private void DpTimer()
        {
            if (_state < _e_state.play)
            {
                string text = string.Format("+{0}", _time_bank_remain_time);
                foreach (Text item in _time_text)
                {
                    item.text = text;
                }
            }
            else
            {
                int remain_time = GetRemainSecs();
                foreach (Text item in _time_text)
                {
                    item.text = Convert.ToString(remain_time);
                }
            }
        }

        public bool IsUseTimeBank()
        {
            // The pressed object's active flag doubles as the use flag, so SetPress(false) and
            // Hide both make this false.
            return _pressed_obj.activeSelf;
        }

        public bool IsSendTimeOut()
        {
            if (!_init_yn)
            {
                // Before InitData, or after a disable, the seat is treated as timed out.
                return true;
            }

            if (_e_state.end == _state)
            {
                return true;
            }

            return false;
        }

        private void FixedUpdate()
        {
            if (!_init_yn)
            {
                return;
            }

            switch (_state)
            {
                case _e_state.none:
                    {
                        //표시 시간 도달시 상태 전환
                        if (_view_time <= DateTime.Now)
                        {
                            // OnStartView runs before the state changes, so DpTimer still sees
                            // none and writes "+N" rather than a countdown.
                            OnStartView();
                            _state = _e_state.view;
                        }
                    }
                    break;
                case _e_state.view:
                    {
                        //타임뱅크 시작될때 상태 전환
                        if (_start_time <= DateTime.Now)
                        {
                            //남은 시간이 존재하고 타임뱅크 사용이 설정되어 있을경우에만 최종 상태로 전환
                            if (_time_bank_remain_time > 0 && IsUseTimeBank())
                            {
                                // The view case is left as soon as this runs, so the start command
                                // below is sent at most once per InitData.
                                _state = _e_state.play;

                                //내 타임뱅크 Start시킬 경우 메시지
                                LazySingleton<SocketManager>.Instance.Sender.game_P_Time_Bank_Start_CMD(_player_seat.GetSeatInfo().GetGCKey());

                                //특정 조건째 누른 유저 자리의 TimeBank, Timer는 서버에서 Update시켜주지 않는다.
                                TimeBank timeBank = _player_seat.GetTimeBank();
                                // The server does not update this seat's timer once its own bank
                                // starts, so the timer is rebuilt locally. Total and remain become
                                // the bank seconds, and the end is converted to server time. The
                                // result is stored as the turn_time_bank timer, and TimeBank is
                                // refreshed from it.
                                SeatInfo seatInfo = _player_seat.GetSeatInfo();
                                if (timeBank != null && seatInfo != null)
                                {
                                    _s_timer seatInfoTimer = seatInfo.GetTimer();
                                    seatInfoTimer.total_secs = _time_bank_remain_time;
                                    seatInfoTimer.remain_secs = _time_bank_remain_time;
                                    seatInfoTimer.sv_time_end = GlobalTimeManager.ToSVTime(_end_time, true);
                                    seatInfo.SetTimer(_e_time.turn_time_bank, seatInfoTimer);

                                    timeBank.Refresh(seatInfo);
                                }
                            }
                            //남은 시간이 없을 경우 타임아웃 상태로 전환하고 종료 메시지를 보내도록 처리
                            else
                            {
                                // With no bank seconds or no press, the state goes straight to
                                // end, which makes IsSendTimeOut return true.
                                _state = _e_state.end;
                            }
                        }
                    }
                    break;
                case _e_state.play:
                    // The countdown text is refreshed on every fixed step while in play.
                    DpTimer();

                    //타임뱅크 끝날때 상태 전환
                    if (_end_time < DateTime.Now)
                    {
                        // The comparison is strict, so end comes only after _end_time has passed.
                        // From that point GetRemainSecs is already 0.
                        _state = _e_state.end;
                    }
                    break;
            }
        }

        //본인 타임뱅크인 경우에만 Show
        //code define 참고 : game_team_code.schema.json - _gt_code_table::time_bank_select_req::code
        public void OnClickButton()
        {
            //내 타임뱅크 버튼을 누를 경우 메시지
            LazySingleton<SocketManager>.Instance.Sender.game_P_Time_Bank_Select_REQ(_player_seat.GetSeatInfo().GetGCKey());
            // The pressed look is set locally right after the request, without waiting for a
            // reply. It is this flag that the view case checks at start time.
            SetPress(true);
        }

        /// <summary>
        /// The states only move forward, none → view → play → end, except when InitData resets
        /// them.
        /// </summary>
        private enum _e_state
        {
            none,
            view,
            play,
            end,
        }
    }
}
