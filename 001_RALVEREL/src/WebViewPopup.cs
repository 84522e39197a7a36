/*
 * Full-screen popup that shows a URL in a UniWebView. ShowPopup stretches its RectTransform to
 * zero offsets, sets the title, adds a new UniWebView component to the controller object, sizes it
 * to the screen width and the safe-area height, and then loads and shows the page. The close
 * button and the web view's own close request both go through OnClickClose. OnClickClose plays a
 * click sound, then runs the exit animation, if one is present, before closing.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class WebViewPopup : BasePopupMonoBehaviour
    {
        [SerializeField] GameObject _webview_controller = null;
        [SerializeField] Text        _title_text;

        public WebViewPopup() : base(PopupController.PopupType.WebViewPopup)
        {

        }

        /// <summary>
        /// Always returns 0 as its gc key.
        /// </summary>
        public override long onGetGCKey()
        {
            return 0;
        }


        public override bool ShowPopup()
        {    
            RectTransform rect = transform.GetComponent<RectTransform>();
            if( null != rect)
            {
                rect.SetOffsets(0, 0, 0, 0);
            }

            _title_text.text = _vParam.GetString("title");

            string url = _vParam.GetString("url");
            // A new UniWebView component is added on every ShowPopup call.
            UniWebView uniWebView = _webview_controller.AddComponent<UniWebView>();

            uniWebView.Frame = new Rect(0, 0, Screen.width, Screen.safeArea.height);

            uniWebView.Load(url, false);
            uniWebView.SetShowToolbar(true, false, true, false);
            uniWebView.Show();
            
            // Returning true lets the web view close itself while the popup runs its own close
            // routine.
            uniWebView.OnShouldClose += (view) => {
                OnClickClose();
                return true;
            };

            return true;
        }

        /// <summary>
        /// Waits for the full-screen slide-out to finish before closing; without that animator it
        /// closes at once.
        /// </summary>
        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator fullscreenPopupAnimator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (fullscreenPopupAnimator != null)
            {
                yield return StartCoroutine(fullscreenPopupAnimator.MoveOutFullScreen());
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
