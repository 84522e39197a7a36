/*
 * Declares a serializable UnityEvent that passes CallbackArgs to its listeners, so they can be
 * assigned in the Inspector.
 */
using UnityEngine.Events;

namespace UnityEngine.SignInWithApple {
    [System.Serializable]
    public class SignInWithAppleEvent : UnityEvent<CallbackArgs> { }
}
