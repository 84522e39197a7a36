/*
 * Lets the user pick two server timestamps, a start time and a reg time, with date, hour and
 * minute pickers, then hands them to the popup that the type parameter names or sends them to the
 * server. ShowPopup loads the previous values and the active tab from parameters. SetDispTime
 * seeds and builds the pickers for the active tab, UpdateDate writes the pickers' choice back into
 * _new_time, and the toggles switch tabs through OnClickChangeTimeType. On confirm the pair is
 * validated with tournament rules or leaderboard rules depending on the type. Create and
 * leaderboard types call back the owning popup and close at once; any other type sends a
 * start-time change request and, guarded by _marker, waits for the response before closing.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TimeSelectPopup : BottomPopupMonoBehaviour, IUpdateTime
    {
        public enum _e_time_type
        {
            start,
            reg
        }

        public enum _e_type
        {
            none,
            create_templ,
            create_mtt,
            change,
            club_leaderboard_create,
            club_leaderboard_templete
        }

        public _e_type Type { get; private set; }

        [SerializeField] private Text _date_text;
        [SerializeField] private Toggle[] _time_toggles;
        [SerializeField] private TimeSelectPopup_DatePickPanel _date;
        [SerializeField] private TimeSelectPopup_DatePickPanel _hour;
        [SerializeField] private TimeSelectPopup_DatePickPanel _minute;

        private _e_time_type _time_type;
        /// <summary>
        /// Values passed in on show, where 0 means not set; used for the unchanged check on confirm
        /// and for the label text.
        /// </summary>
        private Dictionary<_e_time_type, long> _prev_time = new Dictionary<_e_time_type, long>()
        {
            { _e_time_type.reg, 0 },
            { _e_time_type.start, 0 }
        };

        /// <summary>
        /// Edited value per tab, written by the SetDispTime seeding and by UpdateDate; these are
        /// the values confirm validates and passes on.
        /// </summary>
        private Dictionary<_e_time_type, long> _new_time = new Dictionary<_e_time_type, long>()
        {
            { _e_time_type.reg, 0 },
            { _e_time_type.start, 0 }
        };

        /// <summary>
        /// These three are read only for the change type and go into the start-time change request;
        /// _gc_key is also returned by onGetGCKey.
        /// </summary>
        private int _tour_no;
        private int _club_no;
        private long _gc_key;

        // 리더보드 템플릿 에디팅 시에 START TIME이 added MTT일때 시작시간을 기준으로 등록마감시간이 계산되기 때문에 처음에 REGISTER TIME이 added MTT를 보여준다.
        // TIME 선택창 들어왔을 때 타입이 리더보드 템플릿 변경이면 기본 탭을 REGISTER TIME으로 선택해주고 
        // 다시 선택해 달라는 문구를 보여줘야한다.
        private bool _move_endtime_for_leaderboard_templete = false;

        /// <summary>
        /// Set while a start-time change request is outstanding. OnClickConfirm does nothing while
        /// it is set, and the response clears it.
        /// </summary>
        private Marker _marker;

        public TimeSelectPopup(): base(PopupController.PopupType.TimeSelect)
        {
            _marker = new Marker();
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            
            RectTransform rt = this.transform.GetComponent<RectTransform>();
            if (rt != null)
            {
                UIUtil.SetOffsets(rt);
            }

            Type = (_e_type) _vParam.GetInt("type");
            if (_e_type.change == Type)
            {
                _tour_no = _vParam.GetInt("tour_no");
                _club_no = _vParam.GetInt("club_no");
                _gc_key = _vParam.GetLong("gc_key");
            }

            if (_e_type.club_leaderboard_templete == Type)
                _move_endtime_for_leaderboard_templete = true;
                
            // Missing keys count as 0. A nonzero previous value is copied into _new_time, while a
            // zero one leaves _new_time as it is for SetDispTime to seed.
            _prev_time[_e_time_type.start] = _vParam.IsExistKey("time") ? _vParam.GetLong("time") : 0;
            _prev_time[_e_time_type.reg] = _vParam.IsExistKey("reg_time") ? _vParam.GetLong("reg_time") : 0;
            if (_prev_time[_e_time_type.reg] != 0)
            {
                _new_time[_e_time_type.reg] = _prev_time[_e_time_type.reg];
            }

            if (_prev_time[_e_time_type.start] != 0)
            {
                _new_time[_e_time_type.start] = _prev_time[_e_time_type.start];
            }

            _time_type = (_e_time_type) _vParam.GetInt("time_type");
            // Set without notify so OnClickChangeTimeType does not run for the initial tab.
            _time_toggles[(int)_time_type].SetIsOnWithoutNotify(true);
            SetDispTime();

            // The label shows the previous value of the tab that is not being edited, or a
            // localized prompt when that value is 0.
            if (_time_type == _e_time_type.start)
            {
                if (_prev_time[_e_time_type.reg] == 0)
                {
                    _date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_time_select_time");
                }
                else
                {
                    _date_text.text =
                        GlobalTimeManager.ToString_TimeSelect(GlobalTimeManager.ToLocalTime(_prev_time[_e_time_type.reg]));
                }
            }
            else if (_e_time_type.reg == _time_type)
            {
                if (_prev_time[_e_time_type.start] == 0)
                {
                    _date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_time_select_time");
                }
                else
                {
                    _date_text.text =
                        GlobalTimeManager.ToString_TimeSelect(GlobalTimeManager.ToLocalTime(_prev_time[_e_time_type.start]));
                }
            }

            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // 토너먼트 일정 변경, cs 응답
            if (pk is lcs_club.P_Club_Set_StartTime_RES)
            {
                // This response is the only place here that ends a change-type confirm and closes
                // the popup.
                _marker.Unmark();
                OnClickClose();
            }
        }

        /// <summary>
        /// Rebuilds all three pickers for the active tab from _new_time. A 0 value is first seeded
        /// from GlobalTimeManager.SetInitTime: the start tab takes the value written to regTime,
        /// and the reg tab the one written to starTime.
        /// </summary>
        private void SetDispTime()
        {
            _date.ClearData();
            _hour.ClearData();
            _minute.ClearData();

            if (_new_time[_time_type] == 0)
            {
                long regTime = 0;
                long starTime = 0;
                GlobalTimeManager.SetInitTime(ref regTime, ref starTime);
                _new_time[_time_type] = _time_type == _e_time_type.start ? regTime : starTime;
            }

            // 30 by default and 180 for both leaderboard types; passed unchanged to every picker.
            var selectMinite = 30;
            if (_e_type.club_leaderboard_create == Type
                || _e_type.club_leaderboard_templete == Type)
                selectMinite = 180;


            _date.Init(TimeSelectPopup_DatePickPanel._e_type.date, _new_time[_time_type], selectMinite);
            _hour.Init(TimeSelectPopup_DatePickPanel._e_type.hour, _new_time[_time_type], selectMinite);
            _minute.Init(TimeSelectPopup_DatePickPanel._e_type.minute, _new_time[_time_type], selectMinite);
        }

        public void UpdateDate()
        {
            // Does nothing until all three pickers have a current string.
            if (string.IsNullOrEmpty(_date.GetCurString()) || string.IsNullOrEmpty(_hour.GetCurString()) ||
                string.IsNullOrEmpty(_minute.GetCurString()))
            {
                return;
            }

            // Joins the first 10 characters of the date string with the hour, the minute and 00
            // seconds (hour "09" and minute "30" give "… 09:30:00"). The result is parsed with
            // Convert.ToDateTime under the current culture and stored as server time for the
            // active tab only.
            _new_time[_time_type] =
                GlobalTimeManager.ToSVTime(Convert.ToDateTime($"{_date.GetCurString().Substring(0, 10)} {_hour.GetCurString()}:{_minute.GetCurString()}:00"));
            
            // The label uses the full date string, not the 10-character part used for parsing.
            _date_text.text = $"{_date.GetCurString()} {_hour.GetCurString()}:{_minute.GetCurString()}";
        }

        public void OnClickChangeTimeType(int time_type_)
        {
            // 리더보드 생성일 경우 플레이 기간을 직접 선택할 수 없다.
            if (_e_type.club_leaderboard_create == Type)
            {
                club_leaderboard_create_new_popup target = (club_leaderboard_create_new_popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);

                // While the leaderboard create popup is editing an unannounced board, the reg
                // toggle is forced back on and the tab never changes.
                if( null != target && true == target.Edit_yn && false == target.Announce_yn)
                {
                    _time_toggles[(int)_e_time_type.reg].SetIsOnWithoutNotify(true);
                    return;
                }
            }

            // Reselecting the active tab keeps the pickers as they are. Switching rebuilds them,
            // while the other tab's edited value stays in _new_time.
            if (_time_type == (_e_time_type) time_type_)
            {
                return;
            }

            _time_type = (_e_time_type) time_type_;

            SetDispTime();
        }

        /// <summary>
        /// Tournament rules, checked in order with a toast on the first failure: both times set,
        /// start later than now, and reg strictly before start. For example, reg 100 with start 100
        /// fails the last check.
        /// </summary>
        bool CheckTime()
        {
            if (_new_time[_e_time_type.start] == 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_5"));
                return false;
            }

            if (_new_time[_e_time_type.reg] == 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_3"));
                return false;
            }

            // 현재 시간보다 시작 시간이 적으면 실패
            if (GlobalTimeManager.ToSVTime(DateTime.Now) >= _new_time[_e_time_type.start])
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_4"));
                return false;
            }

            if (_new_time[_e_time_type.reg] >= _new_time[_e_time_type.start])
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-200779"));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Leaderboard rules, where reg is the end of the period. Start must be later than now
        /// unless the create popup is editing an unannounced board, and reg must be strictly after
        /// start, so start 200 with reg 200 fails. Zero values get no separate check.
        /// </summary>
        bool CheckTime_leaderboard()
        {
            //레벨보드 저장하지 않고 시간변경해주는 경우.
            bool change_leaderboard_time = false;

            club_leaderboard_create_new_popup target = (club_leaderboard_create_new_popup)
                FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);

            if( null != target && true == target.Edit_yn && false == target.Announce_yn)
                change_leaderboard_time = true;


            // 현재 시간보다 시작 시간이 적으면 실패
            if (false == change_leaderboard_time && GlobalTimeManager.ToSVTime(DateTime.Now) >= _new_time[_e_time_type.start])
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_error_leaderboard_date_2"));
                return false;
            }

            if (_new_time[_e_time_type.reg] <= _new_time[_e_time_type.start])
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_error_leaderboard_date_1"));
                return false;
            }

            return true;
        }

        public void OnClickConfirm()
        {
            if (_marker.Marked)
                return;

            // For leaderboard templates, the first confirm only switches to the reg tab if it is
            // not already selected. The flag is cleared either way, so the next confirm validates
            // and submits.
            if (_move_endtime_for_leaderboard_templete)
            {
                _move_endtime_for_leaderboard_templete = false;
                if (false == _time_toggles[(int)_e_time_type.reg].isOn)
                {
                    _time_toggles[(int)_e_time_type.reg].SetIsOnWithoutNotify(true);
                    OnClickChangeTimeType((int)_e_time_type.reg);
                    return;
                }
            }

            // Both leaderboard types use the leaderboard rules; every other type uses the
            // tournament rules.
            if (_e_type.club_leaderboard_create == Type || _e_type.club_leaderboard_templete == Type)
            {
                if (CheckTime_leaderboard() == false)
                {
                    return;
                }
            }
            else
            {
                if (CheckTime() == false)
                {
                    return;
                }
            }

            if (_e_type.create_templ == Type)
            {
                // 토너먼트 템플릿 생성, 예약 시간 변경
                Lobby_Create_Game_Popup create_game = (Lobby_Create_Game_Popup) FSMonoSingleton<PopupManager>.Instance
                    .GetPopupByGCKey(PopupController.PopupType.ClubCreateGame);
                // If the owning popup is not found, the times are dropped, but this popup still
                // closes below.
                if (null != create_game)
                {
                    create_game.TemplateMTT_TimePickerConfirm(_new_time[_e_time_type.start], _new_time[_e_time_type.reg]);
                }
            }
            else if (_e_type.create_mtt == Type)
            {
                Lobby_Create_Game_New_Table_Popup create_game = (Lobby_Create_Game_New_Table_Popup) FSMonoSingleton<PopupManager>.Instance
                    .GetPopupByGCKey(PopupController.PopupType.ClubCreateGameNewTable);
                if (null != create_game)
                {
                    create_game.CreateMTT_TimePickerConfirm(_new_time[_e_time_type.start], _new_time[_e_time_type.reg]);
                }
            }
            else if (_e_type.club_leaderboard_create == Type || _e_type.club_leaderboard_templete == Type)
            {
                club_leaderboard_create_new_popup create_board_popup = (club_leaderboard_create_new_popup)
                    FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubLeaderBoardCreateNew);

                if (null != create_board_popup)
                {
                    // 리더보드 참여 기간 변경
                    create_board_popup.OnTimePickerConfirm(_new_time[_e_time_type.start], _new_time[_e_time_type.reg]);
                }
            }
            else
            {
                // 변경 사항이 없으면 종료
                if (_prev_time[_e_time_type.start] == _new_time[_e_time_type.start] &&
                    _prev_time[_e_time_type.reg] == _new_time[_e_time_type.reg])
                {
                    // This branch covers change and none. With both times unchanged it returns
                    // without sending, and the popup stays open.
                    return;
                }

                // Marked before sending, so repeated taps are ignored until ResDataInfo receives
                // the response, unmarks and closes. _gc_key is narrowed to int for the request.
                _marker.Mark();
                // 토너먼트 일정 변경, cs 요청
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Set_StartTime_REQ(_tour_no, (int) _gc_key,
                    _club_no, _new_time[_e_time_type.start], _new_time[_e_time_type.reg]);

                return;
            }

            // Callback types close immediately after handing over the times.
            _marker.Unmark();
            OnClickClose();
        }
    }
}
