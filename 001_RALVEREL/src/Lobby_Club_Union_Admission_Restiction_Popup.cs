/*
 * Popup for the union admission restriction notice. Showing it only applies the RectTransform
 * offsets; the close button plays the click sound and then closes.
 */
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Club_Union_Admission_Restiction_Popup : RALVEREL.BasePopupMonoBehaviour
    {
        public override long onGetGCKey()
        {
            // The key returned here is always 0.
            return 0;
        }

        public Lobby_Club_Union_Admission_Restiction_Popup() : base(PopupController.PopupType.Union_Admission_Restiction)
        {

        }

        public override bool ShowPopup()
        {
            base.transform.GetComponent<RectTransform>()?.SetOffsets();
            
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            // The click sound plays before the popup closes.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
    }
}
