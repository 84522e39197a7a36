/*
 * Opens a live-chat page in an embedded UniWebView that covers the full screen width and the
 * safe-area height. When the web view asks to close, it calls OnClickClose, which plays a click
 * sound, runs the slide-out animation when present, and then closes the popup.
 */
using System.Collections;
using System.Text;
using System;

using Localization;
using UnityEngine;

using LitJson;

using TMPro;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Profile_Help_Live_Chat_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] private GameObject _webview_controller;
        public Lobby_Profile_Help_Live_Chat_Popup() : base(PopupController.PopupType.LiveChat) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect = transform.GetComponent<RectTransform>();
            if (null != rect)
                UIUtil.SetOffsets(rect, 0.0f, 0.0f, 0.0f, 0.0f);

            string url = "";
            // When send_logfile_yn is set, the md5_guid parameter is appended as the tag query
            // value; otherwise the bare page is loaded.
            if (_vParam.GetBool("send_logfile_yn"))
            {
                url = String.Format("https://www.support-desk.example/beacon?tag=" + _vParam.GetString("md5_guid"));
            }
            else
            {
                url = "https://www.support-desk.example/beacon";
            }
            
            // Each ShowPopup adds a new UniWebView component to the controller object.
            UniWebView _webView = _webview_controller.AddComponent<UniWebView>();
            _webView.Frame = new Rect(0, 0, Screen.width, Screen.safeArea.height);
            _webView.Load(url);
            _webView.SetShowToolbar(true, false, true, false);
            _webView.Show();

            // Returning true lets the web view close while the popup starts its own close routine.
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

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }
    }
}
