using RALVEREL.tour;
using Localization;
using static RALVEREL.lcs_mtt;
using System;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using static RALVEREL.lcs_club;
#if VNS_VER
using pb;
#elif JPN_VER
#elif GLOBAL_VER
using pbg;
#endif

namespace RALVEREL
{
    public class HostSettingMTTPopup : CenterHorizonPopupMonoBehaviour
    {
        [Header("Pin to the Top")]
        [SerializeField] private ToggleEffect2 _pinToTheTopToggle;

        [Header("Buy-in Authroization")]
        [SerializeField] private GameObject _authObj;
        [SerializeField] private ToggleEffect2 _authToggle;

        [Header("Time")]
        [SerializeField] private Text _start_time_text;
        [SerializeField] private Button _startTimeButton;
        [SerializeField] private GameObject _registObj;
        [SerializeField] private Text _reg_time_text;
        [SerializeField] private Button _regTimeButton;

        [Header("Cancel Tournament")]
        [SerializeField] private Button _cancelTournament;
        [SerializeField] private Text _cancel_btn_text;

        private int _club_no;
        private int _tour_no;
        private long _gc_key;
        private long _start_time;
        private long _reg_time;
        private tour._e_state _tour_state;
        private bool _authorized;
        private bool _pinToTheTop;
        private int _multiDay;

        private ApplyReservation<bool> _reservationPin;
        private ApplyReservation<bool> _reservationAutho;

        public HostSettingMTTPopup() : base(PopupController.PopupType.HostSettingPopup_MTT) { }

        protected override void Start()
        {
            base.Start();
            _cancelTournament.onClick.AddListener(OnClickCancelTournament);
            _authToggle.OnClick.AddListener(OnClickChangeAuth);
            _pinToTheTopToggle.OnClick.AddListener(OnClickChangePin);
            if (_startTimeButton != null)
                _startTimeButton.onClick.AddListener(OnClickEditStartTime);
            if (_regTimeButton != null)
                _regTimeButton.onClick.AddListener(OnClickEditRegTime);
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            _tour_no = _vParam.GetInt("tour_no");
            _club_no = _vParam.GetInt("club_no");
            _gc_key = _vParam.GetLong("gc_key");
            _start_time = _vParam.GetInt("start_time");
            _reg_time = _vParam.GetInt("reg_time");
            _tour_state = (tour._e_state)_vParam.GetInt("tour_state");
            _multiDay = _vParam.GetInt("multiDay");
            bool pinToTheTop = 1 == _vParam.GetInt("pinToTheTop");
            bool authorized = 1 == _vParam.GetInt("authorized");
            _authObj.SetActive(_multiDay < 2);
            _registObj.SetActive(_multiDay == 0);
            SetPinToTheTop(pinToTheTop);
            SetAuthorized(authorized);
            _reservationPin = new ApplyReservation<bool>(pinToTheTop, DateTime.Now.AddSeconds(-10), SetPinToTheTop, ComparePinToTheTop);
            _reservationAutho = new ApplyReservation<bool>(authorized, DateTime.Now.AddSeconds(-10), SetAuthorized, CompareAuthorized);

            SetTimeText(_start_time, _start_time_text);
            SetTimeText(_reg_time, _reg_time_text);

            if (_e_state.play == _tour_state)
                _cancel_btn_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_stop_mtt");
            else
                _cancel_btn_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel_mtt");
            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is P_MTT_Detail_Change_INFO P_MTT_Detail_Change_INFO)
            {
                ResDetailChange(P_MTT_Detail_Change_INFO);
            }
            else if (pk is gcs_play.P_Club_Option_Change_INFO P_Club_Option_Change_INFO)
            {
                ResOptionChange(P_Club_Option_Change_INFO);
            }
            else if (pk is lcs_club.P_Club_Autho_Buyin_Edit_RES P_Club_Autho_Buyin_Edit_RES)
            {
                ResAuthoBuyinEdit(P_Club_Autho_Buyin_Edit_RES);
            }
            else if (pk is lcs_club.P_Club_PinOfTop_Edit_RES P_Club_PinOfTop_Edit_RES)
            {
                ResPinOfTopEdit(P_Club_PinOfTop_Edit_RES);
            }
            else if (pk is P_Tour_Stop_INFO P_Tour_Stop_INFO)
            {
                ResTourStop(P_Tour_Stop_INFO.tour_no);
            }
            else if(pk is lcs_club.P_Club_Stop_MTT_RES P_Club_Stop_MTT_RES)
            {
                ResTourStop(P_Club_Stop_MTT_RES.tour_no);
            }

        }

        public override void ResDataInfo(hs_network.pk_encoder pk, long gcKey)
        {
            if(gcKey != _gc_key)
            {
                return;
            }
            ResDataInfo(pk);
        }

        private void ResDetailChange(P_MTT_Detail_Change_INFO res)
        {
            if (res.tour_no != _tour_no)
                return;

            if (res.err_cd != 0)
            {
                ClosePopup();
                return;
            }

            _reservationAutho.Reserve(res.detailChange.authorized);
            _reservationPin.Reserve(res.detailChange.pin_of_top);
        }

        private void ResOptionChange(gcs_play.P_Club_Option_Change_INFO res)
        {
            _reservationAutho.Reserve(res.authorized_buyin);
            _reservationPin.Reserve(res.pin_of_top);
        }

        private void ResAuthoBuyinEdit(lcs_club.P_Club_Autho_Buyin_Edit_RES res)
        {
            if (res.tour_no != _tour_no)
                return;

            SetAuthorized(res.autho_buyin_yn);
            _reservationAutho.MarkNow(res.autho_buyin_yn);
        }

        private void ResPinOfTopEdit(lcs_club.P_Club_PinOfTop_Edit_RES res)
        {
            if (res.tour_no != _tour_no)
                return;

            SetPinToTheTop(res.pin_of_top);
            _reservationPin.MarkNow(res.pin_of_top);
        }

        private void ResTourStop(int tour_no)
        {
            if (tour_no != _tour_no)
                return;

            OnClickClose();
        }

        private bool ComparePinToTheTop(bool pinToTheTop)
        {
            return _pinToTheTop == pinToTheTop;
        }

        private bool CompareAuthorized(bool authorized)
        {
            return _authorized == authorized;
        }

        private void SetPinToTheTop(bool pinToTheTop)
        {
            _pinToTheTop = pinToTheTop;
            _pinToTheTopToggle.interactive = true;
            _pinToTheTopToggle.SetSelect(_pinToTheTop);
        }

        private void SetAuthorized(bool authorized)
        {
            _authorized = authorized;
            _authToggle.interactive = true;
            _authToggle.SetSelect(_authorized);
        }

        private void SetTimeText(long time_, Text text_)
        {
            DateTime dateTime = GlobalTimeManager.ToLocalTime(time_);
            string dayOfWeek = GlobalTimeManager.GetDayOfWeekstring(dateTime.DayOfWeek);
            text_.text = string.Format("{0}-{1}-{2} {3} {4}:{5}", dateTime.Year.ToString(), dateTime.Month.ToString("D2"),
                dateTime.Day.ToString("D2"), dayOfWeek, dateTime.Hour.ToString("D2"), dateTime.Minute.ToString("D2"));
        }

        private void CallbackCancelTournament(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Stop_MTT_REQ(_tour_no, _club_no, _e_state.play != _tour_state);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
                ClosePopup();
            }
        }

        private void OnClickEditStartTime()
        {
            if (tour._e_state.play == _tour_state)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("-200801").ParceNewLine());
                return;
            }
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            if (_multiDay != 0)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowDateTimeSelectPopup(DateTimeSelectPopup.ePopupType.create_table_multiday, DateTimeSelectPopup.eTimeType.start, _start_time, 0, (resultTimes) => {
                    if (resultTimes != null)
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Set_StartTime_REQ(_tour_no, (int)_gc_key, _club_no, resultTimes[0], _reg_time);
                    }
                    ClosePopup();
                });
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.change, _tour_no, (int)_gc_key, _club_no, _start_time, _reg_time, 0);
                ClosePopup();
            }
        }

        private void OnClickEditRegTime()
        {
            if (tour._e_state.play == _tour_state)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("-200801").ParceNewLine());
                return;
            }
            if (tour._e_state.reg == _tour_state)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("-200807").ParceNewLine(), true);
                return;
            }
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
            FSMonoSingleton<PopupManager>.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.change, _tour_no, (int)_gc_key, _club_no, _start_time, _reg_time, 1);
        }

        private void OnClickCancelTournament()
        {
            string title = _e_state.play == _tour_state ? LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_stop_popup") : LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_cancel_popup");
            string msg = string.Empty;
            if (_e_state.play == _tour_state)
            {
                if (_multiDay == 1)
                {
                    msg = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_stop_day1s");
                }
                else
                {
                    msg = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_stop").ParceNewLine();
                }
            }
            else if (_multiDay > 1)
            {
                msg = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_cancel_day2_after").ParceNewLine();
            }
            else
            {
                msg = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_cancel").ParceNewLine();
            }
            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, title, msg,
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                CallbackCancelTournament);
        }

        private void OnClickChangeAuth()
        {
            _authorized = !_authorized;
            _authToggle.interactive = false;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Autho_Buyin_Edit_REQ(_tour_no, _club_no, _authorized);
        }

        private void OnClickChangePin()
        {
            _pinToTheTop = !_pinToTheTop;
            _pinToTheTopToggle.interactive = false;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_PinOfTop_Edit_REQ(_tour_no, _club_no, _pinToTheTop);
        }

        void FixedUpdate()
        {
            if (_reservationAutho.IsReserved && _reservationAutho.CanApplyNow())
                _reservationAutho.Apply();
            if (_reservationPin.IsReserved && _reservationPin.CanApplyNow())
                _reservationPin.Apply();
        }
    }
}
