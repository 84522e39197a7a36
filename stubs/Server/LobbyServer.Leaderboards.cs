// Stand-in for the club server's player side of club leaderboards (Club_TLB_List/View_Detail/View_Ranking, the end notices
// and their close): the running and ended leaderboards of a member's club, ranked by the chips each member won at the
// leaderboard's club tables during its period (the careers the game servers keep); and the satellite candidates of the
// MTT form (Club_Satellite_Candidate_Start).
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        /// <summary>The ended leaderboards (lb_no) whose result each member (user_no) closed.</summary>
        private readonly HashSet<(int lb_no, long user_no)> _tlbResultsClosed = new HashSet<(int, long)>();

        partial void RegisterLeaderboards();

        partial void RegisterLeaderboards()
        {
            On(lcs_club.Club_TLB_List_Start_REQ, ClubTlbListStart);
            On(lcs_club.Club_TLB_View_Detail_Start_REQ, ClubTlbViewDetailStart);
            On(lcs_club.Club_TLB_View_Ranking_Start_REQ, ClubTlbViewRankingStart);
            On(lcs_club.Club_TLB_End_Notify_Close_REQ, ClubTlbEndNotifyClose);
            // the views' ends: nothing is pushed to a view after its start, so there is nothing to stop
            On(lcs_club.Club_TLB_List_End_INFO, (s, po) => { });
            On(lcs_club.Club_TLB_View_Detail_End_INFO, (s, po) => { });
            On(lcs_club.Club_TLB_View_Ranking_End_INFO, (s, po) => { });
            On(lcs_club.Club_Satellite_Candidate_Start_REQ, ClubSatelliteCandidateStart);
            On(lcs_club.Club_Satellite_Candidate_End_INFO, (s, po) => { });
            long now = Now();
            if (!string.IsNullOrEmpty(_state.Config.Leaderboard)) HouseLeaderboard(_state.Config.Leaderboard, now - 3600, now + 86400);
            if (!string.IsNullOrEmpty(_state.Config.EndedLeaderboard)) HouseLeaderboard(_state.Config.EndedLeaderboard, now - 86400 - 3600, now - 3600);
        }

        /// <summary>A leaderboard of the house club over that period, all games, the form's default buy-ins (0.10 to 1.00), 500.00 chips to its first.</summary>
        private void HouseLeaderboard(string title_, long start_, long end_)
        {
            var d = new lcs.P_Club_TLB_Data
            {
                title = title_, club_list = new List<int>(), game_list = new List<_e_si_no>(), buyin_start = 10, buyin_end = 100, start_dt = start_, end_dt = end_,
                reward_list = new List<lcs_base.P_Club_TLB_Reward> { new lcs_base.P_Club_TLB_Reward { rank = 1, reward_ty = _e_currency.club_chip, reward_amount = 50000, reward_txt = "" } },
            };
            _state.ClubAdmin.Leaderboards.Add(new LeaderboardConf { No = _state.ClubAdmin.NextLeaderboardNo++, ClubNo = _state.HouseClubNo, Name = title_, Start = start_, End = end_, Data = d });
        }

        /// <summary>The leaderboards (not templates) a club takes part in.</summary>
        private IEnumerable<LeaderboardConf> LeaderboardsOf(int club_no_)
        {
            return _state.ClubAdmin.Leaderboards.Where(l => !l.Template && (l.ClubNo == club_no_ || l.Clubs.Contains(club_no_)));
        }

        private static List<lcs_base.P_Club_TLB_Reward> Rewards(LeaderboardConf l_) => l_.Data?.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>();

        /// <summary>The ranking: each member of the leaderboard's clubs who played at their tables during its period, by the
        /// chips won there (whole chips), most first; with the club the points came from and the reward of the rank.</summary>
        private List<(long user_no, lcs_base.P_Club_TLB_Rank row)> Ranking(LeaderboardConf l_)
        {
            var clubs = new HashSet<int>(l_.Clubs) { l_.ClubNo };
            var rows = new List<(Account a, string club, long points)>();
            foreach (long user_no in clubs.Where(n => _state.Clubs.ContainsKey(n)).SelectMany(n => _state.Clubs[n].Members.Keys).Distinct())
            {
                if (!_state.Accounts.TryGetValue(user_no, out Account a)) continue;
                var games = a.Profile.Career.Where(g => clubs.Contains(g.ClubNo) && g.EndTime >= l_.Start && g.EndTime <= l_.End).ToList();
                if (games.Count == 0) continue;
                int club_no = games.GroupBy(g => g.ClubNo).OrderByDescending(x => x.Count()).First().Key;
                rows.Add((a, _state.Clubs[club_no].Name, games.Sum(g => g.Winnings) / 100));
            }
            var rewards = Rewards(l_);
            return rows.OrderByDescending(r => r.points).Select((r, i) =>
            {
                var reward = rewards.FirstOrDefault(x => x.rank == i + 1);
                return (r.a.UserNo, new lcs_base.P_Club_TLB_Rank
                {
                    rank = i + 1, club_name = r.club, nickname = r.a.Nickname, lb_point = r.points, reward_ty = reward?.reward_ty ?? _e_currency.none,
                    reward_amount = reward?.reward_amount ?? 0, reward_txt = reward?.reward_txt ?? "",
                });
            }).ToList();
        }

        /// <summary>The member's own place in the ranking: none when it has not played in it.</summary>
        private List<lcs_base.P_Club_TLB_My_Rank> MyRank(List<(long user_no, lcs_base.P_Club_TLB_Rank row)> ranking_, long user_no_)
        {
            return ranking_.Where(r => r.user_no == user_no_).Select(r => new lcs_base.P_Club_TLB_My_Rank
            {
                rank = r.row.rank, lb_point = r.row.lb_point, reward_ty = r.row.reward_ty, reward_amount = r.row.reward_amount, reward_txt = r.row.reward_txt, reward_grade = r.row.reward_grade,
            }).ToList();
        }

        /// <summary>The club lobby: its leaderboard button shows while one of its leaderboards is announced or running; each
        /// ended one whose result the member has not closed brings the result (rank 0: not placed).</summary>
        private void LeaderboardLobby(Club c_, long user_no_, lcs_club.P_Club_Lobby_View_Start_RES res_)
        {
            res_.is_leaderboard_icon = LeaderboardsOf(c_.ClubNo).Any(l => LeaderboardState(l) != _e_leaderboard_state.ended);
            foreach (LeaderboardConf l in LeaderboardsOf(c_.ClubNo).Where(l => LeaderboardState(l) == _e_leaderboard_state.ended && !_tlbResultsClosed.Contains((l.No, user_no_))))
                res_.leaderboard_end_notify_list.Add(EndNotify(l, user_no_));
        }

        private lcs.P_Club_TLB_End_Notify EndNotify(LeaderboardConf l_, long user_no_)
        {
            var ranking = Ranking(l_);
            var mine = MyRank(ranking, user_no_).FirstOrDefault() ?? new lcs_base.P_Club_TLB_My_Rank { reward_txt = "" };
            return new lcs.P_Club_TLB_End_Notify
            {
                lb_no = l_.No, title = l_.Name, rank = mine.rank, lb_point = mine.lb_point, reward_ty = mine.reward_ty, reward_amount = mine.reward_amount,
                reward_txt = mine.reward_txt ?? "", reward_grade = mine.reward_grade, total_players = ranking.Count,
            };
        }

        private static lcs.P_Club_TLB_List_Data ListData(LeaderboardConf l_, List<(long user_no, lcs_base.P_Club_TLB_Rank row)> ranking_, List<lcs_base.P_Club_TLB_My_Rank> my_rank_)
        {
            var rewards = Rewards(l_);
            return new lcs.P_Club_TLB_List_Data
            {
                lb_no = l_.No, lb_state = LeaderboardState(l_), title = l_.Name, is_union = l_.Clubs.Count > 1, start_dt = l_.Start, end_dt = l_.End,
                total_prize_chip_amount = rewards.Where(r => r.reward_ty == _e_currency.club_chip).Sum(r => r.reward_amount),
                total_prize_membership_cnt = rewards.Count(r => r.reward_ty == _e_currency.membership),
                total_prize_merchandise_cnt = rewards.Count(r => r.reward_ty == _e_currency.merchandise),
                joined_player_cnt = ranking_.Count, my_rank = my_rank_,
            };
        }

        /// <summary>A member's leaderboards of the club: the in-progress tab holds the announced and running ones, the other the ended ones.</summary>
        private void ClubTlbListStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_List_Start_REQ();
            if (!Read(req, po_)) return;
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_TLB_List_Start_RES { err_cd = err, view_uid = req.view_uid, club_no = req.club_no, is_in_progress = req.is_in_progress, s_idx = req.s_idx, page_size = req.page_size }, req.request_uid);
            if (c == null) return;
            var rows = LeaderboardsOf(c.ClubNo).Where(l => (LeaderboardState(l) != _e_leaderboard_state.ended) == req.is_in_progress).OrderByDescending(l => l.Start)
                .Select(l => { var ranking = Ranking(l); return ListData(l, ranking, MyRank(ranking, s_.Account.UserNo)); }).ToList();
            s_.Link.Send(new lcs_club.P_Club_TLB_List_Update_INFO
            {
                view_uid = req.view_uid, club_no = req.club_no, is_in_progress = req.is_in_progress, s_idx = req.s_idx, page_size = req.page_size, total_cnt = rows.Count, datas = Page(rows, req.s_idx, req.page_size),
            }, 0);
        }

        /// <summary>The member's leaderboard of the club: null (and the error) when the session is no member or the club takes no part in it.</summary>
        private LeaderboardConf MemberLeaderboard(LobbySession s_, int club_no_, int lb_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c == null) return null;
            LeaderboardConf l = LeaderboardsOf(c.ClubNo).FirstOrDefault(x => x.No == lb_no_);
            if (l == null) err_ = _e_err_t.common_no_found;
            return l;
        }

        /// <summary>A leaderboard's detail for a member: its form, its rewards by rank, the member's own place.</summary>
        private void ClubTlbViewDetailStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_View_Detail_Start_REQ();
            if (!Read(req, po_)) return;
            LeaderboardConf l = MemberLeaderboard(s_, req.club_no, req.lb_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_TLB_View_Detail_Start_RES { err_cd = err, view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no }, req.request_uid);
            if (l == null) return;
            lcs.P_Club_TLB_Data d = l.Data ?? new lcs.P_Club_TLB_Data();
            _state.Clubs.TryGetValue(l.Clubs.FirstOrDefault(), out Club first);
            var ranking = Ranking(l);
            var list = ListData(l, ranking, MyRank(ranking, s_.Account.UserNo));
            s_.Link.Send(new lcs_club.P_Club_TLB_View_Detail_Update_INFO
            {
                view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, total_prize_chip_amount = list.total_prize_chip_amount,
                total_prize_membership_cnt = list.total_prize_membership_cnt, total_prize_merchandise_cnt = list.total_prize_merchandise_cnt,
                lb_data = new lcs.P_Club_TLB_Data2
                {
                    lb_state = list.lb_state, title = l.Name, is_union = list.is_union, all_club_at_union = d.all_club_at_union, sel_1_club_name = first?.Name ?? "",
                    sel_club_cnt = l.Clubs.Count, game_list = d.game_list ?? new List<_e_si_no>(), buyin_start = d.buyin_start, buyin_end = d.buyin_end,
                    start_dt = l.Start, end_dt = l.End, joined_player_cnt = ranking.Count, tour_ty = d.tour_ty,
                },
                my_rank = list.my_rank, datas = Rewards(l),
            }, 0);
        }

        /// <summary>A page of a leaderboard's ranking for a member.</summary>
        private void ClubTlbViewRankingStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_View_Ranking_Start_REQ();
            if (!Read(req, po_)) return;
            LeaderboardConf l = MemberLeaderboard(s_, req.club_no, req.lb_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_TLB_View_Ranking_Start_RES { err_cd = err, view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, s_idx = req.s_idx, page_size = req.page_size }, req.request_uid);
            if (l == null) return;
            var rows = Ranking(l).Select(r => r.row).ToList();
            s_.Link.Send(new lcs_club.P_Club_TLB_View_Ranking_Update_INFO
            {
                view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, s_idx = req.s_idx, page_size = req.page_size, total_cnt = rows.Count, datas = Page(rows, req.s_idx, req.page_size),
            }, 0);
        }

        /// <summary>The member saw an ended leaderboard's result: it is not brought again, and the club chips it won are paid then (once).</summary>
        private void ClubTlbEndNotifyClose(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_End_Notify_Close_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_End_Notify_Close_RES { club_no = req.club_no, lb_no = req.lb_no };
            LeaderboardConf l = MemberLeaderboard(s_, req.club_no, req.lb_no, out res.err_cd);
            if (l != null && LeaderboardState(l) != _e_leaderboard_state.ended) { res.err_cd = _e_err_t.common_invalid_parameter; l = null; }
            if (l != null && _tlbResultsClosed.Add((l.No, s_.Account.UserNo)))
            {
                lcs.P_Club_TLB_End_Notify n = EndNotify(l, s_.Account.UserNo);
                res.reward_ty = n.reward_ty;
                if (n.reward_ty == _e_currency.club_chip) _state.Clubs[req.club_no].Members[s_.Account.UserNo] += n.reward_amount;
            }
            s_.Link.Send(res, req.request_uid);
        }
    
        /// <summary>The MTTs a new satellite of a club's master may feed: those of the club (and, for a union game, of the
        /// union's clubs) that have not started.</summary>
        private void ClubSatelliteCandidateStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Satellite_Candidate_Start_REQ();
            if (!Read(req, po_)) return;
            Club c = MasterClub(s_, req.club_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_Satellite_Candidate_Start_RES { err_cd = err, club_no = req.club_no, union_no = req.union_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid }, req.request_uid);
            if (c == null) return;
            UnionConf u = req.union_no != 0 ? UnionOf(c.ClubNo, out byte state) : null;
            var clubs = u != null && u.UnionNo == req.union_no && !u.Pending ? u.Clubs.Append(u.OwnerClubNo).Distinct() : new[] { c.ClubNo };
            var rows = clubs.Where(n => _state.Clubs.ContainsKey(n)).SelectMany(n => GameListInfo(n, 0, 0, 0, true).datas)
                .Where(g => g.tour_no != 0 && g.si_no.IsMtt() && !g.is_start).ToList();
            s_.Link.Send(new lcs_club.P_Club_Satellite_Candidate_Update_INFO
            {
                club_no = req.club_no, union_no = req.union_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid, total_cnt = rows.Count, datas = Page(rows, req.s_idx, req.page_size),
            }, 0);
        }
    }
}
