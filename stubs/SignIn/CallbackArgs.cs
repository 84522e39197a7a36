// Stand-in for Sign in with Apple's callback payload (UnityEngine.SignInWithApple.CallbackArgs); the project reads no member of it.
namespace UnityEngine.SignInWithApple
{
    public struct CallbackArgs
    {
    }
}
