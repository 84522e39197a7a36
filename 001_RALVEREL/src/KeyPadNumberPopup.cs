/*
 * Hosts a UISimpleKeyPad_Number inside a bottom popup. ShowPopup copies digit limits, value range,
 * title, currency and decimal settings from the Info in the popup parameters onto the keypad. It
 * also forwards the keypad's completion and change events to the caller's callbacks, and
 * completion closes the popup. The optional onClose callback runs from both ClosePopup and
 * OnClickClose.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class KeyPadNumberPopup : BottomPopupMonoBehaviour
    {
        [SerializeField]
        UISimpleKeyPad_Number _keyPad;
        UnityAction _onClose;

        public KeyPadNumberPopup() : base(PopupController.PopupType.KeyPadNumber) { }

        public override bool ShowPopup()
        {
            var rectTransform = transform.GetComponent<RectTransform>();
            rectTransform?.SetOffsets(0, 0, 0, 0);

            // These are direct casts, so a parameter of the wrong type throws
            // InvalidCastException. Info must not be null because its properties are read right
            // away, while the three callbacks may be null.
            var info = (UISimpleKeyPad_Number.Info)_vParam.GetObject("info");
            var onComplete = (UnityAction<string, long>)_vParam.GetObject("onComplete");
            var onChange = (UnityAction<string, long>)_vParam.GetObject("onChange");
            _onClose = (UnityAction)_vParam.GetObject("onClose"); ;

            _keyPad.min_digit = info.MinDigit;
            _keyPad.max_digit = info.MaxDigit;

            // 최소에서 최대사이로 제한 또는 소수점 아래 l0자리제한을 설정
            _keyPad.min_value = info.Min;
            _keyPad.max_value = info.Max;
            _keyPad.SetTitle(info.Title);
            _keyPad.SetCurrency(info.Currency);
            _keyPad.UseDot(info.IsDot);
            _keyPad.SetDotDigit(info.DotDigit);

            // Listeners are added on each ShowPopup call, and completion forwards first, then
            // closes.
            _keyPad.onComplete.AddListener((text, value) =>
            {
                onComplete?.Invoke(text, value);
                OnClickClose();
            });

            _keyPad.onChangeValue.AddListener((text, value) => onChange?.Invoke(text, value));
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
            // Unlike OnClickClose, this path keeps _onClose set afterwards.
            _onClose?.Invoke();
        }

        public override void OnClickClose()
        {
            base.OnClickClose();
            _onClose?.Invoke();
            // Clearing the callback stops any later close call on this popup from invoking it
            // again.
            _onClose = null;
        }
    }
}
