using Localization;
using System;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL;
using RALVEREL.tour;
using static RALVEREL.lcs_club;

#if VNS_VER
using pb;
#elif JPN_VER
#elif GLOBAL_VER
using pbg;
#endif

namespace RALVEREL
{
    public class HostSettingSNGPopup : CenterHorizonPopupMonoBehaviour
    {
        [Header("Buy-in Authroization")]
        [SerializeField] private ToggleEffect2 _autho_toggle;
        [Header("Auto Create Table")]
        [SerializeField] private ToggleEffect2 _auto_create_toggle;

        [Header("Cancel Tournament")]
        [SerializeField] private Button _cancelTournament;
        [SerializeField] private Text _cancel_btn_text;

        private int _club_no;
        private int _tour_no;
        private long _gc_key;
        private tour._e_state _tour_state;
        private bool _authorized;
        private bool _auto_create;

        private ApplyReservation<bool> _reservationAutho;
        private ApplyReservation<bool> _reservationAutoCreate;

        public HostSettingSNGPopup() : base(PopupController.PopupType.HostSettingPopup_SNG) { }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        protected override void Start()
        {
            base.Start();
            _cancelTournament.onClick.AddListener(OnClickCancelTournament);
            _autho_toggle.OnClick.AddListener(OnClickChangeAutho);
            _auto_create_toggle.OnClick.AddListener(OnClickChangeAutoCreate);
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            _tour_no = _vParam.GetInt("tour_no");
            _club_no = _vParam.GetInt("club_no");
            _gc_key = _vParam.GetLong("gc_key");
            _tour_state = (tour._e_state)_vParam.GetInt("tour_state");
            bool authorized = 1 == _vParam.GetInt("authorized");
            bool auto_create = 1 == _vParam.GetInt("auto_create");
            SetAuthorized(authorized);
            SetAutoCreate(auto_create);
            _reservationAutho = new ApplyReservation<bool>(authorized, DateTime.Now.AddSeconds(-10), SetAuthorized, CompareAuthorized);
            _reservationAutoCreate = new ApplyReservation<bool>(auto_create, DateTime.Now.AddSeconds(-10), SetAutoCreate, CompareAutoCrate);

            if (_e_state.play == _tour_state)
                _cancel_btn_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_stop_mtt");
            else
                _cancel_btn_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel_mtt");
            return true;
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is lcs_mtt.P_MTT_Detail_Change_INFO P_MTT_Detail_Change_INFO)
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
            else if (pk is lcs_club.P_Club_Sng_Auto_Create_Edit_RES P_Club_Sng_Auto_Create_Edit_RES)
            {
                ResSngAutoCreateEdit(P_Club_Sng_Auto_Create_Edit_RES);
            }
            else if (pk is lcs_mtt.P_Tour_Stop_INFO P_Tour_Stop_INFO)
            {
                ResTourStop(P_Tour_Stop_INFO.tour_no);
            }
            else if(pk is P_Club_Stop_MTT_RES P_Club_Stop_MTT_RES)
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

        private void ResDetailChange(lcs_mtt.P_MTT_Detail_Change_INFO res)
        {
            if (res.tour_no != _tour_no)
                return;

            if (res.err_cd != 0)
            {
                ClosePopup();
                return;
            }

            _reservationAutho.Reserve(res.detailChange.authorized);
            _reservationAutoCreate.Reserve(res.detailChange.clubSng_autoCreate_yn);
        }

        private void ResOptionChange(gcs_play.P_Club_Option_Change_INFO res)
        {
            _reservationAutho.Reserve(res.authorized_buyin);
            _reservationAutoCreate.Reserve(res.sng_auto_create_yn);
        }

        private void ResAuthoBuyinEdit(lcs_club.P_Club_Autho_Buyin_Edit_RES res)
        {
            if (res.tour_no != _tour_no)
                return;

            SetAuthorized(res.autho_buyin_yn);
            _reservationAutho.MarkNow(res.autho_buyin_yn);
        }

        private void ResSngAutoCreateEdit(lcs_club.P_Club_Sng_Auto_Create_Edit_RES res)
        {
            if (res.tour_no != _tour_no)
                return;

            SetAutoCreate(res.auto_create_yn);
            _reservationAutoCreate.MarkNow(res.auto_create_yn);
        }

        private void ResTourStop(int tour_no)
        {
            if (tour_no != _tour_no)
                return;

            OnClickClose();
        }

        private bool CompareAuthorized(bool authorized)
        {
            return _authorized == authorized;
        }

        private bool CompareAutoCrate(bool autoCreate)
        {
            return _auto_create == autoCreate;
        }

        private void SetAuthorized(bool authorized)
        {
            _authorized = authorized;
            _autho_toggle.interactive = true;
            _autho_toggle.SetSelect(_authorized);
        }

        private void SetAutoCreate(bool autoCreate)
        {
            _auto_create = autoCreate;
            _auto_create_toggle.interactive = true;
            _auto_create_toggle.SetSelect(_auto_create);
        }

        private void CallbackCancelTournament(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            if (returnCode == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Stop_MTT_REQ(_tour_no, _club_no, _tour_state == tour._e_state.play == false);
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Tournament_Infomation);
                ClosePopup();
            }
        }

        void FixedUpdate()
        {
            if (_reservationAutho.IsReserved && _reservationAutho.CanApplyNow())
                _reservationAutho.Apply();
            if (_reservationAutoCreate.IsReserved && _reservationAutoCreate.CanApplyNow())
                _reservationAutoCreate.Apply();
        }

        public void OnClickCancelTournament()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            string title = _e_state.play == _tour_state ? LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_stop_popup") : LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_cancel_popup");
            string msg = _e_state.play == _tour_state ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_stop").ParceNewLine() : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_cancel").ParceNewLine();
            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, title, msg,
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel"),
                CallbackCancelTournament);
        }

        public void OnClickChangeAutho()
        {
            _authorized = !_authorized;
            _autho_toggle.interactive = false;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Autho_Buyin_Edit_REQ(_tour_no, _club_no, _authorized);
        }

        public void OnClickChangeAutoCreate()
        {
            _auto_create = !_auto_create;
            _auto_create_toggle.interactive = false;
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Club_Sng_Auto_Create_Edit_REQ(_tour_no, _club_no, _auto_create);
        }
    }
}
