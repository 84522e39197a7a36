// Stand-in for the game's lobby server (LS), union part: a union's main screen, its applicants (approve or reject),
// its club list and a club's detail (suspend, create-table rights, removal), leaving and disbanding. Every answer is
// computed from ServerState (its clubs and ClubAdmin.Unions), in the field order of the game's packet classes.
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
        partial void RegisterUnions();

        partial void RegisterUnions()
        {
            On(lcs_club.Club_Union_Main_REQ, ClubUnionMain);
            On(lcs_club.Club_Union_Applicant_REQ, ClubUnionApplicant);
            On(lcs_club.Club_Union_Applicant_Approve_REQ, ClubUnionApplicantApprove);
            On(lcs_club.Club_Union_Club_List_REQ, ClubUnionClubList);
            On(lcs_club.Club_Union_Club_Detail_REQ, ClubUnionClubDetail);
            On(lcs_club.Club_Union_Club_Suspend_REQ, ClubUnionClubSuspend);
            On(lcs_club.Club_Union_Auth_CreateTable_REQ, ClubUnionAuthCreateTable);
            On(lcs_club.Club_Union_Remove_Club_REQ, ClubUnionRemoveClub);
            On(lcs_club.Club_Union_Leave_Union_REQ, ClubUnionLeaveUnion);
            On(lcs_club.Club_Union_Disband_REQ, ClubUnionDisband);
            On(lcs_club.Club_Union_Data_REQ, ClubUnionData);
            On(lcs_club.Club_Union_Club_List_All_REQ, ClubUnionClubListAll);
            On(lcs_club.Club_Union_Member_List_REQ, ClubUnionMemberList);
            On(lcs_club.Club_TLB_Template_Select_Clubs_REQ, ClubTlbTemplateSelectClubs);
        }

        /// <summary>The approved union a member's club is in (null and union_not_join when none).</summary>
        private UnionConf JoinedUnion(LobbySession s_, int club_no_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            UnionConf u = UnionOf(c_.ClubNo, out byte state);
            if (u != null && state == 1) return u;
            err_ = _e_err_t.union_not_join;
            return null;
        }

        /// <summary>The union led by a club whose master sends the request (only it manages the union's clubs).</summary>
        private UnionConf LedUnion(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            UnionConf u = JoinedUnion(s_, club_no_, out Club c, out err_);
            if (u == null) return null;
            if (u.OwnerClubNo != c.ClubNo || c.OwnerUserNo != s_.Account.UserNo) { err_ = _e_err_t.unoin_no_authority; return null; }
            return u;
        }

        private lcs._s_union_club_data UnionClubData(UnionConf u_, Club c_)
        {
            _state.Accounts.TryGetValue(c_.OwnerUserNo, out Account m);
            return new lcs._s_union_club_data
            {
                club_no = c_.ClubNo, club_id = ClubIdOf(c_.ClubNo), club_name = c_.Name, club_img = c_.More.Img, club_img_prev = c_.More.Img,
                member_cnt = c_.Members.Count, master_user_id = m?.UserNo.ToString() ?? "", master_nickname = m?.Nickname ?? "",
                suspend_yn = u_.Suspended.Contains(c_.ClubNo),
            };
        }

        private IEnumerable<Club> ClubsOf(IEnumerable<int> club_nos_) =>
            club_nos_.Select(n => _state.Clubs.TryGetValue(n, out Club c) ? c : null).Where(c => c != null);

        private void ClubUnionMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Main_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Main_RES { club_no = req.club_no };
            UnionConf u = JoinedUnion(s_, req.club_no, out Club c, out _e_err_t err);
            if (u != null)
            {
                List<Club> clubs = ClubsOf(u.Clubs).ToList();
                res.union_no = u.UnionNo;
                res.union_name = u.Name;
                res.union_id = UnionIdOf(u);
                res.club_cnt = clubs.Count;
                res.member_cnt = clubs.Sum(x => x.Members.Count);
                res.game_cnt = clubs.Sum(ClubGameCount);
                res.is_union_master_club = u.OwnerClubNo == c.ClubNo;
                res.is_applicant_noti = res.is_union_master_club && u.Applicants.Count > 0;
                res.time_zone_minute = c.More.TimeZoneMinute;
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionApplicant(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Applicant_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Applicant_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size };
            UnionConf u = LedUnion(s_, req.club_no, out _e_err_t err);
            if (u != null)
            {
                List<Club> applicants = ClubsOf(u.Applicants).ToList();
                res.total_cnt = applicants.Count;
                foreach (Club a in applicants.Skip(req.s_idx).Take(req.page_size))
                {
                    _state.Accounts.TryGetValue(a.OwnerUserNo, out Account m);
                    res.datas.Add(new lcs.P_Union_Applicant_Club
                    {
                        club_no = a.ClubNo, club_id = ClubIdOf(a.ClubNo), club_name = a.Name, club_img = a.More.Img, club_img_prev = a.More.Img,
                        master_user_id = m?.UserNo.ToString() ?? "", master_nickname = m?.Nickname ?? "", member_cnt = a.Members.Count,
                    });
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionApplicantApprove(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Applicant_Approve_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Applicant_Approve_RES { club_no = req.club_no, target_club_no = req.target_club_no, is_approve = req.is_approve };
            UnionConf u = LedUnion(s_, req.club_no, out _e_err_t err);
            if (u != null)
            {
                if (!u.Applicants.Remove(req.target_club_no)) err = _e_err_t.union_calcel_join;
                else if (req.is_approve) u.Clubs.Add(req.target_club_no);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionClubList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_List_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size };
            UnionConf u = JoinedUnion(s_, req.club_no, out Club c, out _e_err_t err);
            if (u != null)
            {
                List<Club> clubs = ClubsOf(u.Clubs).ToList();
                res.total_cnt = clubs.Count;
                res.is_master_club = u.OwnerClubNo == c.ClubNo;
                res.datas.AddRange(clubs.Skip(req.s_idx).Take(req.page_size).Select(x => UnionClubData(u, x)));
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A club of the union led by the requesting club (union_not_member when it is not in it).</summary>
        private Club LedUnionClub(LobbySession s_, int club_no_, int target_club_no_, out UnionConf u_, out _e_err_t err_)
        {
            u_ = LedUnion(s_, club_no_, out err_);
            if (u_ == null) return null;
            if (u_.Clubs.Contains(target_club_no_) && _state.Clubs.TryGetValue(target_club_no_, out Club t)) return t;
            err_ = _e_err_t.union_not_member;
            return null;
        }

        private void ClubUnionClubDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_Detail_RES { club_no = req.club_no, target_club_no = req.target_club_no };
            Club t = LedUnionClub(s_, req.club_no, req.target_club_no, out UnionConf u, out _e_err_t err);
            if (t != null)
            {
                res.data.data = UnionClubData(u, t);
                res.data.can_create_union_game = u.CreateTable.Contains(t.ClubNo);
                res.data.join_date = u.CreateTime;
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionClubSuspend(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_Suspend_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_Suspend_RES { club_no = req.club_no, target_club_no = req.target_club_no, suspend_yn = req.suspend_yn };
            Club t = LedUnionClub(s_, req.club_no, req.target_club_no, out UnionConf u, out _e_err_t err);
            if (t != null && t.ClubNo == u.OwnerClubNo) err = _e_err_t.union_club_option;
            else if (t != null && req.suspend_yn) u.Suspended.Add(t.ClubNo);
            else if (t != null) u.Suspended.Remove(t.ClubNo);
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionAuthCreateTable(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Auth_CreateTable_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Auth_CreateTable_RES { club_no = req.club_no, target_club_no = req.target_club_no, can_create_union_game = (byte)(req.can_create_union_game ? 1 : 0) };
            Club t = LedUnionClub(s_, req.club_no, req.target_club_no, out UnionConf u, out _e_err_t err);
            if (t != null && req.can_create_union_game) u.CreateTable.Add(t.ClubNo);
            else if (t != null) u.CreateTable.Remove(t.ClubNo);
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionRemoveClub(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Remove_Club_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Remove_Club_RES { club_no = req.club_no, target_club_no = req.target_club_no };
            Club t = LedUnionClub(s_, req.club_no, req.target_club_no, out UnionConf u, out _e_err_t err);
            // the club is named again by its ID as a check; the union's own club cannot be removed
            if (t != null && t.ClubNo == u.OwnerClubNo) err = _e_err_t.union_no_master_removeclub;
            else if (t != null && ClubIdOf(t.ClubNo) != req.target_club_id) err = _e_err_t.club_club_id;
            else if (t != null) LeaveUnion(u, t.ClubNo, _e_union_info_type.remove_union);
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionLeaveUnion(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Leave_Union_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Leave_Union_RES { club_no = req.club_no };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            UnionConf u = c == null ? null : JoinedUnion(s_, req.club_no, out c, out err);
            if (u != null && u.OwnerClubNo == c.ClubNo) err = _e_err_t.union_club_option;
            else if (u != null && UnionIdOf(u) != req.union_id) err = _e_err_t.union_diff_unionjoin;
            else if (u != null) LeaveUnion(u, c.ClubNo, _e_union_info_type.none);
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionDisband(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Disband_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Disband_RES { club_no = req.club_no };
            UnionConf u = LedUnion(s_, req.club_no, out _e_err_t err);
            if (u != null && UnionIdOf(u) != req.union_id) err = _e_err_t.union_diff_unionjoin;
            else if (u != null)
            {
                foreach (int n in u.Clubs.Where(n => n != u.OwnerClubNo).ToList()) LeaveUnion(u, n, _e_union_info_type.disband_union);
                _state.ClubAdmin.Unions.Remove(u.UnionNo);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The union's figures club by club (or of one club) from its members' games in the date range.</summary>
        private void ClubUnionData(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Data_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Data_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, from_date = req.from_date ?? "", to_date = req.to_date ?? "", search_club_no = req.search_club_no };
            UnionConf u = JoinedUnion(s_, req.club_no, out Club c, out _e_err_t err);
            if (u != null)
            {
                long lo = DateTime.TryParse(req.from_date, out DateTime from) ? new DateTimeOffset(from).ToUnixTimeSeconds() : 0;
                long hi = DateTime.TryParse(req.to_date, out DateTime to) ? new DateTimeOffset(to).ToUnixTimeSeconds() : long.MaxValue;
                List<Club> clubs = ClubsOf(u.Clubs).Where(x => req.search_club_no == 0 || x.ClubNo == req.search_club_no).ToList();
                res.total_cnt = clubs.Count;
                foreach (Club x in clubs.Skip(req.s_idx).Take(req.page_size))
                {
                    lcs._s_union_club_data d = UnionClubData(u, x);
                    var games = x.Members.Keys.Where(n => _state.Accounts.ContainsKey(n))
                        .SelectMany(n => _state.Accounts[n].Profile.Career.Where(g => g.ClubNo == x.ClubNo && g.EndTime >= lo && g.EndTime < hi).Select(g => (n, g))).ToList();
                    res.datas.Add(new lcs.P_Union_Data
                    {
                        club_id = d.club_id, club_name = d.club_name, club_img = d.club_img, club_img_prev = d.club_img_prev, member_cnt = d.member_cnt,
                        master_user_id = d.master_user_id, master_nickname = d.master_nickname, active_player_cnt = games.Select(p => p.n).Distinct().Count(),
                        play_hand_cnt = games.Sum(p => p.g.Hands), winnings = games.Sum(p => p.g.Winnings),
                    });
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The union's clubs by name, for the data screen's club filter.</summary>
        private void ClubUnionClubListAll(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_List_All_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_List_All_RES { club_no = req.club_no };
            UnionConf u = JoinedUnion(s_, req.club_no, out _, out _e_err_t err);
            if (u != null) res.datas.AddRange(ClubsOf(u.Clubs).Select(x => new lcs.P_Select_Box_Club { club_no = x.ClubNo, club_name = x.Name }));
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The members of the union's clubs (of one club, of a role, matching the search), for its master club.</summary>
        private void ClubUnionMemberList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Member_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Member_List_RES { club_no = req.club_no, order_field = req.order_field ?? "", s_idx = req.s_idx, page_size = req.page_size };
            UnionConf u = LedUnion(s_, req.club_no, out _e_err_t err);
            if (u != null)
            {
                res.union_no = u.UnionNo;
                var rows = ClubsOf(u.Clubs).Where(x => req.search_club_no == 0 || x.ClubNo == req.search_club_no)
                    .SelectMany(x => x.Members.Keys.Select(n => (x, n)))
                    .Where(p => string.IsNullOrEmpty(req.search_role) || RoleOf(p.x, p.n) == req.search_role)
                    .Where(p => !_state.Accounts.TryGetValue(p.n, out Account a) || Matches(a, req.search))
                    .Select(p => (p.x, p.n, v: UnionMemberFigure(p.x, p.n, req.order_field))).ToList();
                // order 1 ascending, otherwise descending, by the ordered figure of the member's games in its club
                rows = (req.order == 1 ? rows.OrderBy(p => p.v) : rows.OrderByDescending(p => p.v)).ToList();
                res.total_cnt = rows.Count;
                res.datas.AddRange(rows.Skip(req.s_idx).Take(req.page_size).Select(p => new lcs.P_Union_Member
                {
                    ud = ClubViewUser(p.x, p.n), user_no = p.n, club_no = p.x.ClubNo, club_name = p.x.Name, order_field_value = p.v,
                }));
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A member's figure in its club's games for a member list order (winnings, play_hands, play_tour; no fees are kept).</summary>
        private long UnionMemberFigure(Club c_, long user_no_, string order_field_)
        {
            if (!_state.Accounts.TryGetValue(user_no_, out Account a)) return 0;
            var games = a.Profile.Career.Where(g => g.ClubNo == c_.ClubNo);
            switch (order_field_)
            {
                case "winnings": return games.Sum(g => g.Winnings);
                case "play_hands": return games.Sum(g => (long)g.Hands);
                case "play_tour": return games.Count(g => g.SiNo >= 200);
                default: return 0;
            }
        }

        /// <summary>The clubs of the union a leaderboard's club leads (names matching the search), to choose the leaderboard's clubs from.</summary>
        private void ClubTlbTemplateSelectClubs(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Template_Select_Clubs_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Template_Select_Clubs_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, search = req.search ?? "" };
            UnionConf u = LedUnion(s_, req.club_no, out _e_err_t err);
            if (u != null)
            {
                List<Club> clubs = ClubsOf(u.Clubs).Where(x => string.IsNullOrEmpty(req.search) || x.Name.IndexOf(req.search, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
                res.total_cnt = clubs.Count;
                res.datas.AddRange(clubs.Skip(req.s_idx).Take(req.page_size).Select(x =>
                {
                    lcs._s_union_club_data d = UnionClubData(u, x);
                    return new lcs.P_Club_TLB_SelectClub { club_no = x.ClubNo, club_name = x.Name, club_id = d.club_id, club_img = d.club_img, club_image_prve = d.club_img_prev, master_user_id = d.master_user_id, master_nickname = d.master_nickname, member_cnt = d.member_cnt };
                }));
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A club leaves a union; when another club made it leave, that club's members online are told.</summary>
        private void LeaveUnion(UnionConf u_, int club_no_, _e_union_info_type why_)
        {
            u_.Clubs.Remove(club_no_);
            u_.Suspended.Remove(club_no_);
            u_.CreateTable.Remove(club_no_);
            if (why_ == _e_union_info_type.none || !_state.Clubs.TryGetValue(club_no_, out Club c)) return;
            foreach (LobbySession s in _sessions.Where(x => x.Account != null && c.Members.ContainsKey(x.Account.UserNo)))
                s.Link.Send(new lcs_club.P_Club_Union_INFO { club_no = club_no_, type = why_ }, 0);
        }
    }
}
