/*
 * Passes an authentication request for a host to event handlers. A handler answers by calling
 * Cancel or Continue, and each forwards to the callback given to the constructor.
 */
using System;

namespace Vuplex.WebView {

    public class AuthRequestedEventArgs : EventArgs {

        public readonly string Host;

        private Action _cancelCallback;
        private Action<string, string> _continueCallback;

        public AuthRequestedEventArgs(string host, Action<string, string> continueCallback, Action cancelCallback) {

            Host = host;
            _continueCallback = continueCallback;
            _cancelCallback = cancelCallback;
        }

        public void Cancel() {

            // Neither callback is checked for null, so both must be supplied at construction.
            _cancelCallback();
        }

        public void Continue(string username, string password) {

            _continueCallback(username, password);
        }
    }
}
