// Stand-in for the game's lobby server (LS), club agents part: the agent hierarchy (agent list, upline link, downline
// search and edit, an agent's members and statistics), a player's own admin figures, the union's credit to its clubs
// and the club data exports. Every answer is computed from ServerState (its clubs, accounts' careers and ClubAdmin books).
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.club;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterAgents();

        partial void RegisterAgents()
        {
            On(lcs_club.Club_Member_Agent_List_REQ, ClubMemberAgentList);
            On(lcs_club.Club_Member_Agent_Upline_Link_REQ, ClubMemberAgentUplineLink);
            On(lcs_club.Club_Agent_Member_REQ, ClubAgentMember);
            On(lcs_club.Club_Agent_Downline_Search_REQ, ClubAgentDownlineSearch);
            On(lcs_club.Club_Agent_Downline_Edit_REQ, ClubAgentDownlineEdit);
            On(lcs_club.Club_Agent_Statistics_REQ, ClubAgentStatistics);
            On(lcs_club.Club_Agent_Statistics_Filter_REQ, ClubAgentStatisticsFilter);
            On(lcs_club.Club_Admin_Main_Member_REQ, ClubAdminMainMember);
            On(lcs_club.Club_Union_Credit_Main_REQ, ClubUnionCreditMain);
            On(lcs_club.Club_Union_Credit_Check_REQ, ClubUnionCreditCheck);
            On(lcs_club.Club_Union_Send_Out_REQ, ClubUnionSendOut);
            On(lcs_club.Club_Union_Claim_Back_REQ, ClubUnionClaimBack);
            On(lcs_club.Club_Union_Trade_Record_REQ, ClubUnionTradeRecord);
            On(lcs_club.Club_Data_Export_EMail_REQ, ClubDataExportEMail);
            On(lcs_club.Club_Data_Export_REQ, ClubDataExport);
            On(lcs_club.Club_Data_Export_History_REQ, ClubDataExportHistory);
            On(lcs_club.Club_Data_Export_History_Resend_REQ, ClubDataExportHistoryResend);
        }

        #region agent hierarchy
        private lcs_base.P_User_Data_A UserA(long user_no_)
        {
            _state.Accounts.TryGetValue(user_no_, out Account a);
            return new lcs_base.P_User_Data_A { user_id = a?.LoginId ?? "", nickname = a?.Nickname ?? "", country_code = a?.Country ?? "", user_img = a?.Img ?? "", user_img_prev = a?.Img ?? "" };
        }

        /// <summary>The members whose upline is agent_.</summary>
        private List<long> Downline(Club c_, long agent_) => Book(c_).Uplines.Where(x => x.Value == agent_ && c_.Members.ContainsKey(x.Key)).Select(x => x.Key).ToList();

        /// <summary>The club when the session is one of its admins or a super agent (who links its agents' players).</summary>
        private Club AgentAdminClub(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo) && RoleOf(c, s_.Account.UserNo) != "X") { err_ = _e_err_t.club_counter_no_power; return null; }
            return c;
        }

        /// <summary>The agent fields of a member's profile: its upline agent and, for an agent, the size of its downline.</summary>
        private void AgentProfile(Club c_, long user_no_, lcs._s_club_profile p_)
        {
            ClubBook b = Book(c_);
            if (b.Uplines.TryGetValue(user_no_, out long up))
            {
                p_.member_upline_agent = UserA(up);
                p_.agent_ty = b.Agents.TryGetValue(up, out byte ty) ? (_e_agent)ty : _e_agent.none;
            }
            p_.agent_downline_members = Downline(c_, user_no_).Count;
        }

        /// <summary>The club's agents a member may be linked to (not the member itself), with their downline counts.</summary>
        private void ClubMemberAgentList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Agent_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Agent_List_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size };
            Club c = AgentAdminClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                var rows = Book(c).Agents.Keys.Where(u => u != req.target_user_no && c.Members.ContainsKey(u))
                    .Where(u => { _state.Accounts.TryGetValue(u, out Account a); return Matches(a, req.search); })
                    .Select(u => new lcs._s_club_member_agent { ud = ClubUser(c, u), downline_user_cnt = Downline(c, u).Count }).ToList();
                res.total_cnt = rows.Count;
                res.data_list = Page(rows, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Links a member to an upline agent (is_link) or unlinks it from its upline.</summary>
        private void ClubMemberAgentUplineLink(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Agent_Upline_Link_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Agent_Upline_Link_RES { club_no = req.club_no, member_user_no = req.member_user_no, agent_user_no = req.agent_user_no };
            Club c = AgentAdminClub(s_, req.club_no, out res.err_cd);
            if (c != null && (!c.Members.ContainsKey(req.member_user_no) || req.member_user_no == c.OwnerUserNo)) res.err_cd = _e_err_t.club_not_member;
            else if (c != null && req.is_link && (!Book(c).Agents.ContainsKey(req.agent_user_no) || req.agent_user_no == req.member_user_no)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                if (req.is_link) Book(c).Uplines[req.member_user_no] = req.agent_user_no;
                else Book(c).Uplines.Remove(req.member_user_no);
                res.member_user_id = ClubUser(c, req.member_user_no).user_id;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club when the session may look at agent_'s downline: an admin, the agent itself or its upline.</summary>
        private Club DownlineClub(LobbySession s_, int club_no_, long agent_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c == null) return null;
            if (!Book(c).Agents.ContainsKey(agent_)) { err_ = _e_err_t.club_not_member; return null; }
            long me = s_.Account.UserNo;
            if (!IsClubAdmin(c, me) && me != agent_ && !(Book(c).Uplines.TryGetValue(agent_, out long up) && up == me)) { err_ = _e_err_t.club_counter_no_power; return null; }
            return c;
        }

        /// <summary>An agent's downline members, ordered by their chips (the one order field the stand-in keeps).</summary>
        private void ClubAgentMember(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Member_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Member_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, order_field = req.order_field ?? "", s_idx = req.s_idx, page_size = req.page_size, agent_nickname = "", datas = new List<lcs._s_club_agent_members>() };
            Club c = DownlineClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            if (c != null)
            {
                List<long> down = Downline(c, req.agent_user_no);
                var rows = down.Where(u => { _state.Accounts.TryGetValue(u, out Account a); return Matches(a, req.search); })
                    .Select(u => new lcs._s_club_agent_members { member = ClubUser(c, u), order_field_value = c.Members[u] }).ToList();
                rows = req.order == 1 ? rows.OrderBy(r => r.order_field_value).ToList() : rows.OrderByDescending(r => r.order_field_value).ToList();
                res.total_cnt = rows.Count;
                res.downline_user_cnt = down.Count;
                res.agent_ty = (_e_agent)Book(c).Agents[req.agent_user_no];
                res.agent_nickname = UserA(req.agent_user_no).nickname;
                res.datas = Page(rows, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The members an agent may take into its downline: players (and, under a super agent, agents), marked when
        /// they are already its downline; is_hide_downline leaves out those in another agent's downline. downline_user_cnt
        /// is the count of the rows found (the client's list total).</summary>
        private void ClubAgentDownlineSearch(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Downline_Search_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Downline_Search_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, s_idx = req.s_idx, page_size = req.page_size, is_hide_downline = req.is_hide_downline, datas = new List<lcs._s_club_agent_downline_members>() };
            Club c = DownlineClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            if (c != null)
            {
                ClubBook b = Book(c);
                bool super = b.Agents[req.agent_user_no] == (byte)_e_agent.super_agent;
                var rows = c.Members.Keys.Where(u => u != req.agent_user_no && (RoleOf(c, u) == "R" || (super && RoleOf(c, u) == "A")))
                    .Where(u => !req.is_hide_downline || !b.Uplines.TryGetValue(u, out long up) || up == req.agent_user_no)
                    .Where(u => { _state.Accounts.TryGetValue(u, out Account a); return Matches(a, req.search); })
                    .Select(u =>
                    {
                        lcs_base.P_CLUB_USER_DATA ud = ClubUser(c, u);
                        bool linked = b.Uplines.TryGetValue(u, out long up);
                        return new lcs._s_club_agent_downline_members
                        {
                            is_downline = linked && up == req.agent_user_no, user_no = u, name = ud.user_name, country_code = ud.country_code, user_id = ud.user_id,
                            user_img = ud.user_img, user_img_prev = ud.user_img_prev, role = ud.role,
                            agent_nickname = linked ? UserA(up).nickname : "", upline_agent_ty = linked && b.Agents.TryGetValue(up, out byte ty) ? (_e_agent)ty : _e_agent.none,
                        };
                    }).ToList();
                res.downline_user_cnt = rows.Count;
                res.datas = Page(rows, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Takes the chosen members into the agent's downline (is_downline) or out of it.</summary>
        private void ClubAgentDownlineEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Downline_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Downline_Edit_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, agent_user_id = req.agent_user_id ?? "" };
            Club c = DownlineClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            var users = req.edit_user_list ?? new List<lcs._s_club_agent_downline_select_user>();
            if (c != null && users.Any(u => !c.Members.ContainsKey(u.user_no) || u.user_no == c.OwnerUserNo || u.user_no == req.agent_user_no)) res.err_cd = _e_err_t.club_not_member;
            else if (c != null)
            {
                ClubBook b = Book(c);
                foreach (var u in users)
                {
                    if (u.is_downline) b.Uplines[u.user_no] = req.agent_user_no;
                    else if (b.Uplines.TryGetValue(u.user_no, out long up) && up == req.agent_user_no) b.Uplines.Remove(u.user_no);
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Hands, rake and winnings of the games the members played in the club, for all time, the last 7 days and
        /// the last 30 days (the statistics' period slots).</summary>
        private lcs_base._s_agent_statistics AgentFigures(Club c_, IEnumerable<long> users_, _e_gametype ty_)
        {
            var games = users_.Where(u => _state.Accounts.ContainsKey(u)).SelectMany(u => _state.Accounts[u].Profile.Career)
                .Where(g => g.ClubNo == c_.ClubNo && (ty_ == _e_gametype.all || g.GameType == ty_)).ToList();
            var s = new lcs_base._s_agent_statistics { hands_list = new List<long>(), rake_fee_list = new List<long>(), winnings_list = new List<long>() };
            foreach (long from in new[] { 0L, Now() - 7 * 86400, Now() - 30 * 86400 })
            {
                var part = games.Where(g => g.EndTime >= from).ToList();
                s.hands_list.Add(part.Sum(g => (long)g.Hands));
                s.rake_fee_list.Add(0);
                s.winnings_list.Add(part.Sum(g => g.Winnings));
            }
            return s;
        }

        /// <summary>The agent and everyone below it: its downline, its sub agents and their downlines.</summary>
        private List<long> AgentTree(Club c_, long agent_)
        {
            List<long> down = Downline(c_, agent_);
            return new[] { agent_ }.Concat(down).Concat(down.Where(u => Book(c_).Agents.ContainsKey(u)).SelectMany(u => Downline(c_, u))).Distinct().ToList();
        }

        private void ClubAgentStatistics(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Statistics_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Statistics_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, agent_club_no = req.agent_club_no, data = new lcs._s_club_agent_detail() };
            Club c = DownlineClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            if (c != null)
            {
                ClubBook b = Book(c);
                List<long> down = Downline(c, req.agent_user_no);
                List<long> subs = down.Where(u => b.Agents.ContainsKey(u)).ToList();
                List<long> subDown = subs.SelectMany(u => Downline(c, u)).ToList();
                long Credit(long u) => b.Credits.TryGetValue(u, out long x) ? x : 0;
                res.data = new lcs._s_club_agent_detail
                {
                    agent_role = RoleOf(c, req.agent_user_no), agent = UserA(req.agent_user_no),
                    downline_user_cnt = down.Count - subs.Count, sub_agent_cnt = subs.Count, sub_agent_downline_cnt = subDown.Count,
                    agent_credit = Credit(req.agent_user_no), sub_agent_credit = subs.Sum(Credit),
                    agent_chips = c.Members[req.agent_user_no], downline_sum_chips = down.Except(subs).Sum(u => c.Members[u]),
                    sub_agent_sum_chips = subs.Sum(u => c.Members[u]), sub_agent_downline_sum_chips = subDown.Sum(u => c.Members[u]),
                    overall_data = AgentFigures(c, AgentTree(c, req.agent_user_no), _e_gametype.all),
                };
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubAgentStatisticsFilter(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Statistics_Filter_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Statistics_Filter_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, agent_club_no = req.agent_club_no, game_ty = req.game_ty };
            Club c = DownlineClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            res.statistics_data = c != null ? AgentFigures(c, AgentTree(c, req.agent_user_no), req.game_ty) : new lcs_base._s_agent_statistics { hands_list = new List<long>(), rake_fee_list = new List<long>(), winnings_list = new List<long>() };
            s_.Link.Send(res, req.request_uid);
        }
        #endregion
        #region admin of a player
        /// <summary>A player's own figures in the club: when it joined, and its games and hands by game type.</summary>
        private void ClubAdminMainMember(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Main_Member_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Admin_Main_Member_RES { club_no = req.club_no, datas = new List<lcs.P_Admin_Member_Statistics>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                res.time_zone_minute = c.More.TimeZoneMinute;
                c.Joined.TryGetValue(s_.Account.UserNo, out res.join_time);
                res.datas = s_.Account.Profile.Career.Where(g => g.ClubNo == c.ClubNo)
                    .GroupBy(g => g.SiNo >= 300 ? _e_club_game_type2.sng : g.SiNo >= 200 ? _e_club_game_type2.mtt : (_e_club_game_type2)g.SiNo)
                    .Select(x => new lcs.P_Admin_Member_Statistics { game_type = x.Key, play_game_cnt = x.Count(), play_hand_cnt = x.Sum(g => g.Hands) }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region union credit
        /// <summary>The union the session's club heads, when the session runs that club; null (and the error) otherwise.</summary>
        private UnionConf CreditUnion(LobbySession s_, int club_no_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            UnionConf u = UnionOf(c_.ClubNo, out byte state);
            if (u == null || state != 1) { err_ = _e_err_t.union_have_none; return null; }
            if (u.OwnerClubNo != c_.ClubNo || !IsClubAdmin(c_, s_.Account.UserNo)) { err_ = _e_err_t.union_not_club_master; return null; }
            return u;
        }

        /// <summary>A member club of the union as a credit row: its master and the credit the union has granted it.</summary>
        private lcs.P_Union_Credit_Mebmer CreditRow(UnionConf u_, int club_no_)
        {
            _state.Clubs.TryGetValue(club_no_, out Club c);
            lcs_base.P_User_Data_A m = UserA(c?.OwnerUserNo ?? 0);
            return new lcs.P_Union_Credit_Mebmer
            {
                club_no = club_no_, club_name = c?.Name ?? "", master_user_id = m.user_id, master_nickname = m.nickname, master_country_code = m.country_code,
                master_user_img = m.user_img, master_user_img_prev = m.user_img_prev, club_balance = u_.Credits.TryGetValue(club_no_, out long x) ? x : 0,
            };
        }

        /// <summary>The union's member clubs (not the head club) with their credit, by credit (order 1: lowest first).</summary>
        private void ClubUnionCreditMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Credit_Main_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Credit_Main_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Union_Credit_Mebmer>() };
            UnionConf u = CreditUnion(s_, req.club_no, out Club c, out res.err_cd);
            if (u != null)
            {
                var rows = u.Clubs.Where(x => x != c.ClubNo).Select(x => CreditRow(u, x)).ToList();
                rows = req.order == 1 ? rows.OrderBy(r => r.club_balance).ToList() : rows.OrderByDescending(r => r.club_balance).ToList();
                res.total_cnt = rows.Count;
                res.club_balance = Book(c).Vault;
                res.total_club_balance = rows.Sum(r => r.club_balance);
                res.datas = Page(rows, req.s_idx, req.page_size);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The chosen member clubs, when they are all in the union; null (and the error) otherwise.</summary>
        private List<int> CreditClubs(UnionConf u_, Club c_, List<int> clubs_, ref _e_err_t err_)
        {
            if (u_ == null) return null;
            if (clubs_ == null || clubs_.Count == 0 || clubs_.Any(x => x == c_.ClubNo || !u_.Clubs.Contains(x))) { err_ = _e_err_t.common_invalid_parameter; return null; }
            return clubs_.Distinct().ToList();
        }

        private void ClubUnionCreditCheck(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Credit_Check_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Credit_Check_RES { club_no = req.club_no, datas = new List<lcs.P_Union_Credit_Mebmer>() };
            UnionConf u = CreditUnion(s_, req.club_no, out Club c, out res.err_cd);
            List<int> clubs = CreditClubs(u, c, req.club_list, ref res.err_cd);
            if (clubs != null)
            {
                res.club_balance = Book(c).Vault;
                res.datas = clubs.Select(x => CreditRow(u, x)).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Moves chip_ of credit from the head club's vault to each chosen club (send out) or back (claim back).</summary>
        private _e_err_t UnionTrade(LobbySession s_, int club_no_, List<int> clubs_, long chip_, bool send_out_)
        {
            UnionConf u = CreditUnion(s_, club_no_, out Club c, out _e_err_t err);
            List<int> clubs = CreditClubs(u, c, clubs_, ref err);
            if (clubs == null) return err;
            if (chip_ <= 0) return _e_err_t.club_sendout_chip;
            ClubBook b = Book(c);
            if (send_out_ && chip_ * clubs.Count > b.Vault) return _e_err_t.club_chip_lack;
            if (!send_out_ && clubs.Any(x => (u.Credits.TryGetValue(x, out long have) ? have : 0) < chip_)) return _e_err_t.club_agentchip_lack;
            foreach (int x in clubs)
            {
                long delta = send_out_ ? chip_ : -chip_;
                u.Credits[x] = (u.Credits.TryGetValue(x, out long have) ? have : 0) + delta;
                b.Vault -= delta;
                _state.Clubs.TryGetValue(x, out Club mc);
                u.Trades.Add(new TradeRecord { ManagerNo = s_.Account.UserNo, MemberNo = mc?.OwnerUserNo ?? 0, ClubNo = x, Time = Now(), Amount = chip_, Type = (byte)(send_out_ ? _e_trade.send_out : _e_trade.claim_back) });
            }
            return _e_err_t.no_error;
        }

        private void ClubUnionSendOut(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Send_Out_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_club.P_Club_Union_Send_Out_RES { err_cd = UnionTrade(s_, req.club_no, req.club_list, req.club_chip, true), club_no = req.club_no }, req.request_uid);
        }

        private void ClubUnionClaimBack(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Claim_Back_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_club.P_Club_Union_Claim_Back_RES { err_cd = UnionTrade(s_, req.club_no, req.club_list, req.club_chip, false), club_no = req.club_no }, req.request_uid);
        }

        /// <summary>The union's credit trades in the period: the head club's admins see each club's (or the one searched),
        /// a member club its own.</summary>
        private void ClubUnionTradeRecord(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Trade_Record_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Trade_Record_RES { club_no = req.club_no, start_time = req.start_time, end_time = req.end_time, trade_ty = req.trade_ty, order = req.order, s_idx = req.s_idx, page_size = req.page_size };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            UnionConf u = c == null ? null : UnionOf(c.ClubNo, out byte state);
            if (c != null && (u == null || u.Pending)) res.err_cd = _e_err_t.union_have_none;
            else if (c != null)
            {
                bool head = u.OwnerClubNo == c.ClubNo;
                _state.Clubs.TryGetValue(u.OwnerClubNo, out Club hc);
                var rows = u.Trades.Where(t => head ? req.search_club_no == 0 || t.ClubNo == req.search_club_no : t.ClubNo == c.ClubNo)
                    .Where(t => req.trade_ty == _e_filter_trade.all || req.trade_ty == _e_filter_trade.none || (byte)req.trade_ty == t.Type)
                    .Where(t => (req.start_time == 0 || t.Time >= req.start_time) && (req.end_time == 0 || t.Time <= req.end_time)).ToList();
                rows = req.order == 1 ? rows.OrderBy(t => t.Time).ToList() : rows.AsEnumerable().Reverse().ToList();
                res.total_cnt = rows.Count;
                res.club_balance = head ? Book(c).Vault : u.Credits.TryGetValue(c.ClubNo, out long x) ? x : 0;
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.datas = Page(rows, req.s_idx, req.page_size).Select(t =>
                {
                    lcs_base.P_User_Data_A m = UserA(t.MemberNo);
                    return new lcs.P_Union_Trade_Data
                    {
                        manager = ClubViewUser(hc, t.ManagerNo), member_club_name = _state.Clubs.TryGetValue(t.ClubNo, out Club mc) ? mc.Name : "",
                        member_user_id = m.user_id, member_user_name = m.nickname, member_country_code = m.country_code, member_user_img = m.user_img,
                        member_user_img_prev = m.user_img_prev, date = t.Time, trade_ty = (_e_trade)t.Type, change_balance = t.Amount,
                    };
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region data exports
        /// <summary>The club when the session is one of its admins (who export the club's data).</summary>
        private Club ExportClub(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && RoleOf(c, s_.Account.UserNo) == "R") { err_ = _e_err_t.club_not_master; return null; }
            return c;
        }

        /// <summary>The address to export to: the last one this admin exported to, else its account's e-mail.</summary>
        private void ClubDataExportEMail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_Export_EMail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_Export_EMail_RES { club_no = req.club_no, email = "" };
            Club c = ExportClub(s_, req.club_no, out res.err_cd);
            if (c != null)
                res.email = Book(c).Exports.LastOrDefault(x => x.UserNo == s_.Account.UserNo)?.Email ?? s_.Account.Email ?? "";
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The diamonds an export costs: the chosen data's daily price (the game's own table, by the club's union
        /// state and the admin's role) times the days of the period; the club data is always part of it.</summary>
        private long ExportCost(Club c_, long user_no_, lcs_club.P_Club_Data_Export_REQ req_, TimeSpan period_)
        {
            UnionConf u = UnionOf(c_.ClubNo, out byte state);
            EClubState st = u == null || state != 1 ? EClubState.Club : u.OwnerClubNo == c_.ClubNo ? EClubState.UnionMaster : EClubState.UnionMember;
            var types = new List<DataExportType> { DataExportType.Data };
            if (req_.sel_club_member_balance || req_.sel_union_member_balance) types.Add(DataExportType.MemberBalance);
            if (req_.sel_trade_record) types.Add(DataExportType.TradeRecord);
            if (req_.sel_diamond_statement) types.Add(DataExportType.DiamondStatement);
            if (req_.sel_leaderboard_result) types.Add(DataExportType.Leaderboard);
            string role = RoleOf(c_, user_no_);
            return Math.Max(1, (long)Math.Round(period_.TotalDays)) * types.Sum(t => t.ToDiaPerDay(st, role));
        }

        /// <summary>Records an export of the chosen data of a period to an e-mail address and takes its diamonds (the stand-in
        /// sends no mail).</summary>
        private void ClubDataExport(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_Export_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_Export_RES { club_no = req.club_no };
            Club c = ExportClub(s_, req.club_no, out res.err_cd);
            DateTime from = default, to = default;
            if (c != null && (string.IsNullOrWhiteSpace(req.email) || req.email.IndexOf('@') <= 0 || !DateTime.TryParse(req.from_date, out from) || !DateTime.TryParse(req.to_date, out to) || to <= from))
                res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null && Jewels(s_.Account) < ExportCost(c, s_.Account.UserNo, req, to - from))
                res.err_cd = _e_err_t.out_of_jewel;
            else if (c != null)
            {
                s_.Account.Balances[(byte)_e_currency.jewel] = Jewels(s_.Account) - ExportCost(c, s_.Account.UserNo, req, to - from);
                ClubBook b = Book(c);
                b.Exports.Add(new ExportRecord
                {
                    Idx = b.Exports.Count + 1, Email = req.email.Trim(), Time = Now(), UserNo = s_.Account.UserNo, Req = req,
                    From = new DateTimeOffset(from, TimeSpan.FromMinutes(req.time_zone_minute)).ToUnixTimeSeconds(), To = new DateTimeOffset(to, TimeSpan.FromMinutes(req.time_zone_minute)).ToUnixTimeSeconds(),
                });
                Console.WriteLine("[ls] club " + c.ClubNo + " data export " + b.Exports.Count + " to " + req.email + ": " + req.from_date + " - " + req.to_date);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A resent export waits this many minutes before it may be sent again (the first resend needs no wait).</summary>
        private const int ExportResendMinutes = 30;

        /// <summary>The local date of a time in a time zone.</summary>
        private static string Day(long time_, short zone_minute_) => DateTimeOffset.FromUnixTimeSeconds(time_).ToOffset(TimeSpan.FromMinutes(zone_minute_)).ToString("yyyy-MM-dd");

        /// <summary>The club's exports, newest first (the period shown with its last day, the client asks up to the next day).</summary>
        private void ClubDataExportHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_Export_History_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_Export_History_RES { club_no = req.club_no, resendable_minute = ExportResendMinutes, data_list = new List<lcs.P_Export_History>() };
            Club c = ExportClub(s_, req.club_no, out res.err_cd);
            if (c != null)
                res.data_list = Book(c).Exports.AsEnumerable().Reverse().Select(x =>
                {
                    lcs_base.P_User_Data_A who = UserA(x.UserNo);
                    // the club data always goes out: an agent's is its own (super) agent data, its member balance its downline's
                    string r = RoleOf(c, x.UserNo);
                    bool agent = r == "X" || r == "A";
                    return new lcs.P_Export_History
                    {
                        export_no = x.Idx, request_user_id = who.user_id, request_nickname = who.nickname, email = x.Email, request_time = x.Time,
                        sel_club_data = !agent, sel_super_agent_data = r == "X", sel_agent_data = r == "A",
                        sel_club_member_balance = x.Req.sel_club_member_balance && !agent, sel_downline_member_balance = x.Req.sel_club_member_balance && agent, sel_trade_record = x.Req.sel_trade_record, sel_diamond_statement = x.Req.sel_diamond_statement,
                        sel_union_data = x.Req.sel_union_data, sel_union_member_balance = x.Req.sel_union_member_balance, sel_leaderboard_result = x.Req.sel_leaderboard_result,
                        last_send_time = x.LastSend == 0 ? x.Time : x.LastSend, search_period = Day(x.From, x.Req.time_zone_minute) + " ~ " + Day(x.To - 86400, x.Req.time_zone_minute),
                    };
                }).ToList();
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Sends a recorded export again, to the given address, once the resend wait is over.</summary>
        private void ClubDataExportHistoryResend(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_Export_History_Resend_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_Export_History_Resend_RES { club_no = req.club_no, export_no = req.export_no };
            Club c = ExportClub(s_, req.club_no, out res.err_cd);
            ExportRecord x = c == null ? null : Book(c).Exports.FirstOrDefault(e => e.Idx == req.export_no);
            if (c != null && x == null) res.err_cd = _e_err_t.common_no_found;
            else if (x != null && x.LastSend != 0 && Now() - x.LastSend < ExportResendMinutes * 60) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (x != null)
            {
                if (!string.IsNullOrWhiteSpace(req.email)) x.Email = req.email.Trim();
                x.LastSend = Now();
                Console.WriteLine("[ls] club " + c.ClubNo + " data export " + x.Idx + " sent again to " + x.Email);
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion
    }
}
