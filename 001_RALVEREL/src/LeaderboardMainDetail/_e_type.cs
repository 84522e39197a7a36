/*
 * Three states numbered 0 to 2; max, at 3, counts them.
 */
namespace RALVEREL.LeaderboardMainDetail
{
    public enum _e_type
    {
        inprogress_union = 0
        , inprogress_club
        , upcomming
        , max
    }
}
