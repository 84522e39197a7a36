namespace RALVEREL
{
    /// <summary>
    /// What a hand-for-hand notice (tour.e_notice_type.HFH_start) announces; sent in the notice's
    /// param1. First: hand-for-hand play begins (with param2 1, the end of a multi-day day);
    /// AfterLevelChange: it begins after a blind level change; StandByStart / StandByStop: the
    /// stand-by before it starts (param2 seconds) and its end.
    /// </summary>
    public enum _e_tour_Hand_for_Hand_Start_Day : long
    {
        First = 0,
        AfterLevelChange = 1,
        StandByStart = 2,
        StandByStop = 3,
    }
}
