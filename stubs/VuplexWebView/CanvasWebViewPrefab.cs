// Stand-in for Vuplex 3D WebView's CanvasWebViewPrefab (Vuplex.WebView): the UI component that owns a web view. The
// page's GET forms show as objects under it ("Page"): an InputField per visible input (named by its name) and a Button
// per submit button (named by its text) that sends the form, so typed commands can use the page.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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

        private int _shownPage;
        private GameObject _page;

        private void Update()
        {
            if (!(WebView is StandaloneWebView view) || view.PageNumber == _shownPage)
                return;
            _shownPage = view.PageNumber;
            if (_page != null)
                Destroy(_page);
            _page = new GameObject("Page", typeof(RectTransform));
            _page.transform.SetParent(transform, false);
            foreach (Match form in Regex.Matches(view.PageText ?? "", "<form\\b([^>]*)>(.*?)</form>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
            {
                string method = Attribute(form.Groups[1].Value, "method") ?? "get";
                if (!method.Equals("get", StringComparison.OrdinalIgnoreCase))
                    continue;
                string action = Attribute(form.Groups[1].Value, "action") ?? "";
                var hidden = new List<KeyValuePair<string, string>>();
                var fields = new List<KeyValuePair<string, InputField>>();
                foreach (Match input in Regex.Matches(form.Groups[2].Value, "<input\\b([^>]*)>", RegexOptions.IgnoreCase))
                {
                    string name = Attribute(input.Groups[1].Value, "name");
                    string type = Attribute(input.Groups[1].Value, "type") ?? "text";
                    string value = Attribute(input.Groups[1].Value, "value") ?? "";
                    if (name == null)
                        continue;
                    if (type.Equals("hidden", StringComparison.OrdinalIgnoreCase))
                    {
                        hidden.Add(new KeyValuePair<string, string>(name, value));
                        continue;
                    }
                    var field = new GameObject(name, typeof(RectTransform)).AddComponent<InputField>();
                    field.transform.SetParent(_page.transform, false);
                    field.text = value;
                    fields.Add(new KeyValuePair<string, InputField>(name, field));
                }
                foreach (Match button in Regex.Matches(form.Groups[2].Value, "<button\\b[^>]*>(.*?)</button>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                {
                    var b = new GameObject(WebUtility.HtmlDecode(Regex.Replace(button.Groups[1].Value, "<[^>]*>", "")).Trim(), typeof(RectTransform)).AddComponent<Button>();
                    b.transform.SetParent(_page.transform, false);
                    b.onClick.AddListener(() => Submit(view, action, hidden, fields));
                }
            }
        }

        // Sends a GET form: its action (relative to the page) with the hidden and typed values as the query.
        private static void Submit(StandaloneWebView view, string action, List<KeyValuePair<string, string>> hidden, List<KeyValuePair<string, InputField>> fields)
        {
            var query = new List<string>();
            foreach (KeyValuePair<string, string> h in hidden)
                query.Add(Uri.EscapeDataString(h.Key) + "=" + Uri.EscapeDataString(h.Value));
            foreach (KeyValuePair<string, InputField> f in fields)
                query.Add(Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value.text ?? ""));
            var target = new UriBuilder(new Uri(new Uri(view.Url), WebUtility.HtmlDecode(action))) { Query = string.Join("&", query) };
            view.LoadUrl(target.Uri.ToString());
        }

        private static string Attribute(string attributes, string name)
        {
            Match m = Regex.Match(attributes, "\\b" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            if (!m.Success)
                return null;
            string v = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            return WebUtility.HtmlDecode(v);
        }

        private void OnDestroy()
        {
            (WebView as StandaloneWebView)?.Dispose();
        }
    }
}
