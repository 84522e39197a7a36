/*
 * Help menu: shows the app's name and version plus a localization version label, and sends each
 * button to another popup, a localized URL or a mail link. ShowPopup fills both texts, then defers
 * to the base ShowPopup for its result. Closing plays a click sound and waits for the slide-out
 * animation when present.
 */
using System.Collections;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Localization;
using UnityEngine;
using UnityEngine.Networking;

using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Help_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] Text _version_text;
        [SerializeField] Text _Localization_text;

        public Lobby_Profile_Help_Popup() : base(PopupController.PopupType.Help) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            // For example, product "Game" at version "1.2.3" shows "Game version 1.2.3".
            _version_text.text = string.Format("{0} version {1}", Application.productName, Application.version);
            SetLocalizationVersionText();

            return base.ShowPopup();
        }

        public void SetLocalizationVersionText()
        {
            // Joins a prefix from GetPlayerPrevHead, then "E" when external localization is in use
            // or "I" otherwise, then the localization version and the language name, with
            // underscores. Prefix "P", external, version 12 and "English" give "PE_12_English".
            _Localization_text.text = string.Format("{0}{1}_{2}_{3}", GlobalFunction.GetPlayerPrevHead(), LocalizationDownloadHelper.IsUse_External() ? "E" : "I", LocalizationDownloadHelper.GetVersion(), LazySingleton<LocalizationService>.Instance.GetLanguageName());
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        #region Button Events

        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if(animator!=null)
            {
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }
            
            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        public void OnClickLiveChat()
        {
            // Live chat and Contact Us open the same popup and differ only in the flag and label
            // passed.
            FSMonoSingleton<PopupManager>.Instance.ShowLiveChatPopup(false, "OnClickLiveChat");
        }

        public void OnClickFAQ()
        {
            // The FAQ address comes from a localization key, so it can differ by language.
            Api.OpenUrl(LazySingleton<LocalizationService>.Instance.GetTextByKey("link_faq"));
        }
        
        public void OnClickContactUs()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowLiveChatPopup(true, "OnClickContactUs");
        }
        
        public void OnClickPrivacyPolicy()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowPrivacyPolicyPopup();
        }

        public void OnClickTermsConfitions()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowTermsService();
        }

        public void OnClickHelpMail()
        {
            // Opens the mail client addressed to DataManager.ContactMail, with an empty subject
            // and body.
            Api.OpenUrl("mailto:" + DataManager.ContactMail + "?subject=&body=");
        }

        public void OnClickDeleteAccount()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowDeleteAccount();
        }

        #endregion
    }
}
