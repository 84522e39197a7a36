namespace RALVEREL.Rum
{
    /// <summary>
    /// 인앱 결재 관련
    /// </summary>
    public static class InApp
    {
        /// <summary>
        /// 인앱 결재 Event
        /// </summary>
        public enum Event
        {
            None,
            /// <summary>
            /// The hundreds digit groups the stage: 1xx setup, 2xx purchase flow, 3xx receipt,
            /// restore and membership changes.
            /// </summary>
            Init = 100,
            InitResult = 101,
            Click = 200,
            Check = 201,
            Iap = 202,
            ProcessPurchase = 203,
            Consume = 204,
            ProcessPurchaseFailed = 205,
            RemoveItem = 206,
            PlatinumRevert = 300,
            Receipt = 301,
            Deferred = 302,
            Restore = 303, // IOS 전용
            ChangeMemberShip = 304,
        }

        /// <summary>
        /// 인앱 결재 구분
        /// </summary>
        public enum Minor
        {
            None,
            /// <summary>
            /// Minor.Init is 1, unlike Event.Init at 100, so the two enums are not interchangeable.
            /// </summary>
            Init, // 초기화
            Subscription, // 구독상품
            Consumable // 소비상품
        }
    }
}
