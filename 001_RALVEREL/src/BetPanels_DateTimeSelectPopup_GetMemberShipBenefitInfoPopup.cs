/*
 * Provides two panels that each edit four bet-size presets, a popup that picks a start or
 * registration-end time, and a popup that fills in a benefit text. Each bet panel keeps its four
 * values in an int array and, for each slot, the index of the matching preset step, or -1 for a
 * value typed on the keypad. Values load from and save to PlayerPrefs. Plus and minus clicks walk
 * the preset list. The keypad path first buffers the slot so that an empty entry can restore it.
 * The time popup keeps both times side by side and passes them to a caller callback when it
 * closes.
 */
using System;
using System.Globalization;
using System.Text;
using Firebase.Analytics;
using hs_network;
using Localization;
using MPUIKIT;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Quaternion = UnityEngine.Quaternion;
using Screen = UnityEngine.Device.Screen;
using DG.Tweening;
using Cysharp.Threading.Tasks;
using Lofelt.NiceVibrations;
using Newtonsoft.Json;
using Random = UnityEngine.Random;
namespace RALVEREL {
    /// <summary>
    /// Edits four percentage presets. A stored value of 10000 is shown with the localized max
    /// label, not as a number.
    /// </summary>
    public class NormalBetPanel : MonoBehaviour {
        [SerializeField] private Text[] _custom_normal_texts;
        [SerializeField] private Button[] _minus_buttons;
        [SerializeField] private Button[] _plus_buttons;
        [SerializeField] private GameObject[] _select_objs;
        [SerializeField] private CustomizeBettingPopup_old _betting_pop;


        /// <summary>
        /// Current value of each of the four slots, as a whole percent.
        /// </summary>
        private int[] _step_4_per_arr = new int[4];
        /// <summary>
        /// Defaults used when PlayerPrefs has no saved value for a slot.
        /// </summary>
        private int[] _view_per_arr = new int[] { 33, 50, 75, 100 };
        /// <summary>
        /// Ordered steps that plus and minus move through. The first entry is the floor and the
        /// last is the ceiling used by the button states.
        /// </summary>
        private int[] _base_option_per_arr = new int[] { 33, 50, 66, 75, 80, 90, 100, 10000 };

        /// <summary>
        /// Per slot, the index into _base_option_per_arr that equals the current value, or -1 when
        /// the value matches no step.
        /// </summary>
        private int[] _select_idx = new int[4];

        /// <summary>
        /// One buffer shared by all four slots. It holds the slot state from the last OnClickKeypad
        /// so that CancelKeyPad can put it back.
        /// </summary>
        private int _keypad_buffer_idx = -1;
        private int _keypad_buffer_bb = 1000;
        /// <summary>
        /// Reads each slot from PlayerPrefs and finds its index in the step list. The defaults 33,
        /// 50, 75 and 100 map to indices 0, 1, 3 and 6. A saved value such as 60 matches no step
        /// and stays at -1.
        /// </summary>
        public void InitialSetting() {
            for (int i = 0; i < _step_4_per_arr.Length; ++i) {
                _step_4_per_arr[i] = PlayerPrefs.GetInt(string.Format("custom_bet_per_value_{0}", i), _view_per_arr[i]);
                _select_idx[i] = -1;
                for (int j = 0; j < _base_option_per_arr.Length; ++j) {
                    if (_step_4_per_arr[i] == _base_option_per_arr[j]) {
                        _select_idx[i] = j;
                    }
                }
            }

            ShowDisplay();

        }
        /// <summary>
        /// Rewrites the four labels from the stored values and then refreshes both button rows, so
        /// it should be called after any change to the values.
        /// </summary>
        public void ShowDisplay() {
            for (int i = 0; i < _step_4_per_arr.Length; ++i) {
                if (_step_4_per_arr[i] == 10000) {
                    _custom_normal_texts[i].text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_max");
                }
                else {
                    _custom_normal_texts[i].text = string.Format("{0}%", (float)_step_4_per_arr[i]);
                }
            }

            MinusButtonStatus();
            PlusButtonStatus();
        }

        /// <summary>
        /// Minus is enabled only while the slot is above the first step, 33.
        /// </summary>
        public void MinusButtonStatus() {
            for (int i = 0; i < _minus_buttons.Length; ++i) {
                _minus_buttons[i].interactable = _step_4_per_arr[i] > _base_option_per_arr[0];
            }
        }

        /// <summary>
        /// Plus is enabled only while the slot is below the last step, 10000.
        /// </summary>
        public void PlusButtonStatus() {
            for (int i = 0; i < _plus_buttons.Length; ++i) {
                _plus_buttons[i].interactable = _step_4_per_arr[i] < _base_option_per_arr[_base_option_per_arr.Length - 1];
            }
        }

        /// <summary>
        /// Writes under the same keys that InitialSetting reads, so the next InitialSetting
        /// restores these values.
        /// </summary>
        public void SaveCustomOpeningData() {
            for (int i = 0; i < _step_4_per_arr.Length; ++i) {
                PlayerPrefs.SetInt(string.Format("custom_bet_per_value_{0}", i), _step_4_per_arr[i]);
            }
        }
        /// <summary>
        /// Receives keypad input for one slot. An empty string counts as a cancel. Any other string
        /// is taken as a whole percent, marked as a custom value (-1), and shown exactly as it was
        /// typed.
        /// </summary>
        public void updateData(int idx_, string input_data_) {
            if (string.IsNullOrEmpty(input_data_)) {
                CancelKeyPad(idx_);
                return;
            }

            _step_4_per_arr[idx_] = int.Parse(input_data_);
            _select_idx[idx_] = -1;
            _custom_normal_texts[idx_].text = string.Format("{0}%", input_data_);

            MinusButtonStatus();
            PlusButtonStatus();
        }

        /// <summary>
        /// Restores the value and index that OnClickKeypad buffered. Because the buffer is shared,
        /// it holds whichever slot opened the keypad last.
        /// </summary>
        public void CancelKeyPad(int idx_) {
            _step_4_per_arr[idx_] = _keypad_buffer_bb;
            _select_idx[idx_] = _keypad_buffer_idx;
            ShowDisplay();
        }

        /// <summary>
        /// For a custom value, the downward scan keeps assigning each step that is greater than the
        /// value and stops at the first step that is not. This gives the smallest step above the
        /// value: 60 passes 10000 through 66 and stops at 50, giving index 2, which is 66. A custom
        /// value of 10000 or more breaks at once, leaves -1, and falls back to 33.
        /// </summary>
        public void OnClickPlus(int idx_) {
            if (_select_idx[idx_] == -1) {
                for (int i = _base_option_per_arr.Length - 1; i >= 0; --i) {
                    if (_step_4_per_arr[idx_] >= _base_option_per_arr[i]) {
                        break;
                    }

                    _select_idx[idx_] = i;
                }
            }
            else {
                if (_select_idx[idx_] >= _base_option_per_arr.Length) {
                    _select_idx[idx_] = 8;
                }
                else {
                    // A value that sits on a step moves up one step.
                    ++_select_idx[idx_];
                }
            }

            if (_select_idx[idx_] != -1) {
                _step_4_per_arr[idx_] = _base_option_per_arr[_select_idx[idx_]];
            }
            else {
                _step_4_per_arr[idx_] = _base_option_per_arr[0];
            }

            ShowDisplay();
        }

        /// <summary>
        /// For a custom value, the upward scan keeps each step below the value and stops at the
        /// first step that is not. This gives the largest step below the value: 60 keeps 33 and 50,
        /// stops at 66, and ends at index 1, which is 50. A value of 33 or less leaves -1 and falls
        /// back to 33.
        /// </summary>
        public void OnClickMinus(int idx_) {
            if (_select_idx[idx_] == -1) {
                for (int i = 0; i < _base_option_per_arr.Length; ++i) {
                    if (_step_4_per_arr[idx_] <= _base_option_per_arr[i]) {
                        break;
                    }

                    _select_idx[idx_] = i;
                }
            }
            else {
                // A value that sits on a step moves down one step, held at index 0.
                if (_select_idx[idx_] <= 0) {
                    _select_idx[idx_] = 0;
                }
                else {
                    --_select_idx[idx_];
                }
            }

            if (_select_idx[idx_] != -1) {
                _step_4_per_arr[idx_] = _base_option_per_arr[_select_idx[idx_]];
            }
            else {
                _step_4_per_arr[idx_] = _base_option_per_arr[0];
            }

            ShowDisplay();
        }


        /// <summary>
        /// Saves the slot before the keypad opens, so that CancelKeyPad can restore it. The true
        /// argument tells the popup that the request comes from this percentage panel.
        /// </summary>
        public void OnClickKeypad(int idx_) {
            _keypad_buffer_bb = _step_4_per_arr[idx_];
            _keypad_buffer_idx = _select_idx[idx_];

            _betting_pop.OnClick(true, idx_);
        }

        public void SelctObject(int idx_, bool active_) {
            _select_objs[idx_].SetActive(active_);
        }
    }

    /// <summary>
    /// Edits four opening presets, stored in tenths of a big blind. For example, 25 is shown as
    /// "2.5 BB". The values 1000 and 2000 are shown with the localized pot and max labels.
    /// </summary>
    public class OpeningBetPanel : MonoBehaviour {
        [SerializeField] private Text[] _custom_opening_texts;
        [SerializeField] private Button[] _minus_buttons;
        [SerializeField] private Button[] _plus_buttons;
        [SerializeField] private GameObject[] _select_objs;
        [SerializeField] private CustomizeBettingPopup_old _betting_pop;


        private int[] _step_4_bb_arr = new int[4];
        private int[] _view_bb_arr = new int[] { 20, 30, 40, 1000 };
        /// <summary>
        /// Ordered steps, in tenths of a BB. The pot value 1000 and the max value 2000 are the last
        /// two steps.
        /// </summary>
        private int[] _base_option_bb_arr = new int[] { 20, 25, 30, 35, 40, 45, 50, 1000, 2000 };

        private int[] _select_idx = new int[4];

        private int _keypad_buffer_idx = -1;
        private int _keypad_buffer_bb = 1000;
        /// <summary>
        /// Works the same way as the percentage panel, but uses the bb keys. The defaults 20, 30,
        /// 40 and 1000 map to indices 0, 2, 4 and 7.
        /// </summary>
        public void InitialSetting() {
            for (int i = 0; i < _step_4_bb_arr.Length; ++i) {
                _step_4_bb_arr[i] = PlayerPrefs.GetInt(string.Format("custom_bet_bb_value_{0}", i), _view_bb_arr[i]);
                _select_idx[i] = -1;
                for (int j = 0; j < _base_option_bb_arr.Length; ++j) {
                    if (_step_4_bb_arr[i] == _base_option_bb_arr[j]) {
                        _select_idx[i] = j;
                    }
                }
            }

            ShowDisplay();
        }

        public void ShowDisplay() {
            for (int i = 0; i < _step_4_bb_arr.Length; ++i) {
                if (_step_4_bb_arr[i] == 1000) {
                    _custom_opening_texts[i].text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_pot");
                }
                else if (_step_4_bb_arr[i] == 2000) {
                    _custom_opening_texts[i].text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_max");
                }
                else {
                    // Divides by 10 as a float to turn tenths into BB, so 35 is shown as 3.5 BB.
                    _custom_opening_texts[i].text = string.Format("{0} BB", (float)_step_4_bb_arr[i] / 10);
                }
            }

            MinusButtonStatus();
            PlusButtonStatus();
        }

        public void MinusButtonStatus() {
            for (int i = 0; i < _minus_buttons.Length; ++i) {
                _minus_buttons[i].interactable = _step_4_bb_arr[i] > _base_option_bb_arr[0];
            }
        }

        public void PlusButtonStatus() {
            for (int i = 0; i < _plus_buttons.Length; ++i) {
                _plus_buttons[i].interactable = _step_4_bb_arr[i] < _base_option_bb_arr[_base_option_bb_arr.Length - 1];
            }
        }

        public void SaveCustomOpeningData() {
            for (int i = 0; i < _step_4_bb_arr.Length; ++i) {
                PlayerPrefs.SetInt(string.Format("custom_bet_bb_value_{0}", i), _step_4_bb_arr[i]);
            }
        }
        public void updateData(int idx_, string input_data_) {
            if (string.IsNullOrEmpty(input_data_)) {
                CancelKeyPad(idx_);
                return;
            }

            // Parses the typed BB amount with the invariant culture and rounds it to tenths. "2.5"
            // becomes 25, and "2.54" becomes 25 as well.
            _step_4_bb_arr[idx_] = Mathf.RoundToInt(float.Parse(input_data_, CultureInfo.InvariantCulture)*10);
            _select_idx[idx_] = -1;
            // The label shows the raw input until ValidateData rewrites it from the stored value.
            _custom_opening_texts[idx_].text = string.Format("{0} BB", input_data_);

            MinusButtonStatus();
            PlusButtonStatus();
        }

        public void CancelKeyPad(int idx_) {
            _step_4_bb_arr[idx_] = _keypad_buffer_bb;
            _select_idx[idx_] = _keypad_buffer_idx;
            ShowDisplay();
        }

        /// <summary>
        /// Uses the same next-step search as the percentage panel. A custom 27 stops at 25 and
        /// moves up to index 2, which is 30.
        /// </summary>
        public void OnClickPlus(int idx_) {
            if (_select_idx[idx_] == -1) {
                for (int i = _base_option_bb_arr.Length - 1; i >= 0; --i) {
                    if (_step_4_bb_arr[idx_] >= _base_option_bb_arr[i]) {
                        break;
                    }

                    _select_idx[idx_] = i;
                }
            }
            else {
                if (_select_idx[idx_] >= _base_option_bb_arr.Length) {
                    _select_idx[idx_] = 8;
                }
                else {
                    ++_select_idx[idx_];
                }
            }

            if (_select_idx[idx_] != -1) {
                _step_4_bb_arr[idx_] = _base_option_bb_arr[_select_idx[idx_]];
            }
            else {
                _step_4_bb_arr[idx_] = _base_option_bb_arr[0];
            }

            ShowDisplay();
        }

        /// <summary>
        /// Uses the same previous-step search. A custom 27 keeps 20 and 25 and then stops at 30,
        /// which gives 25.
        /// </summary>
        public void OnClickMinus(int idx_) {
            if (_select_idx[idx_] == -1) {
                for (int i = 0; i < _base_option_bb_arr.Length; ++i) {
                    if (_step_4_bb_arr[idx_] <= _base_option_bb_arr[i]) {
                        break;
                    }

                    _select_idx[idx_] = i;
                }
            }
            else {
                if (_select_idx[idx_] <= 0) {
                    _select_idx[idx_] = 0;
                }
                else {
                    --_select_idx[idx_];
                }
            }

            if (_select_idx[idx_] != -1) {
                _step_4_bb_arr[idx_] = _base_option_bb_arr[_select_idx[idx_]];
            }
            else {
                _step_4_bb_arr[idx_] = _base_option_bb_arr[0];
            }

            ShowDisplay();
        }


        public void OnClickKeypad(int idx_) {
            _keypad_buffer_bb = _step_4_bb_arr[idx_];
            _keypad_buffer_idx = _select_idx[idx_];

            // The false argument marks the request as coming from the opening panel.
            _betting_pop.OnClick(false, idx_);
        }

        public void SelctObject(int idx_, bool active_) {
            _select_objs[idx_].SetActive(active_);
        }

        /// <summary>
        /// A stored 0, for example from typing "0" or "0.04", is undone from the keypad buffer. Any
        /// other value has its label rebuilt from the stored tenths, so "2.50" is shown as "2.5
        /// BB".
        /// </summary>
        public void ValidateData(int idx_)
        {
            if (_step_4_bb_arr[idx_] == 0)
            {
                CancelKeyPad(idx_);
                return;
            }
            _custom_opening_texts[idx_].text = string.Format("{0} BB", (float)_step_4_bb_arr[idx_] / 10);
        }
    }

    /// <summary>
    /// Lets the user pick a date, hour and minute for either the start time or the registration-end
    /// time, validates the pair, and reports it through a callback passed in the popup parameters.
    /// </summary>
    public class DateTimeSelectPopup : BottomPopupMonoBehaviour, IUpdateTime {
        [SerializeField]
        private Button _confirmButton;
        [SerializeField]
        private Text _date_text;
        [SerializeField]
        private TimeSelectPopup_DatePickPanel _date, _hour, _minute;

        private long _gc_key;

        public override long onGetGCKey() { return _gc_key; }
        public DateTimeSelectPopup() : base(PopupController.PopupType.DateTimeSelect) {
        }
        public enum eTimeType {
            start = 0,
            reg = 1,
        }
        /// <summary>
        /// Index 0 holds the start time and index 1 the registration time, matching the eTimeType
        /// values. Because the array is a field, a time that is not passed in stays from the
        /// previous showing.
        /// </summary>
        private readonly long[] _newTimes = new long[2];

        public enum ePopupType {
            none = 0,
            create_table_multiday,
        }
        
        private ePopupType _popupType = ePopupType.none;
        private eTimeType _timeType = eTimeType.start;
        /// <summary>
        /// Stays null until OnClickConfirm assigns it. ClosePopup passes it to the callback either
        /// way.
        /// </summary>
        private long[] _result;
        private Action<long[]> _onComplete = null;

        /// <summary>
        /// The confirm listener is added once, when the component starts, and not on each showing.
        /// </summary>
        protected override void Start() {
            base.Start();
            _confirmButton.onClick.AddListener(OnClickConfirm);
        }

        public override bool ShowPopup() {
            base.ShowPopup();

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

            // The type parameter is always read. The remaining parameters are optional and keep
            // their earlier values when they are missing.
            _popupType = (ePopupType)_vParam.GetInt("type");
            if (_vParam.IsExistKey("time_type")) {
                _timeType = (eTimeType)_vParam.GetInt("time_type");
            }
            if (_vParam.IsExistKey("start_time")) {
                _newTimes[0] = _vParam.GetLong("start_time");
            }
            if (_vParam.IsExistKey("reg_time")) {
                _newTimes[1] = _vParam.GetLong("reg_time");
            }

            if (_vParam.IsExistKey("onComplete")) {
                _onComplete = (Action<long[]>)_vParam.GetObject("onComplete");
            }

            // Any time that is still 0 after the parameters are read is filled from
            // GlobalTimeManager's initial start and registration times.
            long init_time = 0;
            long reg_time = 0;
            GlobalTimeManager.SetInitTime(ref init_time, ref reg_time);

            if (0L == _newTimes[0]) {
                _newTimes[0] = init_time;
            }

            if (0L == _newTimes[1]) {
                _newTimes[1] = reg_time;
            }

            SetDispTime();
            return true;
        }

        /// <summary>
        /// Runs the callback before the base close, on every close path, including the close that
        /// follows a start-time response.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false) {
            _onComplete?.Invoke(_result);
            base.ClosePopup(auto_close_);
        }

        public override void ResDataInfo(pk_encoder pk) {
            base.ResDataInfo(pk);

            if (pk is lcs_club.P_Club_Set_StartTime_RES) {
                OnClickClose();
            }
        }

        private void SetDispTime() {
            _date.ClearData();
            _hour.ClearData();
            _minute.ClearData();

            // The pickers start at whichever time _timeType selects. The other entry is kept but
            // not shown.
            long time = _newTimes[(int)_timeType];
            int page = 30;
            _date.Init(TimeSelectPopup_DatePickPanel._e_type.date, time, page);
            _hour.Init(TimeSelectPopup_DatePickPanel._e_type.hour, time, page);
            _minute.Init(TimeSelectPopup_DatePickPanel._e_type.minute, time, page);
        }

        /// <summary>
        /// Rebuilds the selected time from the three pickers. It skips the update while any picker
        /// is empty. The date string must be at least 10 characters long, because only its first 10
        /// are parsed, together with hour, minute and zero seconds.
        /// </summary>
        public void UpdateDate() {
            if(string.IsNullOrEmpty(_date.GetCurString()) ||
               string.IsNullOrEmpty(_hour.GetCurString()) ||
               string.IsNullOrEmpty(_minute.GetCurString()))
                return;

            string strTime = _date.GetCurString().Substring(0, 10) + " " + _hour.GetCurString() + ":" + _minute.GetCurString() + ":00";
            _newTimes[(int)_timeType] = GlobalTimeManager.ToSVTime(Convert.ToDateTime(strTime), false);

            string setTime = $"{_date.GetCurString()} {_hour.GetCurString()}:{_minute.GetCurString()}";
            _date_text.text = setTime;
        }

        /// <summary>
        /// Requires a nonzero start time that is later than now, converted the same way as
        /// UpdateDate does. Unless the popup is for a multiday table, it also requires a nonzero
        /// registration time that is strictly earlier than the start time. Each failure shows its
        /// own toast.
        /// </summary>
        private bool CheckTime() {
            // 시작 시간 없음
            if (0L == _newTimes[0]) {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_5"), true);
                return false;
            }

            // 시작시간 <= 현재시간
            if (GlobalTimeManager.ToSVTime(DateTime.Now, false) >= _newTimes[0]) {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_4"), true);
                return false;
            }

            if (ePopupType.create_table_multiday != _popupType) {
                // 등록 종료 시각 없음 
                if (0L == _newTimes[1]) {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_time_set_error_3"), true);
                    return false;
                }

                // 등록종료 시간 >= 시작시간
                if (_newTimes[1] >= _newTimes[0]) {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("-200779"), true);
                    return false;
                }
            }

            return true;
        }

        private void OnClickConfirm() {
            if (CheckTime()) {
                // Passes the popup's own array to the callback, not a copy.
                _result = _newTimes;
                OnClickClose();
            }
        }
    }

    /// <summary>
    /// Shows the loyalty benefit text: an intro line, a blank line, six level lines and a closing
    /// line.
    /// </summary>
    public class GetMemberShipBenefitInfoPopup : BottomPopupMonoBehaviour {

        [SerializeField]
        private Text _loyaltyBonusDetail;
        
        public GetMemberShipBenefitInfoPopup() : base(RALVEREL.PopupController.PopupType.GetMemberShipBenefitInfoPopup) {

        }

        public override bool ShowPopup() {
            RectTransform rt = transform.GetComponent<RectTransform>();

            // Offsets are applied only when the object has a RectTransform.
            if (!rt.IsNull())
                UIUtil.SetOffsets(rt);

            _loyaltyBonusDetail.text = new StringBuilder()
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_benefit_loyalty_bonus_1"))
                .AppendLine()
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_1"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_2"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_3"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_4"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_5"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_loyalty_level_6"))
                .AppendLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_benefit_loyalty_bonus_2"))
                .ToString();
            return true;
        }
    }
}
