/*
 * Drives the club SNG setup panel, which edits one set of game settings and either saves them as a
 * club template or creates a game from them. Awake builds the starting-chip and blind-interval
 * lookup tables that both sliders index into. InitialSetting fills the panel with defaults for a
 * new template, and TempleteLoadDisplay copies every setting from the parent popup's loaded
 * template, so one of the two must run before the panel is used. Each input handler writes a
 * private field and then either calls UpdateViewFullDisplay or updates its labels itself;
 * UpdateViewFullDisplay redraws labels and toggle states from those fields. OnClickSaveTemplete
 * and OnClickCreateGame run the same checks, copy the fields into a request struct and send it
 * through SocketManager.
 */
using Localization;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Create_Game_New_Table_SNG_Panel : Lobby_Create_Game_New_Table_Panel_Base
    {
        /// <summary>
        /// Two-toggle switch for the description option: turning it on deselects element 0, and
        /// turning it off selects element 1.
        /// </summary>
        [Header("Description")]
        [SerializeField]
        private ToggleEffect2[] _descriptionToggles;

        [SerializeField]
        private GameObject _descriptionOnObj;

        [SerializeField]
        private GameObject _descriptionOffObj;

        [SerializeField]
        private InputField _descriptionInputField;
        /// <summary>
        /// When true, saving or creating requires non-blank description text and sends it as the
        /// memo; when false an empty memo is sent.
        /// </summary>
        private bool _isDescription;

        /// <summary>
        /// Editable total (buy-in plus fee) shown only while the user is typing; at other times
        /// _total_buy_in_textfield is shown in its place.
        /// </summary>
        [SerializeField]
        protected InputField _total_buy_in_inputfield;

        [SerializeField]
        protected GameObject _total_buy_in_textfield;

        [SerializeField]
        protected Text _total_buy_in_text;

        [SerializeField]
        protected Text _buy_in_text;

        /// <summary>
        /// Editable fee field, swapped with _fee_textfield in the same way as the total buy-in
        /// field.
        /// </summary>
        [SerializeField]
        protected InputField _fee_inputfield;

        [SerializeField]
        protected GameObject _fee_textfield;

        [SerializeField]
        protected Text _fee_text;

        [SerializeField]
        protected Text _total_buyin_localize_text;

        [SerializeField]
        protected Text _prize_fee_localize_text;

        [Header("Buy-In")]
        public long _buy_in_set_value = 9000;

        /// <summary>
        /// Fee share of the total; OnEndEdit_TotalBuyIn sets it to whatever the total leaves after
        /// the buy-in share, and OnEndEdit_Fee limits it to half the total.
        /// </summary>
        public long _fee_set_value = 1000;

        [Header("Authorized Register")]
        public bool _is_authorized_register_set = false;

        [SerializeField]
        protected ToggleEffect2 _authorized_register;

        [Header("Starting Chip")]
        [SerializeField]
        protected Slider _startingChipsSlider;

        [SerializeField]
        protected Text _startingChipsText;
        /// <summary>
        /// Chip count sent as start_chip; always taken from _startingChipList when the slider
        /// moves.
        /// </summary>
        private int _startingChip;
        /// <summary>
        /// Allowed starting-chip values, built in Awake; the slider value is used as an index into
        /// this array.
        /// </summary>
        private int[] _startingChipList;

        [SerializeField]
        protected Text _blind_structure_text;

        [SerializeField]
        protected Text _blind_level_up_text;

        [SerializeField]
        protected Text _blind_starting_chips_text;

        [SerializeField]
        protected Toggle[] _blind_buttons;

        [SerializeField]
        protected GameObject _blind_structure_guide_button;

        [Header("Blind Structure")]
        public _e_bliend_up_speed _blind_up_speed_set = _e_bliend_up_speed.standard;
        /// <summary>
        /// Index into _blind_buttons: 0 slow, 1 standard, 2 turbo, 3 hyper_turbo. It starts at 1 to
        /// match the standard default speed.
        /// </summary>
        private int _blind_button_index = 1;

        [SerializeField]
        protected Slider _blindUpSlider;

        [SerializeField]
        protected Text _blindUpText;
        /// <summary>
        /// Allowed blind-interval minutes, built in Awake; the blind-up slider value is an index
        /// into this array.
        /// </summary>
        private int[] _blindUpMinuteList;
        /// <summary>
        /// Minutes between blind levels, sent as blind_interval after a byte cast; every list value
        /// (2 to 40) fits in a byte.
        /// </summary>
        private int _blindUpMinute;

        [SerializeField]
        protected Toggle[] _payout_structure_buttons;

        [SerializeField]
        protected GameObject _payout_structure_guide_button;
        [Header("Payout Structure")]
        public tour._e_auto_payout_type _payout_type_set = tour._e_auto_payout_type.club_sng_type_1;
        /// <summary>
        /// Index into _payout_structure_buttons: 0, 1 and 2 map to club_sng_type_1, _2 and _3.
        /// </summary>
        private int _payout_structure_index;

        [Header("Auto Create Table")]
        public bool _is_auto_create_table_set = false;

        [SerializeField]
        protected ToggleEffect2 _is_auto_create_table;

        /// <summary>
        /// Last total-buy-in text that passed validation; OnValueChanged_TotalBuyIn puts it back
        /// when new input is rejected.
        /// </summary>
        protected string totalbuyIn_before_value_tmp = "0";

        /// <summary>
        /// Last fee text that passed validation; OnValueChanged_Fee puts it back when new input is
        /// rejected.
        /// </summary>
        protected string fee_before_value_tmp = "0";

        /// <summary>
        /// Set only through SetSI_NO and used only to open the blind structure popup.
        /// </summary>
        protected _e_si_no si_no;

        /// <summary>
        /// Tour type passed to ModuleCreateTable when looking up defaults for buy-in, fee, starting
        /// chips and table size.
        /// </summary>
        protected override _e_tour_type GetTourType()
        {
            return _e_tour_type.sng_game;
        }

        /// <summary>
        /// Registers the toggle callbacks, localizes the two fixed labels and builds both slider
        /// lookup tables. The tables must exist before InitialSetting or TempleteLoadDisplay look
        /// up slider positions in them.
        /// </summary>
        protected void Awake()
        {
            _authorized_register.SetSelectChangeCallback(OnClickAuthRegister);
            _is_auto_create_table.SetSelectChangeCallback(OnClickAutoCreateTable);

            _total_buyin_localize_text.text = LocalizationService.Instance.GetTextByKey("label_mtt_info_total_buyin");
            _prize_fee_localize_text.text = LocalizationService.Instance.GetTextByKey("label_set_prize_fee");

            // 44 entries: indices 0 to 29 give 1000 to 30000 in steps of 1000, then index 30 gives
            // 30000 + 5000 * 1 = 35000, up to index 43 with 30000 + 5000 * 14 = 100000.
            _startingChipList = new int[44];
            for (int i = 0; i < _startingChipList.Length; i++)
            {
                if (i < 30)
                    _startingChipList[i] = 1000 * (i + 1);
                else
                    _startingChipList[i] = 30000 + 5000 * (i - 29);
            }
            _startingChipsSlider.onValueChanged.AddListener(OnChangeStartingChips);

            // 19 entries: indices 0 to 13 give 2 to 15 minutes, then index 14 gives 20 and index
            // 18 gives 20 + 4 * 5 = 40.
            _blindUpMinuteList = new int[19];
            for (int i = 0; i < _blindUpMinuteList.Length; i++)
            {
                if (i < 14)
                    _blindUpMinuteList[i] = i + 2;
                else
                    _blindUpMinuteList[i] = 20 + (i - 14) * 5;
            }
            _blindUpSlider.onValueChanged.AddListener(OnChangeBlindLvUpMinutes);
        }

        /// <summary>
        /// Stores the SI value that is later passed to the blind structure popup.
        /// </summary>
        public void SetSI_NO(_e_si_no si_no_)
        {
            si_no = si_no_;
        }

        /// <summary>
        /// Sets the club and the union permission without touching any UI, for use before the panel
        /// is shown.
        /// </summary>
        public void InitData(int club_no_, bool is_union_game_)
        {
            _club_no = club_no_;
            _is_can_create_union_game = is_union_game_;
        }
        /// <summary>
        /// Prepares the panel for creating a new template. Only the first call resets everything to
        /// defaults. Later calls keep the user's earlier edits and the original club and union
        /// values, and only switch back to create mode and redraw.
        /// </summary>
        public void InitialSetting(int club_no_, bool is_union_game_)
        {
            // Repeat call: the arguments are ignored and the current field values stay as they
            // are.
            if (_init)
            {
                _is_templete_create = true;
                UpdateViewFullDisplay();
                return;
            }
            _init = true;

            _club_no = club_no_;
            _is_templete_create = true;
            _is_can_create_union_game = is_union_game_;

            // Hides the union tab and sets the content's top offset to 0. That makes
            // OnClickUnionGameToggle a no-op, so _is_union_game stays at the value computed here:
            // true only when the club has a union and union creation was allowed.
            _union_select_tab_obj.SetActive(false);
            _content_rect.offsetMax = new Vector2(_content_rect.offsetMax.x, 0f);
            _is_union_game = LazySingleton<ClubManager>.Instance.get_club_union(_club_no) > 0 && _is_can_create_union_game;

            // Defaults must be loaded before the sliders are positioned below, because the slider
            // positions are looked up from _startingChip and _blindUpMinute.
            InitialStatic();
            ButtonLongTouchCallbackReg();

            _template_teb_hide_obj.SetActive(true);
            _template_teb_show_obj.SetActive(false);

            // Moves each slider to the table index of its default value. When the value changes,
            // the slider's listener also runs and redraws the panel.
            _startingChipsSlider.value = _startingChipList.FirstIndexOf(_startingChip);
            _blindUpSlider.value = _blindUpMinuteList.FirstIndexOf(_blindUpMinute);

            // Only Omaha4 gets the variant selector here; the high/low option below follows the
            // same condition and starts deselected.
            if (_e_game.Omaha4 == GetGame())
            {
                ShowGameOption(_game_variant_obj, true);
            }

            ShowGameOption(_time_bank_off_obj, false);
            ShowGameOption(_time_bank_on_obj, true);
            ShowGameOption(_high_low_obj, _e_game.Omaha4 == GetGame());
            if (_high_low_obj.activeSelf)
            {
                _high_low.SetSelect(false);
            }

            _private_game_input_field.text = "";
            // Clears any previous password and redraws the private-game toggles from the flag.
            OnToggleClickprotectedGame(_is_private_game_set);

            _isDescription = false;
            _descriptionInputField.text = string.Empty;
            OnToggleClickDescription(false);

            // Selects variant 0. If variant 0 is already selected the call returns at once, so the
            // table size is not reset to its default here.
            OnClickGameVariableButton(0);

            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Returns its argument unchanged.
        /// </summary>
        public float OnEndDrag(float l_value_)
        {
            return l_value_;
        }
        /// <summary>
        /// Adds SNG defaults to the base defaults: buy-in, fee and starting chips depend on the
        /// current game type; the blind speed is standard, the payout is type 1, and authorized
        /// register and auto-create are off.
        /// </summary>
        protected override void InitialStatic()
        {
            base.InitialStatic();
            _buy_in_set_value = RALVEREL.ModuleCreateTable.GetDefault_BuyIn(GetCurrentGameType(), GetTourType());
            _fee_set_value = RALVEREL.ModuleCreateTable.GetDefault_Fee(GetCurrentGameType(), GetTourType());
            _is_authorized_register_set = false;
            _startingChip = RALVEREL.ModuleCreateTable.GetDefault_StartingChip(GetCurrentGameType(), GetTourType());
            _blindUpMinute = RALVEREL.ModuleCreateTable.GetDefault_LvUpMinute();
            _blind_up_speed_set = _e_bliend_up_speed.standard;

            _payout_type_set = tour._e_auto_payout_type.club_sng_type_1;
            _is_auto_create_table_set = false;
        }
        /// <summary>
        /// Fills the panel from the template held in _parent_popup._sng_templete_pk for editing.
        /// Because _is_templete_create becomes false, a later save sends the template's own
        /// template_no instead of 0.
        /// </summary>
        public void TempleteLoadDisplay(int club_no_)
        {
            _club_no = club_no_;
            ButtonLongTouchCallbackReg();

            _is_templete_create = false;

            _template_teb_hide_obj.SetActive(false);
            _template_teb_show_obj.SetActive(true);

            _union_select_tab_obj.SetActive(false);
            _content_rect.offsetMax = new Vector2(_content_rect.offsetMax.x, 0f);
            _is_union_game = LazySingleton<ClubManager>.Instance.get_club_union(_club_no) > 0 && _is_can_create_union_game;

            _table_name_set = _parent_popup._sng_templete_pk.temp.name;

            // Maps the template's SI value to a variant index: OM4 and OM4HL give 0, OM5 and OM5HL
            // give 1, and any other Omaha value gives 2.
            if (ModuleGameType.IsOmaha(GetGame()))
            {
                ShowGameOption(_game_variant_obj, true);

                if (_parent_popup._sng_templete_pk.si_no == _e_si_no.OM4_SNG || _parent_popup._sng_templete_pk.si_no == _e_si_no.OM4HL_SNG)
                {
                    _game_variant_idx = 0;
                }
                else if (_parent_popup._sng_templete_pk.si_no == _e_si_no.OM5_SNG || _parent_popup._sng_templete_pk.si_no == _e_si_no.OM5HL_SNG)
                {
                    _game_variant_idx = 1;
                }
                else
                {
                    _game_variant_idx = 2;
                }
            }

            _table_name_input_field.text = _parent_popup._sng_templete_pk.temp.name;
            _max_seat_set = _parent_popup._sng_templete_pk.temp.table_max_seat;

            // Finds the button whose seconds match the template's action time. If none matches,
            // the previous selection index is kept, while _action_time_sec_set still takes the
            // template's value.
            for (int i = 0; i < action_time_secs.Length; i++)
            {
                if (action_time_secs[i] == _parent_popup._sng_templete_pk.temp.action_time)
                {
                    _action_time_select_index = i;
                }
            }
            _action_time_sec_set = _parent_popup._sng_templete_pk.temp.action_time;

            _buy_in_set_value = _parent_popup._sng_templete_pk.temp.buyin_cost.buyin;
            _fee_set_value = _parent_popup._sng_templete_pk.temp.buyin_cost.fee;
            // The label shows the formatted total. The input field gets the plain number with
            // commas removed, so that MoneyInput can read it back when editing ends.
            _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, (_buy_in_set_value + _fee_set_value));
            string str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, _buy_in_set_value + _fee_set_value);
            str = str.Replace(",", "");
            _total_buy_in_inputfield.text = str;
            _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
            _fee_text.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, _fee_set_value);
            str = str.Replace(",", "");
            _fee_inputfield.text = str;

            _is_authorized_register_set = _parent_popup._sng_templete_pk.temp.autho_buyin_yn;
            _authorized_register.SetSelect(_is_authorized_register_set);

            // Maps the stored speed to a toggle index. A speed outside the four handled values
            // leaves the previous index selected.
            _blind_up_speed_set = _parent_popup._sng_templete_pk.temp.blind_speed;
            if (_parent_popup._sng_templete_pk.temp.blind_speed == _e_bliend_up_speed.slow)
            {
                _blind_button_index = 0;
            }
            else if (_parent_popup._sng_templete_pk.temp.blind_speed == _e_bliend_up_speed.standard)
            {
                _blind_button_index = 1;
            }
            else if (_parent_popup._sng_templete_pk.temp.blind_speed == _e_bliend_up_speed.turbo)
            {
                _blind_button_index = 2;
            }
            else if (_parent_popup._sng_templete_pk.temp.blind_speed == _e_bliend_up_speed.hyper_turbo)
            {
                _blind_button_index = 3;
            }

            // Same mapping for the payout type; any type other than the three club SNG types
            // leaves the previous index in place.
            _payout_type_set = _parent_popup._sng_templete_pk.temp.payout_ty;
            if (_payout_type_set == tour._e_auto_payout_type.club_sng_type_1)
            {
                _payout_structure_index = 0;
            }
            else if (_payout_type_set == tour._e_auto_payout_type.club_sng_type_2)
            {
                _payout_structure_index = 1;
            }
            else if (_payout_type_set == tour._e_auto_payout_type.club_sng_type_3)
            {
                _payout_structure_index = 2;
            }

            // The slider is moved to the template's value through the lookup table, and its
            // listener redraws when the position changes.
            _startingChip = _parent_popup._sng_templete_pk.temp.start_chip;
            _startingChipsSlider.value = _startingChipList.FirstIndexOf(_startingChip);

            _blindUpMinute = _parent_popup._sng_templete_pk.temp.blind_interval;
            _blindUpSlider.value = _blindUpMinuteList.FirstIndexOf(_blindUpMinute);

            // A stored time bank time of 0 means the time bank is off. In that case all three time
            // bank settings fall back to 30 so that turning it on later starts from those values.
            bool is_time_bank = _parent_popup._sng_templete_pk.temp.time_bank_time == 0 ? false : true;
            _time_bank_start_secs = is_time_bank ? _parent_popup._sng_templete_pk.temp.time_bank_time : 30;
            _time_bank_after_hands = is_time_bank ? _parent_popup._sng_templete_pk.temp.time_bank_add_hand : 30;
            _time_bank_after_add_secs = is_time_bank ? _parent_popup._sng_templete_pk.temp.time_bank_add_time : 30;
            ShowGameOption(_time_bank_off_obj, !is_time_bank);
            ShowGameOption(_time_bank_on_obj, is_time_bank);
            if (is_time_bank)
            {
                _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().InitDisplay();
            }
            else
            {
                _time_bank_off_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().InitDisplay();
            }

            // The high/low option appears only for Omaha SI values and is preselected when the
            // template's SI value is a hi-lo variant.
            ShowGameOption(_high_low_obj, ModuleGameType.IsOmaha(_parent_popup._sng_templete_pk.si_no));
            if (_high_low_obj.activeSelf)
            {
                _high_low.SetSelect(ModuleGameType.IsHiLo(_parent_popup._sng_templete_pk.si_no));
            }

            // A template counts as private when it has a non-empty password.
            _is_private_game_set = string.IsNullOrEmpty(_parent_popup._sng_templete_pk.temp.private_pwd) == false;
            if (_is_private_game_set)
            {
                _private_game_input_field.text = _parent_popup._sng_templete_pk.temp.private_pwd;
            }
            else
            {
                _private_game_input_field.text = "";
            }

            _is_auto_create_table_set = _parent_popup._sng_templete_pk.temp.auto_create_yn;
            _is_auto_create_table.SetSelect(_is_auto_create_table_set);

            OnToggleClickprotectedGame(_is_private_game_set);

            // Description is on when the memo holds any non-whitespace text; whitespace-only memos
            // load as off with an empty field.
            _isDescription = !string.IsNullOrWhiteSpace(_parent_popup._sng_templete_pk.temp.memo);
            _descriptionInputField.text = _isDescription ? _parent_popup._sng_templete_pk.temp.memo : string.Empty;
            _descriptionToggles[0].SetSelect(false);
            _descriptionToggles[1].SetSelect(true);
            ShowGameOption(_descriptionOnObj, _isDescription);
            ShowGameOption(_descriptionOffObj, !_isDescription);

            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Stores the new value and refreshes the on-panel's text only while that panel is visible.
        /// The value is still kept while it is hidden.
        /// </summary>
        protected override void OnChangeTimeBankStartSecs(int value)
        {
            _time_bank_start_secs = value;

            if (_time_bank_on_obj.activeSelf == false)
                return;

            _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
        }

        /// <summary>
        /// Stores the hand count; it is sent in every request, even when the time bank is off.
        /// </summary>
        protected override void OnChangeTimeBankAfterHands(int value)
        {
            _time_bank_after_hands = value;

            if (_time_bank_on_obj.activeSelf == false)
                return;

            _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
        }

        /// <summary>
        /// Stores the added seconds; like the hand count, it is sent whether or not the time bank
        /// is on.
        /// </summary>
        protected override void OnChangeTimeBankAfterAddSecs(int value)
        {
            _time_bank_after_add_secs = value;

            if (_time_bank_on_obj.activeSelf == false)
                return;

            _time_bank_on_obj.GetComponent<Lobby_Create_Game_New_Table_TimeBank>().DisplayInfo();
        }

        /// <summary>
        /// Redraws every label and toggle from the current fields. Toggle states are set with
        /// SetIsOnWithoutNotify so the redraw does not trigger the toggles' own change handlers.
        /// Most handlers call this after changing a field.
        /// </summary>
        public override void UpdateViewFullDisplay()
        {
            OnClickUnionGameToggle(_is_union_game == true ? 0 : 1);

            _table_now_select_text.text = string.Format(LocalizationService.Instance.GetTextByKey("label_tablesize_max"), _max_seat_set);
            // Each of the five action-time buttons has two text labels (indices i*2 and i*2+1)
            // that get the same seconds text.
            for (int i = 0; i < 5; i++)
            {
                _action_time_buttons_text[i * 2].text = string.Format(LocalizationService.Instance.GetTextByKey("label_action_sec1"), action_time_secs[i]);
                _action_time_buttons_text[i * 2 + 1].text = string.Format(LocalizationService.Instance.GetTextByKey("label_action_sec1"), action_time_secs[i]);
            }

            if (_game_variant_obj.activeSelf)
            {
                _game_variant_buttons[_game_variant_idx].SetIsOnWithoutNotify(true);
            }
            _action_time_buttons[_action_time_select_index].SetIsOnWithoutNotify(true);

            // Any open buy-in or fee editor is closed so that only the formatted labels show.
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);
            // The check reads the input field's text, not the stored values: if that text is empty
            // or parses to zero or less, every buy-in label shows zero even when _buy_in_set_value
            // is non-zero.
            if (string.IsNullOrEmpty(_total_buy_in_inputfield.text) || GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no)) <= 0)
            {
                _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, 0);
                _fee_text.text = GlobalFunction.DisplayCash(_club_no, 0);
            }
            else
            {
                _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, (_buy_in_set_value + _fee_set_value));
                _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, (_buy_in_set_value + _fee_set_value));
                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
                _fee_text.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            }

            _startingChipsText.text = GlobalFunction.DisplayNumerical(_startingChip);
            _blind_buttons[_blind_button_index].SetIsOnWithoutNotify(true);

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

            _blindUpText.text = GlobalFunction.DisplayNumerical(_blindUpMinute) + " " + LocalizationService.Instance.GetTextByKey("label_minutes");
            _payout_structure_buttons[_payout_structure_index].SetIsOnWithoutNotify(true);

            // Seat limits can change with the variant and seat count, so the plus and minus
            // buttons are rechecked on every redraw.
            ButtonInteractive();
        }

        /// <summary>
        /// Hooks the table size minus and plus handlers into each button's
        /// Lobby_Create_Game_Button_Event component.
        /// </summary>
        public void ButtonLongTouchCallbackReg()
        {
            _max_seat_minus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickTableSizeMinus);
            _max_seat_plus_button.GetComponent<Lobby_Create_Game_Button_Event>().SetCallback(OnClickTableSizePlus);
        }

        /// <summary>
        /// Minus is enabled only above 2 seats. Plus is enabled only below the parent popup's
        /// maximum for the selected variant, the same bounds the two click handlers clamp to.
        /// </summary>
        public void ButtonInteractive()
        {
            int tempMaxSeat = _parent_popup.GetMaxSeat(_game_variant_idx);

            _max_seat_minus_button.interactable = _max_seat_set > 2 ? true : false;
            _max_seat_plus_button.interactable = _max_seat_set < tempMaxSeat ? true : false;
        }

        /// <summary>
        /// Checks the settings and sends a template save request. The network wait overlay is shown
        /// first; each failed check shows a toast and hides the overlay, and any exception also
        /// hides it. The checks run in this order: name length, description, password, buy-in.
        /// </summary>
        public void OnClickSaveTemplete()
        {
            try
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name, NetworkWaitPopup.EType.None);

                // Table names must be 2 to 40 characters long, counted after OnEndEditTableName
                // has trimmed them.
                if (_table_name_set.Length < 2 || _table_name_set.Length > 40)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_name_check"), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }
                if (_isDescription && string.IsNullOrWhiteSpace(_descriptionInputField.text))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_description_error"), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }
                // A private game needs a password of 4 to 8 characters; an empty one gets its own
                // message.
                if (_is_private_game_set == true)
                {
                    if (string.IsNullOrEmpty(_private_game_input_field.text) == true)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_change_password_error1"), true);
                        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                        return;
                    }
                    else if (_private_game_input_field.text.Length < 4 || _private_game_input_field.text.Length > 8)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_protected_pw_error"), true);
                        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                        return;
                    }
                }
                // A buy-in of zero or less is refused. This can happen after a zero total or after
                // OnEndEdit_Fee takes the whole of a 1-unit total as fee.
                if (_buy_in_set_value <= 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200767").ParceNewLine(), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }

                lcs._s_club_sng_templ sng_templ = new lcs._s_club_sng_templ();
                // template_no 0 asks for a new template; when editing, the loaded template's
                // number is sent back so that it is the one saved.
                if (_is_templete_create == true)
                {
                    sng_templ.template_no = 0;
                }
                else
                {
                    sng_templ.template_no = _parent_popup._sng_templete_pk.temp.template_no;
                }
                sng_templ.is_union_game = _is_union_game;
                sng_templ.name = _table_name_set;
                sng_templ.table_max_seat = (byte)_max_seat_set;
                sng_templ.action_time = _action_time_sec_set;
                sng_templ.buyin_cost.buyin = _buy_in_set_value;
                sng_templ.buyin_cost.fee = _fee_set_value;
                sng_templ.start_chip = _startingChip;
                sng_templ.blind_speed = _blind_up_speed_set;
                sng_templ.payout_ty = _payout_type_set;
                sng_templ.autho_buyin_yn = _is_authorized_register_set;
                sng_templ.auto_create_yn = _is_auto_create_table_set;
                sng_templ.blind_interval = (byte)_blindUpMinute;
                if (_is_private_game_set == true)
                {
                    sng_templ.private_pwd = _private_game_input_field.text;
                }
                else
                {
                    sng_templ.private_pwd = "";
                }
                // The time bank is sent as off (0 seconds) when the on-panel is hidden. The hand
                // and seconds settings are sent either way.
                sng_templ.time_bank_time = (byte)(_time_bank_on_obj.activeSelf ? _time_bank_start_secs : 0);
                sng_templ.time_bank_add_hand = (byte)_time_bank_after_hands;
                sng_templ.time_bank_add_time = (byte)_time_bank_after_add_secs;

                sng_templ.memo = _isDescription ? _descriptionInputField.text : string.Empty;
                // The SI number is derived from the variant index and the high/low choice, and the
                // create flag tells the request whether it is a new template.
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Sng_Templ_Save_REQ
                    (_club_no, _parent_popup.GetSINo(_game_variant_idx, IsHighLow()), _is_templete_create, sng_templ);
            }
            catch (Exception)
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
            }
        }

        /// <summary>
        /// Creates a game directly from the panel, with the same checks, overlay handling and
        /// exception handling as OnClickSaveTemplete.
        /// </summary>
        public void OnClickCreateGame()
        {
            try
            {
                FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(this.GetType().Name, NetworkWaitPopup.EType.None);

                if (_table_name_set.Length < 2 || _table_name_set.Length > 40)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_mtt_name_check"), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }
                if (_isDescription && string.IsNullOrWhiteSpace(_descriptionInputField.text))
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_description_error"), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }
                if (_is_private_game_set == true)
                {
                    if (string.IsNullOrEmpty(_private_game_input_field.text) == true)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_change_password_error1"), true);
                        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                        return;
                    }
                    else if (_private_game_input_field.text.Length < 4 || _private_game_input_field.text.Length > 8)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_protected_pw_error"), true);
                        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                        return;
                    }
                }
                if (_buy_in_set_value <= 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("-200767").ParceNewLine(), true);
                    FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
                    return;
                }

                // Unlike the template struct, this option struct carries the club number and SI
                // number itself and has no template number or union flag.
                lcs._s_club_sng_option sng_opt = new lcs._s_club_sng_option();
                sng_opt.club_no = _club_no;
                sng_opt.si_no = _parent_popup.GetSINo(_game_variant_idx, IsHighLow());
                sng_opt.name = _table_name_set;
                sng_opt.table_max_seat = (byte)_max_seat_set;
                sng_opt.action_time = _action_time_sec_set;
                sng_opt.buyin_cost.buyin = _buy_in_set_value;
                sng_opt.buyin_cost.fee = _fee_set_value;
                sng_opt.start_chip = _startingChip;
                sng_opt.blind_speed = _blind_up_speed_set;
                sng_opt.payout_ty = _payout_type_set;
                sng_opt.autho_buyin_yn = _is_authorized_register_set;
                sng_opt.auto_create_yn = _is_auto_create_table_set;
                sng_opt.blind_interval = (byte)_blindUpMinute;
                if (_is_private_game_set == true)
                {
                    sng_opt.private_pwd = _private_game_input_field.text;
                }
                else
                {
                    sng_opt.private_pwd = "";
                }
                sng_opt.time_bank_time = (byte)(_time_bank_on_obj.activeSelf ? _time_bank_start_secs : 0);
                sng_opt.time_bank_add_hand = (byte)_time_bank_after_hands;
                sng_opt.time_bank_add_time = (byte)_time_bank_after_add_secs;

                sng_opt.memo = _isDescription ? _descriptionInputField.text : string.Empty;
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Sng_Create_Game_REQ(sng_opt);
            }
            catch (Exception)
            {
                FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait(true);
            }
        }

        /// <summary>
        /// Stores the name with zero-width space characters (U+200B) trimmed from both ends, so
        /// they do not count toward the 2-to-40 length check.
        /// </summary>
        public void OnEndEditTableName()
        {
            _table_name_set = _table_name_input_field.text.Trim('\u200B');
        }

        /// <summary>
        /// Shows the on or off panel for the private-game option and stores the flag; turning it on
        /// deselects toggle 0, and turning it off selects toggle 1.
        /// </summary>
        public void OnToggleClickprotectedGame(bool is_on_)
        {
            if (is_on_ == true)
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

        /// <summary>
        /// Removes one seat and clamps at 2; for example, pressing minus at 2 seats gives 1, which
        /// is set back to 2.
        /// </summary>
        public void OnClickTableSizeMinus()
        {
            --_max_seat_set;
            if (_max_seat_set <= 2)
            {
                _max_seat_set = 2;
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Adds one seat and clamps at the variant's maximum; for example, with a maximum of 9,
        /// pressing plus at 9 gives 10, which is set back to 9.
        /// </summary>
        public void OnClickTableSizePlus()
        {
            ++_max_seat_set;
            int tempMaxSeat = _parent_popup.GetMaxSeat(_game_variant_idx);
            if (_max_seat_set >= tempMaxSeat)
            {
                _max_seat_set = tempMaxSeat;
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Clicking the current variant does nothing. Switching variants resets the seat count to
        /// the default table size for the game type.
        /// </summary>
        protected void OnClickGameVariableButton(int button_index_)
        {
            if (_game_variant_idx == button_index_)
                return;

            _game_variant_idx = button_index_;
            _max_seat_set = RALVEREL.ModuleCreateTable.GetDefault_TableSize(GetCurrentGameType(), GetTourType());
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Runs while the total is being typed. It normalizes the text and rejects input with more
        /// than two decimal digits or above 10,000,000 in club chips, putting back the last
        /// accepted text and keeping focus in the field.
        /// </summary>
        public void OnValueChanged_TotalBuyIn()
        {
            _total_buy_in_inputfield.text = StringUtils.DistinctZero(StringUtils.ToNumeric(_total_buy_in_inputfield.text));

            if (string.IsNullOrEmpty(_total_buy_in_inputfield.text))
            {
                _total_buy_in_inputfield.SetTextWithoutNotify(string.Empty);
                _total_buy_in_inputfield.ActivateInputField();
                return;
            }
            if (StringUtils.DecimalDigit(_total_buy_in_inputfield.text) > 2)
            {
                _total_buy_in_inputfield.SetTextWithoutNotify(totalbuyIn_before_value_tmp);
                _total_buy_in_inputfield.ActivateInputField();
                return;
            }

            // The cap is parsed with the same currency conversion as the input, so both values are
            // compared in the same units.
            long lm = GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            long lv = GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            if (lm < lv)
            {
                _total_buy_in_inputfield.SetTextWithoutNotify(totalbuyIn_before_value_tmp);
                _total_buy_in_inputfield.ActivateInputField();
                return;
            }

            totalbuyIn_before_value_tmp = _total_buy_in_inputfield.text;
        }

        /// <summary>
        /// Runs when editing of the total ends. It closes both editors and splits the total into
        /// buy-in and fee, or sets both to zero when the field is empty.
        /// </summary>
        public void OnEndEdit_TotalBuyIn()
        {
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);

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
                long lv = GlobalFunction.MoneyInput(_total_buy_in_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                // A positive total below 10 is raised to 10; for example, 5 becomes 10 before the
                // split.
                if (lv > 0 && lv < 10)
                    lv = 10;
                // InputMoney_OutputPer with 90 gives the buy-in share, and the fee takes the rest,
                // so buy-in plus fee always equals lv.
                _buy_in_set_value = GlobalFunction.InputMoney_OutputPer(lv, 90);
                _fee_set_value = lv - _buy_in_set_value;

                _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
                _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Runs while the fee is being typed. Decimal-digit handling matches the total field. Input
        /// is rejected when the buy-in that the fee would leave is above the 10,000,000 cap.
        /// </summary>
        public void OnValueChanged_Fee()
        {
            _fee_inputfield.text = StringUtils.DistinctZero(StringUtils.ToNumeric(_fee_inputfield.text));

            if (string.IsNullOrEmpty(_fee_inputfield.text))
            {
                _fee_inputfield.text = "";
                _fee_inputfield.ActivateInputField();
                return;
            }
            if (StringUtils.DecimalDigit(_fee_inputfield.text) > 2)
            {
                _fee_inputfield.text = fee_before_value_tmp;
                _fee_inputfield.ActivateInputField();
                return;
            }
            
            long lv = GlobalFunction.MoneyInput(_fee_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            // The total is read back from its display label, so it depends on that label matching
            // the stored values.
            long lTotalBuyIn = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            // Buy-in left after the fee: normally total minus fee, for example 1000 - 200 = 800.
            // When the fee is larger than the total, it is derived from the fee with
            // InputMoney_OutputPer using 900.
            long lPer = lTotalBuyIn < lv ? GlobalFunction.InputMoney_OutputPer(lv, 900) : (lTotalBuyIn - lv);
            long lm = GlobalFunction.MoneyInput("10,000,000", _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));

            if (lm < lPer)
            {
                _fee_inputfield.text = fee_before_value_tmp;
                _fee_inputfield.ActivateInputField();
                return;
            }

            fee_before_value_tmp = _fee_inputfield.text;
        }

        /// <summary>
        /// Runs when fee editing ends. It fixes the fee within the current total, recomputes the
        /// buy-in and writes all five labels directly without a full redraw.
        /// </summary>
        public void OnEndEdit_Fee()
        {
            _total_buy_in_inputfield.gameObject.SetActive(false);
            _total_buy_in_textfield.SetActive(true);
            _fee_inputfield.gameObject.SetActive(false);
            _fee_textfield.SetActive(true);

            long lv = GlobalFunction.MoneyInput(_fee_inputfield.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            long lTotalBuyIn = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
            // For a non-zero total the fee is kept between 1 and half the total (integer
            // division). For a total of 1000, a fee of 700 becomes min(500, 700) = 500 and a fee
            // of 0 becomes max(0, 1) = 1. For a total of 1 the fee becomes 1 and the buy-in 0.
            _fee_set_value = lTotalBuyIn == 0 ? 0 : Math.Max(Math.Min(lTotalBuyIn / 2, lv), 1);
            _buy_in_set_value = lTotalBuyIn - _fee_set_value;

            _total_buy_in_inputfield.text = GlobalFunction.DisplayCash(_club_no, (_buy_in_set_value + _fee_set_value));
            _total_buy_in_text.text = GlobalFunction.DisplayCash(_club_no, (_buy_in_set_value + _fee_set_value));
            _buy_in_text.text = GlobalFunction.DisplayCash(_club_no, _buy_in_set_value);
            _fee_inputfield.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
            _fee_text.text = GlobalFunction.DisplayCash(_club_no, _fee_set_value);
        }

        /// <summary>
        /// Stores the flag that is sent as autho_buyin_yn; called through the toggle callback
        /// registered in Awake.
        /// </summary>
        public void OnClickAuthRegister(bool is_on)
        {
            _is_authorized_register_set = is_on;
        }

        /// <summary>
        /// Clicking the current blind button does nothing. Indices 0 to 3 map to slow, standard,
        /// turbo and hyper turbo, and the label is redrawn to match.
        /// </summary>
        public void OnClickBlindStructure(int button_index_)
        {
            if (_blind_button_index == button_index_)
                return;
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
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Opens the blind structure popup for the selected speed, using the SI value set through
        /// SetSI_NO.
        /// </summary>
        public void OnClickBlindStructureDetail()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowTournamentBlindsPopup(_blind_structure_guide_button, _club_no, _blind_up_speed_set, true, si_no);
        }

        /// <summary>
        /// Opens the SNG payout popup in creator mode for the selected payout type.
        /// </summary>
        public void OnClickPayoutStructureDetail()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowTournamentPayOutSNGPopup(_payout_structure_guide_button, TournamentPayOutMTTPopup._e_type.creator, _payout_type_set, true);
        }

        /// <summary>
        /// Clicking the current payout button does nothing; indices 0 to 2 map to the three club
        /// SNG payout types.
        /// </summary>
        public void OnClickPayoutStructure(int button_index_)
        {
            if (_payout_structure_index == button_index_)
                return;
            _payout_structure_index = button_index_;
            if (button_index_ == 0)
            {
                _payout_type_set = tour._e_auto_payout_type.club_sng_type_1;
            }
            else if (button_index_ == 1)
            {
                _payout_type_set = tour._e_auto_payout_type.club_sng_type_2;
            }
            else if (button_index_ == 2)
            {
                _payout_type_set = tour._e_auto_payout_type.club_sng_type_3;
            }
            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Plays "Pressed" on the chosen union toggle and "Normal" on the others. Index 0 makes the
        /// game a union game and any other index makes it a non-union game. It does nothing at all
        /// while the union tab is hidden.
        /// </summary>
        public void OnClickUnionGameToggle(int index_)
        {
            if (_union_select_tab_obj.activeSelf == false)
                return;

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

            // Clicking the same index again only restyles the toggles and leaves _is_union_game
            // unchanged.
            if (_union_toggle_click_index == index_)
            {
                return;
            }
            _union_toggle_click_index = index_;
            if (index_ == 0)
            {
                _is_union_game = true;
            }
            else
            {
                _is_union_game = false;
            }
        }

        /// <summary>
        /// Stores the flag that is sent as auto_create_yn; called through the toggle callback
        /// registered in Awake.
        /// </summary>
        public void OnClickAutoCreateTable(bool is_on)
        {
            _is_auto_create_table_set = is_on;
        }

        /// <summary>
        /// Turning the description off also clears its text, so turning it back on starts empty and
        /// must be filled before saving.
        /// </summary>
        public void OnToggleClickDescription(bool is_on_)
        {
            if (is_on_ == true)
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
        /// Limits the text to 200 characters and 5 lines while typing.
        /// </summary>
        public void LimitDescription(string value)
        {
            _descriptionInputField.text = StringExtensions.LimitCount(value, 200).LimitLine(5);
        }

        /// <summary>
        /// Applies the same limits when editing ends and also runs LimitWhiteSpace on the text.
        /// </summary>
        public void EndDescription(string value)
        {
            _descriptionInputField.text = StringExtensions.LimitCount(value, 200).LimitLine(5).LimitWhiteSpace();
        }

        /// <summary>
        /// Swaps the total label for its input field. The label's amount is converted to a plain
        /// number without commas so that it can be edited and parsed again. It does nothing if the
        /// editor is already open.
        /// </summary>
        public void OnClickTotalBuyinInput()
        {
            if (_total_buy_in_inputfield.gameObject.activeSelf == true)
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
                long lBuyIn = GlobalFunction.MoneyInput(_total_buy_in_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, lBuyIn);
                str = str.Replace(",", "");
                _total_buy_in_inputfield.text = str;
            }

            _total_buy_in_inputfield.gameObject.SetActive(true);
            _total_buy_in_inputfield.ActivateInputField();
        }

        /// <summary>
        /// Same swap for the fee, filling the editor from the fee label's amount.
        /// </summary>
        public void OnClickFeeInput()
        {
            if (_fee_inputfield.gameObject.activeSelf == true)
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
                long lFee = GlobalFunction.MoneyInput(_fee_text.text, _e_currency.club_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no));
                string str = GlobalFunction.DisplayCash(_e_currency.club_chip, _e_currency_symbol.none, lFee);
                str = str.Replace(",", "");
                _fee_inputfield.text = str;
            }

            _fee_inputfield.gameObject.SetActive(true);
            _fee_inputfield.ActivateInputField();
        }

        /// <summary>
        /// Converts the slider value to a table index; the 0.001 keeps a float such as 4.9999 from
        /// truncating to 4 (4.9999 + 0.001 gives index 5).
        /// </summary>
        private void OnChangeStartingChips(float v)
        {
            _startingChip = _startingChipList[(int)(v + 0.001f)];

            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Same conversion for the blind interval slider; for example, position 14 gives 20
        /// minutes.
        /// </summary>
        private void OnChangeBlindLvUpMinutes(float v)
        {
            _blindUpMinute = _blindUpMinuteList[(int)(v + 0.001f)];

            UpdateViewFullDisplay();
        }

        /// <summary>
        /// Empty override; this panel does not handle incoming packets here.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
        }
    }
}
