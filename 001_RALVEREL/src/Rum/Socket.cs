namespace RALVEREL.Rum
{
    /// <summary>
    /// 소켓 관련
    /// </summary>
    public static class Socket
    {
        /// <summary>
        /// 소켓 Event
        /// </summary>
        public enum Event
        {
            /// <summary>
            /// None is 0, the default.
            /// </summary>
            None,
            Connect,
            Disconnect,
            LookUp,   // DNS 조회
            Ping,
            Notified,//네트워크 검사 결과 알림 오류시:5001__ 네트워크에러알림
        }
        /// <summary>
        /// 소켓 구분
        /// </summary>
        public enum Minor
        {
            None,
            /// <summary>
            /// Main shifts every later member by one compared with Http.Minor; GOOGLE is 2 here and
            /// 1 there.
            /// </summary>
            Main,
            GOOGLE,
            RUM,
            GROUP_TEST,
            TEST_VA,
            TEST_FF,
            TEST_VA_SYS,
            TEST_FF_SYS
        }
    }
}
