namespace RALVEREL.Rum
{
    /// <summary>
    /// Rum 관련 설정
    /// </summary>
    public static class RumConfig
    {
        public const string Version = "1.1.0";
        /// <summary>
        /// This is the same "CL" that the GcKey note gives as the fixed Platform value.
        /// </summary>
        public const string Sender = "CL"; // 전송기 고유 ID
        public static class Path
        {
            /// <summary>
            /// Destination names are plain strings, so a mistyped name still compiles.
            /// </summary>
            public const string Stage = "alrano-rum-kinesis-stage";
            public const string Prod = "alrano-rum-kinesis-prod";
        }
        /// <summary>
        /// 전송할 Key 명칭 모음
        /// </summary>
        public static class Property
        {
            /// <summary>
            /// Each key equals its member name through nameof; TryCount sends "TryCount". Renaming
            /// a member changes the key that is sent.
            /// </summary>
            public const string Message = nameof(Message); // 문구, Debug.Log로 띄워줌
            public const string Duration = nameof(Duration); // Timespan
            public const string TryCount = nameof(TryCount); // 시도횟수
            public const string Flags = nameof(Flags); // 기타 정보
            public const string ErrorCode = nameof(ErrorCode); // Flags.Online==true, httpError, EPORTNOTSOCK 같은 Socket에러
            public const string Uri = nameof(Uri); // Http 요청시 사용한 주소
            public const string Trace = nameof(Trace); // Exception Trace
            public const string Type = nameof(Type); // Exception Type
            public const string GcKey = nameof(GcKey); // GC Key | Rum 수집서버에서 Platform, UserNo, Id, SessionId 4개는 필수로 기입해 줘야하므로, Platform은 고정값 CL로 넣어줌.
            public const string TestResult = nameof(TestResult); // Automation Test Result
            public const string EventState = nameof(EventState); // Event 요청 상태
        }
        /// <summary>
        /// 특정 에러 코드만 String 캐스팅 하여 사용(상세보기에서도 String으로만 검색이 되고 Int 형 속성으로는 검색이 불가능 하므로 캐스팅 시켜서 보내줌)
        /// </summary>
        public static class Message
        {
            /// <summary>
            /// 타임아웃 발생
            /// </summary>
            public const string Timeout = nameof(Timeout);
        }
    }
}
