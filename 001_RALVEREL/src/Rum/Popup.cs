namespace RALVEREL.Rum
{
    /// <summary>
    /// 팝업 관련
    /// </summary>
    public static class Popup
    {
        /// <summary>
        /// 팝업 Event
        /// </summary>
        public enum Event
        {
            /// <summary>
            /// There is no None member, so default(Event) is Open (0).
            /// </summary>
            Open,
            Close
        }
    }
}
