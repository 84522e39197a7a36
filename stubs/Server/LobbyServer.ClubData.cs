// Stand-in for the game's lobby server (LS), club data part: the admin's game history, a ring game's result detail and
// the club data's game header and player ranks, of ring games and of ended tournaments. Every answer is computed from the
// games the game servers keep (ServerState.Games, GameServer.ClubData.cs) and the places they give a tournament
// (Tournament.Places, its End), in the field order of the game's packet classes.
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterClubData();

        partial void RegisterClubData()
        {
            On(lcs_club.Club_Admin_Game_History_REQ, ClubAdminGameHistory);
            On(lcs_club.Club_Game_Result_Detail_RG_REQ, ClubGameResultDetailRG);
            On(lcs_club.Club_Data_RG_Game_REQ, ClubDataRGGame);
            On(lcs_club.Club_Data_RG_Rank_REQ, ClubDataRGRank);
            On(lcs_club.Club_Data_TG_Game_REQ, ClubDataTGGame);
            On(lcs_club.Club_Data_TG_Rank_REQ, ClubDataTGRank);
            On(lcs_sys.Hnd_Hst_Main_REQ, HandHistoryMain);
        }

        /// <summary>The club admin's hand history: the club's ring games (of the type asked) the player played and the club's
        /// tournaments it entered, newest first, with the hands the game servers logged for it, what it won (a tournament's
        /// bounties too) and when it ended (a game not ended yet: now, the time its hands and winnings are counted to).</summary>
        private void HandHistoryMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Hnd_Hst_Main_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Hnd_Hst_Main_RES { club_no = req.club_no, game_ty = req.game_ty, s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Hnd_Hst_Game>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                long me = s_.Account.UserNo;
                var rows = _state.Games.Where(g => g.ClubNo == c.ClubNo && g.Players.Any(p => p.UserNo == me)).Select(g => (g.Start, new lcs.P_Hnd_Hst_Game
                    {
                        si_no = (_e_si_no)g.SiNo, game_option_no = g.GameNo, game_name = g.Name, sb = (int)g.SB, bb = (int)g.BB, ante = (int)g.Ante,
                        hand_cnt = _state.RingHandsOf(g.GameNo, s_.Account).Count, winnings = g.Players.First(p => p.UserNo == me).Winnings, end_time = g.End != 0 ? g.End : Now(),
                        max_seat = _state.Tables.TryGetValue(g.TableNo, out TableConf tc) ? tc.MaxSeat : (byte)0, state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end),
                    }))
                    .Concat(_state.Tournaments.Values.Where(t => t.ClubNo == c.ClubNo && t.Entries.ContainsKey(me)).Select(t => (Unix(t.StartUtc), new lcs.P_Hnd_Hst_Game
                    {
                        si_no = (_e_si_no)t.SiNo, game_option_no = t.TourNo, game_name = t.Name, sb = (int)t.BuyIn, hand_cnt = _state.TourHandsOf(t.TourNo, s_.Account).Count,
                        winnings = PrizeOf(t, me) + (t.BountyWon.TryGetValue(me, out long bounty) ? bounty : 0),
                        end_time = t.Finished.TryGetValue(me, out long end) ? end : t.End != 0 ? t.End : Now(), max_seat = t.MaxSeat,
                        state = (byte)(t.End == 0 ? _e_game_state.progress : _e_game_state.end),
                        bounty_ty = (RALVEREL.tour._e_bounty)t.BountyTy,
                    })))
                    .Where(x => req.game_ty == _e_gametype.all || RingGame.TypeOf((ushort)x.Item2.si_no) == req.game_ty).OrderByDescending(x => x.Item1).Select(x => x.Item2).ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.total_cnt = rows.Count;
                res.datas = Page(rows, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A game of a club, for one of its admins or agents (a player gets club_not_master).</summary>
        private RingGame ClubGame(LobbySession s_, int club_no_, int game_no_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            if (RoleOf(c_, s_.Account.UserNo) == "R") { err_ = _e_err_t.club_not_master; return null; }
            RingGame g = _state.Games.FirstOrDefault(x => x.GameNo == game_no_ && x.ClubNo == club_no_);
            if (g == null) err_ = _e_err_t.common_no_found;
            return g;
        }

        /// <summary>The club's games of a type, newest first: running (progress) or ended (end, its result shown); and its
        /// ended tournaments (their buy-in and fee, and the prizes paid as their prize pool, a bounty tournament's bounties in it).</summary>
        private void ClubAdminGameHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Game_History_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Admin_Game_History_RES { club_no = req.club_no, game_ty = req.game_ty, s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Admin_Game_Info>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null && RoleOf(c, s_.Account.UserNo) == "R") res.err_cd = _e_err_t.club_not_master;
            else if (c != null)
            {
                List<lcs.P_Admin_Game_Info> games = _state.Games.Where(g => g.ClubNo == c.ClubNo && (req.game_ty == _e_gametype.all || RingGame.TypeOf(g.SiNo) == req.game_ty))
                    .Select(g => new lcs.P_Admin_Game_Info
                    {
                        si_no = (_e_si_no)g.SiNo, name = g.Name, game_option_no = g.GameNo, sb = (int)g.SB, bb = g.BB, ante = (int)g.Ante,
                        state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end), start_time = g.Start, end_time = g.End,
                    })
                    .Concat(EndedTours(c).Where(t => req.game_ty == _e_gametype.all || RingGame.TypeOf(t.SiNo) == req.game_ty).Select(t => new lcs.P_Admin_Game_Info
                    {
                        si_no = (_e_si_no)t.SiNo, name = t.Name, game_option_no = t.TourNo, sb = (int)t.PoolBuyIn, bb = t.Places.Sum(x => x.Prize) + t.BountyPool, ante = (int)t.Fee,
                        state = (byte)_e_game_state.end, start_time = Unix(t.StartUtc), end_time = t.End, bounty_chip = t.Bounty, total_bounty_amount = t.BountyPool,
                    }))
                    .OrderByDescending(g => g.start_time).ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.total_cnt = games.Count;
                res.datas = Page(games, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's players (a member of its club asks): their buy-ins and winnings, the biggest winner first.</summary>
        private void ClubGameResultDetailRG(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Game_Result_Detail_RG_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Game_Result_Detail_RG_RES { gc_key = req.gc_key, game_option_no = req.game_option_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs.P_Game_Result_Ring>() };
            RingGame g = _state.Games.FirstOrDefault(x => x.GameNo == req.game_option_no);
            Club c = null;
            if (g == null) res.err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.common_no_found;
            else c = MemberClub(s_, g.ClubNo, out res.err_cd);
            if (c != null)
            {
                List<RingPlayer> players = g.Players.OrderByDescending(p => p.Winnings).ToList();
                res.total_cnt = players.Count;
                res.data_list = Page(players, req.s_idx, req.page_size)
                    .Select(p => new lcs.P_Game_Result_Ring { ud = UserA(p.UserNo), club_name = c.Name, buyin_total = p.BuyIn, winnings = p.Winnings }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's header in the club data: its time, creator (the club's master), limits and players.</summary>
        private void ClubDataRGGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_RG_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_RG_Game_RES { club_no = req.club_no, table_option_no = req.table_option_no };
            RingGame g = ClubGame(s_, req.club_no, req.table_option_no, out Club c, out res.err_cd);
            if (g != null)
            {
                lcs_base.P_User_Data_A creator = UserA(c.OwnerUserNo);
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.start_time = g.Start;
                res.end_time = g.End;
                res.creator_name = creator.nickname;
                res.creator_user_id = creator.user_id;
                res.buy_in_min = g.BuyinMin;
                res.buy_in_max = g.BuyinMax;
                res.sb = (int)g.SB;
                res.bb = (int)g.BB;
                res.ante = (int)g.Ante;
                res.total_player = g.Players.Count;
                res.state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end);
                res.name = g.Name;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's players ranked by the sort field (the dealer takes no fee and sells no insurance, so those are 0).</summary>
        private void ClubDataRGRank(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_RG_Rank_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_RG_Rank_RES { order_field = req.order_field, s_idx = req.s_idx, page_size = req.page_size };
            RingGame g = ClubGame(s_, req.club_no, req.table_option_no, out Club c, out res.err_cd);
            if (g != null)
            {
                System.Func<RingPlayer, long> value = req.order_field == "buyin" ? p => p.BuyIn : req.order_field == "hands" ? p => p.Hands : p => 0L;
                List<RingPlayer> players = g.Players.OrderByDescending(value).ThenByDescending(p => p.Winnings).ToList();
                res.total_cnt = players.Count;
                res.data_list = Page(players, req.s_idx, req.page_size)
                    .Select(p => new lcs.P_Data_Game_RG_Rank { ud = UserA(p.UserNo), order_field_value = value(p), winnings = p.Winnings }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A club's tournaments that have ended (the game servers gave their places), in their start order.</summary>
        private List<Tournament> EndedTours(Club c_) =>
            _state.Tournaments.Values.Where(t => t.ClubNo == c_.ClubNo && t.End != 0).OrderBy(t => t.StartUtc).ToList();

        /// <summary>The club data's rows of a club's ended tournaments started from lo_ to before hi_: the buy-in and fee of an
        /// entry, and the buy-ins and fees the entries paid.</summary>
        private IEnumerable<(long Start, lcs.P_Data_Game Row)> TourDataRows(Club c_, long lo_, long hi_) =>
            EndedTours(c_).Where(t => Unix(t.StartUtc) >= lo_ && Unix(t.StartUtc) < hi_).Select(t =>
            {
                long fees = t.Places.Select(x => x.UserNo).Distinct().Sum(u => FeeOf(t, u));
                return (Unix(t.StartUtc), new lcs.P_Data_Game { game_cnt = 1, si_no = (_e_si_no)t.SiNo, game_option_no = t.TourNo, state = (byte)_e_game_state.end,
                    name = t.Name, sb = (int)t.Fee, buy_in = t.BuyIn, fee = fees });
            });

        /// <summary>The entries a player of a tournament bought (the house player, not registered, none).</summary>
        private static int EntriesOf(Tournament t_, long user_no_) => t_.Entries.TryGetValue(user_no_, out byte e) ? e : 0;

        /// <summary>The buy-in and fee of a player's n_-th entry of a tournament (a re-entry's: its row of the form's different
        /// buy-ins, the last row for those after it; none: the first entry's).</summary>
        private static (long BuyIn, long Fee) CostOf(Tournament t_, int n_) =>
            n_ < 2 || t_.ReEntryCosts.Count == 0 ? (t_.BuyIn, t_.Fee) : t_.ReEntryCosts[System.Math.Min(n_ - 2, t_.ReEntryCosts.Count - 1)];

        /// <summary>The buy-ins a player of a tournament paid (each entry's).</summary>
        private static long BuyInsOf(Tournament t_, long user_no_) => Enumerable.Range(1, EntriesOf(t_, user_no_)).Sum(n => CostOf(t_, n).BuyIn);

        /// <summary>The fees a player of a tournament paid (each entry's).</summary>
        private static long FeeOf(Tournament t_, long user_no_) => Enumerable.Range(1, EntriesOf(t_, user_no_)).Sum(n => CostOf(t_, n).Fee);

        /// <summary>What a player of a tournament paid for its re-entries (their buy-ins and fees).</summary>
        private static long ReEntriesPaidOf(Tournament t_, long user_no_) =>
            Enumerable.Range(2, System.Math.Max(0, EntriesOf(t_, user_no_) - 1)).Sum(n => CostOf(t_, n).BuyIn + CostOf(t_, n).Fee);

        /// <summary>An ended tournament of a club, for one of its admins or agents (a player gets club_not_master).</summary>
        private Tournament ClubTour(LobbySession s_, int club_no_, int tour_no_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            if (RoleOf(c_, s_.Account.UserNo) == "R") { err_ = _e_err_t.club_not_master; return null; }
            Tournament t = EndedTours(c_).FirstOrDefault(x => x.TourNo == tour_no_);
            if (t == null) err_ = _e_err_t.common_no_found;
            return t;
        }

        /// <summary>A tournament's header in the club data: its time, creator (the club's master), buy-in, fee and entries.</summary>
        private void ClubDataTGGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_TG_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_TG_Game_RES { club_no = req.club_no, tour_no = req.tour_no };
            Tournament t = ClubTour(s_, req.club_no, req.tour_no, out Club c, out res.err_cd);
            if (t != null)
            {
                lcs_base.P_User_Data_A creator = UserA(c.OwnerUserNo);
                List<long> players = t.Places.Select(x => x.UserNo).Distinct().Where(t.Entries.ContainsKey).ToList();
                int entries = players.Sum(u => EntriesOf(t, u));
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.start_time = Unix(t.StartUtc);
                res.end_time = t.End;
                res.creator_name = creator.nickname;
                res.creator_user_id = creator.user_id;
                res.buy_in = t.BuyIn;
                res.fee = t.Fee;
                res.total_buy_in = t.BuyIn * players.Count;
                res.total_re_entry = players.Sum(u => BuyInsOf(t, u)) - res.total_buy_in;
                res.total_fee = players.Sum(u => FeeOf(t, u));
                res.entries = entries;
                res.state = (byte)_e_game_state.end;
                res.name = t.Name;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A tournament's players ranked by the sort field (fee, buy-in or re-entries paid, prize, or hands the game
        /// servers logged for the player), their prizes and bounties as winnings.</summary>
        private void ClubDataTGRank(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_TG_Rank_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_TG_Rank_RES { club_no = req.club_no, tour_no = req.tour_no, order_field = req.order_field, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs.P_Data_Game_TG_Rank>() };
            Tournament t = ClubTour(s_, req.club_no, req.tour_no, out Club c, out res.err_cd);
            if (t != null)
            {
                System.Func<(long UserNo, string Name, int Rank, long Prize), long> value = req.order_field == "fee" ? x => FeeOf(t, x.UserNo)
                    : req.order_field == "buyin" ? x => BuyInsOf(t, x.UserNo) : req.order_field == "prize" ? x => x.Prize
                    : req.order_field == "reentry" ? x => ReEntriesPaidOf(t, x.UserNo)
                    : req.order_field == "hands" ? x => _state.Accounts.TryGetValue(x.UserNo, out Account a) ? _state.TourHandsOf(t.TourNo, a).Count : 0L : x => 0L;
                var places = t.Places.OrderByDescending(value).ThenBy(x => x.Rank).ToList();
                res.total_cnt = places.Count;
                res.data_list = Page(places, req.s_idx, req.page_size).Select(x =>
                {
                    lcs_base.P_User_Data_A ud = UserA(x.UserNo);
                    ud.nickname = x.Name;
                    return new lcs.P_Data_Game_TG_Rank { ud = ud, order_field_value = value(x), winnings = x.Prize + (t.BountyWon.TryGetValue(x.UserNo, out long bounty) ? bounty : 0) };
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
    }
}
