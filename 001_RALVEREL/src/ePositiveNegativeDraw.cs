namespace RALVEREL
{
    /// <summary>
    /// Outcome of an all-in hand for the hand history's odds colour: behind, tie or ahead
    /// (InGameHandHistoryScroll gives -1, 0 and 1).
    /// </summary>
    public enum ePositiveNegativeDraw
    {
        Negative = -1,
        Draw = 0,
        Positive = 1,
    }
}
