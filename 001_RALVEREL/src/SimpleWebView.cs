/*
 * Wraps a canvas web view. TryInitAsync checks the setting, fits the view to its parent, waits for
 * the native view, wires its events and loads the entry URL. Popups open in new web views parented
 * under a chosen transform; each is wired the same way and destroyed when its page asks to close.
 * Main and popup events are relayed through the public UnityEvents, and console errors go to
 * HSDebug. Failed page loads are retried a few times before a connection-failed message box
 * appears, and that box's handler raises OnClosePopup.
 */
using System;
using System.Threading.Tasks;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using Util;
using Vuplex.WebView;

namespace RALVEREL
{
    /// <summary>
    /// Serializable so Unity shows its fields and events inline on the component that holds it.
    /// </summary>
    [Serializable]
    public class SimpleWebView
    {
        [SerializeField] private CanvasWebViewPrefab _main;
        [SerializeField] private Transform _popupParent;
        [Space] public UnityEvent OnClosePopup;
        public UnityEvent<UrlChangedEventArgs> OnUrlChanged;
        public UnityEvent<ProgressChangedEventArgs> OnLoadProgressChanged;
        public UnityEvent OnCloseRequested;
        public UnityEvent<ProgressChangedEventArgs> OnPopupLoadProgressChanged;
        public UnityEvent<PopupRequestedEventArgs> OnPopupRequested;
        public UnityEvent<UrlChangedEventArgs> OnPopupUrlChanged;
        public UnityEvent OnPopupCloseRequested;
        public UnityEvent<ConsoleMessageEventArgs> OnConsoleMessageEvent;

        private const int MaxReloadCount = 3;
        /// <summary>
        /// One counter is shared by the main view and every popup: a finished load in any of them
        /// resets it, and a failure in any of them uses up the same retry budget.
        /// </summary>
        private int _currentReloadCount;

        /// <summary>
        /// Shown in the main view instead of the entry URL when the web view implementation has no
        /// popup support.
        /// </summary>
        private const string NOT_SUPPORTED_HTML = @"
            <body>
                <style>
                    body {
                        font-family: sans-serif;
                        display: flex;
                        justify-content: center;
                        align-items: center;
                        line-height: 1.25;
                    }
                    div {
                        max-width: 80%;
                    }
                    li {
                        margin: 10px 0;
                    }
                </style>
                <div>
                    <p>
                        Sorry, but this 3D WebView package doesn't support yet the <a href='https://developer.vuplex.com/webview/IWithPopups'>IWithPopups</a> interface. Current packages that support popups:
                    </p>
                    <ul>
                        <li>
                            <a href='https://developer.vuplex.com/webview/StandaloneWebView'>3D WebView for Windows and macOS</a>
                        </li>
                        <li>
                            <a href='https://developer.vuplex.com/webview/AndroidWebView'>3D WebView for Android</a>
                        </li>
                        <li>
                            <a href='https://developer.vuplex.com/webview/AndroidGeckoWebView'>3D WebView for Android with Gecko Engine</a>
                        </li>
                    </ul>
                </div>
            </body>
        ";

        public CanvasWebViewPrefab Main => _main;

        /// <summary>
        /// Returns true only when the entry URL was loaded; it returns false for a missing setting
        /// or URL, for a view without popup support, or for any exception, which is logged.
        /// </summary>
        public async Task<bool> TryInitAsync(Setting setting)
        {
            try
            {
                var i = standalone_webview.get_instance();

                if (setting == null)
                {
                    throw new ArgumentException("Setting should not be null");
                }

                if (string.IsNullOrWhiteSpace(setting.EntryUrl))
                {
                    throw new ArgumentException("Entry Url is null or whitespace");
                }

                if (!_main.gameObject.activeSelf)
                {
                    _main.gameObject.SetActive(true);
                }

                // Resets position, rotation and scale so the view sits flush in its parent.
                var mainTransform = _main.transform;
                mainTransform.localPosition = Vector3.zero;
                mainTransform.localRotation = Quaternion.Euler(Vector3.zero);
                mainTransform.localScale = Vector3.one;

                // handle the size of native webview, so it's size must be same with monobehaviour size
                var mainRectTransform = mainTransform as RectTransform;
                mainRectTransform.offsetMin = Vector2.zero;
                mainRectTransform.offsetMax = Vector2.zero;

                // All WebView access below waits for initialization to finish.
                await _main.WaitUntilInitialized();

                _main.WebView.SetFocused(focused: true);
                // Focus is set once now and set again on every click on the view.
                _main.Clicked += (_, _) =>
                {
                    _main.WebView.SetFocused(focused: true);
                };

                _main.WebView.ConsoleMessageLogged += OnConsoleMessageEventCallback;
                _main.WebView.UrlChanged += OnUrlChangedCallback;
                _main.WebView.LoadProgressChanged += (sender, eventArgs) =>
                {
                    OnLoadProgressChanged?.Invoke(eventArgs);

                    // A completed load resets the shared retry counter.
                    if (eventArgs.Type == ProgressChangeType.Finished)
                    {
                        _currentReloadCount = 0;
                    }
                };

                _main.WebView.CloseRequested += (_, _) => { OnCloseRequested?.Invoke(); };
                // Example: with the counter at 0, the first three failures each reload after a
                // one-second delay, and a fourth failure without a finished load in between shows
                // the OK message box instead.
                _main.WebView.PageLoadFailed += async (sender, e) =>
                {
                    if (_currentReloadCount < MaxReloadCount)
                    {
                        _currentReloadCount++;
                        await Task.Delay(1000);
                        _main.WebView.Reload();
                    }
                    else
                    {
                        PopupManager.Instance.ShowMessageBox(
                            E_MESSAGEBOX_TYPE.OK,
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_connection_failed").ParceNewLine(),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                            LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_exit"),
                            OnConfirmPopup,
                            "Page load failed");
                    }
                };

                // Without popup support the entry URL is never loaded; the notice page is shown
                // and false is returned.
                if (_main.WebView is not IWithPopups withPopups)
                {
                    // LoadHtml can be used to display info or an error message.
                    _main.WebView.LoadHtml(NOT_SUPPORTED_HTML);
                    return false;
                }

                // LoadInNewWebView makes popups arrive through PopupRequested, each with its own
                // web view.
                withPopups.SetPopupMode(PopupMode.LoadInNewWebView);
                withPopups.PopupRequested += OnPopupRequestedCallback;
                _main.WebView.LoadUrl(setting.EntryUrl);

                return true;
            }
            catch (Exception e)
            {
                // The exception text is passed as an argument to "{0}", so braces in it are not
                // parsed as format items.
                HSDebug.ErrLog($"{GetType().Name}", "{0}", $"{e}");
                return false;
            }
        }

        /// <summary>
        /// An async void event handler: the raiser cannot await it, and exceptions after the await
        /// do not return to the raiser.
        /// </summary>
        private async void OnPopupRequestedCallback(object sender, PopupRequestedEventArgs eventArgs)
        {
            OnPopupRequested?.Invoke(eventArgs);
            // The popup copies the main view's Resolution setting.
            var popupPrefab = CanvasWebViewPrefab.Instantiate(eventArgs.WebView);
            popupPrefab.Resolution = _main.Resolution;
            var popupTransform = popupPrefab.transform;

            // Popups go under _popupParent when it is set, otherwise under the main view itself.
            if (_popupParent.IsAssigned())
            {
                popupTransform.SetParent(_popupParent, false);
            }
            else
            {
                popupTransform.SetParent(_main.transform, false);
            }

            popupTransform.localPosition = Vector3.zero;
            popupTransform.localRotation = Quaternion.Euler(Vector3.zero);
            popupTransform.localScale = Vector3.one;

            // handle the size of native webview, so it's size must be same with monobehaviour size
            (popupTransform as RectTransform).offsetMin = Vector2.zero;
            (popupTransform as RectTransform).offsetMax = Vector2.zero;

            await popupPrefab.WaitUntilInitialized();

            popupPrefab.WebView.SetFocused(focused: true);
            popupPrefab.Clicked += (_, _) => { popupPrefab.WebView.SetFocused(focused: true); };

            // Console messages use the same handler as the main view, while URL and progress
            // changes go to the popup events.
            popupPrefab.WebView.ConsoleMessageLogged += OnConsoleMessageEventCallback;
            popupPrefab.WebView.UrlChanged += (_, e) => { OnPopupUrlChanged?.Invoke(e); };
            popupPrefab.WebView.LoadProgressChanged += (_, e) =>
            {
                OnPopupLoadProgressChanged?.Invoke(e);
                
                if (e.Type == ProgressChangeType.Finished)
                {
                    _currentReloadCount = 0;
                }
            };
            
            // The retry reloads this popup, not the main view.
            popupPrefab.WebView.PageLoadFailed += async (_, e) =>
            {
                if (_currentReloadCount < MaxReloadCount)
                {
                    _currentReloadCount++;
                    await Task.Delay(1000);
                    popupPrefab.WebView.Reload();
                }
                else
                {
                    // Unlike the main view, a popup that runs out of retries shows a YESNO box
                    // with no reason tag.
                    PopupManager.Instance.ShowMessageBox(
                        E_MESSAGEBOX_TYPE.YESNO,
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_connection_failed").ParceNewLine(),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"),
                        LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_exit"),
                        OnConfirmPopup
                    );
                }
            };
            // Closing raises OnPopupCloseRequested and then destroys the popup's prefab.
            popupPrefab.WebView.CloseRequested += (_, _) =>
            {
                OnPopupCloseRequested?.Invoke();
                
                if (popupPrefab.IsAssigned())
                {
                    popupPrefab.Destroy();
                }
            };

            popupPrefab.WebView.LoadUrl(eventArgs.Url);
        }

        /// <summary>
        /// The button pressed is ignored: any choice in either message box raises OnClosePopup.
        /// </summary>
        public void OnConfirmPopup(E_BUTTON_TYPE returnCode, object callback_data_)
        {
            OnClosePopup?.Invoke();
        }

        private void OnUrlChangedCallback(object sender, UrlChangedEventArgs eventArgs)
        {
            OnUrlChanged?.Invoke(eventArgs);
        }

        private void OnConsoleMessageEventCallback(object sender, ConsoleMessageEventArgs eventArgs)
        {
            // Null arguments are dropped before any listener sees them; only Error-level messages
            // are also written to the log.
            if (eventArgs == null)
            {
                return;
            }
            OnConsoleMessageEvent?.Invoke(eventArgs);

            switch (eventArgs.Level)
            {
                case ConsoleMessageLevel.Error:
                {
                    HSDebug.ErrLog(
                        nameof(SimpleWebView),
                        "level : {0}, message : {1}, source : {2}, line : {3}",
                        eventArgs.Level, eventArgs.Message, eventArgs.Source, eventArgs.Line);
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Input for TryInitAsync; EntryUrl must be non-blank or initialization fails.
        /// </summary>
        public class Setting
        {
            public string EntryUrl;
        }
    }
}
