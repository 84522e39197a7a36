// Stand-in for the game's game servers (GS), tournament tables: the seats of a running tournament, its blind levels and
// breaks, the rebuy and add-on offers, ranks and prizes, the notice of its start and its final table, answered with the
// game's gcs packet classes.
using System.Collections.Generic;
using System.Linq;
using RALVEREL;
using RALVEREL.gs;
using Tour = RALVEREL.tour;

namespace Server
{
    /// <summary>A tournament's table in play: its clock, blind level, break and add-on.</summary>
    public class TourPlay
    {
        public Tournament Tour;
        public int Level = 1;
        public long LevelEnd;
        public long BreakEnd;
        public long Started;
        public bool Addon;
        /// <summary>The players who are out, and whether the tournament is over.</summary>
        public readonly HashSet<long> Out = new HashSet<long>();
        public bool Over;
        /// <summary>Entries so far: the registered players and the house player.</summary>
        public int Entries;
        /// <summary>Whether the players were told that this table is the tournament's final one.</summary>
        public bool FinalTable;
        /// <summary>Whether the table's first hand was dealt (until then the players are told when it starts).</summary>
        public bool Begun;
        /// <summary>Each seat's knock-outs: the players it took the last chips of.</summary>
        public readonly Dictionary<Seat, List<Seat>> KnockedOut = new Dictionary<Seat, List<Seat>>();
    }

    public partial class GameServer
    {
        private readonly Dictionary<(int tour, int table), Table> _tourTables = new Dictionary<(int, int), Table>();
        private readonly Dictionary<Table, TourPlay> _tourPlays = new Dictionary<Table, TourPlay>();

        // a hyper turbo's clock: short levels, a break (with the add-on) after the first
        private const int LevelSeconds = 6, BreakSeconds = 5, BreakAfterLevel = 1;

        internal static long LevelBB(int level_) => 200L * level_;

        /// <summary>A stack's rank among the stacks still in: one more than the stacks above it (equal stacks share the
        /// rank); the table, the lobby's detail and its players list rank by it.</summary>
        internal static int StackRank(IEnumerable<long> stacks_, long stack_) => 1 + stacks_.Count(x => x > stack_);

        /// <summary>The table of a running tournament that GS_Info gave the player: the player's seat (made with the start
        /// chips on the first visit) takes the link, and the house player sits in against a lone player.</summary>
        private Table TourTable(GsClient c_, int tour_no_, int table_no_)
        {
            Tournament tour = _state.Tournaments[tour_no_];
            Table t;
            if (!_tourTables.TryGetValue((tour_no_, table_no_), out t))
            {
                TableConf conf = new TableConf
                {
                    TableNo = table_no_, TourNo = tour_no_, ClubNo = tour.ClubNo, Name = tour.Name, SiNo = tour.SiNo, MaxSeat = tour.MaxSeat,
                    SB = LevelBB(1) / 2, BB = LevelBB(1), BuyinMin = tour.StartChip, BuyinMax = tour.StartChip,
                };
                t = new Table { Conf = conf, Seats = new Seat[conf.MaxSeat] };
                _tourTables[(tour_no_, table_no_)] = t;
                _tourPlays[t] = new TourPlay { Tour = tour, Started = Now(), LevelEnd = Now() + LevelSeconds };
            }
            Seat s = t.Seats.FirstOrDefault(x => x != null && x.Account == c_.Account);
            if (s == null && (!_tourPlays[t].Out.Contains(c_.Account.UserNo) || tour.Registered.Contains(c_.Account.UserNo)))
            {
                s = Sit(t, c_.Account, c_.Account.Nickname);
                if (t.Seats.All(x => x == null || !x.IsHouse) && t.Seats.Count(x => x != null) == 1) Sit(t, null, "House");
            }
            if (s != null) s.Client = c_;
            if (!t.HandRunning) Schedule(t, 2000, StartHand);
            return t;
        }

        private Seat Sit(Table t_, Account a_, string name_)
        {
            int idx = Enumerable.Range(0, t_.Seats.Length).First(i => t_.Seats[i] == null);
            Seat s = new Seat { Idx = idx, Account = a_, Name = name_, Chips = t_.Conf.BuyinMax };
            // each buy-in sets its bounty part on the player's head (the house player bought none)
            if (a_ != null) s.Bounty = _tourPlays[t_].Tour.Bounty;
            t_.Seats[idx] = s;
            _tourPlays[t_].Entries++;
            Broadcast(t_, x => SeatInfo(s, true));
            return s;
        }

        private static int Alive(Table t_) => t_.Seats.Count(s => s != null && s.Chips > 0);

        /// <summary>After the table is drawn: the tournament's state, data, level, players, prizes, the player's rank, the
        /// stacks and the rebuy and add-on offers.</summary>
        private void EnterTour(GsClient c_, Table t_)
        {
            TourPlay p = _tourPlays[t_];
            Send(c_, new gcs_tco.P_TGM_State_Info { state = Tour._e_state.play });
            Send(c_, new gcs_tco.P_TGM_Tour_Data_Info
            {
                name = p.Tour.Name,
                start_time = new System.DateTimeOffset(p.Tour.StartUtc, System.TimeSpan.Zero).ToUnixTimeSeconds(),
                state = Tour._e_state.play,
                // late registration ends with the first level, as the rebuy does
                lr_state = p.BreakEnd != 0 ? Tour._e_lr_state.end : Tour._e_lr_state.time,
                lr_end_time = p.Started + LevelSeconds * BreakAfterLevel,
                name_color = "",
                buyin = p.Tour.BuyIn,
                buyin_txt = p.Tour.BuyIn.ToString("N0"),
                satellite_stage = (Tour._e_satellite_stage)p.Tour.Stage,
                brand = "",
                break_time_yn = true,
                bounty_ty = (Tour._e_bounty)p.Tour.BountyTy,
                auto_payout_ty = p.Tour.PayoutTy,
            });
            Send(c_, LevelInfo(p));
            Send(c_, LevelNoti(p));
            SendStanding(t_, c_);
            // a bounty tournament: the bounty on each player's head
            if (p.Tour.BountyTy != 0) Send(c_, new gcs_tco.P_TGM_Bounty_INFO { datas = t_.Seats.Where(s => s != null).Select(s => new gcs.P_Bounty_Data { seat = (sbyte)s.Idx, bounty_chip = s.Bounty }).ToList() });
            Send(c_, new gcs_tco.P_TGM_Rebuy_CMD { use = p.Level <= BreakAfterLevel, type = _e_mtt_rebuy_type.play_rebuy_single, add_chips = p.Tour.StartChip, buyins = 1, avg_stacks = Average(t_), sv_end_times = p.Started + LevelSeconds * BreakAfterLevel });
            Send(c_, new gcs_tco.P_TGM_Addon_CMD { use = p.Addon, type = p.Addon ? _e_mtt_addon_type.s_addon : _e_mtt_addon_type.none });
            // before the first hand (dealt two seconds after the table opens): when the tournament starts
            if (!p.Begun) Send(c_, new gcs_tco.P_TGM_GameStart_NOTI { isStart = false, time_start = Now() + 2, time_reg_start = new System.DateTimeOffset(p.Tour.StartUtc, System.TimeSpan.Zero).ToUnixTimeSeconds() });
        }

        private static gcs_tco.P_TGM_Tour_Level_INFO LevelInfo(TourPlay p_)
        {
            return new gcs_tco.P_TGM_Tour_Level_INFO
            {
                curr_level = p_.Level,
                curr_break_time_in_yn = p_.BreakEnd > Now(),
                break_time_sv_time = p_.BreakEnd != 0 ? p_.BreakEnd : p_.Started + LevelSeconds * BreakAfterLevel,
                curr_sb = LevelBB(p_.Level) / 2,
                curr_bb = LevelBB(p_.Level),
                curr_blind_end_time = p_.LevelEnd,
                next_level = p_.Level + 1,
                next_sb = LevelBB(p_.Level + 1) / 2,
                next_bb = LevelBB(p_.Level + 1),
            };
        }

        /// <summary>What the winner gets: the satellite's ticket or T-dollars, or the buy-ins in club chips (the lobby's pool).</summary>
        private static long Prize(TourPlay p_, out _e_currency ty_)
        {
            ty_ = p_.Tour.PrizeTicket != 0 ? (_e_currency)p_.Tour.PrizeTicket : _e_currency.club_chip;
            return LobbyServer.TotalPrize(p_.Tour);
        }

        /// <summary>How the prize reads (the lobby's too): a stage ticket by its name, T-dollars as money, club chips paid out.</summary>
        internal static Tour._e_award_type AwardType(Tournament t_)
        {
            return t_.PrizeTicket == (byte)_e_currency.tdollar ? Tour._e_award_type.guaranteed_auto : t_.Stage != 0 ? Tour._e_award_type.pub_satellite_ticket : Tour._e_award_type.auto_payout;
        }

        /// <summary>The name of the ticket the winner gets (the lobby's prize lines too).</summary>
        internal static string PrizeName(Tournament t_)
        {
            switch ((_e_currency)t_.PrizeTicket)
            {
                case _e_currency.stage_2_ticket: return "Stage 2 Ticket";
                case _e_currency.stage_final_ticket: return "Final Ticket";
            }
            return "";
        }

        private static gcs_tco.P_TGM_Level_NOTI LevelNoti(TourPlay p_)
        {
            return new gcs_tco.P_TGM_Level_NOTI
            {
                curLevel = p_.Level,
                curSB = LevelBB(p_.Level) / 2,
                curBB = LevelBB(p_.Level),
                nextLevel = p_.Level + 1,
                nextSB = LevelBB(p_.Level + 1) / 2,
                nextBB = LevelBB(p_.Level + 1),
                curSVEnd = p_.LevelEnd,
            };
        }

        private static long Average(Table t_) => Alive(t_) == 0 ? 0 : t_.Seats.Where(s => s != null).Sum(s => s.Chips) / Alive(t_);

        /// <summary>Players left, the prize pool, each player's rank by chips, the stacks.</summary>
        private void SendStanding(Table t_, GsClient only_ = null)
        {
            TourPlay p = _tourPlays[t_];
            List<Seat> alive = t_.Seats.Where(s => s != null && s.Chips > 0).OrderByDescending(s => s.Chips).ToList();
            _e_currency ty;
            long pool = Prize(p, out ty);
            foreach (GsClient c in t_.Clients.Where(x => only_ == null || x == only_).ToList())
            {
                Send(c, new gcs_tco.P_TGM_Player_Info { reg_players = p.Entries, remain_players = alive.Count, is_itm = alive.Count <= 1, itm_next_rank_prize_ty = ty, itm_next_rank_prize_amount = pool, itm_next_rank_prize_name = PrizeName(p.Tour) });
                Send(c, new gcs_tco.P_TGM_Prize_INFO
                {
                    award_ty = AwardType(p.Tour),
                    total_prize_amount = pool,
                    total_prize_name = PrizeName(p.Tour),
                    total_curr_symbol = _e_currency_symbol.USD,
                    total_prize_is_same_all = true,
                    top_3_prizes = new List<gcs.P_Rank_Prize> { new gcs.P_Rank_Prize { ty = ty, amount = pool, name = PrizeName(p.Tour) } },
                    itm_rank = 1,
                });
                // a player still in: the place by chips; one knocked out: the place finished in
                Seat mine = alive.FirstOrDefault(s => s.Client == c);
                int rank = mine == null ? 0 : StackRank(alive.Select(s => s.Chips), mine.Chips);
                if (rank == 0 && c.Account != null && p.Out.Contains(c.Account.UserNo)) rank = p.Tour.Places.LastOrDefault(x => x.UserNo == c.Account.UserNo).Rank;
                if (rank > 0) Send(c, new gcs_tco.P_TGM_Rank_INFO { rank = rank });
                Send(c, new gcs_tco.P_TGM_Stack_INFO { average = Average(t_), min = alive.Count > 0 ? alive.Min(s => s.Chips) : 0, max = alive.Count > 0 ? alive.Max(s => s.Chips) : 0 });
            }
        }

        /// <summary>Before a hand: the level goes up when its time is over; after the break's level the table pauses for the
        /// break, with the add-on offered. True when the hand waits.</summary>
        private bool TourHold(Table t_)
        {
            TourPlay p = _tourPlays[t_];
            if (p.Over || p.BreakEnd > Now()) return true;
            if (!p.FinalTable && _tourTables.Keys.Count(k => k.tour == p.Tour.TourNo) == 1)
            {
                // the tournament's last table in play is its final table
                p.FinalTable = true;
                Broadcast(t_, c => FinalTableInfo(t_));
            }
            if (p.Addon && p.BreakEnd != 0)
            {
                p.Addon = false;
                Broadcast(t_, c => new gcs_tco.P_TGM_Addon_CMD { use = false, type = _e_mtt_addon_type.none });
            }
            if (!p.Begun)
            {
                p.Begun = true;
                Broadcast(t_, c => new gcs_tco.P_TGM_GameStart_NOTI { isStart = true });
            }
            if (Now() < p.LevelEnd) return false;
            if (p.Level == BreakAfterLevel && p.BreakEnd == 0)
            {
                p.BreakEnd = Now() + BreakSeconds;
                p.Addon = true;
                var brk = new gcs_tco.P_TGM_BreakTime_NOTI();
                brk.info.timer = Timer(BreakSeconds);
                Broadcast(t_, c => brk);
                Broadcast(t_, c => LevelInfo(p));
                Broadcast(t_, c => new gcs_tco.P_TGM_Rebuy_CMD { use = false, type = _e_mtt_rebuy_type.none });
                Broadcast(t_, c => new gcs_tco.P_TGM_LR_INFO { lr_state = Tour._e_lr_state.end, lr_end_time = p.Started + LevelSeconds * BreakAfterLevel });
                Broadcast(t_, c => new gcs_tco.P_TGM_Addon_CMD { use = true, type = _e_mtt_addon_type.s_addon });
                Schedule(t_, BreakSeconds * 1000 + 500, StartHand);
                return true;
            }
            p.Level++;
            p.LevelEnd = Now() + LevelSeconds;
            t_.Conf.SB = LevelBB(p.Level) / 2;
            t_.Conf.BB = LevelBB(p.Level);
            Broadcast(t_, c => LevelInfo(p));
            Broadcast(t_, c => LevelNoti(p));
            _state.TourLevelUp?.Invoke(p.Tour);
            return false;
        }

        /// <summary>After a hand: who has no chips left is out, in the place of the players still in (and told to the lobby,
        /// which then takes their re-entry); the last one wins when none of those out may re-enter.</summary>
        private void TourHandEnd(Table t_, Seat winner_)
        {
            TourPlay p = _tourPlays[t_];
            List<Seat> busted = t_.Seats.Where(s => s != null && s.Chips == 0).ToList();
            int place = Alive(t_) + busted.Count;
            foreach (Seat s in busted)
            {
                if (!p.KnockedOut.ContainsKey(winner_)) p.KnockedOut[winner_] = new List<Seat>();
                p.KnockedOut[winner_].Add(s);
                Reward(t_, s, place--);
                if (s.Account != null) p.Out.Add(s.Account.UserNo);
                if (s.Account != null) _state.TourBustOut?.Invoke(p.Tour, s.Account.UserNo);
                StandUp(t_, s);
            }
            if (busted.Count == 0) { SendStanding(t_); return; }
            List<Seat> alive = t_.Seats.Where(s => s != null && s.Chips > 0).ToList();
            if (alive.Count == 1 && !busted.Any(s => CanReEnter(p, s)))
            {
                // the winner takes the prize (a ticket to the next stage, or the buy-ins to the club balance); the tournament is over
                Seat w = alive[0];
                Club club;
                _e_currency ty;
                long prize = Prize(p, out ty);
                if (w.Account != null && p.Tour.PrizeTicket != 0)
                    w.Account.Balances[p.Tour.PrizeTicket] = (w.Account.Balances.TryGetValue(p.Tour.PrizeTicket, out long held) ? held : 0) + prize;
                else if (w.Account != null && _state.Clubs.TryGetValue(p.Tour.ClubNo, out club) && club.Members.ContainsKey(w.Account.UserNo))
                    club.Members[w.Account.UserNo] += prize;
                // a club satellite's winner is registered for the MTT it feeds
                if (w.Account != null && _state.Tournaments.TryGetValue(p.Tour.SatTarget, out Tournament next) && !next.Registered.Contains(w.Account.UserNo))
                {
                    next.Registered.Add(w.Account.UserNo);
                    next.Entries[w.Account.UserNo] = 1;
                    _state.TourRegistered?.Invoke(next, w.Account.UserNo);
                }
                // at a bounty tournament the winner takes the bounty on its own head too
                PayBounty(p, w, w.Bounty);
                Reward(t_, w, 1);
                p.Over = true;
                p.Tour.End = Now();
                Broadcast(t_, c => new gcs_tco.P_TGM_Notice_NOTI { tournament_id = p.Tour.TourNo, code = Tour.e_notice_type.game_end, str1 = "" });
                if (p.Tour.ClubNo != 0) Broadcast(t_, c => ResultFinal(p, false));
                _tourTables.Remove((p.Tour.TourNo, t_.Conf.TableNo));
                return;
            }
            SendStanding(t_);
        }

        /// <summary>A bounty tournament's hand end, told before its result (which shows it): each player left with no chips is
        /// knocked out by the hand's winner, who takes the bounty on that player's head: at a PKO half of it paid to the
        /// winner's club balance and half added to the winner's own head, at a KO all of it paid.</summary>
        private void TourBounty(Table t_, Seat winner_)
        {
            TourPlay p = _tourPlays[t_];
            if (p.Tour.BountyTy == 0) return;
            TableExtras x = Extras(t_);
            List<Seat> seats = t_.Seats.Where(s => s != null && s.InHand).ToList();
            foreach (Seat s in seats) x.Bounties[s.Idx] = (s.Bounty, s.Bounty);
            List<Seat> busted = seats.Where(s => s.Chips == 0 && s != winner_).ToList();
            if (busted.Count == 0) return;
            long paid = 0;
            foreach (Seat s in busted)
            {
                long prize = p.Tour.BountyTy == (byte)Tour._e_bounty.pko ? s.Bounty / 2 : s.Bounty;
                winner_.Bounty += s.Bounty - prize;
                paid += prize;
                x.Shots.Add((winner_.Idx, s.Idx, prize));
                x.Bounties[s.Idx] = (s.Bounty, 0);
                s.Bounty = 0;
            }
            x.Bounties[winner_.Idx] = (x.Bounties[winner_.Idx].Start, winner_.Bounty);
            PayBounty(p, winner_, paid);
            Broadcast(t_, c => new gcs_tco.P_TGM_Bounty_Result_INFO
            {
                bust_out_list = busted.Select(s => (sbyte)s.Idx).ToList(),
                datas = new List<gcs.P_Bounty_Result_Data> { new gcs.P_Bounty_Result_Data { seat = (sbyte)winner_.Idx, bounty_chip = winner_.Bounty, bounty_prize = paid } },
            });
        }

        /// <summary>Bounty paid to a player: to the club balance, and counted as the player's bounties won.</summary>
        private void PayBounty(TourPlay p_, Seat s_, long paid_)
        {
            Club club;
            if (s_.Account == null || paid_ == 0) return;
            p_.Tour.BountyWon[s_.Account.UserNo] = (p_.Tour.BountyWon.TryGetValue(s_.Account.UserNo, out long won) ? won : 0) + paid_;
            if (_state.Clubs.TryGetValue(p_.Tour.ClubNo, out club) && club.Members.ContainsKey(s_.Account.UserNo)) club.Members[s_.Account.UserNo] += paid_;
        }

        private void Reward(Table t_, Seat s_, int rank_)
        {
            TourPlay p = _tourPlays[t_];
            System.Console.WriteLine("[gs] tournament " + p.Tour.TourNo + ": " + s_.Name + " finishes " + rank_);
            _e_currency ty;
            long prize = Prize(p, out ty);
            p.Tour.Places.Add((s_.Account?.UserNo ?? 0, s_.Name, rank_, rank_ == 1 ? prize : 0));
            if (s_.Client == null) return;
            List<Seat> ko = p.KnockedOut.TryGetValue(s_, out List<Seat> k) ? k : new List<Seat>();
            Send(s_.Client, new gcs_tco.P_TGM_Reward_NOTI
            {
                club_no = p.Tour.ClubNo,
                tournament_name = p.Tour.Name,
                rank = rank_,
                // a stage ticket in a kind the game shows by its name, other prizes in their currency
                prize_currency_ty = rank_ != 1 ? _e_currency.none : PrizeName(p.Tour) != "" ? _e_currency.satellite_ticket : ty,
                prize_amount = rank_ == 1 ? prize : 0,
                prize_name = rank_ == 1 ? PrizeName(p.Tour) : "",
                // the bounties the player was paid for knock-outs
                bounty_prize = s_.Account != null && p.Tour.BountyWon.TryGetValue(s_.Account.UserNo, out long bounty) ? bounty : 0,
                game_end_yn = rank_ == 1,
                play_seconds = (int)(Now() - p.Started),
                start_chip = p.Tour.StartChip,
                split_data = new gcs.P_Split { sent_total_cnt = (ushort)ko.Count, is_list_end = true },
                re_entry_yn = rank_ != 1 && CanReEnter(p, s_),
                knock_out_list = ko.Select(x => new gcs.P_TG_Knock_Out_User_Data { nickname = x.Name, country_code = x.Account?.Country ?? "", user_img = x.Account?.Img ?? "" }).ToList(),
            });
        }
    }
}
