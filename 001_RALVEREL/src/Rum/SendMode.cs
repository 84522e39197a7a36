namespace RALVEREL.Rum
{
    /// <summary>
    /// 전송 방식
    /// </summary>
    public enum SendMode
    {
        /// <summary>
        /// Direct > FileTransfer
        /// </summary>
        Direct,
        /// <summary>
        /// Direct Only
        /// </summary>
        DirectOnly,
        /// <summary>
        /// FileTransfer only
        /// </summary>
        FileTransfer,
    }
}
