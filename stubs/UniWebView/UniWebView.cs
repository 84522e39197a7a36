// Stand-in for the UniWebView plug-in (global UniWebView): a web view component that fetches its page over HTTP and raises its page events on the frame thread.
using System;
using System.Threading;
using StandIns.Services;
using UnityEngine;
using UnityEngine.UI;

public class UniWebView : MonoBehaviour
{
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
    public delegate bool ShouldCloseDelegate(UniWebView webView);

    public event PageStartedDelegate OnPageStarted;
    public event PageFinishedDelegate OnPageFinished;
    public event PageErrorReceivedDelegate OnPageErrorReceived;
    /// <summary>Asked when the user closes the view (the toolbar's Done button); true lets it close.</summary>
    public event ShouldCloseDelegate OnShouldClose;

    public Rect Frame { get; set; }

    /// <summary>The address of the page shown, after redirects.</summary>
    public string Url { get; private set; }

    private int _loadNumber;
    private bool _closed;
    private bool _showToolbar;
    private GameObject _toolbar;

    public void Load(string url, bool skipEncoding = false, string readAccessURL = null)
    {
        int number = Interlocked.Increment(ref _loadNumber);
        SynchronizationContext context = SynchronizationContext.Current;
        FrameThread.Post(context, async () =>
        {
            if (!IsCurrent(number))
                return;
            OnPageStarted?.Invoke(this, url);
            LoadedPage page = null;
            string error = null;
            try
            {
                page = await PageLoader.LoadAsync(url, null);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            FrameThread.Post(context, () =>
            {
                if (!IsCurrent(number))
                    return;
                if (page == null)
                {
                    OnPageErrorReceived?.Invoke(this, -1, error);
                    return;
                }

                Url = page.Url;
                OnPageFinished?.Invoke(this, page.StatusCode, page.Url);
            });
        });
    }

    public bool Show()
    {
        UpdateToolbar();
        return true;
    }

    public void SetShowToolbar(bool show, bool animated = false, bool onTop = true, bool adjustInset = false)
    {
        _showToolbar = show;
        UpdateToolbar();
    }

    private bool IsCurrent(int number) => !_closed && this && number == Volatile.Read(ref _loadNumber);

    // The toolbar is a child object with a "Done" button, so a user (or the start's click command) can close the view.
    private void UpdateToolbar()
    {
        if (_showToolbar && _toolbar == null)
        {
            _toolbar = new GameObject("UniWebViewToolbar", typeof(RectTransform));
            _toolbar.transform.SetParent(transform, false);
            GameObject done = new GameObject("Done", typeof(RectTransform));
            done.transform.SetParent(_toolbar.transform, false);
            done.AddComponent<Button>().onClick.AddListener(OnDoneClicked);
        }
        if (_toolbar != null)
            _toolbar.SetActive(_showToolbar);
    }

    private void OnDoneClicked()
    {
        if (_closed)
            return;
        if (OnShouldClose == null || OnShouldClose(this))
        {
            _closed = true;
            if (_toolbar != null)
                Destroy(_toolbar);
            Destroy(this);
        }
    }

    private void OnDestroy()
    {
        _closed = true;
    }
}
