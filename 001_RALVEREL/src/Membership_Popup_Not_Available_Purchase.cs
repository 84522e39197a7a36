/*
 * Shows a localized notice that a purchase cannot be made, with a button that sends the user to a
 * web page. The notice text is set on every show. The button listener is wired once in Start.
 * Pressing the button plays the click sound, closes the popup and then opens the address read from
 * the localization table.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Membership_Popup_Not_Available_Purchase : CenterPopupMonoBehaviour
    {
        #region Variables - SerializeField

        [SerializeField]
        private Button _webLinkButton = null;
        [SerializeField]
        private Text _contents = null;

        #endregion

        public Membership_Popup_Not_Available_Purchase() : base(PopupController.PopupType.Membership_Popup_Not_Available_Purchase)
        {
        }

        #region Methods

        protected override void Start()
        {
            base.Start();
            _webLinkButton.onClick.AddListener(OnClickWebLink);
        }

        public override bool ShowPopup()
        {
            _contents.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_unable_to_pay").ParceNewLine();

            return true;
        }

        public void OnClickWebLink()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
            // The address is itself a localized string, so each language can point to its own
            // page.
            Api.OpenUrl(LazySingleton<LocalizationService>.Instance.GetTextByKey("link_unable_to_pay"));
        }
        #endregion
    }
}
