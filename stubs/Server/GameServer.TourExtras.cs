// Stand-in for the game's game servers (GS), tournament extras: whether a player knocked out may buy in again; the final
// table's players; a club tournament's end (its result) and its stop by the host.
using System.Collections.Generic;
using System.Linq;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    public partial class GameServer
    {
        partial void RegisterTourExtras();

        partial void RegisterTourExtras()
        {
            // the host stopped a tournament: its tables in play end it
            _state.TourStop += t => { foreach (Table x in _tourTables.Where(k => k.Key.tour == t.TourNo).Select(k => k.Value).ToList()) TourStopped(x); };
            // the lobby's tournament detail and players: the level and the stacks of the tables in play (during a hand, as the
            // hand began: the table ranks its players between hands)
            _state.TourTablesOf = n =>
            {
                List<Table> tables = _tourTables.Where(k => k.Key.tour == n).Select(k => k.Value).ToList();
                return (tables.Select(x => _tourPlays[x].Level).DefaultIfEmpty(0).Max(),
                        tables.SelectMany(x => x.Seats).Where(x => x != null).Select(x => (x.Account?.UserNo ?? 0, x.Chips + (x.InHand ? x.Committed : 0)))
                            .Where(x => x.Item2 > 0).ToList());
            };
            // the lobby's tournament detail: the clock, the entries and the prize of its table in play
            _state.TourClockOf = n =>
            {
                TourPlay p = _tourTables.Where(k => k.Key.tour == n).Select(k => _tourPlays[k.Value]).FirstOrDefault();
                if (p == null) return (null, 0, 0, 0, 0, 0);
                long start = p.BreakEnd != 0 ? p.BreakEnd - BreakSeconds : p.Started + LevelSeconds * BreakAfterLevel;
                bool over = p.BreakEnd != 0 && p.BreakEnd <= Now();
                return (LevelInfo(p), LevelSeconds, over ? 0 : start, over ? 0 : start + BreakSeconds, p.Entries, Prize(p, out _));
            };
            // the lobby's hand history of a tournament: the hands its tables (in play or ended) dealt the player
            _state.TourHandsOf = (n, a) => _tourPlays.Where(k => k.Value.Tour.TourNo == n).SelectMany(k => Extras(k.Key).Hands)
                .Where(h => h.UserNo.ContainsValue(a.UserNo)).Select(h => HandLog(h, new GsClient { Account = a })).ToList();
        }

        /// <summary>A player knocked out may re-enter while the entries bought stay within the tournament's re-entries.</summary>
        private static bool CanReEnter(TourPlay p_, Seat s_)
        {
            byte entries;
            return s_.Account != null && p_.Tour.Entries.TryGetValue(s_.Account.UserNo, out entries) && entries <= p_.Tour.ReEntries;
        }

        /// <summary>The final table's players by chips: their stacks in big blinds and in parts of all chips.</summary>
        private static gcs_tco.P_TGM_Enter_Final_Table_INFO FinalTableInfo(Table t_)
        {
            List<Seat> alive = t_.Seats.Where(s => s != null && s.Chips > 0).OrderByDescending(s => s.Chips).ToList();
            long total = alive.Sum(s => s.Chips);
            return new gcs_tco.P_TGM_Enter_Final_Table_INFO
            {
                event_ty = gcs_tco.P_TGM_Enter_Final_Table_INFO.Event_t.table_enter,
                datas = alive.Select((s, i) => new gcs.P_MTT_Final_Table_Entry
                {
                    user_nickname = s.Name, country_code = s.Account?.Country ?? "", user_img = s.Account?.Img ?? "", user_img_prev = s.Account?.Img ?? "",
                    chip = s.Chips, rank = (short)StackRank(alive.Select(x => x.Chips), s.Chips), bbs = s.Chips / t_.Conf.BB, chip_percent = (byte)(total == 0 ? 0 : s.Chips * 100 / total),
                }).ToList(),
            };
        }

        /// <summary>The end of a club tournament: its prize pool and first prize (the result the players are shown).</summary>
        private static gcs_tco.P_TGM_Realtime_Result_Final_CMD ResultFinal(TourPlay p_, bool stopped_)
        {
            _e_currency ty;
            long pool = Prize(p_, out ty);
            return new gcs_tco.P_TGM_Realtime_Result_Final_CMD
            {
                is_club_game = p_.Tour.ClubNo != 0, tour_no = p_.Tour.TourNo, icm_prize_pool = pool, prize_pool = pool, total_bounty_amount = p_.Tour.BountyPool,
                first_prize_ty = ty, first_prize_name = PrizeName(p_.Tour), first_prize_amount = pool, process_stage_yn = true, is_stop_by_host = stopped_,
            };
        }

        /// <summary>The host stopped the tournament: the players still in share the prize pool by their chips, and it is over.</summary>
        private void TourStopped(Table t_)
        {
            TourPlay p = _tourPlays[t_];
            _e_currency ty;
            long pool = Prize(p, out ty);
            long total = t_.Seats.Where(s => s != null).Sum(s => s.Chips);
            Club club;
            int rank = 0;
            foreach (Seat s in t_.Seats.Where(s => s != null && s.Chips > 0).OrderByDescending(s => s.Chips))
            {
                p.Tour.Places.Add((s.Account?.UserNo ?? 0, s.Name, ++rank, pool * s.Chips / total));
                if (s.Account != null && p.Tour.PrizeTicket == 0 && _state.Clubs.TryGetValue(p.Tour.ClubNo, out club) && club.Members.ContainsKey(s.Account.UserNo))
                    club.Members[s.Account.UserNo] += pool * s.Chips / total;
            }
            System.Console.WriteLine("[gs] tournament " + p.Tour.TourNo + " stopped by its host");
            p.Over = true;
            p.Tour.End = Now();
            t_.TimerGen++;
            Broadcast(t_, c => ResultFinal(p, true));
            _tourTables.Remove((p.Tour.TourNo, t_.Conf.TableNo));
        }
    }
}
