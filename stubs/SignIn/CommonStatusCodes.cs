// Stand-in for the Google Sign-In plug-in's status codes (Google.CommonStatusCodes), with the values of Google Play services' CommonStatusCodes.
namespace Google
{
    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int SignInRequired = 4;
        public const int InvalidAccount = 5;
        public const int UnknownError = 13;
        public const int Canceled = 16;
    }
}
