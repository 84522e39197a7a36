/*
 * Sign-in results mapped to status codes, most reusing CommonStatusCodes values and three set by
 * fixed literals, plus a generic interface for reading an operation's pending flag, status and
 * typed result.
 */
namespace Google
{
    enum GoogleSignInStatusCode
    {
        Success = CommonStatusCodes.Success,
        SignInRequired = CommonStatusCodes.SignInRequired,
        InvalidAccount = CommonStatusCodes.InvalidAccount,
        SignInFailed = 12500,
        SignInCanceled = CommonStatusCodes.Canceled,
        SignInCurrentlyInProgress = CommonStatusCodes.UnknownError | -16777216,
        SignInUIInProgress = 12501,
        UiSignInRequired = 12502,
    }

    internal interface FutureAPIImpl<T>
    {
        bool Pending { get; }
        GoogleSignInStatusCode Status { get; }
        T Result { get; }
    }
}
