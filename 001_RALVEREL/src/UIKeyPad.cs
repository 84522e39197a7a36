/*
 * A numeric keypad that builds an amount as a buffer of characters. SetData sets the currency,
 * exchange value, limits and callbacks and seeds the buffer from a display amount. Start wires
 * each key button so that pressing it types its GameObject name. Each key press checks a copy of
 * the buffer and commits it only if every check passes; backspace drops the last character. After
 * each change, UpdateEnterBtn enables confirm when GetMoney lies within the limits and sends
 * GetString to the change callback. OnEnable clears the limits and buffer, so SetData has to come
 * after enabling.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class UIKeyPad : MonoBehaviour
    {
        [SerializeField]
        Button[] _key_pad_buttons = null;
        [SerializeField]
        Button _back_pad_button = null;
        [SerializeField]
        GGButtonEx _btnEnter;

        public delegate void callback_OnChangeValue(string value_);
        public delegate void callback_OnClickEnter(long value_);
        public delegate void callback_OnClickCancel();

        callback_OnChangeValue _callback_OnChangeValue = null;
        callback_OnClickEnter _callback_OnClickEnter = null;
        callback_OnClickCancel _callback_OnClickCancel = null;

        List<char> _viewerBuffer = new List<char>();

        _e_currency _currency;
        _e_currency_symbol _currency_symbo;

        long _exchange_vlaue = 0;
        long _minMoney;
        long _maxMoney;

        bool _use_chip_in_bb = false;
        bool _is_force_confirm_lock = false;

        public void SetData(bool use_chip_in_bb_, _e_currency currency_, _e_currency_symbol currency_symbo_, long display_money_, long minMoney_, long maxMoney_, callback_OnChangeValue callback_OnChangeValue_, callback_OnClickEnter callback_OnClickEnter_, callback_OnClickCancel callback_OnClickCancel_ = null, bool init_keypad_ = false)
        {
            _use_chip_in_bb = use_chip_in_bb_;
            _currency = currency_;
            _currency_symbo = currency_symbo_;
            _minMoney = minMoney_;
            _maxMoney = maxMoney_;

            _callback_OnChangeValue = callback_OnChangeValue_;
            _callback_OnClickEnter = callback_OnClickEnter_;
            _callback_OnClickCancel = callback_OnClickCancel_;

            decimal display_value = display_money_;
            _exchange_vlaue = GlobalFunction.GetExchangeValue(_currency, _currency_symbo);
            if (0 < _exchange_vlaue)
            {
                // A positive exchange value divides the display amount. For example, 12345 with an
                // exchange value of 100 becomes 123.45, seeding the buffer with "123.45".
                display_value = display_money_ / (decimal)_exchange_vlaue;
            }

            var str_value = display_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            char[] char_value = str_value.ToCharArray();
            _viewerBuffer.Clear();
            foreach (var item in char_value)
            {
                _viewerBuffer.Add(item);
            }

            if (init_keypad_)
            {
                // init_keypad_ throws away the seeded digits so input starts empty.
                _viewerBuffer.Clear();
            }

            if (_e_currency.tour_chip == _currency)
            {
                // check default button name is '.' 
                for (int i = 0; i < _key_pad_buttons.Length; ++i)
                {
                    if (_key_pad_buttons[i].name == ".")
                    {
                        // For tour_chip, the '.' key is usable only when GetDotCount allows at
                        // least one decimal place.
                        _key_pad_buttons[i].interactable = 0 == GetDotCount() ? false : true;
                    }
                }
            }

            UpdateEnterBtn();
        }

        void OnEnable()
        {

            // With both limits at zero, only an amount of 0 passes the confirm check until SetData
            // runs.
            _exchange_vlaue = 0;
            _minMoney = 0;
            _maxMoney = 0;
            _viewerBuffer.Clear();

            UpdateEnterBtn();
        }

        void Start()
        {
            for (int i = 0; i < _key_pad_buttons.Length; ++i)
            {
                var number = _key_pad_buttons[i].name;
                // Each button's name must be exactly one character, because char.Parse throws for
                // any other length when the key is pressed.
                this._key_pad_buttons[i].onClick.AddListener(() => { this.onClickNumberKeypad(number); });
            }

            this._back_pad_button.onClick.AddListener(() => { this.onClickBackButton(); });
        }

        int GetDotCount()
        {
            if (_use_chip_in_bb && LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
            {
                // Chips-in-BB mode always allows exactly one decimal place.
                return 1;
            }

            // Decimal places are floor(log10(exchange value)): 100 gives 2, 1000 gives 3, and
            // anything from 1 to 9 gives 0.
            int count = (int)System.Math.Floor(System.Math.Log10(_exchange_vlaue));
            return count <= 0 ? 0 : count;
        }


        void onClickNumberKeypad(string number_)
        {
            // Work on a copy so a rejected key leaves _viewerBuffer unchanged.
            List<char> buffer = new List<char>(_viewerBuffer);

            // limit count
            if (16 <= buffer.Count)
            {
                return;
            }

            // check dot point
            if (number_ == ".")
            {
                // The point is refused when no decimal places are allowed or one is already
                // present. A leading point is typed as "0.".
                if (GetDotCount() == 0)
                {
                    return;
                }

                if (buffer.Exists(element => element == '.'))
                {
                    return;
                }

                if (buffer.Count == 0)
                {
                    buffer.Add(char.Parse("0"));
                }
            }
            else
            {
                // A lone "0" is replaced by the next digit and a second "0" is ignored, so "05"
                // never forms.
                if (buffer.Count == 1 && buffer[0] == '0')
                {
                    if (number_ == "0")
                    {
                        return;
                    }

                    buffer.Clear();
                }

                // check dot decimal
                var index = buffer.FindIndex(x => x == '.');
                if (-1 != index)
                {
                    // Counts the digits after the point. For example, "12.34" has the point at
                    // index 2 and a count of 5, giving 2, so with 2 places allowed a further digit
                    // is refused.
                    var dotDigit = (buffer.Count - (index + 1));
                    if (GetDotCount() == dotDigit)
                    {
                        return;
                    }
                }
            }

            buffer.Add(char.Parse(number_));

            // limit value
            if (_maxMoney != 0 && _maxMoney < GetMoney(buffer))
            {
                return;
            }

            _viewerBuffer = buffer;

            UpdateEnterBtn();
        }

        public void onClickBackButton()
        {
            if (_viewerBuffer.Count == 0)
            {
                return;
            }

            // For example, "12." becomes "12".
            _viewerBuffer.RemoveAt(_viewerBuffer.Count - 1);
            UpdateEnterBtn();
        }

        public void ShowKeyPad(bool show_)
        {
            this.gameObject.SetActive(show_);
        }

        void UpdateEnterBtn()
        {
            if (_btnEnter.IsAssigned())
            {
                // The force lock keeps confirm disabled whatever the amount.
                if (_is_force_confirm_lock)
                {
                    _btnEnter.SetDisable(true);
                }
                else
                {
                    _btnEnter.SetDisable(CheckEnableConfirmBtn() == false);
                }
            }

            if (_callback_OnChangeValue != null)
            {
                _callback_OnChangeValue(GetString());
            }
        }

        public string GetString(List<char> buffer_ = null)
        {
            if (buffer_ == null)
            {
                buffer_ = _viewerBuffer;
            }

            // No any numbers
            if (buffer_.Count == 0)
            {
                return "";
            }

            string number = "";
            foreach (var digit in buffer_)
            {
                number += digit.ToString();
            }

            // 소수점으로 시작하면 앞에 0을 추가
            if ('.' == buffer_[0])
            {
                number = "0" + number;
            }

            return number;
        }

        bool CheckEnableConfirmBtn()
        {
            long value = GetMoney();
            // Both limits are inclusive.
            if (_minMoney <= value && _maxMoney >= value)
            {
                return true;
            }

            return false;
        }

        public long GetMoney(List<char> buffer_ = null)
        {
            if (buffer_ == null)
            {
                buffer_ = _viewerBuffer;
            }

            string number = GetString(buffer_);

            // No any number
            if (buffer_.Count == 0)
            {
                return 0;
            }

            // 소수점을 제거
            if (buffer_[buffer_.Count - 1] == '.')
            {
                number = number.Replace(".", "");
            }

            if (_use_chip_in_bb && LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
            {
                // In chips-in-BB mode, the text is converted as club_chip in USD whatever currency
                // was set.
                return GlobalFunction.MoneyInput(number, _e_currency.club_chip, _e_currency_symbol.USD);
            }

            return GlobalFunction.MoneyInput(number, _currency, _currency_symbo);
        }

        public void OnClickEnter()
        {
            if (_callback_OnClickEnter != null)
            {
                // The range is not checked here; the confirm button's disabled state is the only
                // guard shown.
                _callback_OnClickEnter(GetMoney());
            }
        }

        public void OnClickCancel()
        {
            // The keypad is hidden before the cancel callback runs.
            gameObject.SetActive(false);

            if (_callback_OnClickCancel != null)
            {
                _callback_OnClickCancel();
            }
        }

        public void ForceDisableConfirmButton(bool is_lock_)
        {
            // Only stores the flag, which takes effect at the next UpdateEnterBtn, such as the
            // next key press.
            _is_force_confirm_lock = is_lock_;
        }
    }
}
