/*
 * Shows the amount from a UISimpleKeyPad_Number.Info on a button and, on click, opens the keypad
 * popup for that Info through PopupManager. Clicks do nothing until SetInfo supplies an Info. When
 * the keypad completes, the text and value are written into the Info and the label, then raised
 * again through OnValueChanged.
 */
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class KeyPadNumberButton : UIMonoBehaviour
    {
        public UnityEvent<string, long> OnValueChanged = new UnityEvent<string, long>();
        [SerializeField]
        Button _button;
        [SerializeField]
        Text _valueText;

        UISimpleKeyPad_Number.Info _info;
        public UISimpleKeyPad_Number.Info Info => _info;

        void Start()
        {
            _button.onClick.AddListener(OnClickSelf);
        }

        public void SetInfo(UISimpleKeyPad_Number.Info info)
        {
            _info = info;
            _valueText.text = UISimpleKeyPad_Number.ValueToString(_info.Current);
        }

        public void SetCurrent(long current)
        {
            // Info is a reference type (it is compared with null), so whoever holds the same
            // object sees the new Current.
            _info.Current = current;
            _valueText.text = UISimpleKeyPad_Number.ValueToString(_info.Current);
        }

        public void ToMin()
        {
            SetCurrent(_info.Min);
        }

        public void ToMax()
        {
            SetCurrent(_info.Max);
        }       
        
        void OnClickSelf()
        {
            if (_info == null)
            {
                return;           
            }
          
            // Only onComplete is supplied, so the label and Info change only when the keypad is
            // confirmed, not while typing or on close.
            FSMonoSingleton<PopupManager>.Instance.ShowKeyPadNumberPopup(_info, onComplete: (string text, long value) =>
            {
                _info.Current = value;
                _valueText.text = text;
                OnValueChanged?.Invoke(text, value);
            }, onChange: null, onClose: null);
        }
    }
}
