/*
 * Shows an amount held in a UISimpleKeyPad_Number.Info as value/100 with thousands separators, and
 * on click opens the keypad popup to edit it. While the popup is open, a select line appears, the
 * moving panel slides up if the button sits too low, and SetValue keeps the label in step with the
 * typed text. The value held before opening is kept in _completeValue and replaced only when the
 * keypad completes with acceptable input. On close, the panel slides back, the label and Info take
 * that value, and onComplete fires with it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;

namespace RALVEREL {

    /// <summary>
    /// 키패드를 호출하는 버튼
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class ShowKeypadButton : UIMonoBehaviour
    {
        [SerializeField]
        Button _button;
        [SerializeField]
        Text _text;
        [SerializeField]
        Transform _moveTrans;

        [SerializeField]
        GameObject _selectLineGo;

        Vector3 _defaultLocalPos;
        public UnityEvent<long> onComplete = new UnityEvent<long>();
        public UISimpleKeyPad_Number.DisplayText OnChangeKeyPad;

        UISimpleKeyPad_Number.Info _info;
        public UISimpleKeyPad_Number.Info Info => _info;


        /// <summary>
        /// Holds the value restored on close: the value from before opening, or the last accepted
        /// completion.
        /// </summary>
        private long _completeValue;
        public void ToMin()
        {
            SetCompleteValue(_info.Min);
        }

        public void ToMax()
        {
            SetCompleteValue(_info.Max);
        }

        void Start()
        {
            _button.onClick.AddListener(OnClickShowKeypad);
            _defaultLocalPos = _moveTrans.localPosition;
        }

        /// <summary>
        /// Unity calls Reset in the editor when the component is added or reset, which fills in the
        /// required Button.
        /// </summary>
        void Reset()
        {
            _button = GetComponent<Button>();
        }

        public void SetKeyPadInfo(UISimpleKeyPad_Number.Info info)
        {
            _info = info;
            SetCompleteValue(info.Current);
        }


        void SetValue(string text, long value)
        {
            _info.Current = value;
            // A custom formatter takes priority and receives the raw value and the typed text.
            if(OnChangeKeyPad != null)
            {
                _text.text = OnChangeKeyPad(value, text);
                return;
            }
            bool dotCheck = text.Contains(CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator);
            if (string.IsNullOrEmpty(text))
            {
                _text.text = string.Empty;
            }
            else
            {
                if (dotCheck)
                {
                    // Keeps the whole part of value/100 with separators and appends the typed text
                    // from the separator on. For example, text "1234.5" with value 123450 gives
                    // "1,234" + ".5".
                    string subStr = text.Remove(0, text.IndexOf(CultureInfo.InvariantCulture.NumberFormat.CurrencyDecimalSeparator, System.StringComparison.Ordinal));
                    _text.text = (value / 100).ToString("N0") + subStr;
                }
                else
                {
                    // With no separator, the value is shown as value/100 with up to two decimals
                    // after adding 0.00001. For example, 12345 gives 123.45001, which shows as
                    // "123.45", and 100000 shows as "1,000".
                    _text.text = string.Format(CultureInfo.InvariantCulture, "{0:#,0.##}", value / 100d + 0.00001);
                }
            }                     
        }

        public void SetCompleteValue(long value, string text = "")
        {
            if(_info != null)
            {
                _info.Current = value;
            }
            if (OnChangeKeyPad != null)
            {
                _text.text = OnChangeKeyPad(value, string.Format(CultureInfo.InvariantCulture, "{0:#,0.##}", value / 100d + 0.00001));
                return;
            }
            _text.text = string.Format(CultureInfo.InvariantCulture, "{0:#,0.##}", value / 100d + 0.00001);
        }

        void OnClickShowKeypad()
        {
            if(_info == null)
            {
                return;
            }
            // Info.Current is zeroed for the popup while the earlier value waits in
            // _completeValue, so closing without an accepted completion restores it.
            _completeValue = _info.Current;
            _info.Current = 0;

            // y is the button's world height minus (970 + half its height) scaled by lossyScale.y.
            // For example, with position 800, height 100 and scale 1, y is 800 − 1020 = −220, so
            // the panel moves up by 220.
            var y = (this.transform.position.y - (970 + this.rectTransform.sizeDelta.y / 2) * transform.lossyScale.y);
            if(y < 0)
            {
                var pos = _moveTrans.position;
                pos.y -= y;
                _moveTrans.DOMoveY(pos.y, 0.25f).SetEase(Ease.OutQuad);
            }

            _selectLineGo.gameObject.SetActive(true);
            FSMonoSingleton<PopupManager>.Instance.ShowKeyPadNumberPopup(_info, (text, value) =>
            {
                // A completion is accepted only if the label is not blank and the typed value (set
                // in Info by SetValue) is at least Min.
                if (!string.IsNullOrWhiteSpace(_text.text) && _info.Current >= _info.Min)
                {
                    _completeValue = value;
                }
            }, SetValue, onClose: () =>
            {
                _selectLineGo.gameObject.SetActive(false);
                // The panel goes back to its local Y saved in Start, using a quicker 0.06s tween.
                _moveTrans.DOLocalMoveY(_defaultLocalPos.y, 0.06f).SetEase(Ease.OutQuad);
                SetCompleteValue(_completeValue);
                onComplete.Invoke(_completeValue);
            });


            // The label starts empty and fills through SetValue as keys are typed.
            _text.text = string.Empty;
        }
    }
}
