/*
 * Shows an in-game swipe guide. Switching the don't-show toggle on closes the popup at once, and
 * closing with it on stores 1 under "SwipeGuide" in PlayerPrefs.
 */
using Localization;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SwipeGuidePopup : CenterPopupMonoBehaviour
    {
        public const string PrefsKey = "SwipeGuide";
        [SerializeField] Toggle _dontShowToggle = default;

        public SwipeGuidePopup()
            :base(PopupController.PopupType.InGameSwipeGuide)
        {

        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);

            // The value is written only when the toggle is on, so closing with it off never clears
            // an earlier value.
            if (_dontShowToggle.isOn)
                PlayerPrefs.SetInt(PrefsKey, 1);
        }

        public void OnToggleChange(bool isOn)
        {
            if (isOn)
                OnClickClose();
        }
    }
}
