// Stand-in for the game's lobby server (LS), tournament extras: a player the game servers knock out of a tournament is
// no longer registered and is told so (MTT_Tour_Bust_Out_INFO, and at log-in CONN_TourList_INFO), so that the re-entry the
// tournament allows can be bought.
using System.Linq;
using RALVEREL;
using Tour = RALVEREL.tour;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterTourExtras()
        {
            _state.TourBustOut += TourBustOut;
            // a club satellite's winner is told its registration for the MTT it feeds
            _state.TourRegistered += (t, u) => { foreach (LobbySession s in SessionsOf(u)) s.Link.Send(new lcs_mtt.P_MTT_Registration_INFO { data = new lcs._s_tour_and_table_no { club_no = t.ClubNo, tour_no = t.TourNo, entry_no = 1, state = Tour._e_reg_state.registed } }); };
            // two stage 2 tickets: an entry to the stage 2 satellite and a re-entry
            var pair = new CouponConf();
            pair.Rewards.Add(((byte)_e_currency.generic_ticket, "Stage 2 Ticket", 2, (byte)_e_user_membership.none, (byte)_e_currency.stage_2_ticket));
            _state.Coupons["STAGE2PAIR"] = pair;
            // a live ticket: a live event's buy-in
            var live = new CouponConf();
            live.Rewards.Add(((byte)_e_currency.generic_ticket, "Live Ticket", 1, (byte)_e_user_membership.none, (byte)_e_currency.live_ticket));
            _state.Coupons["LIVETICKET"] = live;
        }

        private void TourBustOut(Tournament t_, long user_no_)
        {
            t_.Registered.Remove(user_no_);
            foreach (LobbySession s in SessionsOf(user_no_))
                s.Link.Send(new lcs_mtt.P_MTT_Tour_Bust_Out_INFO { club_no = t_.ClubNo, tour_no = t_.TourNo });
        }

        /// <summary>At log-in: the tournaments the player has entered, registered or knocked out, or asked to enter (held).</summary>
        private void SendTourList(LobbySession s_)
        {
            long u = s_.Account.UserNo;
            s_.Link.Send(new lcs_sys.P_CONN_TourList_INFO
            {
                lists = _state.Tournaments.Values.Where(t => t.Entries.ContainsKey(u)).Select(t => new lcs._s_tour_and_table_no
                {
                    club_no = t.ClubNo,
                    tour_no = t.TourNo,
                    entry_no = t.Entries[u],
                    state = t.Registered.Contains(u) ? Tour._e_reg_state.registed : Tour._e_reg_state.bust_out,
                })
                // and the requests that wait for their host's approval
                .Concat(_authoAsks.Where(kv => kv.Value.Contains(u) && _state.Tournaments.ContainsKey(kv.Key)).Select(kv => new lcs._s_tour_and_table_no
                {
                    club_no = _state.Tournaments[kv.Key].ClubNo, tour_no = kv.Key, state = Tour._e_reg_state.authorized_buyin,
                })).ToList(),
            });
        }
    }
}
