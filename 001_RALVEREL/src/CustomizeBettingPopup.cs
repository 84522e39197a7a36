/*
 * Popup listing the bet preset rows and the nearest-blind toggle; confirming saves every row and
 * the toggle to PlayerPrefs.
 */
namespace RALVEREL {
    using UnityEngine;
    using UnityEngine.UI;

    public class CustomizeBettingPopup : CenterHorizonPopupMonoBehaviour {
        [SerializeField] Toggle _nearestBlindToggle;
        [SerializeField] CustomizeBettingUI[] _bettingUis;
        [SerializeField] RectTransform _moveTrans;

        public CustomizeBettingPopup() : base(PopupController.PopupType.CustomBettingPopup) { }

        public override long onGetGCKey() {
            return 0;
        }

        public override bool ShowPopup() {
            base.ShowPopup();
            // A stored 0 means on, so the toggle starts on when the key is absent.
            _nearestBlindToggle.isOn = PlayerPrefs.GetInt("custom_bet_nearest_blind", 0) == 0;
            return true;
        }

        protected override void OnClickConfirm() {
            base.OnClickConfirm();
            foreach (var customizeBettingUi in _bettingUis) {
                customizeBettingUi.Save();
            }

            // Saves 0 when the toggle is on and 1 when it is off, matching the read in ShowPopup.
            PlayerPrefs.SetInt("custom_bet_nearest_blind", _nearestBlindToggle.isOn ? 0 : 1);
        }
    }
}
