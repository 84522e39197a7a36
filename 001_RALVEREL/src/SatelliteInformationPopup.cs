/*
 * Runs a tabbed information popup for one satellite tournament, with Detail, Players, Blinds and
 * Prizes panels, plus a Satellite panel for tours that are not public. ShowPopup reads the tour
 * parameters, opens an MTT state stream under a freshly allocated sequential key and restores the
 * last panel index stored on the table info. InitListPanel and AddListPanel fill the panel array
 * indexed by E_PANEL_TYPE, then ScrollSettingEnd selects a tab and initialises the panels. Server
 * packets arrive through the Draw_ methods, which cache tour state, forward data to the matching
 * panel and recompute the bottom action buttons. _mtt_state_key is shared by ShowPopup, renewal,
 * state_end and ClosePopup: nonzero means a stream is open, and each end path zeroes it after
 * sending the end request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;
using static RALVEREL.lcs_club;
using static RALVEREL.lcs_mtt;

namespace RALVEREL
{
    /// <summary>
    /// [새티라이트 팝업] - 설명, 리더보드, 블라인드, 상금, 위성전 등
    /// </summary>
    public class SatelliteInformationPopup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// Each value is used directly as an index into _bottom_btn_objs, so the enum order must
        /// match the order of the serialized button array.
        /// </summary>
        public enum _e_btn_type { regist, unreg, regist_hide, enter, rank_out, ended, invitational };
        /// <summary>
        /// The values index _goPanels and both tab-check arrays. MAX is the tab count. Satellite is
        /// last, so a public tour drops only that tab by using Satellite as its count.
        /// </summary>
        public enum E_PANEL_TYPE
        {
            Unknown = -1,
            Detail = 0,
            Players,
            Blinds,
            Prizes,
            Satellite,
            MAX
        }

        /// <summary>
        /// Indexed by E_PANEL_TYPE. ConvertSelectTable touches entries up to the tab count, so this
        /// array and _goSelectTabCheck need at least that many elements.
        /// </summary>
        [SerializeField] private GameObject[] _goUnSelectTabCheck;
        [SerializeField] private GameObject[] _goSelectTabCheck;
        [SerializeField] private Text _title_text;
        [SerializeField] private Text _start_time_text;
        [SerializeField] private GameObject _start_time_obj;
        /// <summary>
        /// Indexed by _e_btn_type. DisplayBottomBtn writes several slots directly by index and
        /// assumes they exist.
        /// </summary>
        [SerializeField] private GameObject[] _bottom_btn_objs;
        [SerializeField] private GameObject[] _satellite_tab_btn;
        [SerializeField] private SatelliteScrollController _scroll_controller;
        [SerializeField] private GameObject _buttonGroupObj;
        /// <summary>
        /// Allocated by InitListPanel and filled by AddListPanel. The end paths null-check each
        /// slot before calling end_view.
        /// </summary>
        private GameObject[] _goPanels;
        /// <summary>
        /// Unknown is never a valid tab; the first ConvertSelectTable only marks the chosen tab,
        /// and InitialPanel starts its view.
        /// </summary>
        private E_PANEL_TYPE _current_tab = E_PANEL_TYPE.Unknown;
        private int _club_no;
        private long _tour_start;
        /// <summary>
        /// -1 until ShowPopup reads the real key. The key is sent with every state request and is
        /// matched by GetPopup.
        /// </summary>
        private long _gc_key = -1;
        private string _tour_name = "";
        private string _brand = string.Empty;
        private string _name_color = "";
        private string _buyin_txt = "";

        private tour._e_state _state;
        private int _re_entrys;
        private int _re_entry_max_cnt;
        private tour._e_lr_state _lr_state;
        private _e_si_no _si_no;
        /// <summary>
        /// Zero means no state stream is open. state_start reopens only in that case, and state_end
        /// and ClosePopup send an end request only when it is nonzero.
        /// </summary>
        private int _mtt_state_key;
        private bool _restrict_gps;
        private bool _invitation_yn;
        private tour._e_satellite_group _satellite_group;
        private tour._e_satellite_stage _satellite_stage;
        private bool _from_passport;

        public SatelliteInformationPopup() : base(PopupController.PopupType.Satellite_Information_Popup)
        {
        }

        public string Brand { get { return _brand; } }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            _gc_key = _vParam.GetLong("gc_key");
            TourNo = _vParam.GetInt("tour_no");
            _club_no = _vParam.GetInt("club_no");
            _tour_start = _vParam.GetLong("start_time");
            _tour_name = _vParam.GetString("name");
            // The raw int is narrowed through ushort before the enum cast, and satellite group and
            // stage below go through byte, so only the low bits of each parameter survive.
            _si_no = (_e_si_no)(ushort)_vParam.GetInt("si_no");
            _name_color = _vParam.GetString("name_color");
            _buyin_txt = _vParam.GetString("buyin_txt");
            _satellite_group = (tour._e_satellite_group)(byte)_vParam.GetInt("satellite_group");
            _satellite_stage = (tour._e_satellite_stage)(byte)_vParam.GetInt("satellite_stage");
            // Only the value 1 sets the flag; any other value, including a missing one read as 0,
            // leaves it false.
            _from_passport = _vParam.GetInt("from_passport") == 1;

            UIUtil.SetTextWithEllipsis(_title_text, _tour_name);
            // The start-time row is hidden first, and DisplayStartTime turns it back on for
            // non-SNG tours. The button group stays hidden until Draw_P_MTT_Detail_Info_Start_RES
            // brings the lobby data.
            _start_time_obj.SetActive(false);
            _buttonGroupObj.SetActive(false);
            DisplayStartTime();

            // Public tours have no Satellite panel, so its tab buttons are hidden to match the
            // reduced tab count in ConvertSelectTable.
            if (_satellite_group == tour._e_satellite_group.pb)
            {
                foreach (var item in _satellite_tab_btn)
                {
                    item.SetActive(false);
                }
            }

            var dm = FSMonoSingleton<DataManager>.Instance;

            bool is_mtt_manager = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)); // 마스터, 매니져

            long club_union_no = LazySingleton<ClubManager>.Instance.get_club_union(_club_no);	// 소속 유니온

            // The key is allocated before the start request so the same value can later be sent in
            // the end request that closes this stream.
            _mtt_state_key = dm.alloc_sequential_key();
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ((int)_gc_key,
                         TourNo,
                         LazySingleton<TournamentManager>.Instance.GetEntryNo(TourNo),
                         _si_no,
                         false,
                         0, 0,
                         _mtt_state_key);

            // All action buttons start hidden; DisplayBottomBtn shows the right ones once a tour
            // state has arrived.
            foreach (var go in _bottom_btn_objs)
            {
                go.SetActive(false);
            }
            
            // Restores the panel index the user last viewed for this table, falling back to 0
            // (Detail) when no table info exists for the key.
            var tmInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);

            _scroll_controller.SetPanel(tmInfo != null ? tmInfo._mtt_info_panel_idx : 0);
            return true;
        }

        /// <summary>
        /// True only for the pb satellite group. ShowPopup, InitialPanel and ConvertSelectTable use
        /// it to leave out the Satellite tab.
        /// </summary>
        public bool IsPublicTour()
        {
            if (_satellite_group != tour._e_satellite_group.pb)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces any earlier array, so AddListPanel calls must follow this call, and each index
        /// must be below count.
        /// </summary>
        public void InitListPanel(int count)
        {
            _goPanels = new GameObject[count];
        }

        public void AddListPanel(int add_idx_, GameObject panel_)
        {
            _goPanels[add_idx_] = panel_;
        }

        /// <summary>
        /// The tab is chosen before InitialPanel so _current_tab is set when the panels decide
        /// which one starts its view. Because _current_tab is still Unknown here,
        /// ConvertSelectTable returns before starting or stopping any view. If the stored index is
        /// out of range, for example 4 (Satellite) on a public tour where the count is 4,
        /// ConvertSelectTable returns false, _current_tab stays Unknown and InitialPanel starts no
        /// view.
        /// </summary>
        public void ScrollSettingEnd()
        {
            var tmInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tmInfo != null)
            {
                ConvertSelectTable((E_PANEL_TYPE)tmInfo._mtt_info_panel_idx, tmInfo._mtt_info_sub_panel_idx);
            }
            else
            {
                ConvertSelectTable(E_PANEL_TYPE.Detail);
            }

            foreach (var go in _bottom_btn_objs)
            {
                go.SetActive(false);
            }

            InitialPanel();
        }

        /// <summary>
        /// Every panel gets this popup's gc key, tour and club, but only the one matching
        /// _current_tab starts its view. The Blinds panel is started with view() rather than
        /// start_view. The Satellite panel is initialised only for non-public tours.
        /// </summary>
        public void InitialPanel()
        {
            var detailPanel = _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>();
            detailPanel.Init(_gc_key, TourNo, _club_no, _si_no);
            if (_current_tab == E_PANEL_TYPE.Detail) detailPanel.start_view();

            var playerPanel = _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>();
            playerPanel.Init(_gc_key, _club_no, TourNo, SatelliteDetail_PlayersPanel._e_type.players);
            if (_current_tab == E_PANEL_TYPE.Players) playerPanel.start_view();

            var blindsPanel = _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>();
            blindsPanel.Init(_gc_key, _club_no, TourNo, _si_no);
            if (_current_tab == E_PANEL_TYPE.Blinds) blindsPanel.view();

            var prizePanel = _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>();
            prizePanel.Init(_gc_key, _club_no, TourNo);
            if (_current_tab == E_PANEL_TYPE.Prizes) prizePanel.start_view();

            if (!IsPublicTour())
            {
                var satellitePanel = _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>();
                satellitePanel.Init(TourNo, true, _satellite_stage, _from_passport, _gc_key);
                if (_current_tab == E_PANEL_TYPE.Satellite) satellitePanel.start_view();
            }
        }

        /// <summary>
        /// The passport history popup is closed only when this popup was not opened from a
        /// passport. The satellite information popups are then closed through PopupManager, which
        /// is passed this instance.
        /// </summary>
        public void OnEndedShow()
        {
            if (_from_passport == false)
            {
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.Passport_History_Popup);
            }

            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopups(PopupController.PopupType.Satellite_Information_Popup, this);
        }

        /// <summary>
        /// Sends a new start request through renewal only when a positive tour number is set and no
        /// key is open, so an already open stream is never requested twice.
        /// </summary>
        public void state_start()
        {
            if (TourNo > 0 && _mtt_state_key == 0)
            {
                renewal();
            }
        }

        /// <summary>
        /// Stops the panel views and closes the server stream. Zeroing the key lets state_start
        /// open a fresh one on the next OnEnable.
        /// </summary>
        public void state_end()
        {
            if (_mtt_state_key != 0)
            {
                if (_goPanels[(int)E_PANEL_TYPE.Detail] != null)
                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();

                if (_goPanels[(int)E_PANEL_TYPE.Players] != null)
                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();

                if (_goPanels[(int)E_PANEL_TYPE.Prizes] != null)
                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();

                if (_goPanels[(int)E_PANEL_TYPE.Satellite] != null)
                    _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();

                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_End_REQ((int)_gc_key, _mtt_state_key);
                _mtt_state_key = 0;
            }
        }

        /// <summary>
        /// Every tab is reset to its unselected mark. ConvertSelectTable later marks the active
        /// one.
        /// </summary>
        private void OnEnable()
        {
            foreach (var go in _goSelectTabCheck)
            {
                go.SetActive(false);
            }

            foreach (var go in _goUnSelectTabCheck)
            {
                go.SetActive(true);
            }
            state_start();
        }

        private void OnDisable()
        {
            state_end();
        }

        /// <summary>
        /// The row is only switched on here, never off: an SNG tour keeps it hidden only because
        /// ShowPopup hid it. The text is the localized label followed by the month-day time in
        /// bold, size 28 coloured rich text.
        /// </summary>
        void DisplayStartTime()
        {
            if (ModuleGameType.IsSng(_si_no) == false && _start_time_obj.activeSelf == false)
            {
                _start_time_obj.SetActive(true);
            }

            _start_time_text.text = string.Format("{0}   <size=28><color=#35373a><b>{1}</b></color></size>", LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_mtt_info_start_time"), GlobalTimeManager.GetTimeString_monthDD_hhmm(_tour_start, true));
        }

        /// <summary>
        /// Visits every _e_btn_type value and sets that button's visibility from the predicate.
        /// Indexes outside the array and unassigned slots are skipped. For example, the predicate b
        /// == ended shows only the ended button and hides all others.
        /// </summary>
        void _DisplayBottomBtn(Func<_e_btn_type, bool> isActiveFunc)
        {
            foreach (var buttonType in (_e_btn_type[])Enum.GetValues(typeof(_e_btn_type)))
            {
                int buttonIndex = (int)buttonType;

                if (_bottom_btn_objs.IsValidIndex(buttonIndex) == false)
                {
                    continue;
                }

                var goButton = _bottom_btn_objs[(int)buttonType];
                if (goButton.IsAssigned() == false)
                {
                    continue;
                }

                goButton.gameObject.SetActive(isActiveFunc(buttonType));
            }
        }

        /// <summary>
        /// With state none the buttons are left as they are. The view and reg states show a single
        /// invitational button for invitation tours; otherwise view shows regist_hide, and reg
        /// shows regist or unreg depending on whether the registration info says registed.
        /// </summary>
        public void DisplayBottomBtn()
        {
            if (_state == tour._e_state.none)
            {
                return;
            }

            switch (_state)
            {
                case tour._e_state.view:
                    if (_invitation_yn == true)
                    {
                        _DisplayBottomBtn(buttonType => buttonType == _e_btn_type.invitational ? true : false);
                    }
                    else
                    {
                        _DisplayBottomBtn(buttonType => buttonType == _e_btn_type.regist_hide ? true : false);
                    }
                    break;
                case tour._e_state.reg: // 모집
                    if (_invitation_yn == true)
                    {
                        _DisplayBottomBtn(buttonType => buttonType == _e_btn_type.invitational ? true : false);
                    }
                    else
                    {
                        var registInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(TourNo);
                        var registed_tour = false;
                        if (registInfo != null && registInfo.state == tour._e_reg_state.registed)
                        {
                            registed_tour = true;
                        }

                        _DisplayBottomBtn(buttonType =>
                        {
                            switch (buttonType)
                            {
                                case _e_btn_type.regist: return registed_tour == false;
                                case _e_btn_type.unreg: return registed_tour == true;
                                default: return false;
                            }
                        });
                    }
                    break;
                // Three flags drive the play state: registed means currently seated, registed or
                // bust_out means an entry was already received, and isUsedTicket comes from
                // IsRegistTournament with its second argument set to true.
                case tour._e_state.play:
                    bool isRegisterdTournament = false;
                    bool isReceivedEntry = false;
                    bool isUsedTicket = LazySingleton<TournamentManager>.Instance.IsRegistTournament(TourNo, true);
                    var tourInfo = LazySingleton<TournamentManager>.Instance.GetRegistInfo(TourNo);
                    if (tourInfo != null)
                    {
                        if (tourInfo.state == tour._e_reg_state.registed)
                        {
                            isRegisterdTournament = true;
                        }

                        if (tourInfo.state == tour._e_reg_state.registed || tourInfo.state == tour._e_reg_state.bust_out)
                        {
                            isReceivedEntry = true;
                        }
                    }

                    // When _lr_state is time or standby, regist appears if the player may join
                    // again. With no registration info, is_restart stays true.
                    if (_lr_state == tour._e_lr_state.time || _lr_state == tour._e_lr_state.standby)
                    {
                        // 재참
                        bool is_restart = true;
                        if (tourInfo != null)
                        {
                            // Re-entry is allowed while entries are at most the max. For example,
                            // with max 2 and _re_entrys 2, the check 2 > 1 passes and a busted
                            // player may re-register. With _re_entrys 3, the check 2 > 2 fails and
                            // only state none allows it.
                            if (0 < _re_entry_max_cnt && _re_entry_max_cnt > _re_entrys - 1)
                            {
                                is_restart = tourInfo.state == tour._e_reg_state.none || tourInfo.state == tour._e_reg_state.bust_out;
                            }
                            else
                            {
                                is_restart = tourInfo.state == tour._e_reg_state.none;
                            }
                        }

                        _bottom_btn_objs[(int)_e_btn_type.regist].SetActive(is_restart);
                        _bottom_btn_objs[(int)_e_btn_type.invitational].SetActive(false);
                        // When TableInfoManager already has a game index for this tour, Enter
                        // stays hidden whatever the registration state.
                        if (-1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo))
                        {
                            _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(false);
                        }
                        else
                        {
                            _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(isRegisterdTournament);
                        }

                        // The rank-out button replaces regist only for a busted player who cannot
                        // re-enter.
                        bool is_rank_out_active = tourInfo != null && tourInfo.state == tour._e_reg_state.bust_out && is_restart == false;
                        _bottom_btn_objs[(int)_e_btn_type.rank_out].SetActive(is_rank_out_active);
                        _bottom_btn_objs[(int)_e_btn_type.regist_hide].SetActive(false);
                    }
                    else
                    {
                        // Outside the time and standby states no normal registration is offered.
                        // Invitation tours show invitational until an entry exists; other tours
                        // show regist_hide instead.
                        if (_invitation_yn == true)
                        {
                            _bottom_btn_objs[(int)_e_btn_type.regist_hide].SetActive(false);
                            _bottom_btn_objs[(int)_e_btn_type.regist].SetActive(false);
                            _bottom_btn_objs[(int)_e_btn_type.invitational].SetActive(!isReceivedEntry);

                            if (-1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo))
                            {
                                _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(false);
                            }
                            else
                            {
                                _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(isUsedTicket);
                            }

                            bool is_rank_out_active = tourInfo != null && tour._e_reg_state.bust_out == tourInfo.state;
                            _bottom_btn_objs[(int)_e_btn_type.rank_out].SetActive(is_rank_out_active);
                        }
                        else
                        {
                            _bottom_btn_objs[(int)_e_btn_type.regist].SetActive(false);
                            _bottom_btn_objs[(int)_e_btn_type.regist_hide].SetActive(!isReceivedEntry);
                            _bottom_btn_objs[(int)_e_btn_type.invitational].SetActive(false);
                            if (-1 != LazySingleton<TableInfoManager>.Instance.GetGCIndex(TourNo))
                            {
                                _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(false);
                            }
                            else
                            {
                                _bottom_btn_objs[(int)_e_btn_type.enter].SetActive(isUsedTicket);
                            }

                            bool is_rank_out_active = tourInfo != null && tour._e_reg_state.bust_out == tourInfo.state;
                            _bottom_btn_objs[(int)_e_btn_type.rank_out].SetActive(is_rank_out_active);
                        }
                    }

                    // If the branches above left every button hidden, regist_hide is shown so the
                    // bar is not empty. ended is then cleared because it belongs only to the end
                    // state.
                    int activeBtnIndex = Array.FindIndex(_bottom_btn_objs, btn => btn.gameObject.activeSelf == true);
                    if (activeBtnIndex == -1)
                    {
                        _bottom_btn_objs[(int)_e_btn_type.regist_hide].SetActive(true);
                    }

                    _bottom_btn_objs[(int)_e_btn_type.ended].SetActive(false);

                    break;
                // The end state and any unlisted state show only the ended button.
                case tour._e_state.end:
                default:
                    _DisplayBottomBtn(btnType => btnType == _e_btn_type.ended);
                    break;
            }

            // Counts visible buttons so their widths can be set. A single button gets width 706
            // and two or more get 506 each, keeping the current height.
            int displayBtnCount = 0;
            foreach (var go in _bottom_btn_objs)
            {
                if (go.activeSelf == false)
                {
                    continue;
                }
                else
                {
                    displayBtnCount += 1;
                }
            }

            foreach (var go in _bottom_btn_objs)
            {
                if (go.gameObject.activeSelf == false)
                {
                    continue;
                }

                go.GetComponent<RectTransform>().sizeDelta = new Vector2(1 == displayBtnCount ? 706 : 506, go.GetComponent<RectTransform>().sizeDelta.y);
            }
        }

        /// <summary>
        /// The fields are cached before DisplayBottomBtn runs, since it reads _lr_state,
        /// _invitation_yn and _re_entry_max_cnt. For venue events whose brand yields eligible text,
        /// that text replaces the buy-in label later passed to the registration popup.
        /// </summary>
        public void Draw_P_MTT_Detail_Info_Start_RES(int tour_no_, bool autho_list_yn_, P_MTT_Lobby_Detail_Data data_, P_MTT_Lobby_Detail_Update_Data update_data_)
        {
            _buttonGroupObj.SetActive(true);
            _lr_state = update_data_.lr_state;
            _re_entry_max_cnt = data_.re_entry_cnt;
            _restrict_gps = data_.restrict_gps;
            _invitation_yn = data_.invitation_yn;
            _brand = data_.brand;

            string eligibleText;
            if (data_.venue_event_yn && ModuleTournament.TryGetEligibleText(data_.brand, out eligibleText))
            {
                _buyin_txt = eligibleText;
            }

            DisplayStartTime();
            _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>().Draw_P_MTT_Detail_Info_Start_RES(data_, update_data_);
            DisplayBottomBtn();
        }

        /// <summary>
        /// The start time is redrawn only when the update carries a different value.
        /// </summary>
        public void Draw_P_MTT_Detail_Change_INFO(int tour_no_, P_MTT_Lobby_Detail_Update_Data update_data_)
        {
            _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>().UpdateChangeInfo(update_data_);
            DisplayBottomBtn();

            if (_tour_start != update_data_.start_time)
            {
                _tour_start = update_data_.start_time;
                DisplayStartTime();
            }
        }

        /// <summary>
        /// renewal sends a new state start request and refreshes the current tab. When Detail is
        /// current, its view is also restarted before the buttons are recomputed.
        /// </summary>
        public void Draw_P_MTT_Registration_RES()
        {
            renewal();
            if (_current_tab == E_PANEL_TYPE.Detail)
            {
                _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>().start_view();
            }
            DisplayBottomBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Edit_RES(P_Club_Autho_Buyin_Edit_RES pk_)
        {
        }

        /// <summary>
        /// Packets for other tours are ignored. The decided rank is stored only when _lr_state is
        /// neither time nor standby.
        /// </summary>
        public void Draw_P_MTT_State_Change_INFO(P_MTT_State_Change_INFO pk_)
        {
            if (TourNo != pk_.tour_no)
            {
                return;
            }

            _state = pk_.state;
            _lr_state = pk_.lr_state;
            _re_entrys = pk_.entry_no;
            if (tour._e_lr_state.time != _lr_state && tour._e_lr_state.standby != _lr_state)
            {
                LazySingleton<TournamentManager>.Instance.SetRank(TourNo, pk_.decided_my_rank);
            }

            _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>().Draw_P_MTT_State_Change_INFO(pk_);
            DisplayBottomBtn();
        }

        /// <summary>
        /// These three Players handlers forward the packet to the Players panel without checking
        /// the tour number.
        /// </summary>
        public void Draw_P_MTT_Players_Change_INFO(P_MTT_Players_Change_INFO pk_)
        {
            _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>().Draw_P_MTT_Players_Change_INFO(pk_);
        }

        public void Draw_P_MTT_Tables_Detail_Change_INFO(P_MTT_Tables_Detail_Change_INFO pk_)
        {
            _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>().Draw_P_MTT_Tables_Detail_Change_INFO(pk_);
        }

        public void Draw_P_MTT_Tables_Change_INFO(P_MTT_Tables_Change_INFO pk_)
        {
            _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>().Draw_P_MTT_Tables_Change_INFO(pk_);
        }

        /// <summary>
        /// Blinds data is accepted only for this popup's tour.
        /// </summary>
        public void Draw_P_Tour_Blinds_Info_RES(P_Tour_Blinds_Info_RES pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }
            _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>().Draw_P_Tour_Blinds_Info_RES(pk_);
        }
        public void Update_P_Tour_Blinds_Detail_Info_RES()
        {
            _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>().UpdateDisplay();
        }
        /// <summary>
        /// A bust-out for this club and tour only recomputes the buttons, which read the
        /// registration state from TournamentManager.
        /// </summary>
        public void Draw_P_MTT_Tour_Bust_Out_INFO(P_MTT_Tour_Bust_Out_INFO pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo) return;
            DisplayBottomBtn();
        }

        public void Draw_P_Club_Autho_Buyin_Cancel_RES(P_Club_Autho_Buyin_Cancel_RES pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }
            DisplayBottomBtn();
        }

        /// <summary>
        /// Prize packets for other tours are dropped before reaching the Prizes panel.
        /// </summary>
        public void Draw_P_MTT_Prize_Start_RES(P_MTT_Prize_Start_RES pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }
            _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>().Draw_P_MTT_Prize_Start_RES(pk_);
        }

        public void Draw_P_MTT_Prize_Change_INFO(P_MTT_Prize_Change_INFO pk_)
        {
            if (pk_.tour_no != TourNo)
            {
                return;
            }
            _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>().Draw_P_MTT_Prize_Change_INFO(pk_);
        }

        public void Draw_P_Club_Autho_Buyin_Approve_RES(P_Club_Autho_Buyin_Approve_RES pk_)
        {
        }

        /// <summary>
        /// Both upcoming-list handlers forward straight to the Satellite panel slot.
        /// </summary>
        public void Draw_P_Satellite_Upcoming_List_Start_RES(P_Satellite_Upcoming_List_Start_RES pk_)
        {
            _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>().Draw_P_Satellite_Upcoming_List_Start_RES(pk_);
        }

        public void Draw_P_Satellite_Upcoming_List_Update_INFO(P_Satellite_Upcoming_List_Update_INFO pk_)
        {
            _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>().Draw_P_Satellite_Upcoming_List_Update_INFO(pk_);
        }

        /// <summary>
        /// The header time is always updated for this club and tour. The Detail panel is redrawn
        /// only while it is the current tab.
        /// </summary>
        public void Draw_P_Club_Set_StartTime_RES(P_Club_Set_StartTime_RES pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }

            _tour_start = pk_.time;
            DisplayStartTime();
            if (_current_tab != E_PANEL_TYPE.Detail)
            {
                return;
            }

            SatelliteDetailPanel panel = _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>();
            if (null == panel)
            {
                return;
            }

            panel.Draw_Modify_Start_Time(_tour_start);
        }

        public void Draw_P_Club_Autho_Buyin_Register_INFO(P_Club_Autho_Buyin_Register_INFO pk_)
        {
            if (pk_.club_no != _club_no || pk_.tour_no != TourNo)
            {
                return;
            }
        }

        /// <summary>
        /// Views are stopped and any open state stream is ended before the base close.
        /// SmartFocusManager is notified only for a close that is not automatic.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (_goPanels[(int)E_PANEL_TYPE.Detail] != null)
                _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();

            if (_goPanels[(int)E_PANEL_TYPE.Players] != null)
                _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();

            if (_goPanels[(int)E_PANEL_TYPE.Prizes] != null)
                _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();

            if (_goPanels[(int)E_PANEL_TYPE.Satellite] != null)
                _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();

            // 소켓 마지막 전송 데이터
            if (_mtt_state_key != 0)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_End_REQ((int)_gc_key, _mtt_state_key);
                _mtt_state_key = 0;
            }

            base.ClosePopup(auto_close_);

            if (auto_close_ == false)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }

        /// <summary>
        /// Only a Yes answer from the unregistration box sends the cancel request; any other button
        /// does nothing.
        /// </summary>
        public void CallbackRegistrationCancel(E_BUTTON_TYPE code_, object callback_data_)
        {
            if (code_ == E_BUTTON_TYPE.Yes)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Cancel_REQ(TourNo, (int)_gc_key, _club_no);
            }
        }

        /// <summary>
        /// Returns false for a negative index or one at or above the tab count, which is 4 for
        /// public tours and MAX otherwise. All panels are kept active, and the chosen index is
        /// saved on the table info so a later ShowPopup can restore it.
        /// </summary>
        bool ConvertSelectTable(E_PANEL_TYPE data_, int sub_panel_idx = 0)
        {
            int END_OF_PANEL_CNT = IsPublicTour() ? (int)E_PANEL_TYPE.Satellite : (int)E_PANEL_TYPE.MAX;
            if (data_ < 0 || END_OF_PANEL_CNT <= (int)data_) return false;

            for (int i = 0; i < END_OF_PANEL_CNT; ++i)
            {
                _goSelectTabCheck[i].SetActive(false);
                _goUnSelectTabCheck[i].SetActive(true);
                _goPanels[i].SetActive(true);
            }

            var before_tab = _current_tab;
            _current_tab = data_;

            var tmInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if (tmInfo != null)
            {
                tmInfo._mtt_info_panel_idx    = (int)_current_tab;
                tmInfo._mtt_info_sub_panel_idx = sub_panel_idx;
            }

            _goSelectTabCheck[(int)_current_tab].SetActive(true);
            _goUnSelectTabCheck[(int)_current_tab].SetActive(false);
            _scroll_controller.GoToPanel((int)_current_tab, false);

            // When the tab did not change, the views are not stopped and restarted. Only the check
            // marks and scroll position are refreshed. The first selection starts no view either:
            // InitialPanel starts the chosen panel's view once the panels hold the tour.
            if (before_tab == _current_tab || before_tab == E_PANEL_TYPE.Unknown)
            {
                return true;
            }

            // Every other panel's view is stopped before the chosen one starts. Blinds is started
            // with view() and is not among the panels stopped here.
            switch (_current_tab)
            {
                case E_PANEL_TYPE.Detail:
                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();
                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite]) _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();

                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.start_view();
                    break;
                case E_PANEL_TYPE.Players:
                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();
                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite]) _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();

                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.start_view();
                    break;
                case E_PANEL_TYPE.Blinds:
                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();
                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite]) _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();


                    _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>()?.view();
                    break;
                case E_PANEL_TYPE.Prizes:
                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();
                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite]) _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.end_view();

                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.start_view();
                    break;
                case E_PANEL_TYPE.Satellite:
                    _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.end_view();
                    _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.end_view();

                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite]) _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.start_view();
                    break;
            }
            return true;
        }

        //----------------------------------------------------------------------------
        /// <summary>
        /// 재시작
        /// </summary>
        public void renewal()
        {
            // A new key is allocated on every call, and only the current tab's panel is refreshed;
            // Blinds is redrawn through view().
            _mtt_state_key = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ((int)_gc_key,
                         TourNo,
                         LazySingleton<TournamentManager>.Instance.GetEntryNo(TourNo),
                         _si_no,
                         false,
                         0, 0,
                         _mtt_state_key);

            switch (_current_tab)
            {
                case E_PANEL_TYPE.Detail:
                    if (null != _goPanels[(int)E_PANEL_TYPE.Detail])
                        _goPanels[(int)E_PANEL_TYPE.Detail].GetComponent<SatelliteDetailPanel>()?.renewal();
                    break;
                case E_PANEL_TYPE.Players:
                    if (null != _goPanels[(int)E_PANEL_TYPE.Players])
                        _goPanels[(int)E_PANEL_TYPE.Players].GetComponent<SatelliteDetail_PlayersPanel>()?.renewal();
                    break;
                case E_PANEL_TYPE.Blinds:
                    if (null != _goPanels[(int)E_PANEL_TYPE.Blinds])
                        _goPanels[(int)E_PANEL_TYPE.Blinds].GetComponent<SatelliteDetail_BlindsPanel>()?.view();
                    break;
                case E_PANEL_TYPE.Prizes:
                    if (null != _goPanels[(int)E_PANEL_TYPE.Prizes])
                        _goPanels[(int)E_PANEL_TYPE.Prizes].GetComponent<SatelliteDetail_PrizePanel>()?.renewal();
                    break;
                case E_PANEL_TYPE.Satellite:
                    if (null != _goPanels[(int)E_PANEL_TYPE.Satellite])
                        _goPanels[(int)E_PANEL_TYPE.Satellite].GetComponent<SatelliteDetail_SatellitePanel>()?.renewal();
                    break;
            }
        }

        /// <summary>
        /// When the object has a FullScreenPanelOpenAnimator, the close waits for its slide-out
        /// coroutine to finish; otherwise it closes at once.
        /// </summary>
        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();

            if (animator != null)
            {
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }

            ClosePopup();
        }


        /// <summary>
        /// First throws when no popup matches the tour, and the empty catch turns that into a null
        /// result.
        /// </summary>
        public static SatelliteInformationPopup GetSystemPopup(int tour_no_)
        {
            try
            {
                var popups = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.Satellite_Information_Popup);
                if (popups == null || popups.Count == 0)
                {
                    return null;
                }

                return popups.Cast<SatelliteInformationPopup>().First(x => x.TourNo == tour_no_);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// A failed Cast or lookup lands in the catch, so the method then returns false and popups_
        /// stays null.
        /// </summary>
        public static bool GetSystemPopups(out List<SatelliteInformationPopup> popups_)
        {
            popups_ = null;
            try
            {
                var popups = FSMonoSingleton<PopupManager>.Instance.GetPopupsByGCKey(PopupController.PopupType.Satellite_Information_Popup);
                if (popups == null || popups.Count == 0)
                {
                    return false;
                }

                popups_ = popups.Cast<SatelliteInformationPopup>().ToList();
                return (popups_ != null && (0 < popups_.Count));
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Zero for either argument returns null. The popup is looked up on the first table info
        /// whose tour matches, through its game table's popup controller, and must also match the
        /// gc key.
        /// </summary>
        public static SatelliteInformationPopup GetPopup(long gc_key_, int tour_no_)
        {
            if (gc_key_ == 0 || tour_no_ == 0) return null;

            try
            {
                var tmInfos = LazySingleton<TableInfoManager>.Instance.GetTableInfos();
                if (tmInfos == null || tmInfos.Count == 0)
                {
                    return null;
                }

                var tmInfo = tmInfos.Find(x => x.get_tour_no() == tour_no_);
                if (tmInfo == null)
                {
                    return null;
                }

                var gameTable = tmInfo.GetGameTable();
                if (null == gameTable)
                {
                    return null;
                }

                var tablePopupController = gameTable.GetTablePopupController();
                if (null == tablePopupController)
                {
                    return null;
                }

                var popups = tablePopupController.GetPopups(PopupController.PopupType.Satellite_Information_Popup);
                if (popups == null || popups.Count == 0)
                {
                    return null;
                }

                return popups.Cast<SatelliteInformationPopup>().First(x => x.onGetGCKey() == gc_key_);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Popups are gathered from every table's popup controller. Tables without a game table,
        /// controller or popups are skipped, and popups_ stays null when nothing is found.
        /// </summary>
        public static bool GetPopups(out List<SatelliteInformationPopup> popups_)
        {
            popups_ = null;
            try
            {
                var tmInfos = LazySingleton<TableInfoManager>.Instance.GetTableInfos();
                if (tmInfos == null || tmInfos.Count == 0)
                {
                    return false;
                }

                for (int i = 0; i < tmInfos.Count; ++i)
                {
                    TableInfo tmInfo = tmInfos[i];
                    if (tmInfo == null)
                    {
                        continue;
                    }

                    var gameTable = tmInfo.GetGameTable();
                    if (null == gameTable)
                    {
                        continue;
                    }

                    var tablePopupController = gameTable.GetTablePopupController();
                    if (null == tablePopupController)
                    {
                        continue;
                    }

                    var popups = tablePopupController.GetPopups(PopupController.PopupType.Satellite_Information_Popup);
                    if (popups == null || popups.Count == 0)
                    {
                        continue;
                    }

                    if (popups_ == null)
                    {
                        popups_ = popups.Cast<SatelliteInformationPopup>().ToList();
                    }
                    else
                    {
                        popups_.AddRange(popups.Cast<SatelliteInformationPopup>().ToList());
                    }
                }

                return (popups_ != null && (0 < popups_.Count));
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// The close goes through ClosePopupRoutine so any slide-out animation plays before
        /// ClosePopup runs.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickShare()
        {
            var nickname = FSMonoSingleton<AccountManager>.Instance.GetNickName();
            DLinkFunction.ShareStelliteTournament(nickname, TourNo);
        }

        /// <summary>
        /// GPS-restricted tours read the location first and continue in callbackGetGPSInfo; other
        /// tours go straight to registration.
        /// </summary>
        public void OnClickRegist()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (_restrict_gps == true)
            {
                FSMonoSingleton<GPSManager>.Instance.GetGPSInfo(true, _gc_key, callbackGetGPSInfo, 20);
            }
            else
            {
                callbackRegistration();
            }
        }

        /// <summary>
        /// A denied GPS status opens the settings popup and stops registration; any other status
        /// proceeds.
        /// </summary>
        private void callbackGetGPSInfo(long gc_key_)
        {
            if (GPSManager._e_status.gps_denied == FSMonoSingleton<GPSManager>.Instance.CurrentLocation2.GpsStatus)
            {
                FSMonoSingleton<GPSManager>.Instance.ShowGPSSettingInfoPopup2(gc_key_);
            }
            else
            {
                callbackRegistration();
            }
        }

        /// <summary>
        /// The before-registration request carries the displayed title. A re-entry tournament then
        /// opens the re-entry popup; otherwise the regular registration popup opens with the buy-in
        /// text.
        /// </summary>
        public void callbackRegistration()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Registration_Before_REQ(_club_no, TourNo, _title_text.text, false, -1);
            if (LazySingleton<TournamentManager>.Instance.IsReEntryTournament(TourNo))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowSatelliteReEntryPopup(TourNo, _tour_name, _name_color);
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowSatelliteRegistration(TourNo, _tour_name, _name_color, _buyin_txt);
            }
        }

        /// <summary>
        /// The cancel request is sent only later, from CallbackRegistrationCancel after the user
        /// confirms.
        /// </summary>
        public void OnClickRegistCancel()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowSatelliteUnRegistration(TourNo, _tour_name, _name_color,
                new OnCloseMessageBox(CallbackRegistrationCancel));
        }

        public void OnClickEnter()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, TourNo);
        }

        /// <summary>
        /// The request carries the tour, the club and the club's union number from ClubManager.
        /// </summary>
        public void OnClickAuthoBuyinCancel()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Autho_Buyin_Cancel_REQ(TourNo,
                    _club_no,
                    LazySingleton<ClubManager>.Instance.get_club_union(_club_no));
        }

        public void OnClickAutho()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            FSMonoSingleton<PopupManager>.Instance.ShowTourBuyInAuthPopup(_club_no, TourNo);
        }

        /// <summary>
        /// Scrolls to the panel, then selects the tab. ConvertSelectTable also scrolls, with its
        /// second argument set to false.
        /// </summary>
        public void OnChangePanel(int idx_)
        {
            _scroll_controller.GoToPanel(idx_);
            OnChangeTab(idx_);
        }

        /// <summary>
        /// Indexes 0 to 4 map to the panel types in order; any other index is ignored.
        /// </summary>
        public void OnChangeTab(int idx_)
        {
            switch (idx_)
            {
                case 0:
                    ConvertSelectTable(E_PANEL_TYPE.Detail);
                    break;
                case 1:
                    ConvertSelectTable(E_PANEL_TYPE.Players);
                    break;
                case 2:
                    ConvertSelectTable(E_PANEL_TYPE.Blinds);
                    break;
                case 3:
                    ConvertSelectTable(E_PANEL_TYPE.Prizes);
                    break;
                case 4:
                    ConvertSelectTable(E_PANEL_TYPE.Satellite);
                    break;
            }
        }
    }
}
