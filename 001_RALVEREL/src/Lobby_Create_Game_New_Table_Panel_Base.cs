using Localization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Common part of the new-table forms of Lobby_Create_Game_New_Table_Popup (MTT and SNG
    /// panels): table name, table size, game variant and high-low, action time, time bank,
    /// protected game and the union tab. The subclass adds its own tournament options, sends the
    /// create or save request and redraws everything in UpdateViewFullDisplay.
    /// </summary>
    public abstract class Lobby_Create_Game_New_Table_Panel_Base : MonoBehaviour
    {
        /// <summary>Action time choices in seconds, one toggle each (two captions per toggle).</summary>
        protected readonly int[] action_time_secs = new int[] { 10, 15, 20, 25, 30 };

        // Choices offered by the time-bank option popups.
        protected static readonly int[] time_bank_start_secs_list = new int[] { 10, 20, 30, 40, 50, 60 };
        protected static readonly int[] time_bank_after_hands_list = new int[] { 10, 20, 30, 40, 50 };
        protected static readonly int[] time_bank_after_add_secs_list = new int[] { 10, 20, 30, 40, 50, 60 };

        [Header("Content")]
        [SerializeField] protected RectTransform _content_rect;
        [SerializeField] protected RectTransform _content_rt;

        [Header("Union")]
        [SerializeField] protected GameObject _union_select_tab_obj;
        [SerializeField] protected Animator[] _create_union_toggle;

        [Header("Template")]
        [SerializeField] protected GameObject _template_teb_show_obj;
        [SerializeField] protected GameObject _template_teb_hide_obj;

        [Header("Table Name")]
        [SerializeField] protected InputField _table_name_input_field;

        [Header("Table Size")]
        [SerializeField] protected Text _table_now_select_text;
        [SerializeField] protected Button _max_seat_minus_button;
        [SerializeField] protected Button _max_seat_plus_button;

        [Header("Game Variant")]
        [SerializeField] protected GameObject _game_variant_obj;
        [SerializeField] protected Toggle[] _game_variant_buttons;
        [SerializeField] protected GameObject _high_low_obj;
        [SerializeField] protected ToggleEffect2 _high_low;

        [Header("Action Time")]
        [SerializeField] protected Toggle[] _action_time_buttons;
        [SerializeField] protected Text[] _action_time_buttons_text;

        [Header("Time Bank")]
        [SerializeField] protected GameObject _time_bank_on_obj;
        [SerializeField] protected GameObject _time_bank_off_obj;

        [Header("Protected Game")]
        [SerializeField] protected ToggleEffect2[] _private_game_toggles;
        [SerializeField] protected GameObject _private_game_on_obj;
        [SerializeField] protected GameObject _private_game_off_obj;
        [SerializeField] protected InputField _private_game_input_field;

        protected Lobby_Create_Game_New_Table_Popup _parent_popup;

        protected int _club_no;
        protected bool _init;
        protected bool _is_union_game;
        protected bool _is_can_create_union_game;
        protected bool _is_templete_create = true;
        protected int _union_toggle_click_index = -1;

        protected string _table_name_set = string.Empty;
        protected int _max_seat_set;
        protected int _game_variant_idx;
        protected int _action_time_select_index;
        protected int _action_time_sec_set;
        protected bool _is_private_game_set;

        public int _time_bank_start_secs;
        public int _time_bank_after_hands;
        public int _time_bank_after_add_secs;

        /// <summary>Latest blind settings per speed (Tour_Blinds_Latest_RES), handed over by the popup.</summary>
        protected List<lcs.P_Blind_Pair> _blindList;

        protected abstract _e_tour_type GetTourType();

        public abstract void UpdateViewFullDisplay();

        public abstract void ResDataInfo(hs_network.pk_encoder pk);

        public void SetParentPopup(Lobby_Create_Game_New_Table_Popup parent_popup_)
        {
            _parent_popup = parent_popup_;
        }

        public void SetBlindList(List<lcs.P_Blind_Pair> blind_list_)
        {
            _blindList = blind_list_;
        }

        /// <summary>Defaults of a new form, from ModuleCreateTable for the game and tour type.</summary>
        protected virtual void InitialStatic()
        {
            _table_name_set = string.Empty;
            if (_table_name_input_field != null)
                _table_name_input_field.text = string.Empty;

            _game_variant_idx = 0;
            _max_seat_set = ModuleCreateTable.GetDefault_TableSize(GetCurrentGameType(), GetTourType());

            _action_time_sec_set = ModuleCreateTable.GetDefault_ActionTimeSec(GetCurrentGameType(), GetTourType());
            _action_time_select_index = System.Math.Max(0, System.Array.IndexOf(action_time_secs, _action_time_sec_set));

            _time_bank_start_secs = ModuleCreateTable.GetDefault_TimeBankStart(GetCurrentGameType(), GetTourType());
            _time_bank_after_hands = ModuleCreateTable.GetDefault_TimeBankAddHand(GetCurrentGameType(), GetTourType());
            _time_bank_after_add_secs = ModuleCreateTable.GetDefault_TimeBankAddSec(GetCurrentGameType(), GetTourType());

            _is_private_game_set = false;
        }

        /// <summary>The game chosen when the popup was opened (Holdem, Omaha4 or SixPlusHo).</summary>
        protected _e_game GetGame()
        {
            return null != _parent_popup ? _parent_popup.GetGame() : _e_game.Holdem;
        }

        /// <summary>The game with the selected Omaha variant (4, 5 or 6 cards) and high-low applied.</summary>
        protected _e_game GetCurrentGameType()
        {
            return Lobby_Create_Game_New_Table_Popup.ToGame(GetGame(), _game_variant_idx, IsHighLow());
        }

        protected bool IsHighLow()
        {
            return null != _high_low_obj && _high_low_obj.activeSelf && null != _high_low && _high_low.IsSelected();
        }

        /// <summary>
        /// Shows or hides an option block and grows or shrinks the scroll content by its height, so
        /// the form below moves with it. Nothing changes when the block is already in that state.
        /// </summary>
        protected void ShowGameOption(GameObject obj_, bool show_)
        {
            if (null == obj_ || obj_.activeSelf == show_)
                return;

            obj_.SetActive(show_);

            RectTransform rt = obj_.GetComponent<RectTransform>();
            if (null == rt || null == _content_rt)
                return;

            float height = show_ ? rt.sizeDelta.y : -rt.sizeDelta.y;
            _content_rt.sizeDelta = new Vector2(_content_rt.sizeDelta.x, _content_rt.sizeDelta.y + height);
        }

        /// <summary>Action time toggle (index into action_time_secs).</summary>
        public void OnClickActionTime(int index_)
        {
            if (index_ < 0 || index_ >= action_time_secs.Length)
                return;

            _action_time_select_index = index_;
            _action_time_sec_set = action_time_secs[index_];
            UpdateViewFullDisplay();
        }

        /// <summary>Time bank switch of Lobby_Create_Game_New_Table_TimeBank: on shows the three values, off hides them.</summary>
        public void ChangeTimeBankToggle(bool is_on_)
        {
            ShowGameOption(_time_bank_off_obj, !is_on_);
            ShowGameOption(_time_bank_on_obj, is_on_);

            GameObject shown = is_on_ ? _time_bank_on_obj : _time_bank_off_obj;
            if (null != shown)
            {
                var time_bank = shown.GetComponent<Lobby_Create_Game_New_Table_TimeBank>();
                if (null != time_bank)
                    time_bank.InitDisplay();
            }
        }

        public void ShowFilterPopup_TimeBankStartSecs()
        {
            ShowTimeBankFilter("label_action_sec1", time_bank_start_secs_list, _time_bank_start_secs, OnChangeTimeBankStartSecs);
        }

        public void ShowFilterPopup_TimeBankAfterHands()
        {
            ShowTimeBankFilter("label_hands2", time_bank_after_hands_list, _time_bank_after_hands, OnChangeTimeBankAfterHands);
        }

        public void ShowFilterPopup_TimeBankAfterAddSecs()
        {
            ShowTimeBankFilter("label_action_sec1", time_bank_after_add_secs_list, _time_bank_after_add_secs, OnChangeTimeBankAfterAddSecs);
        }

        protected virtual void OnChangeTimeBankStartSecs(int value)
        {
            _time_bank_start_secs = value;
        }

        protected virtual void OnChangeTimeBankAfterHands(int value)
        {
            _time_bank_after_hands = value;
        }

        protected virtual void OnChangeTimeBankAfterAddSecs(int value)
        {
            _time_bank_after_add_secs = value;
        }

        /// <summary>Opens the option list with the values formatted by the key; the chosen value goes to on_change_.</summary>
        private void ShowTimeBankFilter(string format_key_, int[] values_, int current_, System.Action<int> on_change_)
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            var info = new FilterInfo();
            info.title = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_time_bank");
            info.data = new FilterInfo.Data[values_.Length];
            for (int i = 0; i < values_.Length; i++)
            {
                info.data[i] = new FilterInfo.Data()
                {
                    field = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey(format_key_), values_[i]),
                    etc = values_[i]
                };
            }

            int select_idx = System.Math.Max(0, System.Array.IndexOf(values_, current_));
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(info, select_idx, idx_ =>
            {
                if (idx_ < 0 || idx_ >= values_.Length)
                    return;
                on_change_(values_[idx_]);
            });
        }
    }
}
