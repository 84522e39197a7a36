/*
 * Renders one row of a club lobby game list and handles clicks that expand the row or enter the
 * game; it switches between a ring-game layout and a tournament layout by the game's si_no. A
 * scroll calls SetDisp with a data record, which is stored in _club_game_list_pk; every later
 * draw, timer tick and click reads from that record. While the object is enabled it listens for a
 * per-second time signal, which refreshes the ring countdown or the tournament state text. It also
 * listens for a detail-update signal, filtered by table number. Ring rows share a single expand
 * cell held by the scroll, and a row draws detail and wait-list results into it only while it owns
 * that cell and the cell is active. Entering sends a socket request that is built differently for
 * ring tables and tournaments.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using RALVEREL.tour;
using Localization;

namespace RALVEREL
{
    using Util;

    public class Lobby_Club_Game_List_Item : MonoBehaviour
    {
        /// <summary>
        /// Last record passed to SetDisp; stays null until SetDisp gets non-null data, and every
        /// signal handler and click handler returns early while it is null.
        /// </summary>
        lcs._s_club_game_data _club_game_list_pk = null;
        /// <summary>
        /// Club number from the last SetDisp call; it is passed to chip and cash formatting, the
        /// my-position lookup and both enter requests.
        /// </summary>
        int _club_no = 0;
        /// <summary>
        /// Copied from data_.table_no so GetTableNo and the detail and wait-list handlers can match
        /// incoming packets to this row.
        /// </summary>
        int _table_no = 0;
        [Header("Ring")]
        [SerializeField] GameObject _ring_child_obj = null;
        [SerializeField] private UIGameLabel _ringGameLabel = null;
        [SerializeField] Text _game_title_text = null;
        [SerializeField] Text _game_start_time = null;
        [SerializeField] Text _game_blind_text = null;
        [SerializeField] Text _game_buy_in_Text = null;
        [SerializeField] Text _game_player_text = null;
        [SerializeField] GGSliderCircle _game_player_slider = null;
        [SerializeField] Image _game_player_img = null;
        [SerializeField] GameObject _private_game_yn = null;
        /// <summary>
        /// Indexed by position in SetRingGameItem: 0 follows restrict_ip, 1 follows restrict_gps, 2
        /// shows when vpip is non-zero, so the array needs at least three entries.
        /// </summary>
        [SerializeField] GameObject[] _rg_option_objs = null;
        [SerializeField] Image _rg_my_position_img = null;
        /// <summary>
        /// Anchor handed to the shared expand cell in SetExpand so the cell lines up under this
        /// row.
        /// </summary>
        [SerializeField] Transform _expandPos = null;
        
        // option
        [Header("Ring - Option")]
        [SerializeField] GameObject _straddle_obj = null;
        [SerializeField] GameObject _db_obj = null;
        [SerializeField] GameObject _bp_obj = null;
        /// <summary>
        /// Shown only when bomb_pot_ty is double_board; _bp_obj covers the normal value, so these
        /// two can never be on together.
        /// </summary>
        [SerializeField] GameObject _bp_db_obj;

        // --------------------------------------------------------------
        // tour
        [Header("Tour")]
        [SerializeField] GameObject _tour_child_obj = null;
        [SerializeField] Text _tour_state_text = null;
        [SerializeField] private UIGameLabel _tourGameLabel = null;
        [SerializeField] Image _tour_state_bg_image = null;
        [SerializeField] Text _tour_state_time_text = null;
        /// <summary>
        /// Passed to UIUtil.ExpandLastItem before the title text is set, so the title element gets
        /// the remaining width.
        /// </summary>
        [SerializeField] HorizontalLayoutGroup _tour_title_layout;
        [SerializeField] private UITextResize _tour_title_text = null;

        [SerializeField] GameObject _go_tour_time = null;
        [SerializeField] GameObject _go_tour_players = null;
        // 여기의 시작시간
        [SerializeField] Text _tour_start_text = null;
        
        [SerializeField] Text _tour_buy_in_text = null;
        [SerializeField] Text _tour_prize_text = null;
        [SerializeField] Text _tour_player_count = null;
        [SerializeField] GameObject _tour_private_game_yn = null;
        [SerializeField] Image _tg_my_position_img = null;
        [SerializeField] Text _multiDayText = null;

        // option
        [Header("Tour - Option")]
        [SerializeField] GameObject _bountyObj = null;
        [SerializeField] GameObject _koBountyObj = null;
        [SerializeField] GameObject _pkoBountyObj = null;
        [SerializeField] GameObject _multiDayObj = null;

        // --------------------------------------------------------------

        enum _e_tour_state
        {
            view,
            reg,
            lateReg,
            running,
            standby,
        }

        /// <summary>
        /// Row position in the scroll, used by OnClick to fetch this row's views holder; stays -1
        /// until the six-argument SetDisp runs.
        /// </summary>
        private int _index = -1;
        /// <summary>
        /// Dark by default; the six-argument SetDisp switches to the white theme for a multiview
        /// scroll. Every colour lookup reads CLUB_GAME_LIST from this theme.
        /// </summary>
        private COLOR_THEME _colorTheme = Theme.Color.DARK_THEME;
        /// <summary>
        /// Last tournament state for which LR_TimeRoutine redrew the state badge. SetTourGameItem
        /// draws the badge without updating this field, so the first tick after new data can draw
        /// it once more.
        /// </summary>
        private tour._e_state _prev_state;
        private Lobby_Club_Game_List_Scroll _scroll;
        /// <summary>
        /// Public flag that Awake clears; the six-argument SetDisp sets it and picks the colour
        /// theme from it.
        /// </summary>
        public bool _multiview_scroll_yn = false;

        public int GetTableNo()
        {
            return _table_no;
        }

        private void Awake()
        {
            _multiview_scroll_yn = false;
        }

        void OnEnable()
        {
            // Subscriptions follow the object's active state: OnEnable passes true and OnDisable
            // passes false for the same two signal keys and handlers.
            Set_Signal_Manager(true);
        }

        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
            FSSignalService.Connect(init_, FSSignalKeys.UpdateClubLobbyScrollRGDetail, OnSignal_UpdateClubLobbyScrollRGDetail);
        }

        /// <summary>
        /// Redraws the expand cell only when the signal's "table_no" matches this row's record.
        /// Draw_P_Club_RG_Detail_Update_INFO then makes its own ownership and cached-detail checks.
        /// </summary>
        public void OnSignal_UpdateClubLobbyScrollRGDetail(HSVariant vParam)
        {
            if (null == _club_game_list_pk)
                return;

            int table_no = vParam.GetInt("table_no");
            if (table_no != _club_game_list_pk.table_no)
                return;

            Draw_P_Club_RG_Detail_Update_INFO();
        }

        #region Time
        /// <summary>
        /// Per-second tick. Tournament rows rerun the state and time text; ring rows refresh the
        /// countdown, but only after the game has started.
        /// </summary>
        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            if (null == _club_game_list_pk)
                return;

            if (!ModuleGameType.IsRing(_club_game_list_pk.si_no))
            {
                // Timer Check
                LR_TimeRoutine();
                return;
            }
                

            if (_club_game_list_pk.is_start)
            {
                // Inside this branch is_start is true, so the ternary reads expire_time, turns it
                // into local time, and shows the seconds remaining as an hour string.
                _game_start_time.text = GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.ToRemainSecs(GlobalTimeManager.ToLocalTime(_club_game_list_pk.is_start ? _club_game_list_pk.expire_time : _club_game_list_pk.time_length)));

            }
        }
        #endregion

        #region Expand
        /// <summary>
        /// The scroll holds one expand cell shared by all rows. This row counts as expanded only if
        /// the cell is marked as this row's and its GameObject is active.
        /// </summary>
        public bool IsExpanded()
        {
            if (this._scroll.IsAssigned() == false)
                return false;

            var expandCell = this._scroll.GetExpand();
            return expandCell.IsMine(this) && expandCell.gameObject.activeSelf;
        }

        /// <summary>
        /// Depends on _scroll already being set by the six-argument SetDisp. Expanding when the
        /// cell is already this row's does nothing, so the cell is not rebuilt or redrawn.
        /// </summary>
        public void SetExpand(bool expand_yn_)
        {
            var expandCell = this._scroll.GetExpand();
            if (expand_yn_)
            {
                if (!expandCell.IsMine(this))
                {
                    // Ownership is claimed before Init and the draw, because
                    // Draw_P_Club_RG_Detail_Update_INFO goes through IsExpanded, which checks
                    // IsMine.
                    expandCell.SetMine(this);
                    expandCell.Init(this, this._expandPos, this._club_game_list_pk.si_no);
                    Draw_P_Club_RG_Detail_Update_INFO();
                }
            }
            else
            {
                // Collapsing hands the release to the expand cell and passes this row as the
                // argument.
                expandCell.TryThrowAway(this);
            }
        }
        #endregion

        /// <summary>
        /// Entry point used by the scroll. A null scroll or null data returns before any field
        /// changes. The theme is set before drawing so DispMyPosition and LR_TimeRoutine pick the
        /// right colours. SetExpand runs last because it reads si_no from the record stored by the
        /// inner SetDisp.
        /// </summary>
        public void SetDisp(Lobby_Club_Game_List_Scroll scroll_, int index_, int clubNo_, lcs._s_club_game_data data_, bool multiview_scroll_yn_, bool expand_yn_)
        {
            if (null == scroll_ || null == data_)
                return;

            this._scroll = scroll_;
            this._multiview_scroll_yn = multiview_scroll_yn_;
            this._colorTheme = multiview_scroll_yn_ ? Theme.Color.WHITE_THEME : Theme.Color.DARK_THEME;
            this._index = index_;
            this.SetDisp(clubNo_, data_);
            this.SetExpand(expand_yn_);
        }

        /// <summary>
        /// Stores the record and picks the layout. With null data it keeps the previous record and
        /// only ensures that at least one child is visible, turning on the ring child if both are
        /// off.
        /// </summary>
        public void SetDisp(int clubNo_, lcs._s_club_game_data data_)
        {
            if(data_ == null)
            {
                if (!this._ring_child_obj.activeSelf && !this._tour_child_obj.activeSelf)
                    this._ring_child_obj.SetActive(true);
                return;
            }

            // The row is activated before drawing because the scroll may have deactivated a
            // recycled row.
            this.gameObject.SetActive(true);

            this._table_no = data_.table_no;
            this._club_no = clubNo_;
            this._club_game_list_pk = data_;

            _e_si_no siNo = data_.si_no;

            // Loading
            if (siNo == _e_si_no.none)
            {
                SetLoading();
                return;
            }

            if (ModuleGameType.IsRing(data_.si_no))
            {
                _ring_child_obj.SetActive(true);
                _tour_child_obj.SetActive(false);
                SetRingGameItem(siNo, data_);
            }
            else
            {
                _ring_child_obj.SetActive(false);
                _tour_child_obj.SetActive(true);
                SetTourGameItem(siNo, data_);
            }

        }

        // -----------------------------------------------------------------
        #region Loading
        void SetLoading()
        {
        }
        #endregion

        #region RG
        /// <summary>
        /// Reads everything from _club_game_list_pk rather than data_; from SetDisp these are the
        /// same object because the field is assigned first.
        /// </summary>
        public void SetRingGameItem(_e_si_no siNo_, lcs._s_club_game_data data_)
        {
            _ringGameLabel.SetSiNo(siNo_);
            string title = _club_game_list_pk.name;
            string min = _club_game_list_pk.min.ToString();
            string max = _club_game_list_pk.max.ToString();

            string buyIn = GlobalFunction.DisplayGameChip(false, _club_no, _club_game_list_pk.buyin);
            _rg_option_objs[0].SetActive(_club_game_list_pk.restrict_ip);
            _rg_option_objs[1].SetActive(_club_game_list_pk.restrict_gps);
            _rg_option_objs[2].SetActive(_club_game_list_pk.vpip != 0);

            UIUtil.SetTextWithEllipsis(this._game_title_text, title);
            if (null != _private_game_yn)
            {
                this._private_game_yn.SetActive(_club_game_list_pk.private_yn);
            }

            _game_blind_text.text = GlobalFunction.GetBlind(false, _club_no, _club_game_list_pk.sb, _club_game_list_pk.bb, _club_game_list_pk.ante, _club_game_list_pk.si_no);
            _game_buy_in_Text.text = buyIn;

            // Shows the current player count over the table size, for example min 3 and max 9
            // gives "3/9" after each number is formatted.
            _game_player_text.text = GlobalFunction.DisplayNumerical(min) + "/" + GlobalFunction.DisplayNumerical(max);
            // Fill ratio is min divided by max as float, so 3 of 9 gives 0.333. A max of zero
            // gives float division by zero (Infinity, or NaN when min is also zero) rather than an
            // exception.
            _game_player_slider.UpdateDisp((float)(this._club_game_list_pk.min) / this._club_game_list_pk.max);
            
            DispMyPosition(siNo_);

            // Time Check
            if (!_club_game_list_pk.is_start)
            {
                if (null != this._game_start_time)
                    this._game_start_time.text = GlobalTimeManager.GetTimeStringHour(_club_game_list_pk.is_start ? _club_game_list_pk.expire_time : _club_game_list_pk.time_length);
            }
            else
            {
                this._game_start_time.text = GlobalTimeManager.GetTimeStringHour(GlobalTimeManager.ToRemainSecs(GlobalTimeManager.ToLocalTime(_club_game_list_pk.is_start ? _club_game_list_pk.expire_time : _club_game_list_pk.time_length)));                
            }

            _straddle_obj.SetActive(_club_game_list_pk.straddle_yn);
            _db_obj.SetActive(_club_game_list_pk.double_board_yn);
            // Both bomb pot objects read the same enum field, so at most one of them is shown.
            _bp_obj.SetActive(_club_game_list_pk.bomb_pot_ty == _e_bomb_pot.normal);
            _bp_db_obj.SetActive(_club_game_list_pk.bomb_pot_ty == _e_bomb_pot.double_board);
        }

        /// <summary>
        /// Sets the gauge sprite and the my-position markers for the given game type. Both ring and
        /// tour markers are switched by the same flag, so the hidden child's marker also follows
        /// it.
        /// </summary>
        private void DispMyPosition(_e_si_no siNo_)
        {
            _game_player_img.sprite = ModuleGameType.ToSprite_CircleGauge(siNo_);

            // The flag comes from TableInfoManager using this record's tour_no and table_no plus
            // the club number.
            bool isMyPosition = LazySingleton<TableInfoManager>.Instance.IsUsableTable_tableNo(_club_game_list_pk.tour_no, _club_game_list_pk.table_no, _club_no);
            _rg_my_position_img.gameObject.SetActive(isMyPosition);
            _tg_my_position_img.gameObject.SetActive(isMyPosition);

            var item_color = _colorTheme.CLUB_GAME_LIST.ToGameTypeColor(siNo_, isMyPosition);
            // Only the marker of the current layout is recoloured; ring rows also recolour the
            // blind and buy-in texts with the theme's common text colour.
            if (ModuleGameType.IsTour(siNo_))
            {
                _tg_my_position_img.color = GlobalFunction.GetColor(item_color.SELECTION_LINE);
            }
            else 
            {
                _rg_my_position_img.color = GlobalFunction.GetColor(item_color.SELECTION_LINE);
                _game_blind_text.color = GlobalFunction.GetColor(item_color.COMMON_TEXT);
                _game_buy_in_Text.color = GlobalFunction.GetColor(item_color.COMMON_TEXT);
            }
        }

        #endregion

        #region Tournament
        /// <summary>
        /// Draws the tournament layout. Some texts are written twice along the way: for SNG the
        /// start text first gets the auto-start label, and for MTT it later gets the start date. It
        /// ends with DispMyPosition so the tour marker colour matches the current theme.
        /// </summary>
        void SetTourGameItem(_e_si_no siNo, lcs._s_club_game_data data_)
        {
            _tourGameLabel.SetSiNo(siNo);
            _tourGameLabel.SetPin(data_.pin_of_top);
            _tourGameLabel.SetSatelliteStage(_club_game_list_pk.satellite_stage);

            string title = _club_game_list_pk.name;
            _e_tour_type tourType = ModuleGameType.ToTourType(siNo);
            switch (tourType)
            {
                case _e_tour_type.sng_game:
                    if (_tour_start_text.IsAssigned())
                        _tour_start_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_autostart_players"), _club_game_list_pk.max_seat.ToString());
                    break;
                case _e_tour_type.mtt_game:
                    switch (_club_game_list_pk.state)
                    {
                        case tour._e_state.view:
                        case tour._e_state.reg:
                            // 클럽 로비 토너먼트는 등록 대기와 등록 시에 max(보너스 포함한 토너먼트 최대 인원) 으로 표시하기로 로직 변경 : PBT-1048
                            if (_tour_player_count.IsAssigned())
                                _tour_player_count.text = GlobalFunction.DisplayNumerical(_club_game_list_pk.max);
                            break;
                        // States past view and reg show "min/max", for example 45 of 200 gives
                        // "45/200".
                        default:
                            if (_tour_player_count.IsAssigned())
                                _tour_player_count.text = string.Format("{0}/{1}", GlobalFunction.DisplayNumerical(_club_game_list_pk.min), GlobalFunction.DisplayNumerical(_club_game_list_pk.max));
                            break;
                    }
                    break;
            }

            // The badge and time text are drawn now so a freshly bound row does not wait for the
            // next second tick.
            DispStateImage();
            LR_TimeRoutine();

            _bountyObj.SetActive(_club_game_list_pk.bounty_ty != tour._e_bounty.none);
            _koBountyObj.SetActive(_club_game_list_pk.bounty_ty == tour._e_bounty.ko);
            _pkoBountyObj.SetActive(_club_game_list_pk.bounty_ty == tour._e_bounty.pko);
            _multiDayObj.SetActive(_club_game_list_pk.mutiday_step != tour._e_multiday_step.none);
            // Private flag shown only when the field is assigned, through the project's
            // GiveBackIfAssigned helper.
            _tour_private_game_yn.GiveBackIfAssigned().SetActive(_club_game_list_pk.private_yn);


            UIUtil.ExpandLastItem(_tour_title_layout);
            _tour_title_text.SetText(title);
            _multiDayText.text = _club_game_list_pk.mutiday_step.ConvertString();

            // A buy-in of zero or less is shown as the localized freeroll label.
            if (_club_game_list_pk.buyin <= 0)
            {
                _tour_buy_in_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_freeroll"));
            }
            else
            {
                // With a bounty, the shown price adds sb as well. For example, buyin 100, bb 10
                // and sb 5 show 115 with a bounty and 110 without one.
                if (_club_game_list_pk.bounty_ty != _e_bounty.none)
                    _tour_buy_in_text.text = string.Format("{0}", GlobalFunction.DisplayCash(_club_no, _club_game_list_pk.buyin + _club_game_list_pk.bb + _club_game_list_pk.sb));
                else
                    _tour_buy_in_text.text = string.Format("{0}", GlobalFunction.DisplayCash(_club_no, _club_game_list_pk.buyin + _club_game_list_pk.bb));
            }

            _tour_prize_text.text = GlobalFunction.DisplayCash(_club_no, _club_game_list_pk.prize_pool);

            // start time
            tourType = ModuleGameType.ToTourType(siNo);
            switch (tourType)
            {
                // SNG rows show the time block, which keeps the auto-start label set earlier, and
                // hide the players block.
                case _e_tour_type.sng_game:
                    if (_go_tour_time.IsAssigned())
                        _go_tour_time.GiveBackIfAssigned().SetActive(true);
                    if (_go_tour_players.IsAssigned())
                        _go_tour_players.SetActive(false);

                  

                    break;
                // MTT rows show both blocks and replace the start text with the formatted
                // start_time.
                case _e_tour_type.mtt_game:
                    if (_go_tour_time.IsAssigned())
                        _go_tour_time.SetActive(true);
                    if (_go_tour_players.IsAssigned())
                        _go_tour_players.SetActive(true);

                   
                    if (_tour_start_text.IsAssigned())
                        _tour_start_text.text = GlobalTimeManager.GetTimeStringTournamentDate(_club_game_list_pk.start_time);
                    break;
                // Any other tournament type hides both blocks.
                default:
                    if (_go_tour_time.IsAssigned())
                        _go_tour_time.SetActive(false);
                    if (_go_tour_players.IsAssigned())
                        _go_tour_players.SetActive(false);
                    break;
            }

            DispMyPosition(siNo);
        }

        // Club List State Rolling
        void LR_TimeRoutine()
        {
            if (null == _club_game_list_pk)
                return;

            if (_club_game_list_pk.state == tour._e_state.view)
            {
                _tour_state_time_text.color = GlobalFunction.GetColor(_colorTheme.CLUB_GAME_LIST.TOUR_TXT[0]);
                switch (ModuleGameType.ToTourType(_club_game_list_pk.si_no))
                {
                    case _e_tour_type.sng_game:
                        // SNG in view or reg shows max over max_seat; the later branches show min
                        // over max_seat instead.
                        _tour_state_time_text.text = $"{_club_game_list_pk.max}/{_club_game_list_pk.max_seat}";
                        break;
                    case _e_tour_type.mtt_game:
                        // MTT before registration counts down the seconds until start_reg_time,
                        // converted to local time.
                        int regSec = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_club_game_list_pk.start_reg_time));
                        _tour_state_time_text.text = $"{LocalizationService.Instance.GetTextByKey("label_mtt_reg_open_in")} {GlobalTimeManager.GetTimeStringHour(regSec)}";
                        break;
                    default:
                        _tour_state_time_text.text = string.Empty;
                        break;
                }
            }
            else if (_club_game_list_pk.state == tour._e_state.reg)
            {
                _tour_state_time_text.color = GlobalFunction.GetColor(_colorTheme.CLUB_GAME_LIST.TOUR_TXT[1]);
                switch (ModuleGameType.ToTourType(_club_game_list_pk.si_no))
                {
                    case _e_tour_type.sng_game:
                        _tour_state_time_text.text = $"{_club_game_list_pk.max}/{_club_game_list_pk.max_seat}";
                        break;
                    case _e_tour_type.mtt_game:
                        // During registration the countdown targets start_time instead.
                        int regSec = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_club_game_list_pk.start_time));
                        _tour_state_time_text.text = $"{LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering_time")} {GlobalTimeManager.GetTimeStringHour(regSec)}";
                        break;
                    default:
                        _tour_state_time_text.text = string.Empty;
                        break;
                }
            }
            else if (_club_game_list_pk.lr_state == tour._e_lr_state.time)
            {
                _tour_state_time_text.color = GlobalFunction.GetColor(_colorTheme.CLUB_GAME_LIST.TOUR_TXT[2]);
                switch (ModuleGameType.ToTourType(_club_game_list_pk.si_no))
                {
                    case _e_tour_type.sng_game:
                        _tour_state_time_text.text = $"{_club_game_list_pk.min}/{_club_game_list_pk.max_seat}";
                        break;
                    case _e_tour_type.mtt_game:
                        // While lr_state is time, the countdown targets lr_end_time.
                        int lrSec = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_club_game_list_pk.lr_end_time));
                        _tour_state_time_text.text = $"{LocalizationService.Instance.GetTextByKey("label_mtt_info_status_lr_time")} {GlobalTimeManager.GetTimeStringHour(lrSec)}";
                        break;
                    default:
                        _tour_state_time_text.text = string.Empty;
                        break;
                }
            }
            else if (_club_game_list_pk.lr_state == tour._e_lr_state.standby)
            {
                _tour_state_time_text.color = GlobalFunction.GetColor(_colorTheme.CLUB_GAME_LIST.TOUR_TXT[4]);
                switch (ModuleGameType.ToTourType(_club_game_list_pk.si_no))
                {
                    case _e_tour_type.sng_game:
                        _tour_state_time_text.text = $"{_club_game_list_pk.min}/{_club_game_list_pk.max_seat}";
                        break;
                    case _e_tour_type.mtt_game:
                        // In standby the countdown targets standby_end_time.
                        int standbySec = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, GlobalTimeManager.ToLocalTime(_club_game_list_pk.standby_end_time));
                        _tour_state_time_text.text = $"{LocalizationService.Instance.GetTextByKey("label_resume_in")} {GlobalTimeManager.GetTimeStringHour(standbySec)}";
                        break;
                    default:
                        _tour_state_time_text.text = string.Empty;
                        break;
                }
            }
            else
            {
                _tour_state_time_text.color = GlobalFunction.GetColor(_colorTheme.CLUB_GAME_LIST.TOUR_TXT[3]);
                switch (ModuleGameType.ToTourType(_club_game_list_pk.si_no))
                {
                    case _e_tour_type.sng_game:
                        _tour_state_time_text.text = $"{_club_game_list_pk.min}/{_club_game_list_pk.max_seat}";
                        break;
                    case _e_tour_type.mtt_game:
                        // Any remaining state counts seconds passed since start_time instead of
                        // time remaining.
                        int runningSec = GlobalTimeManager.GetSVPassedSecs(GlobalTimeManager.ToLocalTime(_club_game_list_pk.start_time));
                        _tour_state_time_text.text = $"{LocalizationService.Instance.GetTextByKey("label_mtt_info_status_running_time")} {GlobalTimeManager.GetTimeStringHour(runningSec)}";
                        break;
                    default:
                        _tour_state_time_text.text = string.Empty;
                        break;
                }
            }

            // The badge is redrawn only when the state value changes, not on every tick.
            if (_prev_state != _club_game_list_pk.state)
            {
                _prev_state = _club_game_list_pk.state;
                DispStateImage();
            }
        }

        /// <summary>
        /// Picks the badge text and gradient from state, then from lr_state for every state other
        /// than view and reg, in the same order as LR_TimeRoutine. Requires a UIGradient component
        /// on _tour_state_bg_image, fetched on each call.
        /// </summary>
        void DispStateImage()
        {
            switch (_club_game_list_pk.state)
            {
                case tour._e_state.view:
                    _tour_state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_announced");
                    _tour_state_bg_image.GetComponent<UIGradient>().SetColor(_colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[0][0], _colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[0][1]);
                    break;
                case tour._e_state.reg:
                    _tour_state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_registering");
                    _tour_state_bg_image.GetComponent<UIGradient>().SetColor(_colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[1][0], _colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[1][1]);
                    break;
                default:
                    if (_club_game_list_pk.lr_state == tour._e_lr_state.time)
                    {
                        _tour_state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_lr");
                        _tour_state_bg_image.GetComponent<UIGradient>().SetColor(_colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[2][0], _colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[2][1]);
                    }
                    else if (_club_game_list_pk.lr_state == tour._e_lr_state.standby)
                    {
                        _tour_state_text.text = LocalizationService.Instance.GetTextByKey("label_standby");
                        _tour_state_bg_image.GetComponent<UIGradient>().SetColor(_colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[4][0], _colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[4][1]);
                    }
                    else
                    {
                        _tour_state_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_status_running");
                        _tour_state_bg_image.GetComponent<UIGradient>().SetColor(_colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[3][0], _colorTheme.CLUB_GAME_LIST.TOUR_STATE_GRADIENT[3][1]);
                    }
                    break;
            }
        }
        #endregion

        #region On Click
        /// <summary>
        /// Enters the game for this row. Ring rows request table info with an EnterGameData record;
        /// tournament rows send an MTT state start request.
        /// </summary>
        public void OnClickEnter()
        {
            if (null == _club_game_list_pk)
                return;

            if (ModuleGameType.IsRing(_club_game_list_pk.si_no))
            {
                // In single-process mode, and when a scroll is known, the expand cell for this
                // table is closed before entering.
                if (!App.IsMultiProcess() && null != _scroll)
                {
                    _scroll.Draw_CloseExpand(_table_no, true);
                }
                
                TableInfoManager.EnterGameData data = new TableInfoManager.EnterGameData();
                data.ClubNo = _club_no;
                data.SiNo = _club_game_list_pk.si_no;
                data.GsNo = _club_game_list_pk.gs_no;
                data.TourNo = _club_game_list_pk.tour_no;
                data.TableNo = _club_game_list_pk.table_no;
                data.MaxSeat = _club_game_list_pk.max_seat;
                data.Bounty = _club_game_list_pk.bounty_ty;
                data.FinalTableYn = false;

                // The callback closes the in-game multi-table popup only when asked to and only in
                // single-process mode.
                data.CallBack = (bool closePopup) => {
                    if (!App.IsMultiProcess())
                    {
                        if (closePopup)
                            PopupManager.Instance.CloseSystemPopup(PopupController.PopupType.InGameMultiTable, false);
                    }
                };
                
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_GS_Info_Before_REQ(_club_no, _club_game_list_pk.tour_no, _club_game_list_pk.table_no, data);
            }
            else if (ModuleGameType.IsTour(_club_game_list_pk.si_no))
            {
                // A public tournament, or a private one known to ModuleClub.PrivateGame, sends
                // entry data parsed from the record. Any other private tournament sends the
                // request with the last flag true and no entry data.
                if (false == _club_game_list_pk.private_yn || (_club_game_list_pk.private_yn && ModuleClub.PrivateGame.Exist(_club_game_list_pk.tour_no)))
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ(-1,
                                                                                                _club_game_list_pk.tour_no,
                                                                                                LazySingleton<TournamentManager>.Instance.GetEntryNo(_club_game_list_pk.tour_no), // fastlane-988 - 메인 로비성 여기서 요청
                                                                                                _club_game_list_pk.si_no,
                                                                                                ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)),
                                                                                                LazySingleton<ClubManager>.Instance.get_club_union(_club_no),
                                                                                                _club_no,
                                                                                                FSMonoSingleton<DataManager>.Instance.alloc_sequential_key(),
                                                                                                true,
                                                                                                false,
                                                                                                ClubTourGameEntryData.Parse(_club_game_list_pk));
                }
                else
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_State_Start_REQ(-1,
                                                                                                _club_game_list_pk.tour_no,
                                                                                                LazySingleton<TournamentManager>.Instance.GetEntryNo(_club_game_list_pk.tour_no),   // fastlane-988 - 메인 로비상 여기서 요청
                                                                                                _club_game_list_pk.si_no,
                                                                                                ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_club_no)),
                                                                                                LazySingleton<ClubManager>.Instance.get_club_union(_club_no),
                                                                                                _club_no,
                                                                                                FSMonoSingleton<DataManager>.Instance.alloc_sequential_key(),
                                                                                                true,
                                                                                                true);
                }

            }
        }
        #endregion

        /// <summary>
        /// Row tap that only toggles expansion for ring rows. It looks up this row's views holder
        /// by _index and hands it to the scroll's expand/collapse handler as an ExpandableVH.
        /// </summary>
        public void OnClick()
        {
            if (null == _club_game_list_pk)
                return;

            if (!ModuleGameType.IsRing(_club_game_list_pk.si_no))
                return;

            if (null == this._scroll)
                return;

            ClubGameList.BaseVH clickedVH = this._scroll.GetItemViewsHolderIfVisible(_index);
            this._scroll.OnExpandCollapseButtonClicked((ClubGameList.ExpandableVH)clickedVH, false);
        }
        #region P_Club_RG_Detail
        
        /// <summary>
        /// Redraws the shared expand cell only when this row owns the open cell and the scroll's
        /// cached detail packet is for this row's table.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Update_INFO()
        {
            if (IsExpanded() == false)
                return;
            if (this._scroll == null)
                return;
            if (this._scroll._detail_pk == null)
                return;
            if (this._scroll._detail_pk.table_no != this._table_no)
                return;

            // The cell gets the club number, the list record and the detail packet, so both
            // sources of data reach it together.
            this._scroll.GetExpand().SetDisp(this._club_no, this._club_game_list_pk, this._scroll._detail_pk);
        }

        /// <summary>
        /// Forwards a wait-list add result to the expand cell, but only when this row is expanded
        /// and the result's table_no matches.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Wait_List_Add_RES(lcs_club.P_Club_RG_Detail_Wait_List_Add_RES res_)
        {
            if (IsExpanded() == false)
                return;
            if (res_ == null)
                return;
            if (res_.table_no != this._table_no)
                return;

            this._scroll.GetExpand()
                .Draw_P_Club_RG_Detail_Wait_List_Add_RES(res_);
        }

        /// <summary>
        /// Same guards as the add result, for a wait-list cancel result.
        /// </summary>
        public void Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES res_)
        {
            if (IsExpanded() == false)
                return;
            if (res_ == null)
                return;
            if (res_.table_no != this._table_no)
                return;

            this._scroll.GetExpand()
                .Draw_P_Club_RG_Detail_Wait_List_Cancel_RES(res_);
        }
        #endregion
    }
}
