/*
 * Lets a club manager configure a multi-table tournament and either save it as a template or
 * create the game. Each option group pairs serialized UI widgets with a private field that holds
 * the chosen value. Awake wires the callbacks, installs check functions that veto option
 * combinations that cannot coexist, and builds the starting-chip and blind-interval lookup tables.
 * InitialSetting seeds the fields from defaults, and TempleteLoadDisplay seeds them from a loaded
 * template. Input handlers change the fields and most then call UpdateViewFullDisplay, which
 * redraws labels and toggles from those fields. OnClickSaveTemplete and OnClickCreateGame validate
 * the fields, copy them into a request structure and send it through SocketManager, and
 * ResDataInfo handles the create-game reply.
 */
using Firebase.Analytics;
using RALVEREL.tour;
using hs_network;
using static RALVEREL.lcs;
using static RALVEREL.lcs_base;
using Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Extends Lobby_Create_Game_New_Table_Panel_Base for the MTT tour type. It overrides
    /// GetTourType, InitialStatic, UpdateViewFullDisplay, ResDataInfo and the three time-bank
    /// handlers, and uses fields such as _club_no, _max_seat_set, _game_variant_idx and
    /// _parent_popup that it does not declare itself.
    /// </summary>
    public class Lobby_Create_Game_New_Table_MTT_Panel : Lobby_Create_Game_New_Table_Panel_Base
    {
        #region Description
        [Header("Description")]
        [SerializeField] private ToggleEffect2[] _descriptionToggles;
        [SerializeField] private GameObject _descriptionOnObj = null;
        [SerializeField] private GameObject _descriptionOffObj = null;
        [SerializeField] private InputField _descriptionInputField = null;
        /// <summary>
        /// When true, both request builders send the input field text as the memo, and both reject
        /// the request if that text is blank or only whitespace. When false, they send an empty
        /// memo whatever the field contains.
        /// </summary>
        private bool _isDescription = false;
        #endregion
        #region Pin
        [Header("Pin to the Top")]
        [SerializeField] protected ToggleEffect2 _pinToTheTop = null;
        /// <summary>
        /// Changed only through the pin toggle callback and TempleteLoadDisplay. InitialStatic
        /// resets it to false for a new template.
        /// </summary>
        private bool _isPinToTheTopSet = false;
        #endregion
        #region Min/Max players
        [Header("Min/Max Players")]
        [SerializeField] protected Text _min_max_players_text = null;
        [SerializeField] protected TwinSliderEx _players_slider = null;
        /// <summary>
        /// Default range of 5 to 1000 players. These are users[0] and users[19], which is why
        /// InitialSetting opens the twin slider with thumbs at 0 and 19.
        /// </summary>
        private int _min_players_set = 5;
        private int _max_players_set = 1000;
        /// <summary>
        /// Player counts the twin slider can select, indexed by slider position. There are 29
        /// entries: steps of 10 up to 100, steps of 100 up to 1000, and steps of 1000 up to 10000.
        /// For example, position 12 is 300 and position 28 is 10000.
        /// </summary>
        private readonly int[] users = new int[]
        {
            5, 10, 20, 30, 40, 50, 60, 70, 80, 90,
            100, 200, 300, 400, 500, 600, 700, 800, 900, 1000,
            2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000
        };
        /// <summary>
        /// Converts a slider position to a player count. A position outside 0..28 throws
        /// IndexOutOfRangeException, so the slider range must stay 0 to users.Length - 1.
        /// </summary>
        protected int GetPlayersAdjustCnt(int value_)
        {
            return users[value_];
        }

        /// <summary>
        /// Inverse of GetPlayersAdjustCnt: scans the whole table and returns the position of the
        /// matching count. For example, 300 gives 12. A count that is not in the table gives 0,
        /// which places that thumb at 5 players.
        /// </summary>
        public int GetPlayerSliderIdx(int player_value_)
        {
            int pin = 0;
            for (int i = 0; i < users.Length; i++)
            {
                if (users[i] == player_value_)
                {
                    pin = i;
                }
            }
            return pin;
        }
        #endregion
        #region Buy In
        [Header("Buy-In")]
        [SerializeField] protected InputField _total_buy_in_inputfield = null;
        [SerializeField] protected GameObject _total_buy_in_textfield = null;
        [SerializeField] protected Text _total_buy_in_text = null;
        [SerializeField] protected Text _buy_in_text = null;
        [SerializeField] protected InputField _fee_inputfield = null;
        [SerializeField] protected GameObject _fee_textfield = null;
        [SerializeField] protected Text _fee_text = null;
        [SerializeField] protected Text _total_buyin_localize_text = null;
        [SerializeField] protected Text _prize_fee_localize_text = null;
        /// <summary>
        /// Placeholder buy-in and fee (9,000 + 1,000 = 10,000). InitialStatic replaces both with
        /// ModuleCreateTable defaults before the panel is shown for a new template.
        /// </summary>
        private long _buy_in_set_value = 9000L;
        private long _fee_set_value = 1000L;
        private bool _is_freeroll_set = false;
        /// <summary>
        /// Setting this to true also turns different re-entry buy-ins on, selects that toggle and
        /// locks it. Setting it to false only unlocks the toggle and leaves _re_entry_different_on
        /// as it was. Callers set it from the buy-in, treating a buy-in of 0 or less as a freeroll.
        /// </summary>
        protected bool Is_freeroll_set
        {
            get
            {
                return _is_freeroll_set;
            }
            set
            {
                _is_freeroll_set = value;
                if (value)
                {
                    _re_entry_different_on = true;
                    _reentry_diffenrent_buyin_off_toggle.SetSelect(true);
                    _reentry_diffenrent_buyin_off_toggle.interactive = false;
                }
                else
                {
                    _reentry_diffenrent_buyin_off_toggle.interactive = true;
                }
            }
        }
        /// <summary>
        /// Last accepted text of the total buy-in editor. OnValueChanged_TotalBuyIn writes it back
        /// when a keystroke gives more than two decimals or goes over the maximum, and stores the
        /// new text when a keystroke is accepted.
        /// </summary>
        protected string totalbuyIn_before_value_tmp = "0";
        /// <summary>
        /// Fallback text for the fee editor, used by OnValueChanged_Fee the same way the total
        /// buy-in fallback is used.
        /// </summary>
        protected string fee_before_value_tmp = "0";
        #endregion
        #region Authorized
        [Header("Authorized Register")]
        [SerializeField] protected ToggleEffect2 _authorized_register = null;
        /// <summary>
        /// Sent as autho_buyin_yn in both requests. It changes only through the authorized-register
        /// toggle callback and the template loader.
        /// </summary>
        private bool _is_authorized_register_set = false;
        #endregion
        #region Starting Chip
        [Header("Starting Chip")]
        [SerializeField] protected Slider _startingChipsSlider = null;
        [SerializeField] protected Text _startingChipsText = null;
        /// <summary>
        /// Holds a chip count, not a slider position. _startingChipList converts between the two in
        /// both directions.
        /// </summary>
        private int _startingChip = 0;
        /// <summary>
        /// Built in Awake with 44 entries. It must exist before InitialSetting or
        /// TempleteLoadDisplay look up a slider position in it.
        /// </summary>
        private int[] _startingChipList;
        #endregion
        #region Reentry
        [Header("Re-Entry")]
        [SerializeField] protected Text _re_entry_limit_text = null;
        [SerializeField] protected ToggleEffect2 _reentry_on_toggle = null;
        [SerializeField] protected Button _reentry_minus_button = null;
        [SerializeField] protected Button _reentry_plus_button = null;
        [SerializeField] protected ToggleEffect2 _reentry_diffenrent_buyin_off_toggle = null;
        /// <summary>
        /// _re_entry_on is the on/off state and _re_entry_set is the count sent to the server; 255
        /// in the count means unlimited. _re_entry_different_on selects separate costs per re-entry
        /// slot.
        /// </summary>
        private bool _re_entry_on = false;
        private int _re_entry_set = 0;
        private bool _re_entry_different_on = false;
        /// <summary>
        /// Index into _re_entry_list. The default of 2 points at 3, the same count
        /// OnToggleClickReentry assigns when re-entry is switched on.
        /// </summary>
        private int _re_entry_list_pin = 2;
        /// <summary>
        /// Counts the plus and minus buttons step through. The last value, 255, is handled
        /// throughout as unlimited: its label shows the unlimited text, layout shows a single cost
        /// row, and request cost lists carry one entry.
        /// </summary>
        private readonly int[] _re_entry_list = { 1, 2, 3, 4, 5, 255 };
        [SerializeField] protected RectTransform _reentry_resize_rect = null;
        [SerializeField] protected GameObject[] _re_entry_on_obj = null;
        [SerializeField] protected GameObject[] _re_entry_different_obj = null;
        [SerializeField] protected InputField[] _reentry_total_buy_in_list_inputfield = null;
        [SerializeField] protected GameObject[] _reentry_total_buy_in_list_textfield = null;
        [SerializeField] protected Text[] _reentry_total_buy_in_list_text = null;
        [SerializeField] protected Text[] _reentry_buy_in_list_text = null;
        [SerializeField] protected InputField[] _reentry_fee_list_inputfield = null;
        [SerializeField] protected GameObject[] _reentry_fee_list_textfield = null;
        [SerializeField] protected Text[] _reentry_fee_list_text = null;
        /// <summary>
        /// Reset values that ReEntry_Initialize and ReEntry_SetDifferent_Init_Index copy into the
        /// per-slot arrays. Their total of 10,000 is what those methods display.
        /// </summary>
        private long _init_reentry_buy_in_set_value = 9000L;
        private long _init_reentry_fee_set_value = 1000L;
        /// <summary>
        /// Five cost slots per array, one for each finite count in _re_entry_list (1 to 5). Slot i
        /// holds the cost of re-entry i + 1. Unlimited uses slot 0 only.
        /// </summary>
        private readonly long[] _reentry_buy_in_set_value = { 9000L, 9000L, 9000L, 9000L, 9000L };
        private readonly long[] _reentry_fee_set_value = { 1000L, 1000L, 1000L, 1000L, 1000L };
        /// <summary>
        /// One fallback text shared by every re-entry slot editor. It holds whichever slot last
        /// accepted a keystroke.
        /// </summary>
        protected string reentry_totalbuyIn_before_value_tmp = "0";
        protected string reentry_fee_before_value_tmp = "0";
        #endregion
        #region Reentry Localize
        [Header("Re-Entry Localize")]
        [SerializeField] protected Text _reentry_localize_text = null;
        [SerializeField] protected Text _reentry_limit_localize_text = null;
        [SerializeField] protected Text _reentry_different_buyin_localize_text = null;
        [SerializeField] protected Text _reentry_first_buyin_localize_text = null;
        /// <summary>
        /// Per-slot row labels. Awake fills them with ordinals starting at 2, because the first
        /// row's label is set separately by CheckExpandReentry.
        /// </summary>
        [SerializeField] protected Text[] _reentry_list_buyin_localize_text = null;
        [SerializeField] protected Text[] _reentry_list_prize_fee_localize_text = null;
        #endregion
        #region Bounty
        [Header("Bounty")]
        [SerializeField] protected GameObject _bounty_off_obj = null;
        [SerializeField] protected GameObject _bounty_on_obj = null;
        [SerializeField] protected Text _bountyAmountText = null;
        [SerializeField] protected Slider _bountyAmountSlider = null;
        /// <summary>
        /// Element 0 carries the check function that vetoes switching bounty on. The show and load
        /// paths deselect element 0 and select element 1.
        /// </summary>
        [SerializeField] protected ToggleEffect2[] _bounty_toggles = null;
        /// <summary>
        /// Type toggles: element 1 stands for KO and element 0 for every other type, as
        /// UpdateViewFullDisplay selects them.
        /// </summary>
        [SerializeField] protected Toggle[] _bounty_type_toggles = null;
        private bool _isBounty = false;
        private _e_bounty _bountyType = _e_bounty.pko;
        /// <summary>
        /// Default bounty share is one third, position 1 of _bountyAmounts.
        /// </summary>
        private _e_bounty_amt _bountyAmount = _e_bounty_amt.amt_1_divide_3;
        /// <summary>
        /// Maps bounty slider positions 0..3 to shares. OnBountyAmountSlider reads it forward and
        /// TempleteLoadDisplay searches it backward to place the slider.
        /// </summary>
        private _e_bounty_amt[] _bountyAmounts = new _e_bounty_amt[]
        {
            _e_bounty_amt.amt_1_divide_4, _e_bounty_amt.amt_1_divide_3, _e_bounty_amt.amt_1_divide_2, _e_bounty_amt.amt_2_divide_3
        };
        #endregion
        #region BlindStructure
        [Header("Blind Structure")]
        [SerializeField] protected Text _blind_structure_text = null;
        [SerializeField] protected Text _blind_level_up_text = null;
        [SerializeField] protected Text _blind_starting_chips_text = null;
        [SerializeField] protected Toggle[] _blind_buttons = null;
        [SerializeField] protected GameObject _blind_structure_guide_button = null;
        [SerializeField] protected Slider _blindUpSlider;
        [SerializeField] protected Text _blindUpText;
        /// <summary>
        /// Speed and _blind_button_index move together. Button 0 is slow, 1 standard, 2 turbo and 3
        /// hyper turbo, both in OnClickBlindStructure and in the template loader.
        /// </summary>
        private _e_bliend_up_speed _blind_up_speed_set = _e_bliend_up_speed.standard;
        private int _blind_button_index = 1;
        /// <summary>
        /// Built in Awake with 19 interval choices in minutes. _blindUpMinute holds the chosen
        /// minutes and is sent as blind_interval.
        /// </summary>
        private int[] _blindUpMinuteList;
        private int _blindUpMinute;
        #endregion
        #region LateRegistration
        [Header("Late Registeration")]
        [SerializeField] protected Slider _late_registration_slider = null;
        [SerializeField] protected Text _late_registration_text = null;
        /// <summary>
        /// Stored in minutes. The slider stores minutes divided by _late_registration_range, so its
        /// maximum is 120 / 10 = 12 and a slider value of 4 means 40 minutes. Zero means off, and
        /// re-entry is refused while it is zero.
        /// </summary>
        private int _late_registration_set = 0;
        private const int _late_registration_maximum = 120;
        private const int _late_registration_range = 10;
        #endregion
        #region PayoutStructure
        [Header("Payout Structure")]
        [SerializeField] private GameObject _payout_structureObj = null;
        [SerializeField] protected Toggle[] _payout_structure_buttons = null;
        [SerializeField] protected GameObject _payout_structure_guide_button = null;
        /// <summary>
        /// Default is 15 percent, which is button index 2. GetPayout turns this enum into the
        /// integer handed to the multi-day UI.
        /// </summary>
        private _e_auto_payout_type _payout_type_set = _e_auto_payout_type.percent_15;
        private int _payout_structure_index = 2;
        #endregion
        #region GuaranteePrize
        [Header("Guarantee Prize")]
        [SerializeField] protected ToggleEffect2 _guarantee_off_toggle = null;
        [SerializeField] protected ToggleEffect2 _guarantee_on_toggle = null;
        [SerializeField] protected GameObject _guarantee_off_obj = null;
        [SerializeField] protected GameObject _guarantee_on_obj = null;
        [SerializeField] protected InputField _guarantee_input_field = null;
        [SerializeField] protected GameObject _guarantee_text_field = null;
        [SerializeField] protected Text _guarantee_text = null;
        /// <summary>
        /// Zero means no guarantee. Both requests reject an active guarantee panel whose prize is
        /// still zero.
        /// </summary>
        private long _guarantee_prize_set = 0;
        protected string guarantee_before_value_tmp = "0";
        #endregion
        #region Breaktime
        [Header("Break Time")]
        [SerializeField] protected ToggleEffect2 _break_time_handle = null;
        private bool _is_break_time_set = false;
        #endregion
        #region Startime
        [Header("Start/Reg Time")]
        [SerializeField] protected Text _start_time_text = null;
        /// <summary>
        /// Start and registration times: zero means not chosen yet, and UpdateViewFullDisplay then
        /// shows the select-time label instead of a date.
        /// </summary>
        private long _start_time_set = 0;
        [SerializeField] protected Text _reg_time_text = null;
        private long _reg_time_set = 0;
        #endregion
        #region SatelliteGame
        [Header("Satellite Game")]
        [SerializeField] protected GameObject _satellite_game_off_obj = null;
        [SerializeField] protected GameObject _satellite_game_on_obj = null;
        [SerializeField] protected ToggleEffect2[] _satellite_game_toggles = null;
        [SerializeField] private Lobby_Club_Game_List_Item _satellite_game_target = null;
        private bool _is_satellite_game_set = false;
        /// <summary>
        /// Details of the chosen satellite target, filled by OnClickShowSatelliteTarget.
        /// _satelliteBuyIn and _satelliteStartTime feed the satellite checks in OnClickCreateGame.
        /// </summary>
        private int _satelliteTourNo = 0;
        private long _satelliteBuyIn = 0L;
        private long _satelliteStartTime = 0L;
        private _e_bounty _satelliteBounty = _e_bounty.none;
        #endregion
        #region MultyDay
        [Header("MultiDay Game")]
        public bool _isMultiDayGameSet = false;
        [SerializeField] protected GameObject _multiDayGameOffObj = null;
        [SerializeField] protected GameObject _multiDayGameOnObj = null;
        [SerializeField] protected ToggleEffect2[] _multiDayGameToggles = null;
        [SerializeField] private LobbyCreateGameMultiDayUI _multiDayUI = null;
        [SerializeField] private GameObject _startTimeGo = null;
        [SerializeField] private GameObject _registrationTimeGo = null;
        #endregion
        /// <summary>
        /// Game-type code passed to the blind structure popup. SetSI_NO replaces it; the requests
        /// use _parent_popup.GetSINo instead.
        /// </summary>
        protected _e_si_no si_no = _e_si_no.OM4HL_MTT;       
        #region Get Info
        protected override _e_tour_type GetTourType()
        {
            return _e_tour_type.mtt_game; //MTT 
        }
        #endregion
        #region init
        /// <summary>
        /// Runs once when Unity creates the component, before any InitialSetting or
        /// TempleteLoadDisplay call, which read the chip and interval tables built at its end. It
        /// registers toggle callbacks, fills the static localized labels and installs check
        /// functions. A check function that returns false shows a toast and keeps the toggle from
        /// changing.
        /// </summary>
        protected void Awake()
        {
            _pinToTheTop.SetSelectChangeCallback(OnClickPinToTheTop);
            _authorized_register.SetSelectChangeCallback(OnClickAuthRegister);
            _reentry_on_toggle.SetSelectChangeCallback(OnToggleClickReentry);
            _reentry_diffenrent_buyin_off_toggle.SetSelectChangeCallback(OnToggleClickDifferent);
            _guarantee_off_toggle.SetSelectChangeCallback(OnClickGuaranteeToggle);
            _guarantee_on_toggle.SetSelectChangeCallback(OnClickGuaranteeToggle);
            _total_buyin_localize_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_total_buyin");
            _prize_fee_localize_text.text = LocalizationService.Instance.GetTextByKey("label_set_prize_fee");
            _reentry_localize_text.text = LocalizationService.Instance.GetTextByKey("label_game_data_reentry");
            _reentry_limit_localize_text.text = LocalizationService.Instance.GetTextByKey("label_set_reentry_limit");
            _reentry_different_buyin_localize_text.text = LocalizationService.Instance.GetTextByKey("label_set_different_buyin");
            for (int i = 0; i < _reentry_list_prize_fee_localize_text.Length; ++i)
            {
                _reentry_list_prize_fee_localize_text[i].text = LocalizationService.Instance.GetTextByKey("label_set_prize_fee");
            }
            for (int i = 0; i < _reentry_list_buyin_localize_text.Length; ++i)
            {
                // Row i is labeled with ordinal i + 2 (2nd, 3rd and so on). Slot 0 is the first
                // re-entry, whose label CheckExpandReentry sets according to the count.
                _reentry_list_buyin_localize_text[i].text = string.Format(LocalizationService.Instance.GetTextByKey("label_set_reentry_buyin2"), (i + 2).ToString() + GlobalFunction.GetRankOrdinalTailName(i + 2));
            }
            _break_time_handle.SetSelectChangeCallback(OnClickBreakTime);
            // Refuses to switch re-entry on while late registration is 0 minutes. It first
            // restores the toggle to the current _re_entry_on so the widget does not show an
            // accepted change. Switching off is always allowed.
            _reentry_on_toggle.SetCheckFunc(isOn =>
            {
                if (0 == _late_registration_set && isOn)
                {
                    _reentry_on_toggle.SetSelect(_re_entry_on);
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_create_error_reentry"), true);
                    return false;
                }
                return true;
            });
            // Blocks the bounty toggle while freeroll is set, while both re-entry and different
            // re-entry buy-ins are on, or while satellite mode is on. The conditions are tested in
            // that order, so only the first failing one shows its toast.
            _bounty_toggles[0].SetCheckFunc(_ =>
            {
                if (_is_freeroll_set)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_freeroll_bounty_error"), true);
                    return false;
                }
                else if (_re_entry_on && _re_entry_different_on)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_reentry_bounty_error"), true);
                    return false;
                }
                if (_is_satellite_game_set)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_set_error_1"), true);
                    return false;
                }
                return true;
            });
            // Inverse of the bounty veto: different re-entry buy-ins cannot be switched on while
            // bounty is on. Switching them off is never blocked here.
            _reentry_diffenrent_buyin_off_toggle.SetCheckFunc(isOn =>
            {
                if (_isBounty && isOn)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_reentry_bounty_error"), true);
                    return false;
                }
                return true;
            });
            // Satellite mode is refused while multi-day or bounty is on. Together with the
            // multi-day veto below, this keeps satellite and multi-day from being on at the same
            // time through these toggles.
            _satellite_game_toggles[0].SetCheckFunc(_ =>
            {
                if (_isMultiDayGameSet)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_set_error_2"), true);
                    return false;
                }
                if (_isBounty)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_set_error_3"), true);
                    return false;
                }
                return true;
            });
            _multiDayGameToggles[0].SetCheckFunc(_ =>
            {
                if (_is_satellite_game_set)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_set_error_1"), true);
                    return false;
                }
                return true;
            });
            // Activating and then deactivating each re-entry object gives its components their
            // first activation, when Unity runs their Awake, while leaving every object hidden
            // until CheckExpandReentry shows it.
            foreach (GameObject s in _re_entry_on_obj)
            {
                s.SetActive(true);
                s.SetActive(false);
            }
            // Chip table of 44 steps. Positions 0..29 give 1,000 to 30,000 in steps of 1,000.
            // Positions 30..43 give 30000 + 5000 × (i − 29), so position 30 is 35,000 and position
            // 43 is 30000 + 5000 × 14 = 100,000.
            _startingChipList = new int[44];
            for (int i = 0; i < _startingChipList.Length; ++i)
            {
                if (30 > i)
                {
                    _startingChipList[i] = 1000 * (i + 1);
                }
                else
                {
                    _startingChipList[i] = 30000 + (5000 * (i - 29));
                }
            }
            _startingChipsSlider.onValueChanged.AddListener(OnChangeStartingChips);
            // Interval table of 19 steps. Positions 0..13 give 2 to 15 minutes one at a time.
            // Positions 14..18 give 20 + 5 × (i − 14), that is 20, 25, 30, 35 and 40 minutes.
            _blindUpMinuteList = new int[19];
            for (int i = 0; i < _blindUpMinuteList.Length; ++i)
            {
                if (14 > i)
                {
                    _blindUpMinuteList[i] = i + 2;
                }
                else
                {
                    _blindUpMinuteList[i] = 20 + ((i - 14) * 5);
                }
            }
            _blindUpSlider.onValueChanged.AddListener(OnChangeBlindLvUpMinutes);
        }

        /// <summary>
        /// Only changes the code shown by OnClickBlindStructureDetail. The game type sent in the
        /// requests is derived from the selected variant and the high/low toggle.
        /// </summary>
        public void SetSI_NO(_e_si_no si_no_)
        {
            si_no = si_no_;
        }

        /// <summary>
        /// Stores the club and union permission without touching any widget. InitialSetting and the
        /// template loader set these again themselves.
        /// </summary>
        public void InitData(int club_no_, bool is_union_game_)
        {
            _club_no = club_no_;
            _is_can_create_union_game = is_union_game_;
        }
        /// <summary>
        /// The first call prepares a new template from defaults and marks _init. Later calls only
        /// redraw, keeping whatever the user has entered. Because it sets _is_templete_create to
        /// true, a later save sends template_no 0.
        /// </summary>
        public void InitialSetting(int club_no_, bool is_union_game_)
        {
            if (_init)
            {
                UpdateViewFullDisplay();
                return;
            }
            _init = true;
            //save
            _club_no = club_no_;
            _is_templete_create = true;
            _is_can_create_union_game = is_union_game_;
            _union_select_tab_obj.SetActive(false);
            _content_rect.offsetMax = new Vector2(_content_rect.offsetMax.x, 0);
            // Union game only when the club reports a union above zero and the caller allowed
            // union games. The union tab is hidden just before, so OnClickUnionGameToggle makes no
            // further change.
            _is_union_game = (0 >= LazySingleton<ClubManager>.Instance.get_club_union(_club_no) || !_is_can_create_union_game) ? false : true;
            // InitialStatic must run before the slider lookups below, because they search the
            // tables for the defaults it assigns.
            InitialStatic();

            ButtonLongTouchCallbackReg();

            _template_teb_hide_obj.SetActive(true);
            _template_teb_show_obj.SetActive(false);

            _players_slider.callback_change_value = OnChangePlayersValue;
            _players_slider.callback_end_drag = OnEndDrag;
            // Slider positions 0..28 with thumbs at 0 and 19, that is 5 to 1000 players, matching
            // the defaults InitialStatic just set.
            _players_slider.InitSetting(0, users.Length - 1, 0, 19, true);
            // Moves each slider to the position of its default value. Setting Slider.value raises
            // onValueChanged when the value changes, so the handlers registered in Awake also
            // store the value and redraw.
            _blindUpSlider.value = _blindUpMinuteList.FirstIndexOf(_blindUpMinute);
            _startingChipsSlider.value = _startingChipList.FirstIndexOf(_startingChip);
            // Integer maximum of 120 / 10 = 12 slider steps.
            _late_registration_slider.maxValue = _late_registration_maximum / _late_registration_range;
            if (_e_game.Omaha4 == GetGame())
            {
                ShowGameOption(_game_variant_obj, true);
            }
            ShowGameOption(_time_bank_off_obj, false);
            ShowGameOption(_time_bank_on_obj, true);
            ShowGameOption(_high_low_obj, _e_game.Omaha4 == GetGame());
            // When the high/low option is visible for Omaha, a new template starts with high/low
            // off.
            if (_high_low_obj.activeSelf)
            {
                _high_low.SetSelect(false);
            }

            _private_game_input_field.text = "";
            OnToggleClickprotectedGame(_is_private_game_set);

            // Returns at once if variant 0 is already selected. Otherwise it also resets the table
            // size to the default for the game type.
            OnClickGameVariableButton(0);
            _isDescription = false;
            _descriptionInputField.text = string.Empty;
            OnToggleClickDescription(false);
            // Re-applies the bounty off/on panels from the current flag. OnClickBounty(0) picks
            // PKO and OnBountyAmountSlider takes the share from the slider's current position.
            OnToggleClickBounty(_isBounty);
            OnClickBounty(0);
            OnBountyAmountSlider();
            UpdateViewFullDisplay();
        }
        /// <summary>
        /// Slider positions arrive as floats and are truncated to indices. For example, 2.0 and
        /// 12.0 become 20 and 300 and show as "20 ~ 300".
        /// </summary>
        public void OnChangePlayersValue(float l_value_, float r_value_)
        {
            _min_players_set = GetPlayersAdjustCnt((int)l_value_);
            _max_players_set = GetPlayersAdjustCnt((int)r_value_);
            _min_max_players_text.text = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(_min_players_set), GlobalFunction.DisplayNumerical(_max_players_set));
        }
        /// <summary>
        /// Returns the released position unchanged.
        /// </summary>
        public float OnEndDrag(float l_value_) {
            return l_value_;
        }
        /// <summary>
        /// Calls the base reset first, then sets this panel's fields. Buy-in, fee, starting chips
        /// and blind interval come from ModuleCreateTable for the current game type and the MTT
        /// tour type. Only fields change here; widgets follow in InitialSetting.
        /// </summary>
        protected override void InitialStatic()
        {
            base.InitialStatic();
            //PinToTheTop
            _isPinToTheTopSet = false;

            //MinMax Player
            _min_players_set = 5;
            _max_players_set = 1000;

            //BuyIn
            _buy_in_set_value = ModuleCreateTable.GetDefault_BuyIn(GetCurrentGameType(), GetTourType());
            _fee_set_value = ModuleCreateTable.GetDefault_Fee(GetCurrentGameType(), GetTourType());

            //Authorized register
            _is_authorized_register_set = false;

            //StartChip
            _startingChip = ModuleCreateTable.GetDefault_StartingChip(GetCurrentGameType(), GetTourType());

            //Reentry
            _blindUpMinute = ModuleCreateTable.GetDefault_LvUpMinute();
            _re_entry_set = 0;
            _blind_up_speed_set = _e_bliend_up_speed.standard;
            _late_registration_set = 0;

            _payout_type_set = _e_auto_payout_type.percent_15;
            _guarantee_prize_set = 0;

            _is_break_time_set = false;

            _start_time_set = 0;
            _reg_time_set = 0;
        }
        #endregion
        #region Templete
        /// <summary>
        /// Loads _parent_popup._mtt_templete_pk into every field and widget so an existing template
        /// can be edited. Setting _is_templete_create to false makes the next save send the
        /// template's own number. Start and registration times are cleared, and the description,
        /// bounty and satellite toggles are reset to their paired-select state.
        /// </summary>
        public void TempleteLoadDisplay(int club_no_)
        {
            //save
            _club_no = club_no_;
            ButtonLongTouchCallbackReg();

            _is_templete_create = false;
            _template_teb_hide_obj.SetActive(false);
            _template_teb_show_obj.SetActive(true);

            _union_select_tab_obj.SetActive(false);
            _content_rect.offsetMax = new Vector2(_content_rect.offsetMax.x, 0);
            _is_union_game = (0 >= LazySingleton<ClubManager>.Instance.get_club_union(_club_no) || !_is_can_create_union_game) ? false : true;

            //Table name set
            _table_name_set = _parent_popup._mtt_templete_pk.temp.name;

            //Game variable set
            if (ModuleGameType.IsOmaha(GetGame()))
            {
                ShowGameOption(_game_variant_obj, true);//omaha4 only
                // Four-card Omaha types map to variant 0, five-card Omaha types to variant 1, and
                // any other Omaha type to variant 2.
                if (_parent_popup._mtt_templete_pk.si_no == _e_si_no.OM4_MTT || _parent_popup._mtt_templete_pk.si_no == _e_si_no.OM4HL_MTT)
                {
                    _game_variant_idx = 0;
                }
                else if (_parent_popup._mtt_templete_pk.si_no == _e_si_no.OM5_MTT || _parent_popup._mtt_templete_pk.si_no == _e_si_no.OM5HL_MTT)
                {
                    _game_variant_idx = 1;
                }
                else
                {
                    _game_variant_idx = 2;
                }
            }
            _table_name_input_field.text = _parent_popup._mtt_templete_pk.temp.name;

            //Pin
            _isPinToTheTopSet = _parent_popup._mtt_templete_pk.temp.pin_of_top;
            _pinToTheTop.SetSelect(_isPinToTheTopSet);

            //Table size set
            _max_seat_set = _parent_popup._mtt_templete_pk.temp.table_max_seat;

            //Action Time Second
            for (int i = 0; i < action_time_secs.Length; i++)
            {
                if (action_time_secs[i] == _parent_popup._mtt_templete_pk.temp.action_time)
                {
                    _action_time_select_index = i;
                }
            }
            _action_time_sec_set = _parent_popup._mtt_templete_pk.temp.action_time;

            //Buyin
            _buy_in_set_value = _parent_popup._mtt_templete_pk.temp.buyin_cost.buyin;
            _fee_set_value = _parent_popup._mtt_templete_pk.temp.buyin_cost.fee;
            _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no,_buy_in_set_value + _fee_set_value);
            // The editor gets the amount with no currency symbol and no commas so it can be edited
            // as a plain number, while the labels keep the club's currency format.
            string str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, _buy_in_set_value + _fee_set_value);
            str = str.Replace(",", "");
            _total_buy_in_inputfield.text = str;
            _buy_in_text.text = GlobalFunction.DisplayCash(_club_no,_buy_in_set_value);
            _fee_text.text = GlobalFunction.DisplayCash(_club_no,_fee_set_value);
            str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, _fee_set_value);
            str = str.Replace(",", "");
            _fee_inputfield.text = str;
            // A template with a buy-in of 0 or less is a freeroll. The setter then forces
            // different re-entry buy-ins on and locks that toggle.
            Is_freeroll_set = _buy_in_set_value <= 0;

            //Authorized register set
            _is_authorized_register_set = _parent_popup._mtt_templete_pk.temp.autho_buyin_yn;
            _authorized_register.SetSelect(_is_authorized_register_set);

            //Reentry
            _re_entry_on = 0 < _parent_popup._mtt_templete_pk.temp.re_entry_cnt;
            _re_entry_different_on = _parent_popup._mtt_templete_pk.temp.re_entry_diff_buyin_yn;
            _re_entry_set = _parent_popup._mtt_templete_pk.temp.re_entry_cnt;
            _reentry_on_toggle.SetSelect(_re_entry_on);
            _reentry_diffenrent_buyin_off_toggle.SetSelect(_re_entry_different_on);
            // Copies each stored re-entry cost into its slot and its labels. The slot arrays hold
            // five entries, so the template's list is expected to hold at most five.
            for (int i = 0; i < _parent_popup._mtt_templete_pk.temp.re_entry_cost_list.Count; i++)
            {
                _reentry_buy_in_set_value[i] = _parent_popup._mtt_templete_pk.temp.re_entry_cost_list[i].buyin;
                _reentry_fee_set_value[i] = _parent_popup._mtt_templete_pk.temp.re_entry_cost_list[i].fee;
                _reentry_total_buy_in_list_inputfield[i].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[i] + _reentry_fee_set_value[i]);
                _reentry_total_buy_in_list_text[i].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[i] + _reentry_fee_set_value[i]);
                _reentry_buy_in_list_text[i].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[i]);
                _reentry_fee_list_inputfield[i].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[i]);
                _reentry_fee_list_text[i].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[i]);
            }

            //Blind Speed
            _blind_up_speed_set = _parent_popup._mtt_templete_pk.temp.blind_speed;
            // Maps the stored speed to its button index. A value outside the four speeds keeps the
            // previous index.
            if (_parent_popup._mtt_templete_pk.temp.blind_speed == _e_bliend_up_speed.slow)
            {
                _blind_button_index = 0;
            }
            else if (_parent_popup._mtt_templete_pk.temp.blind_speed == _e_bliend_up_speed.standard)
            {
                _blind_button_index = 1;
            }
            else if (_parent_popup._mtt_templete_pk.temp.blind_speed == _e_bliend_up_speed.turbo)
            {
                _blind_button_index = 2;
            }
            else if (_parent_popup._mtt_templete_pk.temp.blind_speed == _e_bliend_up_speed.hyper_turbo)
            {
                _blind_button_index = 3;
            }

            //Payout Structure
            _payout_type_set = _parent_popup._mtt_templete_pk.temp.payout_ty;
            // Payout types other than the four listed keep the previous button index while
            // _payout_type_set holds the loaded value.
            if (_payout_type_set == _e_auto_payout_type.percent_10)
            {
                _payout_structure_index = 0;
            }
            else if (_payout_type_set == _e_auto_payout_type.percent_12)
            {
                _payout_structure_index = 1;
            }
            else if (_payout_type_set == _e_auto_payout_type.percent_15)
            {
                _payout_structure_index = 2;
            }
            else if (_payout_type_set == _e_auto_payout_type.percent_20)
            {
                _payout_structure_index = 3;
            }

            //Guaranteed Prize
            _guarantee_prize_set = _parent_popup._mtt_templete_pk.temp.guaranteed;
            // A non-zero guarantee opens the guarantee panel and fills both its editor and label.
            ShowGuaranteeObj(0 == _guarantee_prize_set ? false : true);
            if (_guarantee_prize_set != 0)  // prize가 0 이면 starndard on off 기능만 사용하면됨
            {
                _guarantee_input_field.text = GlobalFunction.DisplayCash(_club_no, _guarantee_prize_set);
                _guarantee_text.text = GlobalFunction.DisplayCash(_club_no, _guarantee_prize_set);
            }

            //Player
            _min_players_set = _parent_popup._mtt_templete_pk.temp.min_players;
            _max_players_set = _parent_popup._mtt_templete_pk.temp.max_players;
            _players_slider.callback_change_value = OnChangePlayersValue;
            _players_slider.callback_end_drag = OnEndDrag;
            // Slider positions for the stored counts. A count missing from users places that thumb
            // at position 0 (5 players).
            int lp = GetPlayerSliderIdx(_min_players_set);
            int rp = GetPlayerSliderIdx(_max_players_set);
            _players_slider.InitSetting(0, users.Length - 1, lp, rp, true);

            //StartChip
            _startingChip = _parent_popup._mtt_templete_pk.temp.start_chip;
            _startingChipsSlider.value = _startingChipList.FirstIndexOf(_startingChip);

            //Limit Level up Minutes
            _blindUpMinute = _parent_popup._mtt_templete_pk.temp.blind_interval;
            _blindUpSlider.value = _blindUpMinuteList.FirstIndexOf(_blindUpMinute);

            //Late Registration Minute Set
            _late_registration_set = _parent_popup._mtt_templete_pk.temp.lr_minute;
            _late_registration_slider.maxValue = _late_registration_maximum / _late_registration_range;
            // Integer division, so 45 minutes puts the slider at 4 while _late_registration_set
            // keeps 45.
            _late_registration_slider.value = _parent_popup._mtt_templete_pk.temp.lr_minute / _late_registration_range;

            //Break Time Set
            _is_break_time_set = _parent_popup._mtt_templete_pk.temp.break_time_yn;
            _break_time_handle.SetSelect(_is_break_time_set);

            //Start/Reg Time
            _start_time_set = 0;
            _reg_time_set = 0;
            //timebank
            bool teb_time_bank_value = 0 != _parent_popup._mtt_templete_pk.temp.time_bank_time ? true : false;
            _time_bank_start_secs = teb_time_bank_value == false ? 30 : _parent_popup._mtt_templete_pk.temp.time_bank_time;
            _time_bank_after_hands = teb_time_bank_value == false ? 30 : _parent_popup._mtt_templete_pk.temp.time_bank_add_hand;
            _time_bank_after_add_secs = teb_time_bank_value == false ? 30 : _parent_popup._mtt_templete_pk.temp.time_bank_add_time;
            ShowGameOption(_time_bank_off_obj, !teb_time_bank_value);
            ShowGameOption(_time_bank_on_obj, teb_time_bank_value);
            if (teb_time_bank_value == false)
            {
                _time_bank_off_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().InitDisplay();
            }
            else
            {
                _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().InitDisplay();
            }

            // Shows the re-entry rows for the loaded state and resizes the section. It also
            // redraws through UpdateViewFullDisplay.
            CheckExpandReentry();

            //Freeroll Set
            FreerollSetting((true));

            //HighLow
            ShowGameOption(_high_low_obj, ModuleGameType.IsOmaha(_parent_popup._mtt_templete_pk.si_no));
            if (_high_low_obj.activeSelf)
            {
                _high_low.SetSelect(ModuleGameType.IsHiLo(_parent_popup._mtt_templete_pk.si_no));
            }

            //ProtectedGame
            _is_private_game_set = !string.IsNullOrEmpty(_parent_popup._mtt_templete_pk.temp.private_pwd);
            if (_is_private_game_set)
            {
                _private_game_input_field.text = _parent_popup._mtt_templete_pk.temp.private_pwd;
            }
            else
            {
                _private_game_input_field.text = "";
            }

            //Bounty
            switch (_parent_popup._mtt_templete_pk.temp.bount_ty)
            {
                case _e_bounty.none:
                    _isBounty = false;
                    _bountyType = _e_bounty.pko;
                    _bountyAmount = _e_bounty_amt.amt_1_divide_3;
                    break;
                case _e_bounty.pko:
                case _e_bounty.ko:
                    _isBounty = true;
                    _bountyType = _parent_popup._mtt_templete_pk.temp.bount_ty;
                    _bountyAmount = _parent_popup._mtt_templete_pk.temp.bounty_amt_ty;
                    break;
            }

            OnToggleClickprotectedGame(_is_private_game_set);
            // Puts both bounty toggles into the same paired state the other loaders use, then
            // shows the off or on panel from _isBounty.
            _bounty_toggles[0].SetSelect(false);
            _bounty_toggles[1].SetSelect(true);
            ShowGameOption(_bounty_off_obj, !_isBounty);
            ShowGameOption(_bounty_on_obj, _isBounty);

            //Description
            _isDescription = !string.IsNullOrWhiteSpace(_parent_popup._mtt_templete_pk.temp.memo);
            _descriptionInputField.text = _parent_popup._mtt_templete_pk.temp.memo;
            _descriptionToggles[0].SetSelect(false);
            _descriptionToggles[1].SetSelect(true);
            _satellite_game_toggles[0].SetSelect(false);
            _satellite_game_toggles[1].SetSelect(true);
            ShowGameOption(_descriptionOnObj, _isDescription);
            ShowGameOption(_descriptionOffObj, !_isDescription);

            // Moves the share slider to the loaded share. If no entry matches, for example with
            // bounty off and the default one third, the first match or the current position is
            // used.
            for (int i = 0, len = _bountyAmounts.Length; i < len; ++i)
            {
                if (_bountyAmounts[i] == _bountyAmount)
                {
                    _bountyAmountSlider.value = i;
                    break;
                }
            }

            UpdateViewFullDisplay();
        }
        #endregion
        #region Time Bank
        /// <summary>
        /// Each time-bank handler stores its value and redraws the on-panel's display only while
        /// that panel is visible.
        /// </summary>
        protected override void OnChangeTimeBankStartSecs(int value)
        {
            _time_bank_start_secs = value;
            if (_time_bank_on_obj.activeSelf)
            {
                _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
            }
        }
        protected override void OnChangeTimeBankAfterHands(int value)
        {
            _time_bank_after_hands = value;
            if (_time_bank_on_obj.activeSelf)
            {
                _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
            }
        }
        protected override void OnChangeTimeBankAfterAddSecs(int value)
        {
            _time_bank_after_add_secs = value;
            if (_time_bank_on_obj.activeSelf)
            {
                _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
            }
        }
        #endregion
        #region Event
        /// <summary>
        /// Redraws labels and toggle states from the fields. SetIsOnWithoutNotify keeps toggle
        /// listeners from calling back into the click handlers during the redraw. It ends with
        /// ButtonInteractive so the plus and minus buttons match the new values.
        /// </summary>
        public override void UpdateViewFullDisplay()
        {
            //Union
            OnClickUnionGameToggle(_is_union_game == true ? 0 : 1);

            //Table Size Set
            _table_now_select_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_tablesize_max"), _max_seat_set);

            //Min/Max Player Set
            _min_max_players_text.text = string.Format("{0} ~ {1}", GlobalFunction.DisplayNumerical(_min_players_set), GlobalFunction.DisplayNumerical(_max_players_set));

            //Action Time Second Set
            for (int i = 0; i < 5; i++)
            {
                _action_time_buttons_text[i * 2].text = string.Format(LocalizationService.Instance.GetTextByKey("label_action_sec1"), action_time_secs[i]);
                _action_time_buttons_text[i * 2 + 1].text = string.Format(LocalizationService.Instance.GetTextByKey("label_action_sec1"), action_time_secs[i]);
            }

            //Game variable
            if (_game_variant_obj.activeSelf)
            {
                _game_variant_buttons[_game_variant_idx].SetIsOnWithoutNotify(true);
            }

            _action_time_buttons[_action_time_select_index].SetIsOnWithoutNotify(true);

            //Buyin
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);
            // A blank or non-positive total in the editor shows zero in every buy-in label.
            // Otherwise the labels show the stored buy-in, fee and their sum; for example, 9,000
            // and 1,000 display a total of 10,000.
            if (string.IsNullOrEmpty(_total_buy_in_inputfield.text) || 0 >= GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no)))
            {
                _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_text.text = GlobalFunction.DisplayCash(_club_no, 0);
            }
            else
            {
                _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value + _fee_set_value);
                _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value + _fee_set_value);
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
                _fee_text.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            }

            //Starting chips Set
            _startingChipsText.text = GlobalFunction.DisplayNumerical(_startingChip);

            //Blind Speed
            _blind_buttons[_blind_button_index].SetIsOnWithoutNotify(true);
            //Bounty
            _bounty_type_toggles[_bountyType == _e_bounty.ko ? 1 : 0].SetIsOnWithoutNotify(true);
            if (_blind_up_speed_set == _e_bliend_up_speed.slow)
            {
                _blind_structure_text.text = LocalizationService.Instance.GetTextByKey("label_blind_type_slow");
            }
            else if (_blind_up_speed_set == _e_bliend_up_speed.standard)
            {
                _blind_structure_text.text = LocalizationService.Instance.GetTextByKey("label_blind_type_standard");
            }
            else if (_blind_up_speed_set == _e_bliend_up_speed.turbo)
            {
                _blind_structure_text.text = LocalizationService.Instance.GetTextByKey("label_blind_type_turbo");
            }
            else if (_blind_up_speed_set == _e_bliend_up_speed.hyper_turbo)
            {
                _blind_structure_text.text = LocalizationService.Instance.GetTextByKey("label_blind_type_hyperturbo");
            }
            // The level-up minutes shown come from the parent popup's interval for the selected
            // speed, not from _blindUpMinute, which has its own label further down.
            _blind_level_up_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_blind_levelup_min"), GlobalTimeManager.GetTimeStringMin(_parent_popup.GetBlindInterval(_blind_up_speed_set)));
            _blind_starting_chips_text.text = GlobalFunction.DisplayNumerical(_startingChip);

            //Late Registration
            if (0 == _late_registration_set)
            {
                _late_registration_text.text = LocalizationService.Instance.GetTextByKey("label_off");
            }
            else
            {
                _late_registration_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_late_registration_time"), _late_registration_set);
            }

            //Payout
            _payout_structure_buttons[_payout_structure_index].SetIsOnWithoutNotify(true);

            //Guaranteed Prize
            _guarantee_input_field.gameObject.SetActive(false);
            _guarantee_text_field.SetActive(true);

            //Star time
            if (0 == _start_time_set)
            {
                _start_time_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_time_select_time");
            }
            else {
                _start_time_text.text = GlobalTimeManager.GetTimeStringTournamentDate(_start_time_set);
            }

            //Reg time
            if (0 == _reg_time_set)
            {
                _reg_time_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_time_select_time");
            }
            else
            {
                _reg_time_text.text = GlobalTimeManager.GetTimeStringTournamentDate(_reg_time_set);
            }

            //bountyInfo
            switch (_bountyAmount)
            {
                case _e_bounty_amt.amt_1_divide_4:
                    _bountyAmountText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_bounty_buyin"), "1/4");
                    break;
                case _e_bounty_amt.amt_1_divide_3:
                    _bountyAmountText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_bounty_buyin"), "1/3");
                    break;
                case _e_bounty_amt.amt_1_divide_2:
                    _bountyAmountText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_bounty_buyin"), "1/2");
                    break;
                case _e_bounty_amt.amt_2_divide_3:
                    _bountyAmountText.text = string.Format(LocalizationService.Instance.GetTextByKey("label_bounty_buyin"), "2/3");
                    break;
                default:
                    _bountyAmountText.text = string.Empty;
                    break;
            }

            //blindInfo
            _blindUpText.text = GlobalFunction.DisplayNumerical(_blindUpMinute) + " " + LocalizationService.Instance.GetTextByKey("label_minutes");

            ButtonInteractive();
        }
        #endregion
        #region Button Functions
        /// <summary>
        /// Registers the table-size and re-entry count handlers on the
        /// Lobby_Create_Game_New_Table_Button_Event components of the four plus and minus buttons.
        /// Both the new-template path and the template loader call it.
        /// </summary>
        public void ButtonLongTouchCallbackReg()
        {
            _max_seat_minus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickTableSizeMinus);
            _max_seat_plus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickTableSizePlus);
            _reentry_minus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickReentryCountMinus);
            _reentry_plus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickReentryCountPlus);
        }
        /// <summary>
        /// Table-size minus is disabled at 2 seats and plus at the variant maximum from the parent
        /// popup. Re-entry minus and plus are judged by _re_entry_list_pin against the list ends (1
        /// and 255), not by _re_entry_set.
        /// </summary>
        public void ButtonInteractive()
        {
            int max_maxseat_ = _parent_popup.GetMaxSeat(_game_variant_idx);
            _max_seat_minus_button.interactable = (2 >= _max_seat_set ? false : true);
            _max_seat_plus_button.interactable = (max_maxseat_ <= _max_seat_set ? false : true);
            _reentry_minus_button.interactable = (_re_entry_list.First() < _re_entry_list[_re_entry_list_pin]);
            _reentry_plus_button.interactable = (_re_entry_list.Last() > _re_entry_list[_re_entry_list_pin]);
        }
        /// <summary>
        /// A freeroll forces the guarantee on and locks its toggles. A non-freeroll clears and
        /// unlocks the guarantee unless is_templ is true, in which case the loaded guarantee is
        /// kept as it is.
        /// </summary>
        public void FreerollSetting(bool is_templ = false)
        {
            if (Is_freeroll_set)
            {
                GuaranteeFreeroll(true);
            }
            else
            {
                if (false == is_templ)
                {
                    GuaranteeFreeroll(false);
                }
            }
        }
        #endregion
        #region ESCAPE - ok
        /// <summary>
        /// Shows the wait overlay, then runs the checks below in order. Each failure shows a toast,
        /// hides the overlay and returns. On success it builds _s_club_mtt_templ and sends the save
        /// request without hiding the overlay here. Any exception hides the overlay and is
        /// otherwise dropped.
        /// </summary>
        public void OnClickSaveTemplete()
        {
            try
            {
                PopupManager.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
                // The name is the edited text with zero-width spaces trimmed, and must be 2 to 40
                // characters long.
                if (_table_name_set.Length < 2 || _table_name_set.Length > 40)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_name_check"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_isDescription && string.IsNullOrWhiteSpace(_descriptionInputField.text))
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_description_error"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_guarantee_on_obj.activeSelf == true)
                {
                    if (0 == _guarantee_prize_set)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200769"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                {
                    // A re-entry count above zero requires late registration above zero minutes.
                    if ((0 < _re_entry_set) && (0 == _late_registration_set))
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_create_error_reentry"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                // With different buy-ins, every used slot needs a positive buy-in, and unlimited
                // checks slot 0 only. For example, a count of 3 checks slots 0, 1 and 2.
                if (_re_entry_on && _re_entry_different_on)
                {
                    int max_reentry = _re_entry_set;
                    if (255 <= _re_entry_set)
                    {
                        max_reentry = 1;
                    }
                    bool check = false;
                    for (int i = 0; i < max_reentry; i++)
                    {
                        if (0 >= _reentry_buy_in_set_value[i])
                        {
                            check = true;
                        }
                    }
                    if (check)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_reentry_amount"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                else if (_isBounty && _is_freeroll_set)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_freeroll_bounty_error"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_is_private_game_set)
                {
                    if (string.IsNullOrEmpty(_private_game_input_field.text))
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_change_password_error1"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                    // A protected game needs a password of 4 to 8 characters.
                    if (4 > _private_game_input_field.text.Length || 8 < _private_game_input_field.text.Length)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_protected_pw_error"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                // A fee with no buy-in is refused, so a freeroll must also have a zero fee.
                if (0 >= _buy_in_set_value && _fee_set_value > 0)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200767").ParceNewLine(), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                // Satellite and multi-day settings cannot be stored in a template.
                if (_is_satellite_game_set || _isMultiDayGameSet)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_template_cannnot_save").ParceNewLine(), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                _s_club_mtt_templ info = new _s_club_mtt_templ();
                // template_no 0 asks for a new template; otherwise the loaded template's number is
                // sent so that template is saved.
                if (true == _is_templete_create)
                {
                    info.template_no = 0;
                }
                else
                {
                    info.template_no = _parent_popup._mtt_templete_pk.temp.template_no;
                }
                info.is_union_game = _is_union_game;
                info.name = _table_name_set;
                info.pin_of_top = _isPinToTheTopSet;
                // Byte casts keep the low eight bits, so seat count, re-entry count and blind
                // interval are expected to lie in 0..255. A re-entry count of 255 marks unlimited.
                info.table_max_seat = (byte)_max_seat_set;
                info.min_players = _min_players_set;
                info.max_players = _max_players_set;
                info.action_time = _action_time_sec_set;
                info.buyin_cost.buyin = _buy_in_set_value;
                info.buyin_cost.fee = _fee_set_value;
                info.start_chip = _startingChip;
                info.blind_speed = _blind_up_speed_set;
                info.payout_ty = _payout_type_set;
                info.guaranteed = _guarantee_prize_set;
                info.autho_buyin_yn = _is_authorized_register_set;
                info.lr_minute = _late_registration_set;
                info.break_time_yn = _is_break_time_set;
                info.re_entry_cnt = (byte)_re_entry_set;
                info.blind_interval = (byte)_blindUpMinute;
                if (_is_private_game_set)
                {
                    info.private_pwd = _private_game_input_field.text;
                }
                else
                {
                    info.private_pwd = "";
                }
                // The flag is true only when both re-entry and different buy-ins are on.
                info.re_entry_diff_buyin_yn = _re_entry_on && _re_entry_different_on;
                List<P_MTT_Buyin_Cost> reentry_ = new List<P_MTT_Buyin_Cost>();
                // Cost entries are built only with re-entry on: one per re-entry, or a single
                // entry for unlimited. For example, a count of 3 copies slots 0, 1 and 2.
                if (_re_entry_on)
                {
                    int reentry_size = _re_entry_set;
                    if (255 <= _re_entry_set)
                    {
                        reentry_size = 1;
                    }
                    for (int i = 0; i < reentry_size; i++)
                    {
                        P_MTT_Buyin_Cost reentry_info = new P_MTT_Buyin_Cost();
                        reentry_info.buyin = _reentry_buy_in_set_value[i];
                        reentry_info.fee = _reentry_fee_set_value[i];
                        reentry_.Add(reentry_info);
                    }
                }
                // Attached whenever _re_entry_different_on is true. A freeroll sets that flag even
                // with re-entry off, and the list is then empty.
                if (_re_entry_different_on)
                {
                    info.re_entry_cost_list = reentry_;
                }
                // Time bank start is 0 when the on-panel is hidden. The add-hand and add-time
                // values are sent either way.
                info.time_bank_time = (byte)(_time_bank_on_obj.activeSelf ? _time_bank_start_secs : 0);
                info.time_bank_add_hand = (byte)_time_bank_after_hands;
                info.time_bank_add_time = (byte)_time_bank_after_add_secs;
                info.memo = _isDescription ? _descriptionInputField.text : string.Empty;
                if (_isBounty)
                {
                    info.bount_ty = _bountyType;
                    info.bounty_amt_ty = _bountyAmount;
                }
                else
                {
                    info.bount_ty = _e_bounty.none;
                    info.bounty_amt_ty = _e_bounty_amt.none;
                }
                // The game type comes from the selected variant and the high/low state.
                SocketManager.Instance.Sender.lcs_club_P_Club_Mtt_Templ_Save_REQ(
                        _club_no, _parent_popup.GetSINo(_game_variant_idx, IsHighLow()), _is_templete_create, info);
            }
            catch (Exception)
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
            }
        }

        /// <summary>
        /// Runs the same checks as the template save, in the same order. It then adds two satellite
        /// checks, fills _s_club_mtt_option including club, game type and start and registration
        /// times, and lets the multi-day UI add or refuse its options before sending. Like the
        /// save, it hides the overlay only on failure or exception.
        /// </summary>
        public void OnClickCreateGame()
        {
            try
            {
                PopupManager.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
                if (_table_name_set.Length < 2 || _table_name_set.Length > 40)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_name_check"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_isDescription && string.IsNullOrWhiteSpace(_descriptionInputField.text))
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_description_error"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_guarantee_on_obj.activeSelf == true)
                {
                    if (0 == _guarantee_prize_set)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200769"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                {
                    if ((0 < _re_entry_set) && (0 == _late_registration_set))
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_create_error_reentry"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                if (_re_entry_on && _re_entry_different_on)
                {
                    int max_reentry = _re_entry_set;
                    if (255 <= _re_entry_set)
                    {
                        max_reentry = 1;
                    }
                    bool check = false;
                    for (int i = 0; i < max_reentry; i++)
                    {
                        if (0 >= _reentry_buy_in_set_value[i])
                        {
                            check = true;
                        }
                    }
                    if (check)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_reentry_amount"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                else if (_isBounty && _is_freeroll_set)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_freeroll_bounty_error"), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_is_private_game_set)
                {
                    if (string.IsNullOrEmpty(_private_game_input_field.text))
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_change_password_error1"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                    if (4 > _private_game_input_field.text.Length || 8 < _private_game_input_field.text.Length)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_protected_pw_error"), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                if (0 >= _buy_in_set_value && _fee_set_value > 0)
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200767").ParceNewLine(), true);
                    PopupManager.Instance.HideLoadingUI_NetworkWait();
                    return;
                }
                if (_is_satellite_game_set)
                {
                    // Without a bounty on the target, twice this buy-in must not exceed the
                    // target's buyin plus bb stored in _satelliteBuyIn. For example, a buy-in of
                    // 6,000 against 10,000 fails because 12,000 is greater than 10,000.
                    if (_satelliteBounty == _e_bounty.none && (_buy_in_set_value * 2L) > _satelliteBuyIn)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_buyin_error").ParceNewLine(), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                    // Only when App.IsLive() is true: this start time plus 10 * 60 must not pass
                    // the target's start time. For example, a start of 1,000 gives 1,600, which
                    // fails against a target of 1,500.
                    if (App.IsLive() && _start_time_set + 10 * 60 > _satelliteStartTime)
                    {
                        PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_sat_set_error_4").ParceNewLine(), true);
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                }
                _s_club_mtt_option info = new _s_club_mtt_option();
                info.club_no = _club_no;
                info.is_union_game = _is_union_game;
                info.si_no = _parent_popup.GetSINo(_game_variant_idx, IsHighLow());
                info.name = _table_name_set;
                info.pin_of_top = _isPinToTheTopSet;
                info.table_max_seat = (byte)_max_seat_set;
                info.min_players = _min_players_set;
                info.max_players = _max_players_set;
                info.action_time = _action_time_sec_set;
                info.buyin_cost.buyin = _buy_in_set_value;
                info.buyin_cost.fee = _fee_set_value;
                info.start_chip = _startingChip;
                info.blind_speed = _blind_up_speed_set;
                info.payout_ty = _payout_type_set;
                info.guaranteed = _guarantee_prize_set;
                info.autho_buyin_yn = _is_authorized_register_set;
                info.lr_minute = _late_registration_set;
                info.break_time_yn = _is_break_time_set;
                // Unlimited re-entry is sent as byte 255; finite counts are 1 to 5.
                info.re_entry_cnt = (byte)_re_entry_set;
                info.start_dt = _start_time_set;
                info.reg_start_dt = _reg_time_set;
                info.blind_interval = (byte)_blindUpMinute;
                if (_is_private_game_set)
                {
                    info.private_pwd = _private_game_input_field.text;
                }
                else
                {
                    info.private_pwd = "";
                }
                // As in the template save, the flag combines both switches while the cost list
                // depends on _re_entry_different_on alone.
                info.re_entry_diff_buyin_yn = _re_entry_on && _re_entry_different_on;
                List<P_MTT_Buyin_Cost> reentry_ = new List<P_MTT_Buyin_Cost>();
                if (_re_entry_on)
                {
                    int reentry_size = _re_entry_set;
                    if (255 <= _re_entry_set)
                    {
                        reentry_size = 1;
                    }
                    for (int i = 0; i < reentry_size; i++)
                    {
                        P_MTT_Buyin_Cost reentry_info = new P_MTT_Buyin_Cost();
                        reentry_info.buyin = _reentry_buy_in_set_value[i];
                        reentry_info.fee = _reentry_fee_set_value[i];
                        reentry_.Add(reentry_info);
                    }
                }
                if (_re_entry_different_on)
                {
                    info.re_entry_cost_list = reentry_;
                }

                info.time_bank_time = (byte)(_time_bank_on_obj.activeSelf ? _time_bank_start_secs : 0);
                info.time_bank_add_hand = (byte)_time_bank_after_hands;
                info.time_bank_add_time = (byte)_time_bank_after_add_secs;
                info.memo = _isDescription ? _descriptionInputField.text : string.Empty;
                if (_isBounty)
                {
                    info.bount_ty = _bountyType;
                    info.bounty_amt_ty = _bountyAmount;
                }
                else
                {
                    info.bount_ty = _e_bounty.none;
                    info.bounty_amt_ty = _e_bounty_amt.none;
                }

                // The target tour number is set only in satellite mode; otherwise the field keeps
                // its default.
                if (_is_satellite_game_set)
                {
                    info.satellite_next_tour_no = _satelliteTourNo;
                }

                // The multi-day UI checks the assembled options first. A false result hides the
                // overlay and sends nothing. A true result lets SetOption write the multi-day
                // settings into info before the request goes out.
                if (_isMultiDayGameSet)
                {
                    if (_multiDayUI.CheckOption(info) == false)
                    {
                        PopupManager.Instance.HideLoadingUI_NetworkWait();
                        return;
                    }
                    _multiDayUI.SetOption(info);
                }
                SocketManager.Instance.Sender.lcs_club_P_Club_Mtt_Create_Game_REQ(info);
            }
            catch (Exception)
            {
                PopupManager.Instance.HideLoadingUI_NetworkWait();
            }
        }
        #endregion
        #region Minimum Input text ok
        /// <summary>
        /// Trim removes zero-width space characters from both ends only, so the length check in the
        /// request builders counts any inner ones.
        /// </summary>
        public void OnEndEditTableName()
        {
            _table_name_set = _table_name_input_field.text.Trim('\u200B');
        }
        #endregion
        #region Protected Game
        /// <summary>
        /// The same paired-toggle pattern as the description and bounty switches. The flag is
        /// stored last, and both request builders read the password field only when it is set.
        /// </summary>
        public void OnToggleClickprotectedGame(bool is_on_)
        {
            if (is_on_)
            {
                _private_game_toggles[0].SetSelect(false);
            }
            else
            {
                _private_game_toggles[1].SetSelect(true);
            }

            ShowGameOption(_private_game_off_obj, !is_on_);
            ShowGameOption(_private_game_on_obj, is_on_);

            _is_private_game_set = is_on_;
        }
        #endregion
        #region SatelliteGame
        /// <summary>
        /// Opens the target picker for this club and its union, using 0 when the club info or union
        /// number is missing. A chosen game stores its number, buyin plus bb, start time and bounty
        /// type, then switches satellite on. A null result clears them and switches satellite off.
        /// </summary>
        public void OnClickShowSatelliteTarget()
        {
            var clubInfo = LazySingleton<ClubManager>.Instance.GetClubInfoByClubNo(_club_no);
            PopupManager.Instance.ShowClubMemberSatelliteTarget(_club_no, clubInfo?.union_no ?? 0, 0, (gameData) =>
            {
                if (gameData != null)
                {
                    _satelliteTourNo = gameData.tour_no;
                    _satelliteBuyIn = gameData.buyin + gameData.bb;
                    _satelliteStartTime = gameData.start_time;
                    _satelliteBounty = gameData.bounty_ty;
                    _satellite_game_target.SetDisp(_club_no, gameData);
                    OnToggleClickSatelliteGame(true);
                }
                else
                {
                    _satelliteTourNo = 0;
                    _satelliteBuyIn = 0;
                    _satelliteStartTime = 0;
                    _satelliteBounty = _e_bounty.none;
                    OnToggleClickSatelliteGame(false);
                }
            });
        }
        /// <summary>
        /// Satellite mode hides the payout structure section, and turning satellite off shows it
        /// again.
        /// </summary>
        public void OnToggleClickSatelliteGame(bool is_on_)
        {
            if (is_on_)
            {
                _satellite_game_toggles[0].SetSelect(true);
                _satellite_game_toggles[1].SetSelect(true);
            }
            else
            {
                _satellite_game_toggles[0].SetSelect(false);
                _satellite_game_toggles[1].SetSelect(false);
            }

            ShowGameOption(_satellite_game_off_obj, !is_on_);
            ShowGameOption(_satellite_game_on_obj, is_on_);
            ShowGameOption(_payout_structureObj, !is_on_);

            _is_satellite_game_set = is_on_;
        }
        #endregion
        #region Table Size Set
        /// <summary>
        /// Lowers the seat count by one with a floor of 2, then redraws. ButtonInteractive also
        /// disables the button at that floor.
        /// </summary>
        public void OnClickTableSizeMinus()
        {
            _max_seat_set--;
            if (2 >= _max_seat_set)
            {
                _max_seat_set = 2;
            }
            UpdateViewFullDisplay();
        }
        /// <summary>
        /// Raises the seat count by one, capped at the parent popup's maximum for the selected
        /// variant, then redraws.
        /// </summary>
        public void OnClickTableSizePlus()
        {
            _max_seat_set++;
            int max_maxseat = _parent_popup.GetMaxSeat(_game_variant_idx);
            if (_max_seat_set >= max_maxseat)
            {
                _max_seat_set = max_maxseat;
            }
            UpdateViewFullDisplay();
        }
        /// <summary>
        /// Choosing the variant that is already selected does nothing. A change resets the seat
        /// count to the default table size for the new game type.
        /// </summary>
        protected void OnClickGameVariableButton(int button_index_)
        {
            if (_game_variant_idx == button_index_)
            {
                return;
            }
            _game_variant_idx = button_index_;

            //maxSeat이 바뀌는 경우 기본값으로 초기화
            _max_seat_set = ModuleCreateTable.GetDefault_TableSize(GetCurrentGameType(), GetTourType());
            UpdateViewFullDisplay();
        } // omaha4 only
        #endregion
        #region Buyin input
        /// <summary>
        /// Runs per keystroke. The text passes through StringUtils.ToNumeric and DistinctZero. More
        /// than two decimal places, or an amount above 10,000,000 in club currency, restores the
        /// last accepted text. Accepted text becomes the new fallback, and empty text stays empty
        /// with focus kept.
        /// </summary>
        public void OnValueChanged_TotalBuyIn()
        {
            _total_buy_in_inputfield.text = StringUtils.DistinctZero(StringUtils.ToNumeric(_total_buy_in_inputfield.text));
            if (string.IsNullOrEmpty(_total_buy_in_inputfield.text))
            {
                _total_buy_in_inputfield.SetTextWithoutNotify(string.Empty);
                _total_buy_in_inputfield.ActivateInputField();
            }
            else if (2 < StringUtils.DecimalDigit(_total_buy_in_inputfield.text))
            {
                _total_buy_in_inputfield.SetTextWithoutNotify(totalbuyIn_before_value_tmp);
                _total_buy_in_inputfield.ActivateInputField();
            }
            else
            {
                // The cap goes through MoneyInput like the typed value, so both are compared in
                // the same stored units.
                long max_ = GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long current = GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                if (max_ < current)
                {
                    _total_buy_in_inputfield.SetTextWithoutNotify(totalbuyIn_before_value_tmp);
                    _total_buy_in_inputfield.ActivateInputField();
                }
                else
                {
                    totalbuyIn_before_value_tmp = _total_buy_in_inputfield.text;
                }
            }
        }
        /// <summary>
        /// Commits the total: the buy-in is InputMoney_OutputPer(total, 90) and the fee is the rest
        /// of the total. Totals from 1 to 9 are raised to 10. With bounty on, an empty or zero
        /// total shows a toast and becomes "100" before parsing, so a bounty game cannot become a
        /// freeroll here.
        /// </summary>
        public void OnEndEdit_TotalBuyIn()
        {
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);
            if (_isBounty)
            {
                if (string.IsNullOrEmpty(_total_buy_in_inputfield.text) || 0 == GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no)))
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_freeroll_bounty_error"), true);
                    _total_buy_in_inputfield.text = "100";
                }
            }
            if (string.IsNullOrEmpty(_total_buy_in_inputfield.text))
            {
                _buy_in_set_value = 0;
                _fee_set_value = 0;
                _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_text.text = GlobalFunction.DisplayCash(_club_no, 0);
            }
            else
            {
                long new_total_buyin = GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                if (0 < new_total_buyin && 10 > new_total_buyin)
                {
                    new_total_buyin = 10;
                }
                _buy_in_set_value = GlobalFunction.InputMoney_OutputPer(new_total_buyin, 90);
                _fee_set_value = new_total_buyin - _buy_in_set_value;
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            }
            // A buy-in of 0 or less makes the game a freeroll. Different re-entry buy-ins are then
            // forced on and FreerollSetting locks the guarantee on. A positive buy-in clears and
            // unlocks the guarantee.
            Is_freeroll_set = 0 < _buy_in_set_value ? false : true;
            if (Is_freeroll_set)
            {
                OnToggleClickDifferent(true);
            }
            FreerollSetting();
            UpdateViewFullDisplay();
        }
        /// <summary>
        /// Checks fee keystrokes against the label total. The implied buy-in is total minus fee, or
        /// InputMoney_OutputPer(fee, 900) when the fee is larger than the total. An implied buy-in
        /// above 10,000,000 restores the previous fee text. For example, a total of 10,000 and a
        /// fee of 2,000 imply 8,000 and are accepted.
        /// </summary>
        public void OnValueChanged_Fee()
        {
            _fee_inputfield.text = StringUtils.DistinctZero(StringUtils.ToNumeric(_fee_inputfield.text));
            if (string.IsNullOrEmpty(_fee_inputfield.text))
            {
                _fee_inputfield.text = "";
                _fee_inputfield.ActivateInputField();
            }
            else if (2 < StringUtils.DecimalDigit(_fee_inputfield.text))
            {
                _fee_inputfield.text = fee_before_value_tmp;
                _fee_inputfield.ActivateInputField();
            }
            else
            {
                long new_fee = GlobalFunction.MoneyInput(_fee_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long old_total = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long new_buyin = (old_total < new_fee ? GlobalFunction.InputMoney_OutputPer(new_fee, 900) : (old_total - new_fee));
                if (GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no)) < new_buyin)
                {
                    _fee_inputfield.text = fee_before_value_tmp;
                    _fee_inputfield.ActivateInputField();
                }
                else
                {
                    fee_before_value_tmp = _fee_inputfield.text;
                }
            }
        }
        /// <summary>
        /// Keeps the displayed total fixed and clamps the fee to between 1 and half the total; the
        /// buy-in is the rest. For example, a total of 10,000 with a fee of 7,000 gives a fee of
        /// 5,000 and a buy-in of 5,000. A fee of 0 gives 1 and 9,999, and a total of 0 gives 0 and
        /// 0.
        /// </summary>
        public void OnEndEdit_Fee()
        {
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);
            long new_fee = GlobalFunction.MoneyInput(_fee_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            long total_ = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            // Math.Min applies the half-total cap before the floor of 1, so any non-zero total
            // keeps a fee of at least 1.
            _fee_set_value = total_ == 0 ? 0 : (Math.Min(total_ / 2, new_fee) < 1 ? 1 : Math.Min(total_ / 2, new_fee));
            _buy_in_set_value = total_ - _fee_set_value;
            _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no,_buy_in_set_value + _fee_set_value);
            _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no,_buy_in_set_value + _fee_set_value);
            _buy_in_text.text = GlobalFunction.DisplayCash(_club_no,_buy_in_set_value);
            _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no,_fee_set_value);
            _fee_text.text = GlobalFunction.DisplayCash(_club_no,_fee_set_value);
        }
        #endregion
        #region AuthorizedRegister ok
        private void OnClickAuthRegister(bool is_on)
        {
            _is_authorized_register_set = is_on;
        }

        #endregion
        private void OnClickPinToTheTop(bool isOn)
        {
            _isPinToTheTopSet = isOn;
        }
        #region Starting Chips ok
        /// <summary>
        /// Adding 0.001 keeps a float just below a whole step from truncating to the previous
        /// position. For example, 29.9999 becomes 30, which is 35,000 chips.
        /// </summary>
        private void OnChangeStartingChips(float v)
        {
            _startingChip = _startingChipList[(int)(v + 0.001f)];
            UpdateViewFullDisplay();
        }
        #endregion
        #region Description
        /// <summary>
        /// Switching off also clears the typed text, so a later switch back on starts blank and
        /// must be refilled before saving.
        /// </summary>
        public void OnToggleClickDescription(bool is_on_)
        {
            if (is_on_)
            {
                _descriptionToggles[0].SetSelect(false);
            }
            else
            {
                _descriptionToggles[1].SetSelect(true);
                _descriptionInputField.text = string.Empty;
            }

            ShowGameOption(_descriptionOnObj, is_on_);
            ShowGameOption(_descriptionOffObj, !is_on_);

            _isDescription = is_on_;
        }
        /// <summary>
        /// 문자열 제한
        /// </summary>
        public void LimitDescription(string value)
        {
            // While typing, the text is cut to 200 characters and 5 lines. On end edit,
            // LimitWhiteSpace is applied as well.
            _descriptionInputField.text = value.LimitCount(200).LimitLine(5);
        }
        /// <summary>
        /// 마지막 문자열 제한
        /// </summary>
        public void EndDescription(string value)
        {
            _descriptionInputField.text = value.LimitCount(200).LimitLine(5).LimitWhiteSpace();

        }
        #endregion
        #region Bounty
        /// <summary>
        /// Stores the flag after updating the paired toggles and the off/on panels. Vetoes
        /// installed in Awake run before this through the toggle's check function.
        /// </summary>
        public void OnToggleClickBounty(bool is_on_)
        {
            if (is_on_)
            {
                _bounty_toggles[0].SetSelect(false);
            }
            else
            {
                _bounty_toggles[1].SetSelect(true);
            }

            ShowGameOption(_bounty_off_obj, !is_on_);
            ShowGameOption(_bounty_on_obj, is_on_);

            _isBounty = is_on_;
        }
        public void OnClickBounty(int button_index_)
        {
            // Index 0 selects PKO; any other index selects KO.
            _bountyType = (button_index_ == 0) ? _e_bounty.pko : _e_bounty.ko;
            UpdateViewFullDisplay();
        }
        public void OnBountyAmountSlider()
        {
            // The slider value is truncated to a position 0..3 in _bountyAmounts, which throws
            // outside that range.
            _bountyAmount = _bountyAmounts[(int)_bountyAmountSlider.value];
            UpdateViewFullDisplay();
        }
        #endregion
        #region BlindStructure
        /// <summary>
        /// Re-selecting the current speed does nothing. A change updates the speed and sends the
        /// multi-day UI the last blind level for that speed from _blindList.
        /// </summary>
        public void OnClickBlindStructure(int button_index_)
        {
            if (_blind_button_index == button_index_)
            {
                return;
            }
            _blind_button_index = button_index_;
            if (button_index_ == 0)
            {
                _blind_up_speed_set = _e_bliend_up_speed.slow;
            }
            else if (button_index_ == 1)
            {
                _blind_up_speed_set = _e_bliend_up_speed.standard;
            }
            else if (button_index_ == 2)
            {
                _blind_up_speed_set = _e_bliend_up_speed.turbo;
            }
            else if (button_index_ == 3)
            {
                _blind_up_speed_set = _e_bliend_up_speed.hyper_turbo;
            }

            _multiDayUI.SetMaxBlindLv(GetMaxBlindLv());
            UpdateViewFullDisplay();
        }
        private void OnChangeBlindLvUpMinutes(float v)
        {
            // Uses the same 0.001 rounding guard as the chip slider and passes the minutes to the
            // multi-day UI so its schedule follows the interval.
            _blindUpMinute = _blindUpMinuteList[(int)(v + 0.001f)];
            _multiDayUI.BlindIntervalMinute = _blindUpMinute;
            UpdateViewFullDisplay();
        }
        public void OnClickBlindStructureDetail()
        {
            PopupManager.Instance.ShowTournamentBlindsPopup(_blind_structure_guide_button, _club_no, _blind_up_speed_set, true, si_no);
        }
        #endregion
        #region LateRegistration
        public void OnLateRegistrationSlider()
        {
            // The slider counts steps of 10 minutes, so a value of 3 stores 30 minutes. Reaching
            // zero switches re-entry off, because re-entry requires late registration; any
            // positive value returns early and keeps it.
            _late_registration_set = (int)_late_registration_slider.value * _late_registration_range;
            UpdateViewFullDisplay();
            if (0 < _late_registration_set)
            {
                return;
            }
            OnToggleClickReentry(false);
        }
        #endregion
        #region PayoutStructure
        public void OnClickPayoutStructureDetail()
        {
            PopupManager.Instance.ShowTournamentPayOutMTTPopup(_payout_structure_guide_button, TournamentPayOutMTTPopup._e_type.creator, _payout_type_set, true);
        }
        /// <summary>
        /// Re-selecting the current structure does nothing. A change stores the payout type and
        /// forwards its integer value to the multi-day UI.
        /// </summary>
        public void OnClickPayoutStructure(int button_index_)
        {
            if (_payout_structure_index == button_index_)
            {
                return;
            }
            _payout_structure_index = button_index_;
            if (button_index_ == 0)
            {
                _payout_type_set = _e_auto_payout_type.percent_10;
            }
            else if (button_index_ == 1)
            {
                _payout_type_set = _e_auto_payout_type.percent_12;
            }
            else if (button_index_ == 2)
            {
                _payout_type_set = _e_auto_payout_type.percent_15;
            }
            else if (button_index_ == 3)
            {
                _payout_type_set = _e_auto_payout_type.percent_20;
            }

            _multiDayUI.SetPayOut(GetPayout());
            UpdateViewFullDisplay();
        }
        #endregion
        #region GuaranteePrize
        /// <summary>
        /// true shows the guarantee panel, selects on, commits the editor's current amount, and
        /// then locks both toggles. false hides the panel, clears the prize to zero, redraws, and
        /// unlocks both toggles.
        /// </summary>
        private void GuaranteeFreeroll(bool check_)
        {
            if (check_)
            {
                ShowGuaranteeObj(true);
                _guarantee_on_toggle.SetSelect(true);
                OnEndEditGuaranteePrize();
                _guarantee_on_toggle.SetInteractiveToggle(false);
                _guarantee_off_toggle.SetInteractiveToggle(false);
            }
            else if (false == check_)
            {
                ShowGuaranteeObj(false);
                _guarantee_off_toggle.SetSelect(false);
                _guarantee_prize_set = 0;
                UpdateViewFullDisplay();
                _guarantee_on_toggle.SetInteractiveToggle(true);
                _guarantee_off_toggle.SetInteractiveToggle(true);
            }
        }
        /// <summary>
        /// While freeroll is set, a manual change only shows a toast. Requests for the state that
        /// is already showing return early, so the prize is not cleared or re-committed twice.
        /// </summary>
        private void OnClickGuaranteeToggle(bool check_)
        {
            if (Is_freeroll_set)
            {
                PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_create_mtt_freeroll_gtd"), true);
                return;
            }

            if (check_)
            {
                if (_guarantee_on_obj.activeSelf)
                {
                    return;
                }
                ShowGuaranteeObj(true);
                _guarantee_on_toggle.SetSelect(true);
                OnEndEditGuaranteePrize();

            }
            else
            {
                if (_guarantee_off_obj.activeSelf)
                {
                    return;
                }
                ShowGuaranteeObj(false);
                _guarantee_off_toggle.SetSelect(false);
                _guarantee_prize_set = 0;
                UpdateViewFullDisplay();
            }
        }

        /// <summary>
        /// Swaps the off and on panels and changes _content_rt's height by their height difference
        /// so the scroll content fits. For example, on 300 and off 100 adds 200 when shown and
        /// removes 200 when hidden. The early return keeps the difference from being applied twice.
        /// </summary>
        protected void ShowGuaranteeObj(bool show_)
        {
            if (show_ == _guarantee_on_obj.activeSelf)
            {
                return;
            }
            RectTransform on = _guarantee_on_obj.GetComponent<RectTransform>();
            RectTransform off = _guarantee_off_obj.GetComponent<RectTransform>();
            float anch_y = on.sizeDelta.y - off.sizeDelta.y;
            if (!show_)
            {
                anch_y *= -1;
            }
            _guarantee_off_obj.SetActive(!show_);
            _guarantee_on_obj.SetActive(show_);

            _content_rt.sizeDelta = new Vector2(_content_rt.sizeDelta.x, _content_rt.sizeDelta.y + anch_y);
        }

        public void OnValueChangedGuaranteePrize()
        {
            // The regular-expression class keeps only digits, '.' and '|' characters.
            _guarantee_input_field.text = Regex.Replace(_guarantee_input_field.text, @"[^0-9|.]", "");
            if (string.IsNullOrEmpty(_guarantee_input_field.text))
            {
                _guarantee_input_field.text = "";
                _guarantee_input_field.ActivateInputField();
            }
            else
            {
                // Rejects more than two digits after the first dot by restoring the last accepted
                // guarantee text.
                int pin = _guarantee_input_field.text.IndexOf(".");
                if (-1 != pin)
                {
                    string dem = _guarantee_input_field.text.Substring(pin + 1);
                    if (2 < dem.Length)
                    {
                        _guarantee_input_field.text = guarantee_before_value_tmp;
                        _guarantee_input_field.ActivateInputField();
                        return;
                    }
                }
                // The guarantee cap is 100,000,000 in club currency, ten times the buy-in cap.
                long max_ = GlobalFunction.MoneyInput("100,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long current = GlobalFunction.MoneyInput(_guarantee_input_field.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                if (max_ < current)
                {
                    _guarantee_input_field.text = guarantee_before_value_tmp;
                    _guarantee_input_field.ActivateInputField();
                }
                else
                {
                    guarantee_before_value_tmp = _guarantee_input_field.text;
                }
            }
        }

        /// <summary>
        /// Commits the editor: empty text means zero, and any other text is parsed with MoneyInput.
        /// Then the editor is swapped back to the label and the view is redrawn.
        /// </summary>
        public void OnEndEditGuaranteePrize()
        {
            _guarantee_input_field.gameObject.SetActive(false);
            _guarantee_text_field.SetActive(true);
            if (string.IsNullOrEmpty(_guarantee_input_field.text))
            {
                _guarantee_prize_set = 0;
                _guarantee_input_field.text = GlobalFunction.DisplayCash(_club_no, 0);
                _guarantee_text.text = GlobalFunction.DisplayCash(_club_no, 0);
            }
            else
            {
                _guarantee_prize_set = GlobalFunction.MoneyInput(_guarantee_input_field.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                _guarantee_text.text = GlobalFunction.DisplayCash(_club_no, _guarantee_prize_set);
            }
            UpdateViewFullDisplay();
        }
        /// <summary>
        /// Opens the editor filled from the label's value without currency symbol or commas, so it
        /// parses back the same. An editor that is already open keeps its typed text.
        /// </summary>
        public void OnClickGuaranteePrizeInput()
        {
            if (_guarantee_input_field.gameObject.activeSelf)
            {
                return;
            }
            _guarantee_text_field.SetActive(false);
            if (string.IsNullOrEmpty(_guarantee_text.text))
            {
                _guarantee_input_field.text = "0";
            }
            else
            {
                long current = GlobalFunction.MoneyInput(_guarantee_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string round = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, current);
                round = round.Replace(",", "");
                _guarantee_input_field.text = round;
            }
            _guarantee_input_field.gameObject.SetActive(true);
            _guarantee_input_field.ActivateInputField();
        }
        #endregion
        #region BreakTime
        /// <summary>
        /// Also passes the break-time choice to the multi-day UI.
        /// </summary>
        public void OnClickBreakTime(bool is_on)
        {
            _is_break_time_set = is_on;
            _multiDayUI.IsBreakTime = is_on;
        }
        #endregion
        #region StartTime
        /// <summary>
        /// Opens the MTT time picker with both current times. The final argument is 0 here and 1 in
        /// OnClickDropdownRegTime.
        /// </summary>
        public void OnClickDropdownStartTime()
        {
            long start_t = _start_time_set;
            long reg_t = _reg_time_set;
            PopupManager.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.create_mtt, 0, 0, 0, start_t, reg_t, 0);
        }
        
        public void OnClickDropdownRegTime()
        {
            long start_t = _start_time_set;
            long reg_t = _reg_time_set;
            PopupManager.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.create_mtt, 0, 0, 0, start_t, reg_t, 1);
        }

        /// <summary>
        /// Stores both times together. A zero in either one makes its label show the select-time
        /// prompt again.
        /// </summary>
        public void TimePickerConfirm(long start_dt_, long reg_dt_)
        {
            _start_time_set = start_dt_;
            _reg_time_set = reg_dt_;
            UpdateViewFullDisplay();
        }
        #endregion
        #region Reentry
        #region Event ok
        /// <summary>
        /// Only warns about re-entry without late registration; the values are left unchanged and
        /// redrawn.
        /// </summary>
        public void OnCompleteReEntry()
        {
            if ((0 < _re_entry_set) && (0 == _late_registration_set))
            {
                PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_create_error_reentry"), true);
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Does nothing while the union tab is hidden, which both setup paths do, so the redraw's
        /// call leaves _is_union_game as they computed it. Otherwise it plays the pressed state on
        /// the chosen toggle, and index 0 means a union game.
        /// </summary>
        public void OnClickUnionGameToggle(int index_)
        {
            if (!_union_select_tab_obj.activeSelf)
            {
                return;
            }
            for (int i = 0; i < _create_union_toggle.Length; i++)
            {
                if (i == index_)
                {
                    _create_union_toggle[i].Play("Pressed");
                }
                else
                {
                    _create_union_toggle[i].Play("Normal");
                }
            }
            if (_union_toggle_click_index == index_)
            {
                return;
            }
            _union_toggle_click_index = index_;
            if (0 == index_)
            {
                _is_union_game = true;
            }
            else
            {
                _is_union_game = false;
            }
        }
        /// <summary>
        /// Switching on while late registration is zero reverts the toggle and stops. Otherwise the
        /// toggle is synced, and the count becomes 3 when on or 0 when off. Switching on resets the
        /// pin to 2 and different buy-ins to off. A freeroll then forces different buy-ins back on
        /// before the layout is rebuilt.
        /// </summary>
        public void OnToggleClickReentry(bool is_on)
        {
            if (0 == _late_registration_set)
            {
                if (is_on)
                {
                    _reentry_on_toggle.SetSelect(_re_entry_on);
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_create_error_reentry"), true);
                    return;
                }
            }
            if (_reentry_on_toggle.IsSelected() != is_on)
            {
                _reentry_on_toggle.SetSelect(is_on);
            }
            _re_entry_on = is_on;
            _re_entry_set = _re_entry_on ? 3 : 0;
            if (_re_entry_on)
            {
                _re_entry_list_pin = 2;
                _re_entry_different_on = false;
            }
            if (Is_freeroll_set)
            {
                _re_entry_different_on = true;
            }
            _reentry_diffenrent_buyin_off_toggle.SetSelect(_re_entry_different_on);
            CheckExpandReentry();
        }
        /// <summary>
        /// A freeroll cannot switch different buy-ins off. Switching them on resets every slot to
        /// 9,000 + 1,000 before the layout is rebuilt.
        /// </summary>
        public void OnToggleClickDifferent(bool is_on)
        {
            if (Is_freeroll_set && !is_on)
            {
                return;
            }
            _re_entry_different_on = is_on;
            if (_re_entry_different_on)
            {
                ReEntry_Initialize();
            }
            CheckExpandReentry();
        }

        /// <summary>
        /// Floors the pin at 0 and then resets slot pin + 1, the slot that just fell out of use.
        /// For example, stepping from 3 (pin 2) to 2 (pin 1) resets slot 2.
        /// </summary>
        public void OnClickReentryCountMinus()
        {
            _re_entry_list_pin--;
            if (_re_entry_list_pin <= 0)
            {
                _re_entry_list_pin = 0;
            }
            _re_entry_set = _re_entry_list[_re_entry_list_pin];
            CheckExpandReentry();
            ReEntry_SetDifferent_Init_Index(_re_entry_list_pin + 1);
        }
        /// <summary>
        /// Caps the pin at the last entry, 255 (unlimited). No slot is reset when stepping up.
        /// </summary>
        public void OnClickReentryCountPlus()
        {
            _re_entry_list_pin++;
            if (_re_entry_list_pin >= _re_entry_list.Length - 1)
            {
                _re_entry_list_pin = _re_entry_list.Length - 1;
            }
            _re_entry_set = _re_entry_list[_re_entry_list_pin];
            CheckExpandReentry();
        }

        /// <summary>
        /// The per-slot version of the total buy-in keystroke check, with the same two-decimal rule
        /// and 10,000,000 cap. It uses one fallback text shared by all slots.
        /// </summary>
        public void OnValueChanged_Reentry(int index_)
        {
            _reentry_total_buy_in_list_inputfield[index_].text = StringUtils.DistinctZero(StringUtils.ToNumeric(_reentry_total_buy_in_list_inputfield[index_].text));
            if (string.IsNullOrEmpty(_reentry_total_buy_in_list_inputfield[index_].text))
            {
                _reentry_total_buy_in_list_inputfield[index_].text = "";
                _reentry_total_buy_in_list_inputfield[index_].ActivateInputField();
            }
            else if (2 < StringUtils.DecimalDigit(_reentry_total_buy_in_list_inputfield[index_].text))
            {
                _reentry_total_buy_in_list_inputfield[index_].text = reentry_totalbuyIn_before_value_tmp;
                _reentry_total_buy_in_list_inputfield[index_].ActivateInputField();
            }
            else
            {
                long max_ = GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long current = GlobalFunction.MoneyInput(_reentry_total_buy_in_list_inputfield[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                if (max_ < current)
                {
                    _reentry_total_buy_in_list_inputfield[index_].text = reentry_totalbuyIn_before_value_tmp;
                    _reentry_total_buy_in_list_inputfield[index_].ActivateInputField();
                }
                else
                {
                    reentry_totalbuyIn_before_value_tmp = _reentry_total_buy_in_list_inputfield[index_].text;
                }
            }
        }
        /// <summary>
        /// Commits a slot's total with the same 90 split and minimum of 10 as the main buy-in. The
        /// labels show the clamped total directly. It does not change the freeroll state.
        /// </summary>
        public void OnEndEdit_Reentry(int index_)
        {
            _reentry_total_buy_in_list_inputfield[index_].gameObject.SetActive(false);
            _reentry_total_buy_in_list_textfield[index_].SetActive(true);
            _reentry_total_buy_in_list_text[index_].gameObject.SetActive(true);
            _reentry_fee_list_inputfield[index_].gameObject.SetActive(false);
            _reentry_fee_list_textfield[index_].SetActive(true);
            _reentry_fee_list_text[index_].gameObject.SetActive(true);
            if (string.IsNullOrEmpty(_reentry_total_buy_in_list_inputfield[index_].text))
            {
                _reentry_buy_in_set_value[index_] = 0;
                _reentry_fee_set_value[index_] = 0;
                _reentry_total_buy_in_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, 0);
                _reentry_total_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, 0);
                _reentry_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, 0);
                _reentry_fee_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, 0);
                _reentry_fee_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, 0);
            }
            else
            {
                long new_total = GlobalFunction.MoneyInput(_reentry_total_buy_in_list_inputfield[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                if (0 < new_total && 10 > new_total)
                {
                    new_total = 10;
                }
                _reentry_buy_in_set_value[index_] = GlobalFunction.InputMoney_OutputPer(new_total, 90);
                _reentry_fee_set_value[index_] = new_total - _reentry_buy_in_set_value[index_];
                _reentry_total_buy_in_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, new_total);
                _reentry_total_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, new_total);
                _reentry_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[index_]);
                _reentry_fee_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[index_]);
                _reentry_fee_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[index_]);
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Per-slot fee keystroke check using the slot's label total. It follows the same implied
        /// buy-in rule and cap as OnValueChanged_Fee.
        /// </summary>
        public void OnValueChanged_Reentry_Fee(int index_)
        {
            _reentry_fee_list_inputfield[index_].text = StringUtils.DistinctZero(StringUtils.ToNumeric(_reentry_fee_list_inputfield[index_].text));
            if (string.IsNullOrEmpty(_reentry_fee_list_inputfield[index_].text))
            {
                _reentry_fee_list_inputfield[index_].text = "";
                _reentry_fee_list_inputfield[index_].ActivateInputField();
            }
            else if (2 < StringUtils.DecimalDigit(_reentry_fee_list_inputfield[index_].text))
            {
                _reentry_fee_list_inputfield[index_].text = reentry_fee_before_value_tmp;
                _reentry_fee_list_inputfield[index_].ActivateInputField();
            }
            else
            {
                long new_fee = GlobalFunction.MoneyInput(_reentry_fee_list_inputfield[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long old_total = GlobalFunction.MoneyInput(_reentry_total_buy_in_list_text[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                long new_buyin = (old_total < new_fee ? GlobalFunction.InputMoney_OutputPer(new_fee, 900) : (old_total - new_fee));
                if (GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no)) < new_buyin)
                {
                    _reentry_fee_list_inputfield[index_].text = reentry_fee_before_value_tmp;
                    _reentry_fee_list_inputfield[index_].ActivateInputField();
                }
                else
                {
                    reentry_fee_before_value_tmp = _reentry_fee_list_inputfield[index_].text;
                }
            }
        }

        /// <summary>
        /// Per-slot fee commit with the same rule as OnEndEdit_Fee: the total stays fixed and the
        /// fee lies between 1 and half the total.
        /// </summary>
        public void OnEndEdit_Reentry_Fee(int index_)
        {
            _reentry_total_buy_in_list_inputfield[index_].gameObject.SetActive(false);
            _reentry_total_buy_in_list_textfield[index_].SetActive(true);
            _reentry_total_buy_in_list_text[index_].gameObject.SetActive(true);
            _reentry_fee_list_inputfield[index_].gameObject.SetActive(false);
            _reentry_fee_list_textfield[index_].SetActive(true);
            _reentry_fee_list_text[index_].gameObject.SetActive(true);

            long new_fee = GlobalFunction.MoneyInput(_reentry_fee_list_inputfield[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            long total_ = GlobalFunction.MoneyInput(_reentry_total_buy_in_list_text[index_].text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            _reentry_fee_set_value[index_] = total_ == 0 ? 0 : (Math.Min(total_ / 2, new_fee) < 1 ? 1 : Math.Min(total_ / 2, new_fee));
            _reentry_buy_in_set_value[index_] = total_ - _reentry_fee_set_value[index_];
            _reentry_total_buy_in_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[index_] + _reentry_fee_set_value[index_]);
            _reentry_total_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[index_] + _reentry_fee_set_value[index_]);
            _reentry_buy_in_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_buy_in_set_value[index_]);
            _reentry_fee_list_inputfield[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[index_]);
            _reentry_fee_list_text[index_].text = GlobalFunction.DisplayCash(_club_no, _reentry_fee_set_value[index_]);
        }

        /// <summary>
        /// Closes every slot editor, resets every slot's values to 9,000 and 1,000, and shows the
        /// labels with those amounts. Null arrays and elements are skipped, and any exception is
        /// discarded.
        /// </summary>
        public void ReEntry_Initialize()
        {
            try
            {
                int len = (null != _reentry_total_buy_in_list_inputfield ? _reentry_total_buy_in_list_inputfield.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    InputField f = _reentry_total_buy_in_list_inputfield[i];
                    if (null != f)
                    {
                        f.gameObject.SetActive(false);
                    }
                }
                len = (null != _reentry_fee_list_inputfield ? _reentry_fee_list_inputfield.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    InputField f = _reentry_fee_list_inputfield[i];
                    if (null != f)
                    {
                        f.gameObject.SetActive(false);
                    }
                }
                len = (null != _reentry_buy_in_set_value ? _reentry_buy_in_set_value.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    _reentry_buy_in_set_value[i] = _init_reentry_buy_in_set_value;
                }
                len = (null != _reentry_fee_set_value ? _reentry_fee_set_value.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    _reentry_fee_set_value[i] = _init_reentry_fee_set_value;
                }

                // The three display strings are formatted once and reused for every row; the total
                // shows 10,000.
                string new_total = GlobalFunction.DisplayCash(_club_no, _init_reentry_buy_in_set_value + _init_reentry_fee_set_value);
                string name = GlobalFunction.DisplayCash(_club_no, _init_reentry_buy_in_set_value);
                string fee = GlobalFunction.DisplayCash(_club_no, _init_reentry_fee_set_value);
                len = (null != _reentry_total_buy_in_list_textfield ? _reentry_total_buy_in_list_textfield.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    GameObject f = _reentry_total_buy_in_list_textfield[i];
                    if (null != f)
                    {
                        f.SetActive(true);
                    }
                }
                len = (null != _reentry_total_buy_in_list_text ? _reentry_total_buy_in_list_text.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    Text f = _reentry_total_buy_in_list_text[i];
                    if (null != f)
                    {
                        f.gameObject.SetActive(true);
                        f.text = new_total;
                    }
                }
                len = (null != _reentry_buy_in_list_text ? _reentry_buy_in_list_text.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    Text f = _reentry_buy_in_list_text[i];
                    if (null != f)
                    {
                        f.gameObject.SetActive(true);
                        f.text = name;
                    }
                }
                len = (null != _reentry_fee_list_textfield ? _reentry_fee_list_textfield.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    GameObject f = _reentry_fee_list_textfield[i];
                    if (null != f)
                    {
                        f.SetActive(true);
                    }
                }
                len = (null != _reentry_fee_list_text ? _reentry_fee_list_text.Length : 0);
                for (int i = 0; i < len; ++i)
                {
                    Text f = _reentry_fee_list_text[i];
                    if (null != f)
                    {
                        f.gameObject.SetActive(true);
                        f.text = fee;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Resets one slot's editors, values and labels to the initial amounts. Only the value
        /// arrays are checked against the index, and any exception from the other arrays is
        /// discarded by the catch.
        /// </summary>
        public void ReEntry_SetDifferent_Init_Index(int index_)
        {
            try
            {
                if (null != _reentry_total_buy_in_list_inputfield[index_])
                {
                    _reentry_total_buy_in_list_inputfield[index_].gameObject.SetActive(false);
                }
                if (null != _reentry_fee_list_inputfield[index_])
                {
                    _reentry_fee_list_inputfield[index_].gameObject.SetActive(false);
                }
                if (_reentry_buy_in_set_value.Length > index_)
                {
                    _reentry_buy_in_set_value[index_] = _init_reentry_buy_in_set_value;
                }
                if (_reentry_fee_set_value.Length > index_)
                {
                    _reentry_fee_set_value[index_] = _init_reentry_fee_set_value;
                }

                string new_total = GlobalFunction.DisplayCash(_club_no, _init_reentry_buy_in_set_value + _init_reentry_fee_set_value);
                string name = GlobalFunction.DisplayCash(_club_no, _init_reentry_buy_in_set_value);
                string fee = GlobalFunction.DisplayCash(_club_no, _init_reentry_fee_set_value);
                if (null != _reentry_total_buy_in_list_textfield[index_])
                {
                    _reentry_total_buy_in_list_textfield[index_].SetActive(true);
                }
                if (null != _reentry_total_buy_in_list_text[index_])
                {
                    _reentry_total_buy_in_list_text[index_].gameObject.SetActive(true);
                    _reentry_total_buy_in_list_text[index_].text = new_total;
                }
                if (null != _reentry_buy_in_list_text[index_])
                {
                    _reentry_buy_in_list_text[index_].gameObject.SetActive(true);
                    _reentry_buy_in_list_text[index_].text = name;
                }
                if (null != _reentry_fee_list_textfield[index_])
                {
                    _reentry_fee_list_textfield[index_].SetActive(true);
                }
                if (null != _reentry_fee_list_text[index_])
                {
                    _reentry_fee_list_text[index_].gameObject.SetActive(true);
                    _reentry_fee_list_text[index_].text = fee;
                }
            }
            catch { }
        }
        /// <summary>
        /// Sets the count labels, shows the rows for the current state and sizes the re-entry
        /// section. The heights are 158 when off, 390 when on with one buy-in, 390 + 262 per slot
        /// with different buy-ins, and 652 for unlimited. For example, 3 slots give 1,176. The
        /// height change is then added to _content_rt. The freeroll and non-freeroll branches apply
        /// the same layout.
        /// </summary>
        public void CheckExpandReentry()
        {
            // The old height is read before any resize so the difference can be applied to the
            // outer content afterward.
            float old_h = _reentry_resize_rect.sizeDelta.y;
            if (255 <= _re_entry_set)
            {
                _re_entry_limit_text.text = LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited");
            }
            else
            {
                _re_entry_limit_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_rebuy_times"), _re_entry_set);
            }
            // A count of 1 or unlimited uses the plain first-buy-in label. Larger counts number
            // the first row with the 1st ordinal so it matches rows 2 onward.
            if ((1 == _re_entry_set) || (255 <= _re_entry_set))
            {
                _reentry_first_buyin_localize_text.text = LocalizationService.Instance.GetTextByKey("label_set_reentry_buyin1");
            }
            else
            {
                _reentry_first_buyin_localize_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_set_reentry_buyin2"), 1.ToString() + GlobalFunction.GetRankOrdinalTailName(1));
            }
            float new_h;
            if (Is_freeroll_set)
            {
                if (_re_entry_on && _re_entry_different_on)
                {
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(true);
                    }
                    if (255 <= _re_entry_set)
                    {
                        for (int i = 0; i < _re_entry_different_obj.Length; i++)
                        {
                            if (0 == i)
                            {
                                _re_entry_different_obj[i].SetActive(true);
                            }
                            else
                            {
                                _re_entry_different_obj[i].SetActive(false);
                            }
                        }
                        _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 652);
                    }
                    else
                    {
                        for (int i = 0; i < _re_entry_different_obj.Length; i++)
                        {
                            // Rows with an index below the count are shown, so a count of 3 shows
                            // rows 0, 1 and 2.
                            if (i < _re_entry_set)
                            {
                                _re_entry_different_obj[i].SetActive(true);
                            }
                            else
                            {
                                _re_entry_different_obj[i].SetActive(false);
                            }
                        }
                        _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 390 + (262 * _re_entry_set));
                    }
                }
                else if (_re_entry_on && false == _re_entry_different_on)
                {
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(true);
                    }
                    for (int i = 0; i < _re_entry_different_obj.Length; i++)
                    {
                        _re_entry_different_obj[i].SetActive(false);
                    }
                    _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 390);
                }
                else
                {
                    for (int i = 0; i < _re_entry_different_obj.Length; i++)
                    {
                        _re_entry_different_obj[i].SetActive(false);

                    }
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(false);

                    }
                    _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 158);
                }
            }
            else
            {
                if (_re_entry_on && _re_entry_different_on)
                {
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(true);
                    }
                    if (255 <= _re_entry_set)
                    {
                        for (int i = 0; i < _re_entry_different_obj.Length; i++)
                        {
                            if (0 == i)
                            {
                                _re_entry_different_obj[i].SetActive(true);
                            }
                            else
                            {
                                _re_entry_different_obj[i].SetActive(false);
                            }
                        }
                        _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 652);
                    }
                    else
                    {
                        for (int i = 0; i < _re_entry_different_obj.Length; i++)
                        {
                            if (i < _re_entry_set)
                            {
                                _re_entry_different_obj[i].SetActive(true);
                            }
                            else
                            {
                                _re_entry_different_obj[i].SetActive(false);
                            }
                        }
                        _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 390 + (262 * _re_entry_set));
                    }
                }
                else if (_re_entry_on && false == _re_entry_different_on)
                {
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(true);
                    }
                    for (int i = 0; i < _re_entry_different_obj.Length; i++)
                    {
                        _re_entry_different_obj[i].SetActive(false);
                    }
                    _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 390);
                }
                else
                {
                    for (int i = 0; i < _re_entry_different_obj.Length; i++)
                    {
                        _re_entry_different_obj[i].SetActive(false);

                    }
                    for (int i = 0; i < _re_entry_on_obj.Length; i++)
                    {
                        _re_entry_on_obj[i].SetActive(false);

                    }
                    _reentry_resize_rect.sizeDelta = new Vector2(_reentry_resize_rect.sizeDelta.x, 158);
                }
            }
            // A positive difference grows the scroll content and a negative one shrinks it by the
            // same amount.
            new_h = _reentry_resize_rect.sizeDelta.y - old_h;
            _content_rt.sizeDelta = new Vector2(_content_rt.sizeDelta.x, _content_rt.sizeDelta.y + new_h);
            UpdateViewFullDisplay();
        }
        #endregion
        #region Button Event
        /// <summary>
        /// Swaps the total label for its editor, filled with the amount without symbol or commas,
        /// and focuses it. A tap while the editor is already open returns, so typed text is not
        /// overwritten.
        /// </summary>
        public void OnClickTotalBuyinInput()
        {
            if (_total_buy_in_inputfield.gameObject.activeSelf)
            {
                return;
            }
            _total_buy_in_textfield.SetActive(false);
            if (string.IsNullOrEmpty(_total_buy_in_text.text))
            {
                _total_buy_in_inputfield.text = "0";
            }
            else
            {
                long current = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string round = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, current);
                round = round.Replace(",", "");
                _total_buy_in_inputfield.text = round;
            }
            _total_buy_in_inputfield.gameObject.SetActive(true);
            _total_buy_in_inputfield.ActivateInputField();
        }
        /// <summary>
        /// Same swap for the fee editor, which starts from the fee label's value.
        /// </summary>
        public void OnClickFeeInput()
        {
            if (_fee_inputfield.gameObject.activeSelf)
            {
                return;
            }
            _fee_textfield.SetActive(false);
            if (string.IsNullOrEmpty(_fee_text.text))
            {
                _fee_inputfield.text = "0";
            }
            else
            {
                long current = GlobalFunction.MoneyInput(_fee_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string round = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, current);
                round = round.Replace(",", "");
                _fee_inputfield.text = round;
            }
            _fee_inputfield.gameObject.SetActive(true);
            _fee_inputfield.ActivateInputField();
        }

        /// <summary>
        /// Per-slot editor opener. It returns when any of the slot's three widgets is null, and
        /// leaves an editor that is already open untouched.
        /// </summary>
        public void OnClickReentryInput(int index_)
        {
            InputField inputfield = _reentry_total_buy_in_list_inputfield[index_];
            GameObject textfield = _reentry_total_buy_in_list_textfield[index_];
            Text text = _reentry_total_buy_in_list_text[index_];
            if (null == inputfield || null == textfield || null == text)
            {
                return;
            }
            if (inputfield.gameObject.activeSelf)
            {
                return;
            }
            textfield.SetActive(false);
            if (string.IsNullOrEmpty(text.text))
            {
                inputfield.text = "0";
            }
            else
            {
                long current = GlobalFunction.MoneyInput(text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string round = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, current);
                round = round.Replace(",", "");
                inputfield.text = round;
            }
            inputfield.gameObject.SetActive(true);
            inputfield.ActivateInputField();
        }
        /// <summary>
        /// Per-slot fee editor opener with the same null and already-open guards.
        /// </summary>
        public void OnClickReentryFeeInput(int index_)
        {
            InputField inputfield = _reentry_fee_list_inputfield[index_];
            GameObject textfield = _reentry_fee_list_textfield[index_];
            Text text = _reentry_fee_list_text[index_];
            if (null == inputfield || null == textfield || null == text)
            {
                return;
            }
            if (inputfield.gameObject.activeSelf)
            {
                return;
            }
            textfield.SetActive(false);
            if (string.IsNullOrEmpty(text.text))
            {
                inputfield.text = "0";
            }
            else
            {
                long current = GlobalFunction.MoneyInput(text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string round = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, current);
                round = round.Replace(",", "");
                inputfield.text = round;
            }
            inputfield.gameObject.SetActive(true);
            inputfield.ActivateInputField();
        }
        #endregion
        #endregion Reentry
        #region CallbackMethod
        /// <summary>
        /// Handles only create-game replies; other packet types do nothing here.
        /// </summary>
        public override void ResDataInfo(pk_encoder pk)
        {
            lcs_club.P_Club_Mtt_Create_Game_RES _pk = pk as lcs_club.P_Club_Mtt_Create_Game_RES;
            if (_pk != null)
            {
                ResCreateGame(_pk);
            }
        }
        /// <summary>
        /// On success nothing happens here. On an error while satellite mode is on, the two
        /// satellite error codes listed switch satellite off; other errors only return.
        /// </summary>
        private void ResCreateGame(lcs_club.P_Club_Mtt_Create_Game_RES res)
        {
            if (ls._e_err_t.no_error != res.err_cd)
            {
                if (_is_satellite_game_set)
                {
                    switch ((int)res.err_cd)
                    {
                        case (int)_e_server_result.MTT_MOD_NOT_FOUND_SATELLITE_BLIND:
                        case (int)_e_server_result.MTT_MOD_NOT_SET_SATELLITE_TO_REGULAR:
                            OnToggleClickSatelliteGame(false);
                            break;
                    }
                }
                return;
            }
        }
        #endregion
        #region MultiDay
        /// <summary>
        /// Uses the same paired-toggle pattern as the other switches. Switching on initializes the
        /// multi-day UI with the current last blind level and payout. The start and registration
        /// time rows are hidden while multi-day is on.
        /// </summary>
        public void OnToggleClickMultiDay(bool is_on_)
        {
            if (is_on_)
            {
                _multiDayGameToggles[0].SetSelect(false);
            }
            else
            {
                _multiDayGameToggles[1].SetSelect(true);
            }

            ShowGameOption(_multiDayGameOffObj, !is_on_);
            ShowGameOption(_multiDayGameOnObj, is_on_);

            _isMultiDayGameSet = is_on_;
            if (is_on_)
            {
                _multiDayUI.InitData(GetMaxBlindLv(), GetPayout());
            }
            _startTimeGo.SetActive(!is_on_);
            _registrationTimeGo.SetActive(!is_on_);
        }

        /// <summary>
        /// Returns the last blind level of the first _blindList entry for the selected speed. A
        /// missing entry makes First throw, and the catch logs it and returns 80.
        /// </summary>
        private int GetMaxBlindLv()
        {
            try
            {
                var item = _blindList.First(x => x.speed == _blind_up_speed_set);
                return item.last_blind_level;
            }
            catch (Exception ex) // no elelment
            {
                HSDebug.NErrLog("CreateGameNewTable", $"GetMaxBlindLv {ex}");
                return 80;
            }
        }

        /// <summary>
        /// Each of the four known payout types is returned as its enum's integer value; any other
        /// value returns 0.
        /// </summary>
        private int GetPayout()
        {
            switch (_payout_type_set)
            {
                case _e_auto_payout_type.percent_10:
                case _e_auto_payout_type.percent_12:
                case _e_auto_payout_type.percent_15:
                case _e_auto_payout_type.percent_20:
                    return (int)_payout_type_set;
            }

            return 0; // default
        }
        #endregion
    }
}
