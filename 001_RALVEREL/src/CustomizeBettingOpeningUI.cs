/*
 * Preset row for opening bets, saved under custom_bet_bb_value keys, that trades values with the
 * keypad multiplied by 10 and labels 1000 as pot and 2000 as max.
 */
using Localization;
using UnityEngine;

namespace RALVEREL {
    public class CustomizeBettingOpeningUI : CustomizeBettingUI {
        void Awake() {
            // Ascending steps for the plus and minus buttons; 1000 and 2000 are the pot and max
            // presets.
            _baseBets = new long[] {
                20,
                25,
                30,
                35,
                40,
                45,
                50,
                1000,
                2000
            };
        }

        protected override void Start() {
            // With one decimal digit, keypad values are ten times the bet, so 100 to 9990 covers
            // bets 10 to 999.
            _keypadButton.SetKeyPadInfo(new UISimpleKeyPad_Number.Info {
                MinDigit = 0,
                MaxDigit = 5,
                Min = 100,
                Max = 9990,
                IsDot = true,
                DotDigit = 1
            });
            base.Start();
        }

        protected override string GetPlayerPrefsKey() {
            return $"custom_bet_bb_value_{_index}";
        }

        protected override void OnComplete(long bet) {
            // A keypad value of 250 becomes a bet of 25.
            SetBet(bet / 10);
        }

        protected override void SetBet(long bet) {
            _currentBet = bet;
            _keypadButton.SetCompleteValue(_currentBet * 10, "");
            base.SetBet(bet);
        }

        protected override string GetShowText(long value, string text) {
            value /= 10;
            string str;
            // Keypad 10000 shows the pot label and 20000 the max label; any other value puts the
            // keypad's own text into the localized bb format.
            switch (value) {
                case 1000:
                    str = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_pot");
                    break;
                case 2000:
                    str = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_max");
                    break;
                default:
                    str = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_preset_bb"), text);
                    break;
            }

            return str;
        }
    }
}
