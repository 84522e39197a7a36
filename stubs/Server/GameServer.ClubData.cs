// Stand-in for the game's game servers (GS), the club data part: each run of a club ring table, from its first buy-in
// until its last player leaves, is one game of the club's history (ServerState.Games): its players, their buy-ins,
// hands and winnings, as the lobby's game history, result details and data ranks show them.
using System.Collections.Generic;
using System.Linq;
using RALVEREL;

namespace Server
{
    public partial class GameServer
    {
        /// <summary>The running game of a ring table; null when none runs (or it is a tournament table).</summary>
        private RingGame RunningGame(Table t_) =>
            t_.Conf.TourNo != 0 ? null : _state.Games.LastOrDefault(g => g.TableNo == t_.Conf.TableNo && g.End == 0);

        private static RingPlayer PlayerOf(RingGame g_, Account a_)
        {
            RingPlayer p = g_.Players.FirstOrDefault(x => x.UserNo == a_.UserNo);
            if (p == null) g_.Players.Add(p = new RingPlayer { UserNo = a_.UserNo });
            return p;
        }

        /// <summary>A buy-in (or top-up) at a ring table: the first starts the table's game.</summary>
        private void GameBuyin(Table t_, long user_no_, long amount_)
        {
            if (t_.Conf.TourNo != 0 || !_state.Accounts.TryGetValue(user_no_, out Account a)) return;
            RingGame g = RunningGame(t_);
            if (g == null)
            {
                TableConf c = t_.Conf;
                _state.Games.Add(g = new RingGame
                {
                    GameNo = _state.Games.Count + 1, ClubNo = c.ClubNo, TableNo = c.TableNo, SiNo = c.SiNo, Name = c.Name,
                    SB = c.SB, BB = c.BB, Ante = c.Ante, BuyinMin = c.BuyinMin, BuyinMax = c.BuyinMax, Start = Now(),
                });
            }
            PlayerOf(g, a).BuyIn += amount_;
        }

        /// <summary>The end of a hand: the game counts it, and each player in it its hand and what it won or lost.</summary>
        private void GameHandEnd(Table t_, List<Seat> all_, Dictionary<Seat, long> won_)
        {
            RingGame g = RunningGame(t_);
            if (g == null) return;
            g.Hands++;
            foreach (Seat s in all_.Where(s => s.Account != null))
            {
                RingPlayer p = PlayerOf(g, s.Account);
                p.Hands++;
                p.Winnings += won_[s] - s.Committed;
            }
        }

        /// <summary>A player left its seat: with no player left at the table, its game ends.</summary>
        private void GameSeatLeft(Table t_)
        {
            RingGame g = RunningGame(t_);
            if (g != null && t_.Seats.All(s => s == null || s.IsHouse)) g.End = Now();
        }
    }

    /// <summary>One run of a club ring table (its game_option_no is GameNo).</summary>
    public class RingGame
    {
        public int GameNo;
        public int ClubNo;
        public int TableNo;
        public ushort SiNo;
        public string Name = "";
        public long SB, BB, Ante, BuyinMin, BuyinMax;
        /// <summary>Unix seconds; End is 0 while the game runs.</summary>
        public long Start, End;
        public int Hands;
        public readonly List<RingPlayer> Players = new List<RingPlayer>();

        /// <summary>The game type a si_no falls under (the filters of the history, the career and the statistics), by the
        /// game's own table of games (ModuleGameType).</summary>
        public static _e_gametype TypeOf(ushort si_no_)
        {
            var si = (_e_si_no)si_no_;
            return si.IsSng() ? _e_gametype.sng : si.IsMtt() ? _e_gametype.mtt
                : si.IsSixPlusHo() ? _e_gametype.sho : si.IsOmaha() ? _e_gametype.plo : _e_gametype.nlh;
        }
    }

    public class RingPlayer
    {
        public long UserNo;
        public long BuyIn, Winnings;
        public int Hands;
    }
}
