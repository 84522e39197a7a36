/*
 * Shows the terms of service in an embedded UniWebView, loading the address stored under the
 * localized key link_terms. The web view fills the screen width and safe-area height. When it asks
 * to close, it calls OnClickClose, which plays a click sound, waits for the slide-out animation
 * when present, and then closes the popup.
 */
using System.Collections;
using LitJson;
using Localization;
using TMPro;
using UnityEngine;

namespace RALVEREL
{
    public class Lobby_Profile_Help_Terms_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private GameObject _webview_controller;
        private UniWebView webView;
        public Lobby_Profile_Help_Terms_Popup() : base(PopupController.PopupType.TermsService) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            string url = LazySingleton<LocalizationService>.Instance.GetTextByKey("link_terms");

            // Each ShowPopup adds a new UniWebView component to the controller object.
            UniWebView _webView = _webview_controller.AddComponent<UniWebView>();
            _webView.Frame = new Rect(0, 0, Screen.width, Screen.safeArea.height);
            _webView.Load(url);
            _webView.SetShowToolbar(true, false, true, false);
            _webView.Show();

            // Returning true lets the web view close while the popup runs its own close routine.
            _webView.OnShouldClose += (view) => {
                OnClickClose();
                return true;
            };

            return true;
        }

        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if(animator!=null)
            {
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }
            ClosePopup();
        }

        #region Button Events

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
        #endregion
    }
}
