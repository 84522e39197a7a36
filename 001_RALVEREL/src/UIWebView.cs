/*
 * Defines keyboard input event arguments that carry modifier keys. It also defines a lazily
 * created singleton that sets the Vuplex web view user agent when first created and can enable
 * standalone remote debugging.
 */
using System;
using UnityEngine;
using Vuplex.WebView;
using Event = UnityEngine.Event;
using KeyCode = UnityEngine.KeyCode;
using Random = UnityEngine.Random;

namespace RALVEREL
{
    public class KeyboardInputEventArgs : EventArgs<string>
    {
        public readonly KeyModifier Modifiers;
        /// <summary>
        /// The string value is passed to the EventArgs base, and the modifiers are stored alongside
        /// it.
        /// </summary>
        public KeyboardInputEventArgs(string value, KeyModifier modifiers) : base(value)
        {
            Modifiers = modifiers;
        }
    }

    public class standalone_webview
    {
        private static standalone_webview instance = null;
        private bool is_enable_remote_debugging
        {
            get;
            set;
        }

        private standalone_webview()
        {
            Vuplex.WebView.Web.SetUserAgent("Mozilla/5.0 (Windows NT 10.0; Win64; x64; rv:88.0) Gecko/20100101 Firefox/88.0");
        }

        public static standalone_webview get_instance()
        {
            // The constructor, and with it the user agent change, runs only on the first
            // get_instance call.
            if (instance == null) instance = new standalone_webview();
            return instance;
        }

        public void enable_remote_debugging()
        {
            // The flag turns repeat calls into no-ops, so remote debugging on port 2856 is enabled
            // at most once per instance.
            if (is_enable_remote_debugging == true) return;
            StandaloneWebView.EnableRemoteDebugging(2856);
            is_enable_remote_debugging = true;
        }
    }
}
