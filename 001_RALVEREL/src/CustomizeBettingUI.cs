/*
 * Base for a bet preset row with minus, plus and keypad controls. Start wires up the buttons and
 * keypad, then Load restores the saved value. Derived classes supply _baseBets in Awake, the
 * PlayerPrefs key, keypad scaling and label text. Their SetBet stores _currentBet before this
 * SetBet updates the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
    public abstract class CustomizeBettingUI : MonoBehaviour {
        [SerializeField] protected ShowKeypadButton _keypadButton;
        [SerializeField] Button _minusButton;
        [SerializeField] Button _plusButton;
        [SerializeField] protected long _currentBet;
        [SerializeField] protected int _index;

        /// <summary>
        /// Must be ascending and non-empty before Start runs.
        /// </summary>
        protected long[] _baseBets;
        protected abstract string GetPlayerPrefsKey();
        protected abstract string GetShowText(long value, string text);
        protected virtual void Start() {
            _minusButton.onClick.AddListener(OnClickMinus);
            _plusButton.onClick.AddListener(OnClickPlus);

            _keypadButton.OnChangeKeyPad = GetShowText;
            _keypadButton.onComplete.AddListener(OnComplete);

            Load();
        }
        protected abstract void OnComplete(long bet);

        protected virtual void SetBet(long bet) {
            // Minus is disabled at or below the first step, and plus at or above the last.
            _minusButton.interactable = bet > _baseBets[0];
            _plusButton.interactable = bet < _baseBets[_baseBets.Length - 1];
        }

        public void Save() {
            // The bet is cast to int because PlayerPrefs stores ints.
            PlayerPrefs.SetInt(GetPlayerPrefsKey(), (int)_currentBet);
        }

        void Load() {
            // The serialized _currentBet is the default when nothing has been saved.
            SetBet(PlayerPrefs.GetInt(GetPlayerPrefsKey(), (int)_currentBet));
        }

        void OnClickMinus() {
            // Picks the largest step below the current bet, scanning from the top; with steps 33
            // to 10000 and a current bet of 70 it lands on 66. Index 0 is never scanned but is the
            // fallback.
            var value = _baseBets[0];
            for (int i = 1; i < _baseBets.Length; i++) {
                if (_baseBets[_baseBets.Length - i] < _currentBet) {
                    value = _baseBets[_baseBets.Length - i];
                    break;
                }
            }

            SetBet(value);
        }

        void OnClickPlus() {
            // Picks the smallest step above the current bet, or the last step if none is higher; a
            // current bet of 70 gives 75.
            var value = _baseBets[_baseBets.Length - 1];
            for (int i = 0; i < _baseBets.Length; i++) {
                if (_baseBets[i] > _currentBet) {
                    value = _baseBets[i];
                    break;
                }
            }

            SetBet(value);
        }
    }
}
