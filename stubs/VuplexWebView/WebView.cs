// Stand-in for Vuplex 3D WebView (Vuplex.WebView): a web view that fetches pages over HTTP (no rendering, no script) and raises its events on the frame thread;
// its page's GET forms can be filled and sent (see CanvasWebViewPrefab).
using System;
using System.Threading;
using StandIns.Services;

namespace Vuplex.WebView
{
    public interface IWebView
    {
        event EventHandler<UrlChangedEventArgs> UrlChanged;
        event EventHandler<ProgressChangedEventArgs> LoadProgressChanged;
        event EventHandler PageLoadFailed;
        event EventHandler<ConsoleMessageEventArgs> ConsoleMessageLogged;
        event EventHandler CloseRequested;

        string Url { get; }

        void LoadUrl(string url);
        void LoadHtml(string html);
        void Reload();
        void SetFocused(bool focused);
    }

    public interface IWithPopups
    {
        event EventHandler<PopupRequestedEventArgs> PopupRequested;
        void SetPopupMode(PopupMode popupMode);
    }

    public static class Web
    {
        internal static string UserAgent;

        /// <summary>The User-Agent header of every later page request.</summary>
        public static void SetUserAgent(string userAgent)
        {
            UserAgent = userAgent;
        }
    }

    /// <summary>
    /// The desktop web view. Pages are fetched with HTTP; script does not run, so no console message,
    /// popup or close request ever comes from a page.
    /// </summary>
    public class StandaloneWebView : IWebView, IWithPopups
    {
        public static int RemoteDebuggingPort { get; private set; }

        /// <summary>
        /// Only the port is recorded and no debugging endpoint is opened, unlike Vuplex, which
        /// turns on the browser's remote debugging at that port.
        /// </summary>
        public static void EnableRemoteDebugging(int portNumber)
        {
            RemoteDebuggingPort = portNumber;
        }

        public event EventHandler<UrlChangedEventArgs> UrlChanged;
        public event EventHandler<ProgressChangedEventArgs> LoadProgressChanged;
        public event EventHandler PageLoadFailed;
        public event EventHandler<ConsoleMessageEventArgs> ConsoleMessageLogged;
        public event EventHandler CloseRequested;
        public event EventHandler<PopupRequestedEventArgs> PopupRequested;

        public string Url { get; private set; }
        public bool IsFocused { get; private set; }
        public PopupMode PopupMode { get; private set; } = PopupMode.LoadInOriginalWebView;
        public bool IsDisposed { get; private set; }

        private string _lastHtml;
        private string _requestedUrl;
        private int _loadNumber;

        /// <summary>The text of the page last loaded (null before any), and a number that grows with each load.</summary>
        internal string PageText { get; private set; }
        internal int PageNumber { get; private set; }

        /// <summary>
        /// Only a flag is set and no keyboard input reaches the page, unlike Vuplex, where focus
        /// lets the view take key input.
        /// </summary>
        public void SetFocused(bool focused) => IsFocused = focused;

        public void SetPopupMode(PopupMode popupMode) => PopupMode = popupMode;

        public void LoadUrl(string url)
        {
            _lastHtml = null;
            Load(url);
        }

        public void LoadHtml(string html)
        {
            _lastHtml = html;
            PageText = html;
            PageNumber++;
            int number = Interlocked.Increment(ref _loadNumber);
            SynchronizationContext context = SynchronizationContext.Current;
            FrameThread.Post(context, () =>
            {
                if (!IsCurrent(number))
                    return;
                LoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangeType.Started, 0f));
                if (!IsCurrent(number))
                    return;
                LoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangeType.Finished, 1f));
            });
        }

        public void Reload()
        {
            if (_lastHtml != null)
                LoadHtml(_lastHtml);
            else if (_requestedUrl != null)
                Load(_requestedUrl);
        }

        public void Dispose()
        {
            IsDisposed = true;
            Interlocked.Increment(ref _loadNumber);
        }

        private bool IsCurrent(int number) => !IsDisposed && number == Volatile.Read(ref _loadNumber);

        private void Load(string url)
        {
            _requestedUrl = url;
            int number = Interlocked.Increment(ref _loadNumber);
            SynchronizationContext context = SynchronizationContext.Current;
            FrameThread.Post(context, async () =>
            {
                if (!IsCurrent(number))
                    return;
                LoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangeType.Started, 0f));
                LoadedPage page = null;
                try
                {
                    page = await PageLoader.LoadAsync(url, Web.UserAgent);
                }
                catch (Exception)
                {
                }

                FrameThread.Post(context, () =>
                {
                    if (!IsCurrent(number))
                        return;
                    if (page == null)
                    {
                        LoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangeType.Failed, 0f));
                        PageLoadFailed?.Invoke(this, EventArgs.Empty);
                        return;
                    }

                    PageText = page.Text;
                    PageNumber++;
                    if (page.Url != Url)
                    {
                        Url = page.Url;
                        UrlChanged?.Invoke(this, new UrlChangedEventArgs(page.Url, "PageLoaded"));
                    }
                    if (IsCurrent(number))
                        LoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(ProgressChangeType.Finished, 1f));
                });
            });
        }
    }
}
