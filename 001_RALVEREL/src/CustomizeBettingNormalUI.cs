/*
 * Percentage bet preset row that keeps bets as whole percentages, trades them with the keypad
 * multiplied by 100, and shows 10000 as the localized max label.
 */
using Localization;
using UnityEngine;

namespace RALVEREL {
    public class CustomizeBettingNormalUI : CustomizeBettingUI {
        void Awake() {
            // Ascending steps for the plus and minus buttons, with 10000 as the max preset.
            _baseBets = new long[] {
                33, 50, 66, 75, 80, 90, 100, 10000
            };
        }

        protected override void Start() {
            // Keypad limits are in hundredths here, so 100 to 99900 corresponds to bets of 1 to
            // 999.
            _keypadButton.SetKeyPadInfo(new UISimpleKeyPad_Number.Info {
                MinDigit = 0,
                MaxDigit = 5,
                Min = 100,
                Max = 99900,
                IsDot = false
            });
            base.Start();
        }

        protected override string GetPlayerPrefsKey() {
            return $"custom_bet_per_value_{_index}";
        }

        protected override void OnComplete(long bet) {
            // A keypad value of 5000 becomes a bet of 50.
            SetBet(bet / 100);
        }

        protected override void SetBet(long bet) {
            _currentBet = bet;
            _keypadButton.SetCompleteValue(_currentBet * 100, "");
            base.SetBet(bet);
        }

        protected override string GetShowText(long value, string text) {
            // Keypad 7500 is shown as "75%", and 1000000 as the max label.
            value /= 100;
            string str;
            if (value == 10000) {
                str = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_max");
            } else {
                str = $"{value}%";
            }

            return str;
        }
    }
}
