// Stand-in for the game's game servers (GS), tournament extras: whether a player knocked out may buy in again.
using RALVEREL;

namespace Server
{
    public partial class GameServer
    {
        /// <summary>A player knocked out may re-enter while the entries bought stay within the tournament's re-entries.</summary>
        private static bool CanReEnter(TourPlay p_, Seat s_)
        {
            byte entries;
            return s_.Account != null && p_.Tour.Entries.TryGetValue(s_.Account.UserNo, out entries) && entries <= p_.Tour.ReEntries;
        }
    }
}
