using System;
using Firebase.Sample.DynamicLinks;

namespace RALVEREL
{
    /// <summary>
    /// Firebase dynamic links of the client. Share* builds a link whose query carries
    /// type=&lt;kind&gt; and value=&lt;id&gt; (uid=&lt;id&gt; for a referral), the form UIHandler parses
    /// when a link opens the app, and hands it to UIHandler to shorten and share. A received link
    /// is kept in DataManager.dlink; IsOpenFrom and Process* act on it once the lobby is up.
    /// </summary>
    public static class DLinkFunction
    {
        private const string LinkBase = "https://play.appdomain.example/link";

        private static string BuildLink(string type, string value)
        {
            string valueKey = type == DataManager._share_a_code_refer_a_friend ? "uid" : "value";
            return $"{LinkBase}?type={Uri.EscapeDataString(type)}&{valueKey}={Uri.EscapeDataString(value ?? string.Empty)}";
        }

        private static void Share(string type, string value, string mainText, string title, string description)
        {
            string link = BuildLink(type, value);
            FSMonoSingleton<UIHandler>.Instance.CreateAndDisplayShortLinkAsync(link, mainText, title, description, link);
        }

        /// <summary>True when the app was opened from a link of this kind ("satellite", "tour_result", ...).</summary>
        public static bool IsOpenFrom(string type)
        {
            return string.Equals(FSMonoSingleton<DataManager>.Instance.dlink.key, type, StringComparison.Ordinal);
        }

        public static void ShareReferAFriend()
        {
            string userId = FSMonoSingleton<AccountManager>.Instance.GetUserID();
            Share(DataManager._share_a_code_refer_a_friend, userId, userId, userId, userId);
        }

        public static void ShareClub(string clubName, string clubId)
        {
            Share(DataManager._share_a_code_club, clubId, $"{clubName} ({clubId})", clubName, clubId);
        }

        public static void ShareStelliteTournament(string nickname, int tourNo)
        {
            string text = $"{nickname} : {tourNo}";
            Share(DataManager._share_a_code_satellite, tourNo.ToString(), text, text, text);
        }

        public static void ShareTournamentResult(string userId, string tournamentName, string nickname)
        {
            Share(DataManager._share_a_code_tour_result, userId, $"{nickname} : {tournamentName}", tournamentName, nickname);
        }

        /// <summary>A club link searches the club so the join popup opens; the link is used once.</summary>
        public static void ProcessShareClub()
        {
            DataManager.DLinkInfo dlink = FSMonoSingleton<DataManager>.Instance.dlink;
            if (dlink.key != DataManager._share_a_code_club || string.IsNullOrEmpty(dlink.value))
                return;

            string clubId = dlink.value;
            dlink.Clear();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Join_Search_REQ(clubId, string.Empty);
        }

        /// <summary>A satellite link opens the information popup of its tournament; the link is used once.</summary>
        public static void ProcessSatelliteTournamen()
        {
            DataManager.DLinkInfo dlink = FSMonoSingleton<DataManager>.Instance.dlink;
            if (dlink.key != DataManager._share_a_code_satellite || !int.TryParse(dlink.value, out int tourNo))
                return;

            dlink.Clear();
            FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(0, tourNo, string.Empty, 0,
                default(_e_si_no), string.Empty, string.Empty, default(tour._e_satellite_group), default(tour._e_satellite_stage), false);
        }
    }
}
