// Stand-in for Vuplex 3D WebView's CanvasWebViewPrefab (Vuplex.WebView): the UI component that owns a web view.
using System;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Vuplex.WebView
{
    public class CanvasWebViewPrefab : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>Raised when the view is clicked (a pointer click on its object).</summary>
        public event EventHandler<ClickedEventArgs> Clicked;

        public float Resolution = 1f;

        public IWebView WebView { get; private set; }

        private IWebView _webViewToUse;

        /// <summary>A new prefab object that creates its own web view.</summary>
        public static CanvasWebViewPrefab Instantiate()
        {
            GameObject gameObject = new GameObject("CanvasWebViewPrefab", typeof(RectTransform));
            return gameObject.AddComponent<CanvasWebViewPrefab>();
        }

        /// <summary>A new prefab object that shows an existing web view (for example a popup's).</summary>
        public static CanvasWebViewPrefab Instantiate(IWebView webView)
        {
            CanvasWebViewPrefab prefab = Instantiate();
            prefab._webViewToUse = webView;
            return prefab;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Clicked?.Invoke(this, new ClickedEventArgs());
        }

        private void Start()
        {
            Initialize();
        }

        /// <summary>Completes once the web view exists; it is made at once if Start has not run yet.</summary>
        public Task WaitUntilInitialized()
        {
            Initialize();
            return Task.CompletedTask;
        }

        private void Initialize()
        {
            if (WebView == null)
                WebView = _webViewToUse ?? new StandaloneWebView();
        }

        /// <summary>Destroys the prefab's object and its web view.</summary>
        public void Destroy()
        {
            (WebView as StandaloneWebView)?.Dispose();
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            (WebView as StandaloneWebView)?.Dispose();
        }
    }
}
