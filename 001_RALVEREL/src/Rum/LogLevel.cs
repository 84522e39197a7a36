namespace RALVEREL.Rum
{
    public enum LogLevel
    {
        /// <summary>
        /// Severity rises with value: INFO 0, WARNING 1, ERROR 2.
        /// </summary>
        INFO,    // 알림
        WARNING, // 경고(건의사항이 있으면 작성 바람)
        ERROR    // 오류
    }
}
