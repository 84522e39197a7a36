/// <summary>
/// Game-wide constants shared with files outside the RALVEREL namespace.
/// </summary>
public static class _DEFINE
{
    /// <summary>
    /// Win type of a hand-history summary row: a plain win, the high half or the low half of a
    /// hi-lo pot (the values of _e_win_type normal, high and low).
    /// </summary>
    public static class pokerResult
    {
        public const int _PokerResultNull = 0;
        public const int _PokerResultHigh = 1;
        public const int _PokerResultLow = 2;
    }
}
