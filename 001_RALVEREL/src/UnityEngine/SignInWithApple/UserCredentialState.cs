/*
 * The three states a user's credential can be reported in.
 */
namespace UnityEngine.SignInWithApple
{
    public enum UserCredentialState
    {
        Revoked,
        Authorized,
        NotFound,
    }
}
