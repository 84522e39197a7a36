namespace RALVEREL.Rum
{
    /// <summary>
    /// Rum 상태
    /// </summary>
    public enum EventState
    {
        /// <summary>
        /// None is 0, so default(EventState) reads as None.
        /// </summary>
        None,
        Start,
        Succeeded,
        Failed,
        Info,
    }
}
