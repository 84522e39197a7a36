// Stand-in for the game's lobby server (LS), tournament tables: a running online satellite, and the game-server address
// of a tournament's table (GS_Info with a tour_no), and a tournament's result (its places).
using System;
using System.Collections.Generic;
using System.Linq;
using RALVEREL;
using RALVEREL.ls;
using Tour = RALVEREL.tour;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterTournamentTables()
        {
            lock (_state)
            {
                // a stage 2 online satellite that has started and still takes late entries (a stage 2 ticket)
                if (!_state.Tournaments.Values.Any(t => t.Stage == (byte)Tour._e_satellite_stage.stage_2 && t.StartUtc <= DateTime.UtcNow))
                {
                    Tournament t = _state.NewTournament(new Club { ClubNo = 0 }, "Stage 2 Hyper Satellite", 0, DateTime.UtcNow.AddMinutes(-1));
                    t.Stage = (byte)Tour._e_satellite_stage.stage_2;
                    t.TicketCurrency = (byte)_e_currency.stage_2_ticket;
                    t.PrizeTicket = (byte)_e_currency.stage_final_ticket;
                    t.MaxSeat = 6;
                }
                _startedTours = new HashSet<int>(_state.Tournaments.Values.Where(t => t.StartUtc <= DateTime.UtcNow).Select(t => t.TourNo));
            }
            _tourClock = new System.Threading.Timer(_ => { lock (_state) TourStarts(); }, null, 1000, 1000);
            On(lcs_club.Club_Game_Result_Detail_TG_REQ, ResultDetailTg);
        }

        /// <summary>A tournament's result: the places the game servers gave, best first, a page of them.</summary>
        private void ResultDetailTg(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Game_Result_Detail_TG_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            var places = t == null ? new List<(long UserNo, string Name, int Rank, long Prize)>() : t.Places.OrderBy(x => x.Rank).ToList();
            Club club;
            string club_name = t != null && _state.Clubs.TryGetValue(t.ClubNo, out club) ? club.Name : "";
            s_.Link.Send(new lcs_club.P_Club_Game_Result_Detail_TG_RES
            {
                err_cd = t == null ? _e_err_t.common_no_found : _e_err_t.no_error,
                gc_key = req.gc_key,
                tour_no = req.tour_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                total_cnt = places.Count,
                data_list = Page(places, req.s_idx, req.page_size).Select(x =>
                {
                    lcs_base.P_User_Data_A ud = UserA(x.UserNo);
                    ud.nickname = x.Name;
                    // a bounty tournament: the bounties the player was paid for knock-outs too
                    return new lcs.P_Game_Result_Tour { ud = ud, club_name = club_name, rank = x.Rank, prize = x.Prize, entry_no = 1, bounty_prize = t.BountyWon.TryGetValue(x.UserNo, out long bounty) ? bounty : 0 };
                }).ToList(),
            }, req.request_uid);
        }

        private HashSet<int> _startedTours;
        private System.Threading.Timer _tourClock;

        /// <summary>A tournament whose start time has come: each registered player in the lobby is told its table (MTT_Tour_Enter_CMD).</summary>
        private void TourStarts()
        {
            foreach (Tournament t in _state.Tournaments.Values.Where(x => x.StartUtc <= DateTime.UtcNow && !_startedTours.Contains(x.TourNo)).ToList())
            {
                _startedTours.Add(t.TourNo);
                List<lcs.P_MTT_Table_Change> tables = TourTables(t);
                for (int i = 0; i < t.Registered.Count && tables.Count > 0; ++i)
                    foreach (LobbySession s in SessionsOf(t.Registered[i]))
                        s.Link.Send(new lcs_mtt.P_MTT_Tour_Enter_CMD
                        {
                            tour_type = t.SiNo >= (ushort)_e_si_no.TOUR_SNG ? Tour._e_tour_type.sng_game : Tour._e_tour_type.mtt_game,
                            tour_no = t.TourNo,
                            table_no = tables[i % tables.Count].table_no,
                            max_seat = t.MaxSeat,
                            si_no = (_e_si_no)t.SiNo,
                            gs_no = 1,
                            is_club = t.ClubNo != 0,
                            tour_name = t.Name,
                            bounty_ty = (Tour._e_bounty)t.BountyTy,
                        });
            }
        }

        /// <summary>GS_Info for a tournament's table: a registered player's table of a running tournament.</summary>
        private void TourGsInfo(LobbySession s_, lcs_sys.P_GS_Info_REQ req_)
        {
            Tournament t = FindTour(req_.tour_no);
            _e_err_t err = TourErr(s_, t);
            if (err == _e_err_t.no_error && (req_.gc_key_relay == 0 || !t.Registered.Contains(s_.Account.UserNo))) err = _e_err_t.common_no_found;
            else if (err == _e_err_t.no_error && !TourTables(t).Any(x => x.table_no == req_.table_no)) err = _e_err_t.mtt_not_list_table;
            if (err == _e_err_t.no_error) _state.GcKeys[(req_.gc_key_relay, s_.Account.UserNo)] = req_.table_no;
            s_.Link.Send(new lcs_sys.P_GS_Info_RES
            {
                err_cd = err,
                gs_no = err == _e_err_t.no_error ? 1 : req_.gs_no,
                gc_index = req_.gc_index,
                gc_key_relay = req_.gc_key_relay,
                club_no = req_.club_no,
                tour_no = req_.tour_no,
                table_no = req_.table_no,
                ip = "127.0.0.1",
                port = _state.Config.GsPort,
                is_final_table = false,
                satellite_stage = (Tour._e_satellite_stage)(t?.Stage ?? 0),
                brand = "",
                bounty_ty = t == null ? Tour._e_bounty.none : (Tour._e_bounty)t.BountyTy,
            }, req_.request_uid);
        }
    }
}
