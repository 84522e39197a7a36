// Stand-in for Vuplex 3D WebView (Vuplex.WebView): the event argument types and enums of its web views.
using System;

namespace Vuplex.WebView
{
    public class EventArgs<T> : EventArgs
    {
        public readonly T Value;

        public EventArgs(T value)
        {
            Value = value;
        }
    }

    [Flags]
    public enum KeyModifier
    {
        None = 0,
        Shift = 1,
        Control = 2,
        Alt = 4,
        Meta = 8,
    }

    public class UrlChangedEventArgs : EventArgs
    {
        public readonly string Url;
        public readonly string Type;

        public UrlChangedEventArgs(string url, string type)
        {
            Url = url;
            Type = type;
        }
    }

    public enum ProgressChangeType
    {
        Started,
        Updated,
        Finished,
        Failed,
    }

    public class ProgressChangedEventArgs : EventArgs
    {
        public readonly ProgressChangeType Type;
        public readonly float Progress;

        public ProgressChangedEventArgs(ProgressChangeType type, float progress)
        {
            Type = type;
            Progress = progress;
        }
    }

    public enum ConsoleMessageLevel
    {
        Log,
        Warning,
        Error,
    }

    public class ConsoleMessageEventArgs : EventArgs
    {
        public readonly ConsoleMessageLevel Level;
        public readonly string Message;
        public readonly string Source;
        public readonly int Line;

        public ConsoleMessageEventArgs(ConsoleMessageLevel level, string message, string source, int line)
        {
            Level = level;
            Message = message;
            Source = source;
            Line = line;
        }
    }

    public enum PopupMode
    {
        LoadInOriginalWebView,
        LoadInNewWebView,
        NotSupported,
    }

    public class PopupRequestedEventArgs : EventArgs
    {
        public readonly string Url;
        public readonly IWebView WebView;

        public PopupRequestedEventArgs(string url, IWebView webView)
        {
            Url = url;
            WebView = webView;
        }
    }

    /// <summary>
    /// This stub carries no click position, unlike the Vuplex class, which gives the point that was
    /// clicked.
    /// </summary>
    public class ClickedEventArgs : EventArgs
    {
    }
}
