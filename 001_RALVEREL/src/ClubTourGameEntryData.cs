/*
 * Holds one club tour game entry, which Parse copies field by field from a server packet into a
 * plain data object.
 */
namespace RALVEREL
{
    public class ClubTourGameEntryData
    {
        public int TourNo;
        public string Name;
        public long StartTime;
        public _e_si_no SiNo;

        public static ClubTourGameEntryData Parse(lcs._s_club_game_data pk)
        {
            return new ClubTourGameEntryData()
            {
                TourNo = pk.tour_no,
                Name = pk.name,
                StartTime = pk.start_time,
                SiNo = pk.si_no,
            };
        }
    }
}
