/*
 * Provides an on-screen numeric keypad that edits a decimal amount. The amount is held both as the
 * typed string and as a long counting hundredths. Every key press builds a candidate string,
 * checks it against the digit and decimal limits, and then goes through UpdateUI. UpdateUI stores
 * the string and the parsed value, redraws the text or the per-digit slots, sets whether OK is
 * enabled, and raises onChangeValue. OK passes the current string and value to onComplete. Parsing
 * and formatting use the invariant culture, so the separator is the same on every device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class UISimpleKeyPad_Number : MonoBehaviour
    {
        public class Info
        {
            public int MinDigit, MaxDigit; // 입력 가능한 단자
            public long Min, Max; // 입력가능한 범위
            public long Current; // 초기값
            public string Title; // 제목
            public string Currency; // 통화코드
            public bool IsDot = true; // 소숫점 입력허용
            public int DotDigit = 2; // 소숫점 자리수 (제한)
        }

        public enum Display
        {
            /// <summary>
            /// One text field showing the whole string, with an optional placeholder and clear
            /// button.
            /// </summary>
            Text,
            /// <summary>
            /// One slot per character in _numberTexts; SetDisplayUI shows only the first max_digit
            /// slots.
            /// </summary>
            NumberPad
        }
        [SerializeField]
        private Display _displayType;
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _currencyText;
        [SerializeField]
        private Text _keypad_text;
        [SerializeField]
        private GameObject _placeholder;
        [SerializeField]
        private Text _placeHolderText;
        [SerializeField]
        private Text[] _numberTexts;
        [SerializeField]
        private GameObject[] _numberGos;
        [SerializeField]
        private Button[] _number_buttons;
        [SerializeField]
        private Button _dot_button;
        [SerializeField]
        private Button _back_button;
        [SerializeField]
        private Button _clear_button;
        [SerializeField]
        private Button _ok_button;

        public int min_digit = 1;
        public int max_digit = 16;
        /// <summary>
        /// The limits are in hundredths, like the keypad value: min_value -1 allows any
        /// non-negative value and max_value 5000 means 50.00.
        /// </summary>
        public long min_value = -1;
        public long max_value = long.MaxValue;

        public UnityEvent<string, long> onComplete = new UnityEvent<string, long>();

        public UnityEvent<string, long> onChangeValue = new UnityEvent<string, long>();

        public delegate string DisplayText(long value, string text);
        /// <summary>
        /// Formats the Text display from the value and the raw string; Start installs OnDisplayText
        /// if no formatter was set before it runs.
        /// </summary>
        public DisplayText onDisplayText;

        private long _keypad_value = 0;
        private string _keypad_string = string.Empty;
        /// <summary>
        /// Counts the separator as well as the digits after it, so 3 allows two decimals;
        /// SetDotDigit adds one for this reason.
        /// </summary>
        private int _dotDigit = 3;
        /// <summary>
        /// Set by LockNumberKey; while it is set, IsPossibleOk accepts whenever max_value is
        /// positive.
        /// </summary>
        private bool _isLock;

        readonly string _decimalSeparator = CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator;

        void Start()
        {
            if (onDisplayText == null)
                onDisplayText = OnDisplayText;

            for (int i = 0; i < _number_buttons.Length; i++)
            {
                // Each lambda captures its own copy of the index, so button i enters digit i and
                // the array must be ordered 0 to 9.
                int idx = i;
                _number_buttons[i].onClick.AddListener(() =>
                {
                    OnClickNumber(idx);
                });
            }

            _ok_button.onClick.AddListener(OnClickOk);
            _back_button.onClick.AddListener(OnClickBack);
            _dot_button.onClick.AddListener(OnClickDot);
            if (_clear_button.IsAssigned())
                _clear_button.onClick.AddListener(OnClickClear);

            // The dot key shows the same invariant separator that is used for parsing.
            _dot_button.GetComponentInChildren<Text>().text = _decimalSeparator;

            SetInteractableOkButton(IsPossibleOk(_keypad_string, _keypad_value));

            SetDisplayUI();
        }

        public void SetTitle(string title)
        {
            _titleText.text = title;
        }

        public void SetDisplayUI()
        {
            if (_displayType == Display.NumberPad)
            {
                // Example: with max_digit 6 and eight slots, slots 0 to 5 are shown and 6 and 7
                // are hidden.
                for (int i = 0; i < _numberGos.Length; i++)
                    _numberGos[i].SetActive((max_digit > i));
            }
        }

        string OnDisplayText(long value, string text)
        {
            // The whole part comes from value / 100, and any fraction is copied from the typed
            // text, so a trailing "12." or "1.50" shows as typed; for "1234.5" the value 123450
            // gives DisplayNumerical(1234) followed by ".5".
            string result = GlobalFunction.DisplayNumerical(value / 100);
            int idx = text.IndexOf(_decimalSeparator, StringComparison.Ordinal);
            if (idx >= 0)
            {
                result += text.Substring(idx);
            }

            return result;
        }

        bool IsPossibleOk(string text_, long value_)
        {
            // When locked with a positive maximum, OK is allowed whatever has been typed.
            if (_isLock && max_value > 0)
                return true;

            // Zero, a string shorter than min_digit or longer than max_digit, and a value outside
            // min_value to max_value are all rejected.
            if (value_ == 0 || text_.Length < min_digit || text_.Length > max_digit || value_ < min_value || value_ > max_value)
                return false;

            switch (_displayType)
            {
                case Display.Text:
                    if (string.IsNullOrWhiteSpace(text_))
                        return false;
                    break;
                case Display.NumberPad:
                    // Because value_ is a whole count of hundredths, this rejects any value below
                    // 1.
                    if (value_ < 0.001f)
                        return false;
                    break;
            }
            
            return true;
        }
        bool IsValidate(string value_)
        {
            // The length limit counts the separator as well as the digits.
            if (value_.Length > max_digit)
                return false;

            // 입력되는 문자열이 숫자인지 확인
            if (!double.TryParse(value_, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                return false;

            int idx = value_.IndexOf(_decimalSeparator, StringComparison.Ordinal);

            // 소숫점일 덜 입력하는 상황이면 true
            // 소숫점 이하자리가 입력 가능한 단자를 넘으면 안됨
            if (idx > 0 && ((value_.Length - idx) > _dotDigit))
                return false;

            return true;
        }

        public void Clear()
        {
            switch (_displayType)
            {
                // Both display types clear by passing an empty string through UpdateUI, which also
                // raises onChangeValue.
                case Display.Text:
                    UpdateUI(string.Empty);
                    break;
                case Display.NumberPad:
                    UpdateUI(string.Empty);
                    break;
            }
        }

        
        public void LockNumberKey(bool isOn)
        {
            _isLock = isOn;
            foreach (var button in _number_buttons)
                button.interactable = !isOn;

            _back_button.interactable = !isOn;
            _dot_button.interactable = !isOn;
            if (_clear_button.IsAssigned())
                _clear_button.interactable = !isOn;

            // When the keys are unlocked, OK depends on the current value being above zero.
            if (_isLock)
                SetInteractableOkButton(max_value > 0);
            else
                SetInteractableOkButton(_keypad_value > 0);
        }

        public void SetMaxValue()
        {
            // The group separators are stripped so the string can be parsed and validated again:
            // 123456789 becomes "1,234,567.89" and then "1234567.89".
            UpdateUI(ValueToString(max_value).Replace(CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator, string.Empty));
        }

        public void UpdateUI(long value)
        {
            UpdateUI(ValueToString(value).Replace(CultureInfo.InvariantCulture.NumberFormat.NumberGroupSeparator, string.Empty));
        }

        public void UseDot(bool isOn)
        {
            _dot_button.interactable = isOn;
        }

        public void SetDotDigit(int digit)
        {
            _dotDigit = digit + 1;
        }

        public static string ValueToString(long value)
        {
            // Divides hundredths back to units; the tiny addition lifts a quotient that lands just
            // below a rounding step, and "#,0.##" keeps at most two decimals, so 12345 gives
            // "123.45" and 1200 gives "12".
            return string.Format(CultureInfo.InvariantCulture, "{0:#,0.##}", (double)value/100 + 0.0001d);
        }
        public static long StringToValue(string str)
        {
            // Scales to hundredths and truncates; the 0.0001 stops a product such as 28.9999999
            // from truncating to 28, so "12.5" gives 1250.
            return (long)(GUtilConvert.ToDouble(str) * 100 + 0.0001d);
        }

        private void UpdateUI(string text_)
        {
            _keypad_string = text_;
            // The value is always derived again from the string, so the two cannot drift apart.
            _keypad_value = StringToValue(_keypad_string);

            switch (_displayType)
            {
                case Display.Text:
                    _keypad_text.text = onDisplayText != null ? onDisplayText(_keypad_value, _keypad_string) : _keypad_string;
                    if (_placeholder.IsAssigned())
                        _placeholder.SetActive(string.IsNullOrWhiteSpace(_keypad_text.text));
                    if (_clear_button.IsAssigned())
                        _clear_button.gameObject.SetActive(!string.IsNullOrWhiteSpace(_keypad_text.text));
                    break;
                case Display.NumberPad:
                    for (int i = 0; i < _numberTexts.Length; i++)
                    {
                        // Each slot shows the character at its position, and slots past the end of
                        // the string are blanked.
                        _numberTexts[i].text = text_.Length > i ? text_[i].ToString() : string.Empty;
                    }

                    break;
            }

            SetInteractableOkButton(IsPossibleOk(_keypad_string, _keypad_value));
            onChangeValue.Invoke(_keypad_string, _keypad_value);
        }

        public void SetInteractableOkButton(bool enableYn)
        {
            _ok_button.interactable = enableYn;
        }

        public void SetCurrency(string c)
        {
            _currencyText.text = c;
        }

        void OnClickNumber(int number)
        {
            // In Text mode a lone "0" is replaced instead of extended, so typing 5 after it gives
            // "5" and not "05".
            string text = _displayType == Display.Text && _keypad_string.Equals("0") ? number.ToString() : _keypad_string + number.ToString();
            if (!IsValidate(text))
                return;

            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            {
                long v = (long)(value * 100 + 0.0001d);
                // An entry above the maximum is clamped to it: with max_value 50000, typing "501"
                // becomes "500".
                if (v > max_value)
                    text = (max_value / 100d).ToString(CultureInfo.InvariantCulture);
            }
                
            UpdateUI(text);
        }

        void OnClickBack()
        {
            string str = _keypad_string;
            if (string.IsNullOrWhiteSpace(str))
                return;

            // Drops the last character, which may be the separator.
            str = str.Remove(str.Length - 1);
            UpdateUI(str);
        }

        void OnClickDot()
        {
            // A dot on empty input becomes "0." so the string never starts with the separator.
            string str = string.IsNullOrWhiteSpace(_keypad_string) ? "0" + _decimalSeparator : _keypad_string + _decimalSeparator;
            if (!IsValidate(str))
                return;

            UpdateUI(str);
        }

        void OnClickClear()
        {
            Clear();
        }

        void OnClickOk()
        {
            switch (_displayType)
            {
                case Display.Text:
                    // Empty Text input is reported as the string "0", while the value is passed on
                    // unchanged.
                    if (string.IsNullOrWhiteSpace(_keypad_string))
                        onComplete.Invoke("0", _keypad_value);
                    else
                        onComplete.Invoke(_keypad_string, _keypad_value);
                    break;
                case Display.NumberPad:
                    onComplete.Invoke(_keypad_string, _keypad_value);
                    break;
            }
        }
    }
}
