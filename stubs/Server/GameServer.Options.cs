// Stand-in for the game's game servers (GS), the player's options at the table: sitting out and back shown on the seat,
// the wait list an observer sees, and the hands each sitting adds to the player's career.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    public partial class GameServer
    {
        /// <summary>Each sitting (a seat taken) is one game of the player's career, and when it began.</summary>
        private readonly Dictionary<Seat, KeyValuePair<CareerGame, long>> _sittings = new Dictionary<Seat, KeyValuePair<CareerGame, long>>();
        /// <summary>Each seat sitting out at a ring table: when its sit-out time ends, and the clock that stands it up then.</summary>
        private readonly Dictionary<Seat, KeyValuePair<long, Timer>> _sitOutClocks = new Dictionary<Seat, KeyValuePair<long, Timer>>();

        /// <summary>The seat sits out (the comeback shows) or is back in (is_add false ends the sit-out).</summary>
        private void SitOutShown(Table t_, Seat s_)
        {
            Broadcast(t_, c => new gcs_play.P_Seat_INFO
            {
                seatIdx = (sbyte)s_.Idx,
                is_add = s_.SitOut,
                actSeatState = (uint)_e_seat_state_t.SD_SITOUT,
                curSeatState = (uint)_e_seat_state_t.SD_SITDOWN | (s_.SitOut ? (uint)_e_seat_state_t.SD_SITOUT : 0),
                userData = UserData(s_),
            });
            SitOutClock(t_, s_);
        }

        /// <summary>A seat that sits out at a ring table has the game's sit-out time (GameConfig._sitoutKeepTime, in seconds, as
        /// the comeback panel counts it) to come back: each player hears when it ends (Sitout_Time_INFO), and then the seat
        /// stands up. Back in, its clock stops.</summary>
        private void SitOutClock(Table t_, Seat s_)
        {
            KeyValuePair<long, Timer> clock;
            bool running = _sitOutClocks.TryGetValue(s_, out clock);
            if (!s_.SitOut || t_.Conf.TourNo != 0)
            {
                if (running) { clock.Value.Dispose(); _sitOutClocks.Remove(s_); }
                return;
            }
            int secs = GameConfig._sitoutKeepTime;
            long end = running ? clock.Key : Now() + secs;
            if (!running)
                _sitOutClocks[s_] = new KeyValuePair<long, Timer>(end, new Timer(_ => { lock (_state) SitOutEnded(t_, s_, end); }, null, secs * 1000, Timeout.Infinite));
            var timer = new gcs_base._s_timer { total_secs = (ushort)secs, remain_secs = (ushort)Math.Max(0, end - Now()), sv_time_end = end };
            Broadcast(t_, c => new gcs_play.P_Sitout_Time_INFO { seat = (sbyte)s_.Idx, timer = timer });
        }

        /// <summary>The sit-out time ran out: the seat still sitting out ends its sit-out (the comeback panel and the wait for
        /// the big blind go) and stands up (its chips back to the club).</summary>
        private void SitOutEnded(Table t_, Seat s_, long end_)
        {
            KeyValuePair<long, Timer> clock;
            if (!_sitOutClocks.TryGetValue(s_, out clock) || clock.Key != end_) return;
            if (t_.Seats[s_.Idx] != s_) { _sitOutClocks.Remove(s_); return; }
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + ": " + s_.Name + " sat out " + GameConfig._sitoutKeepTime + " s and stands up");
            s_.SitOut = s_.WaitForBB = false;
            SitOutShown(t_, s_);
            Send(s_.Client, new gcs_co.P_Wait_for_BB_INFO { btn_show = false });
            StandUp(t_, s_);
        }

        /// <summary>When the seat's sit-out time ends (0: not sitting out), as a player who opens the table reads it.</summary>
        private long SitOutEnd(Seat s_) => _sitOutClocks.TryGetValue(s_, out KeyValuePair<long, Timer> clock) ? clock.Key : 0;

        /// <summary>A seated player not dealt in at a ring table may choose to wait for the big blind (Wait_for_BB_INFO: the choice shows, and what it is).</summary>
        private void WaitForBBShown(Table t_, Seat s_)
        {
            if (t_.Conf.TourNo == 0) Send(s_.Client, new gcs_co.P_Wait_for_BB_INFO { btn_show = !(t_.HandRunning && s_.InHand), wait_for_bb = s_.WaitForBB });
        }

        /// <summary>The big blind came to a seat that waited for it: the seat is dealt in from this hand on. Each player hears whether it may still wait.</summary>
        private void WaitForBBDealt(Table t_)
        {
            Seat bb = t_.Seats[t_.BbSeat];
            if (bb.WaitForBB) { bb.InHand = true; bb.WaitForBB = false; }
            foreach (Seat s in t_.Seats.Where(s => s?.Client != null)) WaitForBBShown(t_, s);
        }

        /// <summary>An observer hears the table's wait list: open while every seat is taken or players wait, and its place in it.</summary>
        private void WaitListShown(GsClient c_, Table t_)
        {
            List<long> l = WaitList(t_);
            if (l == null || c_.Account == null || MySeat(c_) != null) return;
            Send(c_, new gcs_play.P_Wait_List_Update_Wait_INFO
            {
                wait_list_on = l.Count > 0 || t_.Seats.All(s => s != null),
                wait_user_cnt = l.Count,
                is_reg = l.Contains(c_.Account.UserNo),
                reg_order_num = l.IndexOf(c_.Account.UserNo) + 1,
            });
        }

        /// <summary>The first of the wait list, watching at the table, is told to take the seat that emptied (Seat_CMD: the game
        /// asks for the seat and buys in); false when that player is not at the table (the lobby calls it).</summary>
        private bool CallWatcher(Table t_, int seat_)
        {
            List<long> l = WaitList(t_);
            GsClient c = l == null || l.Count == 0 ? null : t_.Clients.FirstOrDefault(x => x.Account?.UserNo == l[0] && MySeat(x) == null);
            if (c == null) return false;
            l.RemoveAt(0);
            Send(c, new gcs_play.P_Seat_CMD { seat_cmd_ty = _e_seat_cmd.wait_list, seatIdx = (sbyte)seat_, isAdd = true, actSeatState = (uint)_e_seat_state_t.SD_SITDOWN });
            return true;
        }

        /// <summary>A disbanded table ends: its players hear that its game is over (Realtime_Result_Final_CMD: the game's
        /// result, or with no hand played the empty table's notice), all stand up with their chips back to the club, and the
        /// table leaves the club's list (no one is called from its wait list).</summary>
        private void EndTable(Table t_)
        {
            RingGame g = RunningGame(t_);
            Broadcast(t_, c => new gcs_play.P_Realtime_Result_Final_CMD { game_option_no = g?.GameNo ?? 0, start_time = g?.Start ?? Now(), process_stage_yn = g != null && g.Hands > 0 });
            _state.Tables.Remove(t_.Conf.TableNo);
            if (_state.Clubs.TryGetValue(t_.Conf.ClubNo, out Club club)) club.Tables.Remove(t_.Conf.TableNo);
            _tables.Remove(t_.Conf.TableNo);
            WaitList(t_)?.Clear();
            foreach (Seat s in t_.Seats.Where(s => s != null).ToList()) StandUp(t_, s);
        }

        /// <summary>The end of a hand: who asked to sit out is out now (and may choose to wait for the big blind); each player's hand goes to the career.</summary>
        private void HandEndOptions(Table t_, List<Seat> all_, Dictionary<Seat, long> won_)
        {
            foreach (Seat s in t_.Seats.Where(s => s != null && s.SitOut)) { SitOutShown(t_, s); WaitForBBShown(t_, s); }
            long now = Now();
            foreach (Seat s in all_.Where(s => s.Account != null))
            {
                KeyValuePair<CareerGame, long> sitting;
                if (!_sittings.TryGetValue(s, out sitting))
                {
                    TableConf conf = t_.Conf;
                    var g = new CareerGame { ClubNo = conf.ClubNo, GameType = RingGame.TypeOf(conf.SiNo), SiNo = conf.SiNo, Name = conf.Name, SB = conf.SB, BB = conf.BB, Ante = conf.Ante };
                    s.Account.Profile.Career.Add(g);
                    _sittings[s] = sitting = new KeyValuePair<CareerGame, long>(g, now);
                }
                CareerGame game = sitting.Key;
                game.Hands++;
                if (won_[s] > 0) game.HandsWon++;
                if (s.Committed > (s.Idx == t_.BbSeat ? t_.Conf.BB : s.Idx == t_.SbSeat ? t_.Conf.SB : 0)) game.HandsVoluntary++;
                game.Winnings += won_[s] - s.Committed;
                game.PlaySeconds = (int)(now - sitting.Value);
                game.EndTime = now;
            }
        }
    }
}
