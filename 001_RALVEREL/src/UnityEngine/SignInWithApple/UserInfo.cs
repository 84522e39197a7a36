/*
 * Sign-in result data carried as public fields: ids, email, name, token, an error string and a
 * detection status.
 */
namespace UnityEngine.SignInWithApple
{
    public enum UserDetectionStatus
    {
        LikelyReal,
        Unknown,
        Unsupported,
    }
    public struct UserInfo
    {
        public string userId;
        public string email;
        public string displayName;
        public string idToken;
        public string error;
        public UserDetectionStatus userDetectionStatus;
    }
}
