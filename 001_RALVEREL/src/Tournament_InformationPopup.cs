/*
 * Shows one tournament's information as tabbed panels (detail, players, blinds, prizes, satellite)
 * above a row of bottom action buttons, whose visibility follows the tournament state and the
 * user's registration. ShowPopup reads the popup parameters and builds the panels. Unless a view
 * uid is supplied, it also opens a server state subscription under a freshly allocated key. Server
 * packets then arrive through ResDataInfo, which updates shared fields such as _state, _lr_state,
 * entry counts and authorization flags, redraws the buttons and forwards the packet to the current
 * panel. OnDisable and ClosePopup send an end request and reset the key to 0, and OnEnable starts
 * a new subscription when the key is 0. Static helpers find open instances globally or through a
 * table's popup controller so that packets can be routed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static RALVEREL.local_sys;
using hs_network;
using Util;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;
using Firebase.DynamicLinks;
using RALVEREL;
using RALVEREL.tour;

namespace RALVEREL
{
    /// <summary>
    /// The base constructor registers the popup under
    /// PopupController.PopupType.Tournament_Infomation, and the static lookup helpers below search
    /// for instances by that type.
    /// </summary>
    public class Tournament_InformationPopup : TopDimPopupMonoBehaviour, ITournament_InfomationPopup
    {
        /// <summary>
        /// Indexed by E_PANEL_TYPE like _goSelectTabCheck. InitialPanel and ConvertSelectTable
        /// touch indexes 0 to 4, so both arrays need at least five entries.
        /// </summary>
        [SerializeField] private GameObject[] _goUnSelectTabCheck;
        [SerializeField] private GameObject[] _goSelectTabCheck;
        /// <summary>
        /// Panel objects indexed by E_PANEL_TYPE. RemovePanel sets an entry to null, and a null
        /// entry cannot be selected as a tab. AddListPanel can replace an entry, but only before
        /// InitialPanel reads the array.
        /// </summary>
        [SerializeField] private GameObject[] _goPanel;
        /// <summary>
        /// Tab header objects. UpdateUITab shows indexes 0 to 2 every time and toggles 3 (prizes)
        /// and 4 (satellite).
        /// </summary>
        [SerializeField] private GameObject[] _tabs;
        /// <summary>
        /// The satellite tab's label in its on and off looks. UpdateUITab sets it to either the
        /// satellite text or the multi-day title.
        /// </summary>
        [SerializeField] private Text _satelliteOnTabText = null;
        [SerializeField] private Text _satelliteOffTabText = null;
        [SerializeField] private Text _title_text = null;
        [SerializeField] private GameObject _autho_btn_obj = null;   // 바이인 승인필수
        [SerializeField] private GameObject _autho_exclamation_mark_obj = null; // 승인 필수일때 표시되는 Object
        /// <summary>
        /// Indexed by _e_btn_type. ShowPopup hides all of them, and they stay hidden until
        /// DisplayBottomBtn has both a state and a day count.
        /// </summary>
        [SerializeField] private GameObject[] _bottom_btns = null;
        [SerializeField] private Text _bust_out_text = null; // 탈락시 토너먼트 id 표시
        /// <summary>
        /// Components parallel to _goPanel, built in InitialPanel. An entry is null when its object
        /// is missing, has no IHierarchyTourInformation component or has been removed.
        /// </summary>
        private IHierarchyTourInformation[] _panel = null;
        [SerializeField] private Tournament_ScrollController _scroll_controller = null;
        /// <summary>
        /// Values double as indexes into the panel and tab arrays. Unknown means no tab is selected
        /// yet, and MAX is the exclusive upper bound checked by ConvertSelectTable.
        /// </summary>
        public enum E_PANEL_TYPE
        {
            Unknown  = -1,
            Detail   = 0,
            Players  = 1,
            Blinds   = 2,
            Prizes   = 3,
            Satellite= 4,
            MAX      = 5, 
        }

        /// <summary>
        /// Each value is an index into _bottom_btns, so the serialized array order must match this
        /// enum.
        /// </summary>
        public enum _e_btn_type
        {
            host_setting = 0,
            regist = 1,
            unreg  = 2,
            enter  = 3,
            rank_out = 4,
            unreg_autho = 5,
            open_table = 6,
            invitational = 7
        }

        
        /// <summary>
        /// Stays -1 until ShowPopup reads it. It filters ResDataInfo(pk, gcKey) and is cast to int
        /// for outgoing requests.
        /// </summary>
        private long                   _gc_key         = -1; // gckey
        private int                    _club_no;        // 클럽넘버
        /// <summary>
        /// Starts as Unknown, so the first ConvertSelectTable call always selects a tab.
        /// </summary>
        private Tournament_InformationPopup.E_PANEL_TYPE _current_tab    = E_PANEL_TYPE.Unknown;
        /// <summary>
        /// Updated from detail changes (MTT only) and from start-time responses, then passed to the
        /// MTT host setting popup.
        /// </summary>
        private long                   _tour_start     = 0;
        /// <summary>
        /// Stays 0 until the detail start response or a start-time update arrives. While it is 0,
        /// OnClickHostSetting does nothing.
        /// </summary>
        private long                   _tour_start_reg = 0;

        /// <summary>
        /// DisplayBottomBtn draws nothing while this is none. It is set only by a state change info
        /// packet.
        /// </summary>
        private tour._e_state _state = tour._e_state.none;

        /// <summary>
        /// DisplayAuthorizedBtn forces this and _autho_list_yn to false whenever the popup is not
        /// in host setting view.
        /// </summary>
        private bool _authorized      = false;
        private bool _auto_create_table = false;
        private bool _autho_list_yn   = false;

        /// <summary>
        /// The entry number from the latest state change. DisplayBottomBtn compares it with
        /// _re_entry_max_cnt to decide whether re-entry is allowed.
        /// </summary>
        private int _re_entrys        = 0;
        private int _re_entry_max_cnt = 0;
        private int _join_user_cnt    = 0;
        private int _max_seat         = 0;

        private _e_lr_state _lr_state; 
        private _e_si_no    _si_no;    // freeroll_yn ? 비공개 게임 (프리롤) : 공개 게임
        /// <summary>
        /// 0 means no live state subscription. A nonzero value is either a key from
        /// alloc_sequential_key or the caller's view_uid, and it is sent back in the end request.
        /// </summary>
        private int         _mtt_state_key = 0;
        private bool is_in_lobby_ = false;

        private bool _pinToTheTop = false;
        private string _tour_name = "";
        /// <summary>
        /// Stays -1 until the detail start response, and DisplayBottomBtn waits for it. A value
        /// above 1 turns on the multi-day button layout.
        /// </summary>
        private int _multiDay = -1;

        /// <summary>
        /// Controls the host setting button and whether the authorization flags can show at all.
        /// </summary>
        public bool is_view_host_setting { get; set; } = false;

        public Tournament_InformationPopup() : base(PopupController.PopupType.Tournament_Infomation)
        {
        }

        /// <summary>
        /// GetPopup matches popups by this key.
        /// </summary>
        public override long onGetGCKey()
        {
            return _gc_key;
        }

        /// <summary>
        /// Clears every tab's selected look first, so a re-enabled popup shows no stale selection
        /// until a tab is chosen again.
        /// </summary>
        void OnEnable()
        {
            // 토너먼트 탭
            foreach (GameObject select in _goSelectTabCheck)
            {
                select.SetActive(false);
            }
            foreach (GameObject unselect in _goUnSelectTabCheck)
            {
                unselect.SetActive(true);
            }

            // Starts a new subscription only if none is active, for example after OnDisable ended
            // one.
            state_start();
        }

        private void OnDisable()
        {
            state_end();
        }

        public override bool ShowPopup()
        {
            // All values come from the parameters the popup was opened with. si_no is cast
            // directly to _e_si_no.
            _gc_key  = _vParam.GetLong("gc_key");
            TourNo = _vParam.GetInt("tour_no");
            _club_no = _vParam.GetInt("club_no");
            _tour_start = _vParam.GetLong("start_time");
            _tour_name = _vParam.GetString("name");
            _si_no = (_e_si_no)_vParam.GetInt("si_no");

            is_in_lobby_ = _vParam.GetBool("is_in_lobby");
            UIUtil.SetTextWithEllipsis(_title_text, _tour_name);

            // The authorization button and bottom buttons stay hidden until detail and state
            // packets supply the flags that decide them.
            _autho_btn_obj.SetActive(false);

            foreach (GameObject obj in _bottom_btns)
            {
                obj.SetActive(false);
            }

            int view_uid = _vParam.GetInt("view_uid");

            // A negative view_uid means this popup opens its own subscription. Otherwise view_uid
            // is reused as the key and no start request is sent. The key is still ended later,
            // though.
            if (view_uid < 0)
            {
                _mtt_state_key = DataManager.Instance.alloc_sequential_key();
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ((int)_gc_key, TourNo, LazySingleton<TournamentManager>.Instance.GetEntryNo(TourNo),
                                                                _si_no, ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)) == true, LazySingleton<ClubManager>.Instance.get_club_union(_club_no), _club_no, _mtt_state_key,
                                                                 this.is_in_lobby_);
            }
            else
            {
                _mtt_state_key = view_uid;
            }


            // Restores the tab last shown for this table, but only when the table belongs to the
            // same tour. Otherwise it opens on Detail (0).
            int startIdx = 0;
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo != null)
            {
                if (tableInfo.get_tour_no() == TourNo)
                {
                    startIdx = tableInfo._mtt_info_panel_idx;
                }
            }

            // The scroll controller must be initialized before InitialPanel, because selecting the
            // start tab calls GoToPanel on it.
            _scroll_controller.Init(this, startIdx);
            InitialPanel(startIdx);
            return true;
        }

        /// <summary>
        /// Drops packets addressed to another game client key before any dispatch.
        /// </summary>
        public override void ResDataInfo(pk_encoder pk, long gcKey)
        {
            if (gcKey != _gc_key)
            {
                return;
            }

            ResDataInfo(pk);
        }

        /// <summary>
        /// Dispatches by packet type through pattern matching. Afterwards every packet, handled or
        /// not, is passed to the current panel if one is selected and still present.
        /// </summary>
        public override void ResDataInfo(pk_encoder pk)
        {
            base.ResDataInfo(pk);

            switch (pk)
            {
                case lcs_club.P_Club_Autho_List_Update_Icon_CMD cmd_:
                    ResAuthoListUpdateIcon();
                    break;
                case lcs_club.P_Club_Autho_List_Update_Icon_RES res_:
                    ResAuthUpdate(res_);
                    break;

                case lcs_mtt.P_MTT_Detail_Info_Start_RES res_:
                    RespDetailInfoStart(res_);
                    break;

                case lcs_mtt.P_MTT_State_Change_INFO res_:
                    RespStateChangeInfo(res_);
                    break;

                case lcs_mtt.P_MTT_Detail_Change_INFO res_:
                    RespDetailChangeInfo(res_);
                    break;

                case lcs_mtt.P_MTT_Players_Start_RES res_:
                    RespPlayersStart(res_);
                    break;

                case lcs_mtt.P_MTT_Prize_Start_RES res_:
                    RespPrizeStart(res_);
                    break;

                case lcs_club.P_Club_Set_StartTime_RES res_:
                    RespClubSetStartTime(res_);
                    break;

                case lcs_mtt.P_Tour_Stop_INFO res_:
                    RespTourStopInfo(res_);
                    break;
            }

            if (_panel != null)
            {
                if (_current_tab != Tournament_InformationPopup.E_PANEL_TYPE.Unknown)
                {
                    if (_panel[(int)_current_tab] != null)
                    {
                        _panel[(int)_current_tab].ResDataInfo(pk);
                    }
                }
            }
        }

        /// <summary>
        /// Ignores error responses and non-host views. Otherwise it adopts the server's
        /// pending-list flag for the exclamation mark.
        /// </summary>
        private void ResAuthUpdate(lcs_club.P_Club_Autho_List_Update_Icon_RES res)
        {
            if ((byte)res.err_cd != (byte)ls._e_err_t.no_error)
            {
                return;
            }

            if(is_view_host_setting == false)
            {
                return;
            }
            else
            {
                _autho_list_yn        = res.autho_list_yn;

                DisplayAuthorizedBtn();
            }
        }
        
        /// <summary>
        /// Only a master or manager viewing host settings asks for the icon state. The answer comes
        /// back as the RES handled by ResAuthUpdate.
        /// </summary>
        private void ResAuthoListUpdateIcon()
        {
            if (ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)) == false)
            {
                return;
            }

            if (is_view_host_setting == false)
            {
                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_P_Club_Autho_List_Update_Icon_REQ(TourNo, _club_no);
        }

        /// <summary>
        /// Copies flags from the update part and limits from the base part. Setting _multiDay is
        /// what lets DisplayBottomBtn draw for the first time, once _state is also known.
        /// </summary>
        private void RespDetailInfoStart(lcs_mtt.P_MTT_Detail_Info_Start_RES res)
        {
            lcs.P_MTT_Lobby_Detail_Data base_data   = res.baseData;
            lcs.P_MTT_Lobby_Detail_Update_Data update_data = res.updateData;

            _authorized        = update_data.authorized;
            _pinToTheTop       = update_data.pin_of_top;
            _auto_create_table = update_data.clubSng_autoCreate_yn;
            _autho_list_yn     = res.autho_list_yn;

            _lr_state          = update_data.lr_state;
            _re_entry_max_cnt  = base_data.re_entry_cnt;
            _join_user_cnt     = update_data.join_user_cnt;
            _max_seat          = base_data.max_player;

            _multiDay          = base_data.multiday_step.GetDay();

            _tour_start_reg  = base_data.time_start_reg;

            DisplayAuthorizedBtn();
            DisplayBottomBtn();
        }

        /// <summary>
        /// Any error closes the popup. For MTT games the registration start changes only when
        /// start_time differs from the stored value; for SNG games both times are left untouched.
        /// </summary>
        private void RespDetailChangeInfo(lcs_mtt.P_MTT_Detail_Change_INFO res)
        {
            if ((byte)res.err_cd != (byte)ls._e_err_t.no_error)
            {
                ClosePopup();
                return;
            }

            lcs.P_MTT_Lobby_Detail_Update_Data update_data = res.detailChange;

            _join_user_cnt    = update_data.join_user_cnt;
            
            DisplayBottomBtn();

            _authorized       = update_data.authorized;
            _pinToTheTop      = update_data.pin_of_top;
            _auto_create_table = update_data.clubSng_autoCreate_yn;

            DisplayAuthorizedBtn();
            // Takes the tournament type from _si_no. Only mtt_game changes the stored times below;
            // SNG detail changes leave them as they are.
            _e_tour_type type = ModuleGameType.ToTourType(_si_no);
            switch (type)
            {
                case _e_tour_type.sng_game:
                    break;
                case _e_tour_type.mtt_game:
                    {
                        if (_tour_start == update_data.start_time)
                        {
                            return;
                        }
                        else
                        {
                            _tour_start = update_data.start_time;
                            _tour_start_reg = update_data.time_start_reg;
                        }
                        break;
                    }
            }
        }

        private void RespStateChangeInfo(lcs_mtt.P_MTT_State_Change_INFO pk_)
        {
            // The tour number must match because state info for other tours can reach this popup.
            if (TourNo != pk_.tour_no)
            {
                return;
            }

            if (pk_.err_cd != ls._e_err_t.no_error)
            {
                // Only no_such_game_server is treated as the tournament having ended. Other errors
                // are ignored and keep the current state.
                if (pk_.err_cd == ls._e_err_t.no_such_game_server)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_ended"),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_ended").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine());
                    ClosePopup();
                }
                return;
            }

            _state = pk_.state;
            _lr_state = pk_.lr_state;
            _re_entrys = pk_.entry_no;

            // The decided rank is stored only once late registration has left the time and standby
            // states.
            if (_e_lr_state.time != _lr_state && _e_lr_state.standby != _lr_state)
            {
                LazySingleton<TournamentManager>.Instance.SetRank(TourNo, pk_.decided_my_rank);
            }

            // May remove the satellite or prizes panel before the loop below. Removed entries are
            // null and skipped by the null-conditional call.
            UpdateUITab(pk_.multiday_step, pk_.satellite_stage);

            foreach (IHierarchyTourInformation panel in this._panel)
            {
                panel?.ResDataInfo(pk_);
            }

            DisplayBottomBtn();
        }

        private void RespPlayersStart(lcs_mtt.P_MTT_Players_Start_RES pk_)
        {
            // Players and prize start responses both carry the re-entry limit, and either one
            // refreshes the buttons.
            if (pk_.tour_no != TourNo)
            {
                return;
            }

            _re_entry_max_cnt = pk_.re_entry_cnt;

            DisplayBottomBtn();
        }

        private void RespPrizeStart(lcs_mtt.P_MTT_Prize_Start_RES pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }

            _re_entry_max_cnt = pk_.re_entry_cnt;

            DisplayBottomBtn();
        }

        private void RespClubSetStartTime(lcs_club.P_Club_Set_StartTime_RES pk_)
        {
            // Applies only when both the club and the tour match.
            if (pk_.club_no == _club_no && pk_.tour_no == TourNo)
            {
                _tour_start = pk_.time;
                _tour_start_reg = pk_.reg_start_time;
            }
        }

        private void RespTourStopInfo(lcs_mtt.P_Tour_Stop_INFO pk)
        {
            if (pk.tour_no != TourNo)
            {
                return;
            }

            // A stop notice is shown with the same ended-tournament message box as the
            // no_such_game_server error, and then the popup closes.
            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_ended"),
                LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_ended").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm").ParceNewLine());
            ClosePopup();
        }

        private void state_start()
        {
            // 시작시
            if (0 < this.TourNo && _mtt_state_key == 0)
            {
                this.renewal();
            }
        }

        private void state_end()
        {
            // Resetting the key to 0 lets state_start subscribe again on the next enable.
            if (_mtt_state_key != 0)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_End_REQ((int)this._gc_key, _mtt_state_key);
                _mtt_state_key = 0;
            }//if
        }

        /// <summary>
        /// Allocates a fresh key, sends a new start request with the current role and union, and
        /// then asks the selected panel to renew its own data.
        /// </summary>
        public void renewal()
        {
            _mtt_state_key = DataManager.Instance.alloc_sequential_key();

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ((int)_gc_key, TourNo, LazySingleton<TournamentManager>.Instance.GetEntryNo(TourNo),
                                                                _si_no, ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)) == true, LazySingleton<ClubManager>.Instance.get_club_union(_club_no), _club_no, _mtt_state_key, this.is_in_lobby_);

            if (_panel != null)
            {
                if (_panel[(int)_current_tab] != null)
                {
                    _panel[(int)_current_tab].renewal();
                }
            }

            return;
        }

        /// <summary>
        /// Replaces the panel object at an E_PANEL_TYPE index. It affects _panel only if it is
        /// called before InitialPanel.
        /// </summary>
        public void AddListPanel(int add_idx_, GameObject panel_)
        {
            _goPanel[add_idx_] = panel_;
        }

        /// <summary>
        /// Builds _panel from _goPanel, initializes each panel with this popup's keys and
        /// tournament type, resets all five tab looks, then selects startIdx. If that panel is
        /// null, no tab is selected.
        /// </summary>
        private void InitialPanel(int startIdx)
        {
            _panel = new IHierarchyTourInformation[_goPanel.Length];

            for (int i = 0; i < _goPanel.Length; ++i)
            {
                GameObject panel = _goPanel[i];
                if (panel == null)
                {
                    continue;
                }

                IHierarchyTourInformation monoBehaviour = panel.GetComponent<IHierarchyTourInformation>();

                if (monoBehaviour != null)
                {
                    monoBehaviour.Init(_gc_key, _club_no, TourNo, _si_no);
                }

                _panel[i] = monoBehaviour;
            }

            for (int i = 0; i < 5; i++)
            {
                _goSelectTabCheck[i].SetActive(false);
                _goUnSelectTabCheck[i].SetActive(true);
            }
            
            ConvertSelectTable((E_PANEL_TYPE)startIdx);
        }
        // 하단 버튼
        public void DisplayBottomBtn()
        {
            // Does nothing until both _state and _multiDay are known. States before play choose
            // between register, cancel and pending approval. The play state also considers late
            // registration, re-entry and bust-out. Any later state leaves the buttons unchanged.
            if (_state == tour._e_state.none)
            {
                return;
            }

            if(_multiDay < 0)
            {
                return;
            }

            // Multi-day tournaments with more than one day show only the invitational button
            // instead of register or cancel.
            var showMultiContent = _multiDay > 1;

            // Compares the enum's byte values, so every state declared before play takes this
            // branch.
            if ((byte)_state < (byte)tour._e_state.play)
            {
                local.P_Tour_Reg_Info reg_info = LazySingleton<TournamentManager>.Instance.GetRegistInfo(TourNo, _e_reg_state.none);
                
                // club_no 가 다르면 본인의 등록 정보가 아님
                if (reg_info != null)
                {
                    // A registration made under another club does not count for this popup, so it
                    // is treated as none.
                    if (reg_info.club_no != _club_no)
                    {
                        reg_info = null;
                    }
                }

                // 바인 승인 필수 : 일반유저 
                bool isAuthorizeBuyinCancel     = false;
                bool is_authorized_buyin         = false;

                // registed allows cancelling. authorized_buyin means the buy-in is waiting for
                // approval and shows the approval-cancel button instead.
                if (reg_info != null)
                {
                    if (reg_info.state == _e_reg_state.registed)
                    {
                        isAuthorizeBuyinCancel = true;
                    }
                    if (reg_info.state == _e_reg_state.authorized_buyin)
                    {

                        is_authorized_buyin = true;
                    }
                }

                // 호스트 세팅 
                if (this.is_view_host_setting == true)
                {
                    _bottom_btns[(int)_e_btn_type.host_setting].SetActive(ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)));
                }

                // 승인 필수 버튼
                _bottom_btns[(int)_e_btn_type.unreg_autho].SetActive(is_authorized_buyin);

                // 등록 or 등록취소
                bool bIsRegistSetting = (!is_authorized_buyin && !isAuthorizeBuyinCancel && !showMultiContent);
                // Register shows only with no registration of either kind and no multi-day layout.
                // Example: reg_info null and _multiDay 1 make it true, and unreg is then hidden.
                _bottom_btns[(int)_e_btn_type.regist].SetActive(bIsRegistSetting);
                if (bIsRegistSetting == true)
                {
                    // In view state the button shows but cannot be clicked. For SNG it is
                    // clickable while seats remain: max 9 with 9 joined gives false.
                    if (tour._e_state.view == _state)
                    {
                        _bottom_btns[(int)_e_btn_type.regist].GetComponent<Button>().interactable = false;
                    }
                    else
                    {
                        if (ModuleGameType.IsSng(_si_no))
                        {
                            _bottom_btns[(int)_e_btn_type.regist].GetComponent<Button>().interactable = (_max_seat > _join_user_cnt); // howmany < max
                        }
                        else
                        {
                            _bottom_btns[(int)_e_btn_type.regist].GetComponent<Button>().interactable = true;
                        }
                    }
                }

                // 토너먼트 등록 취소
                _bottom_btns[(int)_e_btn_type.unreg].SetActive(!is_authorized_buyin && !bIsRegistSetting && !showMultiContent);

                // 토너먼트 입장
                _bottom_btns[(int)_e_btn_type.enter].SetActive(false);

                // 순위 Out
                _bottom_btns[(int)_e_btn_type.rank_out].SetActive(false);
                
                // In this branch the invitational button follows the multi-day flag alone.
                _bottom_btns[(int)_e_btn_type.invitational].SetActive(showMultiContent);
                return;
            }
            else if (_state == tour._e_state.play)
            {
                // 호스트 세팅 
                if (is_view_host_setting == true)
                {
                    _bottom_btns[(int)_e_btn_type.host_setting].SetActive(ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)));
                }
                
                // 등록에 따른 버튼 상태
                bool     is_regist       = false;
                bool     is_authorized_buyin      = false;
                bool     is_entered      = false;
                // Unlike the pre-play branch, this lookup is not filtered by club number.
                local.P_Tour_Reg_Info reg_info = LazySingleton<TournamentManager>.Instance.GetRegistInfo(TourNo, _e_reg_state.none);
                if (reg_info != null)
                {
                    // registed sets both is_regist and is_entered, while bust_out sets only
                    // is_entered. Either one cancels the multi-day layout so that entered players
                    // see the normal buttons.
                    if (reg_info.state == _e_reg_state.registed)
                    {
                        is_regist = true;
                        showMultiContent = false;
                    }

                    if (reg_info.state == _e_reg_state.authorized_buyin)
                    {
                        is_authorized_buyin = true;
                    }

                    if (reg_info.state == _e_reg_state.registed || reg_info.state == _e_reg_state.bust_out)
                    {
                        is_entered = true;
                        showMultiContent = false;
                    }
                }

                // time or standby means late registration is still open, so registering or
                // re-entering is offered here.
                if (_e_lr_state.time == _lr_state || _e_lr_state.standby == _lr_state)
                {
                    // 바이인 승인 필수 
                    _bottom_btns[(int)_e_btn_type.unreg_autho].SetActive(is_authorized_buyin);

                    bool boIsReEntry = false;
                    if (reg_info != null)
                    {
                        // Re-entry needs a positive limit and entry_no - 1 below it. Example: max
                        // 2 with entry_no 2 gives 2 > 1, so a busted player may re-enter. With
                        // entry_no 3, 2 > 2 fails and only the none state qualifies.
                        if (0 < _re_entry_max_cnt && _re_entry_max_cnt > (_re_entrys - 1))
                        {
                            boIsReEntry = reg_info.state == _e_reg_state.none || reg_info.state == _e_reg_state.bust_out;
                        }
                        else
                        {
                            boIsReEntry = reg_info.state == _e_reg_state.none;
                        }
                    }
                    else
                    {
                        // With no registration record at all, registering is offered.
                        boIsReEntry = true;
                    }

                    boIsReEntry = boIsReEntry && !showMultiContent;
                    
                    // 토너먼트 등록
                    _bottom_btns[(int)_e_btn_type.regist].SetActive(boIsReEntry);

                    // 토너먼트 등록 취소
                    _bottom_btns[(int)_e_btn_type.unreg].SetActive(false);

                    // 토너먼트 입장
                    if (-1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo))
                    {
                        // Enter is hidden when GetGCIndex finds an existing table for this tour.
                        // Otherwise it shows only for a registered player.
                        _bottom_btns[(int)_e_btn_type.enter].SetActive(false);
                    }
                    else
                    {
                        _bottom_btns[(int)_e_btn_type.enter].SetActive(is_regist);
                    }

                    // 순위 Out
                    bool is_rank_out = false;
                    if (reg_info != null)
                    {
                        // Bust-out shows as finished only when re-entry is not offered, so the two
                        // buttons never show together.
                        if (reg_info.state == _e_reg_state.bust_out && !boIsReEntry)
                        {
                            is_rank_out = true;
                            _bust_out_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_mtt_finished");
                        }
                    }
                    _bottom_btns[(int)_e_btn_type.rank_out].SetActive(is_rank_out);
                }
                else
                {
                    // Late registration is closed here. Enter depends on whether
                    // IsRegistTournament reports this tour with its flag set, not on the local reg
                    // state.
                    bool boHaveOpenedTable = LazySingleton<TournamentManager>.Instance.IsRegistTournament(TourNo, true);
                    
                    // 바이인 승인 필수 
                    _bottom_btns[(int)_e_btn_type.unreg_autho].SetActive(false);
                    
                    // 토너먼트 등록
                    _bottom_btns[(int)_e_btn_type.regist].GetComponent<Button>().interactable = is_entered;
                    // Register can appear only for a player who has not entered. Because its
                    // interactable flag is set to is_entered, it shows but cannot be clicked.
                    _bottom_btns[(int)_e_btn_type.regist].SetActive(!is_entered && !showMultiContent);

                    // 토너먼트 등록 취소
                    _bottom_btns[(int)_e_btn_type.unreg].SetActive(false);

                    // 토너먼트 입장
                    if (-1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo))
                    {
                        _bottom_btns[(int)_e_btn_type.enter].SetActive(false);
                    }
                    else
                    {
                        _bottom_btns[(int)_e_btn_type.enter].SetActive(boHaveOpenedTable);
                    }

                    // 순위 Out - 토너먼트 종료 순위결정 요청
                    bool is_rank_out = false;
                    if (reg_info != null)
                    {
                        if (_e_reg_state.bust_out == reg_info.state)
                        {
                            is_rank_out = true;

                            // Shows the final rank as a formatted number followed by the suffix
                            // from GetRankOrdinalTailName, inserted into the localized finished
                            // text.
                            _bust_out_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_finished")
                                                            , $"{GlobalFunction.DisplayNumerical((long)reg_info.my_rank)}{GlobalFunction.GetRankOrdinalTailName(reg_info.my_rank)}");
                        }
                    }
                    _bottom_btns[(int)_e_btn_type.rank_out].SetActive(is_rank_out);
                }
                
                _bottom_btns[(int)_e_btn_type.invitational].SetActive(showMultiContent);
            }

            return;
        }

        private void UpdateUITab(RALVEREL.tour._e_multiday_step multidayStep, RALVEREL.tour._e_satellite_stage satelliteStage)
        {
            // check1 shows the satellite tab. It is set by any satellite stage, and by days 2, 3,
            // 4 or final. The multi-day title is assigned after the satellite text, so it wins
            // when both apply.
            bool check1 = false;
            if (_e_satellite_stage.none != satelliteStage)
            {
                check1 = true;
                _satelliteOnTabText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_satellites");
                _satelliteOffTabText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_satellites");
            }

            switch (multidayStep)
            {
                case _e_multiday_step.day_2:
                case _e_multiday_step.day_3:
                case _e_multiday_step.day_4:
                case _e_multiday_step.day_final:
                    check1 = true;
                    _satelliteOnTabText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_title_1");
                    _satelliteOffTabText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_title_1"); ; 
                    break;
            }

            bool check2 = false;
            // check2 shows the prizes tab only for single-day tournaments and on the final day.
            if (multidayStep == _e_multiday_step.none || multidayStep == _e_multiday_step.day_final)
            {
                check2 = true;
            }

            _tabs[0].SetActive(true);
            _tabs[1].SetActive(true);
            _tabs[2].SetActive(true);
            _tabs[3].SetActive(check2);
            _tabs[4].SetActive(check1);

            // A hidden tab also loses its panel. The null check makes the removal happen only once
            // across repeated state updates.
            if (!check1 && _goPanel[(int)E_PANEL_TYPE.Satellite] != null)
            {
                RemovePanel((int)E_PANEL_TYPE.Satellite);
            }

            if (!check2 && _goPanel[(int)E_PANEL_TYPE.Prizes] != null)
            {
                RemovePanel((int)E_PANEL_TYPE.Prizes);
            }
        }

        private void RemovePanel(int idx)
        {
            // The sibling index is read from _goPanel before that entry is cleared, so these steps
            // must stay in this order.
            _scroll_controller.RemovePanel(_goPanel[idx].transform.GetSiblingIndex());
            _panel[idx] = null;
            _goPanel[idx] = null;
        }

        // 관리 접근(보는)권한 버튼 (내 토너먼트 들어가서 호스트 세팅이 가능한 상황) 
        public void DisplayAuthorizedBtn()
        {
            // Outside host setting view the flags are cleared in the fields themselves, so they
            // stay false until a later packet sets them again.
            if(is_view_host_setting == false)
            {
                _authorized = false;
                _autho_list_yn = false;
            }

            _autho_btn_obj.SetActive(_authorized);
            _autho_exclamation_mark_obj.SetActive(_autho_list_yn);
        }

        #region -- recv

        /// <summary>
        /// After registering, the subscription is renewed and the Detail panel, if shown, restarts
        /// with the current _state before the buttons are redrawn.
        /// </summary>
        public void Draw_P_MTT_Registration_RES()
        {
            renewal();

            if (_current_tab == E_PANEL_TYPE.Detail)
            {
                _panel[(int)_current_tab].start_view(_state);
            }

            DisplayBottomBtn();
        }

        public void Draw_P_MTT_Tables_Change_INFO(lcs_mtt.P_MTT_Tables_Change_INFO pk_)
        {
            // Table changes matter only to the Players panel, so the packet is dropped unless that
            // tab is current.
            if (this._current_tab == E_PANEL_TYPE.Players)
            {
                _goPanel[(int)_current_tab].GetComponent<Tournament_Information_PanelPlayers>().Draw_P_MTT_Tables_Change_INFO(pk_);
            }
        }

        public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO pk_)
        {
            if (this._current_tab == E_PANEL_TYPE.Players)
            {
                _goPanel[(int)_current_tab].GetComponent<Tournament_Information_PanelPlayers>().Draw_P_MTT_Tables_Detail_Change_INFO(pk_);
            }
        }

        public void Draw_P_MTT_Tour_Bust_Out_INFO(lcs_mtt.P_MTT_Tour_Bust_Out_INFO pk_)
        {
            // Bust-out info for another club or tour is ignored. Otherwise only the buttons are
            // redrawn from the current registration info.
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }

            DisplayBottomBtn();
        }

        #region -- Authorized 
        public void Draw_P_Club_Autho_Buyin_Cancel_RES(lcs_club.P_Club_Autho_Buyin_Cancel_RES pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }

            // Bottom 버튼
            DisplayBottomBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Approve_RES(lcs_club.P_Club_Autho_Buyin_Approve_RES pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }

            // is_remain_list says whether approval requests remain, and it drives the exclamation
            // mark.
            _autho_list_yn = pk_.is_remain_list;
            DisplayAuthorizedBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Register_INFO(lcs_club.P_Club_Autho_Buyin_Register_INFO pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }

            // A new buy-in request updates the pending-request flag the same way.
            _autho_list_yn = pk_.is_remain_req_list;
            DisplayAuthorizedBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Edit_INFO(lcs_club.P_Club_Autho_Buyin_Edit_INFO pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }

            // Turning authorization off also clears the pending-list flag, because no approval
            // list applies any more.
            _authorized = pk_.is_on;
            if (_authorized == false)
            {
                _autho_list_yn = false;
            }

            DisplayAuthorizedBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Edit_RES(lcs_club.P_Club_Autho_Buyin_Edit_RES pk_)
        {
            if (_club_no != pk_.club_no || TourNo != pk_.tour_no)
            {
                return;
            }

            _authorized = pk_.autho_buyin_yn;

            if (_authorized == false)
            {
                _autho_list_yn = false;
            }

            DisplayAuthorizedBtn();
        }
        
        public void Draw_P_Club_Sng_Auto_Create_Edit_RES(lcs_club.P_Club_Sng_Auto_Create_Edit_RES pk_)
        {
            if (_club_no != pk_.club_no || TourNo != pk_.tour_no)
            {
                return;
            }

            // Stored only for the SNG host setting popup.
            _auto_create_table = pk_.auto_create_yn;
        }

        #endregion
        #region -- Pintotop
        public void Draw_P_Club_PinOfTop_Edit_RES(lcs_club.P_Club_PinOfTop_Edit_RES pk_)
        {
            if (_club_no != pk_.club_no || TourNo != pk_.tour_no)
            {
                return;
            }

            // Stored only for the MTT host setting popup.
            _pinToTheTop = pk_.pin_of_top;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // Ends the subscription before the base close so that no further state packets are
            // requested for this key. The focus notice is sent only for a close the user started.
            if (0 < _mtt_state_key)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_End_REQ((int)this._gc_key, _mtt_state_key);

                _mtt_state_key = 0;
            }

            base.ClosePopup(auto_close_);

            if (auto_close_ == false)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }
        #endregion
        #endregion

        #region -- send
        public void CallbackRegistrationCancel(E_BUTTON_TYPE code_, object callback_data_)
        {
            // Only a Yes answer sends the cancel request. The registration response later redraws
            // the popup.
            if (code_ == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Cancel_REQ(TourNo, (int)_gc_key, _club_no);
            }
        }
        #endregion

        /// <summary>
        /// Returns false for the current tab, an out-of-range value or a removed panel. Otherwise
        /// it saves the tab to the table info so that ShowPopup restores it later, resetting the
        /// sub-panel index to 0. It then scrolls there, swaps the selected looks and ends the old
        /// panel's view before starting the new one.
        /// </summary>
        private bool ConvertSelectTable(E_PANEL_TYPE data_, int sub_panel_idx = 0)
        {
            if (_current_tab == data_)
            {
                return false;
            }

            if (E_PANEL_TYPE.Detail > data_ || E_PANEL_TYPE.MAX <= data_)
            {
                return false;
            }

            if (_goPanel[(int)data_] == null)
            {
                return false;
            }

            E_PANEL_TYPE before = _current_tab;
            _current_tab = data_;

            // 최근 탭 정보 저장
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tableInfo != null)
            {
                tableInfo._mtt_info_panel_idx = (int)this._current_tab;
                tableInfo._mtt_info_sub_panel_idx = 0;
            }

            _scroll_controller.GoToPanel(_goPanel[(int)_current_tab].transform.GetSiblingIndex());

            // new == old
            if (before == _current_tab)
            {
                return true;
            }

            if (before != E_PANEL_TYPE.Unknown)
            {
                _goSelectTabCheck[(int)before].SetActive(false);
                _goUnSelectTabCheck[(int)before].SetActive(true);

                _panel[(int)before]?.end_view();
            }

            _goSelectTabCheck[(int)_current_tab].SetActive(true);
            _goUnSelectTabCheck[(int)_current_tab].SetActive(false);

            _panel[(int)_current_tab].start_view(_state);

            return true;
        }

        /// <summary>
        /// Searches popups registered under gc key -1. First throws when no popup has the tour
        /// number, and the catch then returns null, as it does for any other exception.
        /// </summary>
        public static Tournament_InformationPopup GetSystemPopup(int tour_no_)
        {
            try
            {
                List<BasePopupMonoBehaviour> popups = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.Tournament_Infomation, -1);
                if (popups == null || popups.Count == 0)
                {
                    return null;
                }

                return popups.Cast<Tournament_InformationPopup>().First(x => x.TourNo == tour_no_);
            }
            catch (Exception)
            {

            }

            return null;
        }
        /// <summary>
        /// Returns false when no matching system popup exists. Otherwise it hands the packet to
        /// ResDataInfo without a gc key filter.
        /// </summary>
        public static bool TryResDataInfoSystem(pk_encoder pk, int tour_no_)
        {
            Tournament_InformationPopup popup = GetSystemPopup(tour_no_);
            if (!popup.IsAssigned())
            {
                return false;
            }

            popup.ResDataInfo(pk);

            return true;
        }

        /// <summary>
        /// Returns false, with popups_ left null, when no such popups exist or the lookup throws.
        /// </summary>
        public static bool GetSystemPopups(out List<Tournament_InformationPopup> popups_)
        {
            popups_ = null;

            try
            {
                List<BasePopupMonoBehaviour> popups = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.Tournament_Infomation, -1);
                if (popups == null || popups.Count == 0)
                {
                    return false;
                }
                else
                {
                    popups_ = popups.Cast<Tournament_InformationPopup>().ToList();
                    return popups_ != null && 0 < popups_.Count;
                }
            }
            catch (Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// A zero gc key or tour number returns null at once. Otherwise it follows table info, then
        /// game table, then that table's popup controller, and returns the popup whose key matches.
        /// It returns null at any missing step or exception.
        /// </summary>
        public static Tournament_InformationPopup GetPopup(long gc_key_, int tour_no_)
        {
            if (gc_key_ == 0 || tour_no_ == 0)
            {
                return null;
            }

            try
            {
                List<TableInfo> tableInfos  = LazySingleton<TableInfoManager>.Instance.GetTableInfos();
                if (tableInfos == null || tableInfos.Count == 0)
                {
                    return null;
                }

                TableInfo     target_table_info = tableInfos.Find(x => x.get_tour_no() == tour_no_ && x.GetGCKey() == gc_key_);
                if (target_table_info == null)
                {
                    return null;
                }
                GameTable   target_table      = target_table_info.GetGameTable();
                if(null == target_table)
                {
                    return null;
                }
                TablePopupController table_popup = target_table.GetTablePopupController();
                if(null == table_popup)
                {
                    return null;
                }

                // 토너먼트 상세
                List<BasePopupMonoBehaviour> popups = table_popup.GetPopups(PopupController.PopupType.Tournament_Infomation);
                if (popups == null || popups.Count == 0)
                {
                    return null;
                }

                return popups.Cast<Tournament_InformationPopup>().First(x => x.onGetGCKey() == gc_key_);
            }
            catch (Exception)
            {
                
            }

            return null;
        }

        /// <summary>
        /// Same routing as TryResDataInfoSystem, but the popup is found through the table that owns
        /// the given gc key.
        /// </summary>
        public static bool TryResDataInfo(pk_encoder pk, long gc_key_, int tour_no_)
        {
            Tournament_InformationPopup popup = GetPopup(gc_key_, tour_no_);
            if (!popup.IsAssigned())
            {
                return false;
            }

            popup.ResDataInfo(pk);

            return true;
        }

        /// <summary>
        /// Collects popups from every table's controller and skips tables that lack a game table or
        /// controller. popups_ stays null until the first non-empty list is found.
        /// </summary>
        public static bool GetPopups(out List<Tournament_InformationPopup> popups_)
        {
            popups_ = null;
            
            try
            {
                // 전체 검색
                List<TableInfo> tableInfos  = LazySingleton<TableInfoManager>.Instance.GetTableInfos();
                if (tableInfos == null || tableInfos.Count == 0)
                {
                    return false;
                }

                for (int i = 0; i < tableInfos.Count; ++i)
                {
                    TableInfo tableInfo = tableInfos[i];

                    if (tableInfo == null)
                    {
                        continue;
                    }
                    
                    GameTable   target_table      = tableInfo.GetGameTable();
                    if(null == target_table)
                    {
                        continue;
                    }
                    TablePopupController table_popup = target_table.GetTablePopupController();
                    if(null == table_popup)
                    {
                        continue;
                    }

                    // 토너먼트 상세
                    List<BasePopupMonoBehaviour> popups = table_popup.GetPopups(PopupController.PopupType.Tournament_Infomation);
                    if (popups == null || popups.Count == 0)
                    {
                        continue;
                    }
                    else
                    {
                        if (popups_ == null)
                        {
                            popups_ = popups.Cast<Tournament_InformationPopup>().ToList();
                        }
                        else
                        {
                            popups_.AddRange(popups.Cast<Tournament_InformationPopup>().ToList());
                        }
                    }
                }

                return popups_ != null && 0 < popups_.Count;
            }
            catch (Exception)
            {

            }

            return false;
        }

        #region Button Event
        public void OnClickRegist()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            long gckey = this._gc_key;
            // In multi-main mode the registration popup gets -1 instead of this popup's key.
            if (App.IsMultiMain())
            {
                gckey = -1;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowTournamentRegistration(_club_no, TourNo, LazySingleton<TournamentManager>.Instance.IsReEntryTournament(TourNo), gckey, _title_text.text);
        }

        public void OnClickRegistCancel()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            // The message puts the tournament title above the localized question, separated by a
            // blank line. The answer goes to CallbackRegistrationCancel.
            string text = string.Format("{0}\n\n", _title_text.text) + LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_registeration_cancel");

            FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_tournament_cancellation")
                , text, LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel")
                , new OnCloseMessageBox(this.CallbackRegistrationCancel), null, E_MESSAGEBOX_Size.Small, false, false, true);
        }

        public void OnClickEnter()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, TourNo, 0);
        }
        
        public void OnClickAuthoBuyinCancel()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Autho_Buyin_Cancel_REQ(TourNo, _club_no, LazySingleton<ClubManager>.Instance.get_club_union(_club_no));
        }

        public void OnClickAutho()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            FSMonoSingleton<PopupManager>.Instance.ShowTourBuyInAuthPopup(_club_no, TourNo);
        }

        public void OnClickHostSetting()
        {
            // Host settings need the registration start time from the detail response, so clicks
            // before it arrives are ignored.
            if (_tour_start_reg == 0)
            {
                return;
            }

            _e_tour_type type = ModuleGameType.ToTourType(_si_no);
            switch (type)
            {
                case _e_tour_type.sng_game:
                    // SNG settings receive authorization and auto-create flags. MTT settings also
                    // receive the start times, the day count and the pin flag.
                    FSMonoSingleton<PopupManager>.Instance.ShowHostSettingPopup_Sng(true, TourNo, _gc_key, this._club_no, _state, _authorized, _auto_create_table);
                    break;
                case _e_tour_type.mtt_game:
                    FSMonoSingleton<PopupManager>.Instance.ShowHostSettingPopup_Mtt(true, TourNo, _gc_key, this._club_no, _tour_start, _tour_start_reg, _state, _authorized, _multiDay, _pinToTheTop);
                    break;
            }
        }

        public void OnClickOpenTable()
        {
            // Only SNG tournaments open tables from here.
            if (ModuleGameType.IsSng(_si_no) == false)
            {
                return;
            }

            // When a table already exists, multi-process mode sends P_Set_No_TopMost to that
            // process index and single-process mode shows a toast. Otherwise an enter request is
            // sent with the extra true argument.
            int gcIndex = LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo, 0, true);
            if (-1 != gcIndex)
            {
                if (App.IsMultiProcess())
                {
                    MultiProcessHelper.WriteAndSend(gcIndex, new P_Set_No_TopMost());
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_already_paticipate_table"), true);
                }
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, TourNo, 0, true);
            }
        }
        #endregion

        #region UI Event Function
        public void OnTabSlider(bool right_yn_)
        {
            if (right_yn_)
            {
                // Moves one tab at a time. Example: from Blinds (2), right goes to Prizes (3);
                // from Prizes, right does nothing. OnChangePanel ignores a removed target.
                if (E_PANEL_TYPE.Prizes > _current_tab)
                {
                    OnChangePanel((int)_current_tab + 1);
                }
            }
            else
            {
                if (E_PANEL_TYPE.Detail < _current_tab)
                {
                    OnChangePanel((int)_current_tab - 1);
                }
            }
        }

        public void OnChangePanel(int idx_)
        {
            // A removed panel at the target index is not selectable.
            if (_goPanel[idx_] == null)
            {
                return;
            }

            // Scrolls here, and ConvertSelectTable scrolls again to the same sibling index when
            // the tab actually changes.
            _scroll_controller.GoToPanel(_goPanel[idx_].transform.GetSiblingIndex());

            OnChangeTab(idx_);           
        }

        public void OnChangeTab(int idx_)
        {
            // Casts the index straight to E_PANEL_TYPE. ConvertSelectTable rejects values outside
            // Detail to MAX and removed panels.
            ConvertSelectTable((E_PANEL_TYPE)idx_);
        }
#endregion
    }
}
