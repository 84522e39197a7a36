/*
 * Declares an empty AndroidWebView class whose Obsolete attribute is set to error, so any code
 * that uses it fails to compile with the attached message.
 */
using System;

namespace Vuplex.WebView {

    [Obsolete("To use the AndroidWebView class, you must use the directive `#if UNITY_ANDROID && !UNITY_EDITOR` like described here: https://support.vuplex.com/articles/how-to-call-platform-specific-apis#android . Note: AndroidWebView isn't actually obsolete. This compiler error just reports it's obsolete because 3D WebView generated the error with System.ObsoleteAttribute.", true)]
    public class AndroidWebView {}
}
