// Stand-in for the game's lobby server (LS), club administration part: the club counter and credit trade, the admin
// and data screens, agents, unions, club leaderboards and the host controls of club tournaments. Every answer is
// computed from ServerState (its clubs and ClubAdmin), in the field order of the game's packet classes.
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
        partial void RegisterClubAdmin();

        partial void RegisterClubAdmin()
        {
            On(lcs_club.Club_Counter_Main_REQ, ClubCounterMain);
            On(lcs_club.Club_Send_Out_Pretest_REQ, ClubSendOutPretest);
            On(lcs_club.Club_Claim_Back_Pretest_REQ, ClubClaimBackPretest);
            On(lcs_club.Club_Send_Out_REQ, ClubSendOut);
            On(lcs_club.Club_Claim_Back_REQ, ClubClaimBack);
            On(lcs_club.Club_Chip_Request_REQ, ClubChipRequest);
            On(lcs_club.Club_Chip_Request_List_REQ, ClubChipRequestList);
            On(lcs_club.Club_Chip_Request_Approve_REQ, ClubChipRequestApprove);
            On(lcs_club.Club_Trade_Record_REQ, ClubTradeRecord);
            On(lcs_club.Club_Admin_Main_REQ, ClubAdminMain);
            On(lcs_club.Club_Data_List_REQ, ClubDataList);
            On(lcs_club.Club_Member_Role_Edit_REQ, ClubMemberRoleEdit);
            On(lcs_club.Club_Member_Detail_MenuPermission_Get_REQ, ClubMemberMenuPermissionGet);
            On(lcs_club.Club_Member_Detail_MenuPermission_Set_REQ, ClubMemberMenuPermissionSet);
            On(lcs_club.Club_Agent_Grant_Credit_REQ, ClubAgentGrantCredit);
            On(lcs_club.Club_Agent_Send_Out_REQ, ClubAgentSendOut);
            On(lcs_club.Club_Agent_Claim_Back_REQ, ClubAgentClaimBack);
            On(lcs_club.Club_Member_Detail_ChatBlock_Before_REQ, ClubMemberChatBlockBefore);
            On(lcs_club.Club_Member_Detail_ChatBlock_Set_REQ, ClubMemberChatBlockSet);
            if (_state.Config.Union != null && _state.ClubAdmin.Unions.Count == 0)
            {
                var u = new UnionConf { UnionNo = _state.ClubAdmin.NextUnionNo++, Name = _state.Config.Union, OwnerClubNo = _state.HouseClubNo, CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                u.Clubs.Add(u.OwnerClubNo);
                _state.ClubAdmin.Unions[u.UnionNo] = u;
            }
            On(lcs_club.Club_Union_Main_Before_REQ, ClubUnionMainBefore);
            On(lcs_club.Club_TLB_Manage_List_Start_REQ, ClubTlbManageListStart);
            On(lcs_club.Club_TLB_Template_List_REQ, ClubTlbTemplateList);
            On(lcs_club.Club_TLB_Template_Edit_REQ, ClubTlbTemplateEdit);
            On(lcs_club.Club_TLB_Template_View_REQ, ClubTlbTemplateView);
            On(lcs_club.Club_TLB_Template_Del_REQ, ClubTlbTemplateDel);
            On(lcs_club.Club_TLB_Manage_Edit_REQ, ClubTlbManageEdit);
            On(lcs_club.Club_TLB_Manage_View_Detail_Start_REQ, ClubTlbManageViewDetailStart);
            On(lcs_club.Club_TLB_Manage_View_Ranking_Start_REQ, ClubTlbManageViewRankingStart);
            On(lcs_club.Club_TLB_Manage_Del_REQ, ClubTlbManageDel);
            On(lcs_club.Club_TLB_Manage_View_REQ, ClubTlbManageView);
            On(lcs_club.Club_Union_Create_REQ, ClubUnionCreate);
            On(lcs_club.Club_Union_Create_Cancel_REQ, ClubUnionCreateCancel);
            On(lcs_club.Club_Union_Join_Before_REQ, ClubUnionJoinBefore);
            On(lcs_club.Club_Union_Join_REQ, ClubUnionJoin);
            On(lcs_club.Club_Union_Join_Cancel_REQ, ClubUnionJoinCancel);
        }

        #region club admin helpers
        private ClubBook Book(Club c_)
        {
            ClubBook b;
            if (!_state.ClubAdmin.Books.TryGetValue(c_.ClubNo, out b)) _state.ClubAdmin.Books[c_.ClubNo] = b = new ClubBook();
            return b;
        }

        /// <summary>The role code a member has in a club: S master, X super agent, A agent, R player.</summary>
        private string RoleOf(Club c_, long user_no_)
        {
            string r = Role(c_, user_no_);
            if (r == "S") return r;
            if (Book(c_).Managers.Contains(user_no_)) return "M";
            if (Book(c_).Agents.TryGetValue(user_no_, out byte ty))
                return ty == (byte)_e_agent.super_agent ? "X" : "A";
            return r;
        }

        private bool IsClubAdmin(Club c_, long user_no_)
        {
            string r = RoleOf(c_, user_no_);
            return r == "S" || r == "M";
        }

        private lcs_base.P_CLUB_USER_DATA ClubUser(Club c_, long user_no_)
        {
            Account a;
            _state.Accounts.TryGetValue(user_no_, out a);
            return new lcs_base.P_CLUB_USER_DATA
            {
                user_no = user_no_,
                user_id = a?.LoginId ?? "",
                user_name = a?.Nickname ?? "",
                role = RoleOf(c_, user_no_),
                country_code = a?.Country ?? "",
                user_img = a?.Img ?? "",
                user_img_prev = a?.Img ?? "",
            };
        }

        private lcs_base.P_CLUB_VIEW_USER_DATA ClubViewUser(Club c_, long user_no_)
        {
            lcs_base.P_CLUB_USER_DATA u = ClubUser(c_, user_no_);
            return new lcs_base.P_CLUB_VIEW_USER_DATA { user_id = u.user_id, user_name = u.user_name, role = u.role, country_code = u.country_code, user_img = u.user_img, user_img_prev = u.user_img_prev };
        }

        private static bool Matches(Account a_, string search_)
        {
            if (string.IsNullOrEmpty(search_)) return true;
            return a_ != null && (a_.Nickname.IndexOf(search_, StringComparison.OrdinalIgnoreCase) >= 0 || a_.UserNo.ToString() == search_);
        }

        private static List<T> Page<T>(List<T> all_, int s_idx_, int page_size_)
        {
            if (page_size_ <= 0) page_size_ = 20;
            return all_.Skip(Math.Max(0, s_idx_)).Take(page_size_).ToList();
        }

        private void SendToMember(long user_no_, pk_encoder pk_)
        {
            foreach (LobbySession x in SessionsOf(user_no_)) x.Link.Send(pk_, 0);
        }
        #endregion

        #region member roles
        /// <summary>A role's name as the game shows it (ModuleClub.GetString_RoleName: label_manager, label_super_agent, label_agent,
        /// label_player); a chat ban's period reads as ModuleClub.GetString_ChatBlockPeriod gives it (label_chat_ban_option,
        /// label_chat_ban_option_permanent).</summary>
        private static readonly Dictionary<string, string> RoleNames = new Dictionary<string, string> { ["M"] = "Manager", ["X"] = "Super Agent", ["A"] = "Agent", ["R"] = "Player" };

        /// <summary>An admin gives a member (not the master) a role: M manager (the master only), X super agent, A agent or R
        /// player; a member who stops being an agent loses its downline.</summary>
        private void ClubMemberRoleEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Role_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Role_Edit_RES { club_no = req.club_no, member_user_no = req.member_user_no, role = req.role ?? "" };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            string mine = c == null ? "" : RoleOf(c, s_.Account.UserNo);
            if (c != null && mine != "S" && mine != "M") res.err_cd = _e_err_t.club_not_master;
            else if (c != null && !c.Members.ContainsKey(req.member_user_no)) res.err_cd = _e_err_t.club_not_member;
            else if (c != null && (req.member_user_no == c.OwnerUserNo || "MXAR".IndexOf(res.role) < 0 || res.role.Length != 1
                                   || (mine != "S" && (res.role == "M" || RoleOf(c, req.member_user_no) == "M"))))
                res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                ClubBook b = Book(c);
                b.Managers.Remove(req.member_user_no);
                res.is_del_agent = b.Agents.Remove(req.member_user_no) && (res.role == "M" || res.role == "R");
                if (res.role == "M") b.Managers.Add(req.member_user_no);
                else if (res.role != "R") b.Agents[req.member_user_no] = (byte)(res.role == "X" ? _e_agent.super_agent : _e_agent.agent);
                if (res.is_del_agent)
                    foreach (long u in b.Uplines.Where(x => x.Value == req.member_user_no).Select(x => x.Key).ToList()) b.Uplines.Remove(u);
                SendToMember(req.member_user_no, new lcs_club.P_Club_Member_Role_Change_INFO { club_no = c.ClubNo, member_user_no = req.member_user_no, role = res.role, is_del_agent = res.is_del_agent });
                PostClubInbox(req.member_user_no, c, InboxRoleChanged, RoleNames[res.role]);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club and its admin's chat ban on a member; false (and the error) when the session may not ban it.</summary>
        private Club ChatBlockClub(LobbySession s_, int club_no_, long user_no_, out bool blocked_, out long expire_, out _e_err_t err_)
        {
            blocked_ = false;
            expire_ = 0;
            Club c = MemberClub(s_, club_no_, out err_);
            if (c == null) return null;
            if (!IsClubAdmin(c, s_.Account.UserNo)) { err_ = _e_err_t.club_counter_no_power; return null; }
            if (!c.Members.ContainsKey(user_no_) || user_no_ == c.OwnerUserNo) { err_ = _e_err_t.club_not_member; return null; }
            if (Book(c).ChatBlocks.TryGetValue(user_no_, out expire_) && (expire_ == 0 || expire_ > Now())) blocked_ = true;
            else expire_ = 0;
            return c;
        }

        private void ClubMemberChatBlockBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_ChatBlock_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_ChatBlock_Before_RES { club_no = req.club_no, target_club_no = req.target_club_no, target_user_no = req.target_user_no, menu_name = req.menu_name ?? "" };
            Club c = ChatBlockClub(s_, req.club_no, req.target_user_no, out res.is_chat_block, out res.chat_block_expire_dt, out res.err_cd);
            if (c != null) res.time_zone_minute = c.More.TimeZoneMinute;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Bans a member from the club's chat for the period's days (255: for good), or lifts the ban (0).</summary>
        private void ClubMemberChatBlockSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_ChatBlock_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES { club_no = req.club_no, member_club_no = req.member_club_no, member_user_no = req.member_user_no, period = req.period };
            Club c = ChatBlockClub(s_, req.club_no, req.member_user_no, out _, out _, out res.err_cd);
            if (c != null)
            {
                if (req.period == _e_chat_block_period.unblock) Book(c).ChatBlocks.Remove(req.member_user_no);
                else Book(c).ChatBlocks[req.member_user_no] = req.period == _e_chat_block_period.permenent ? 0 : Now() + (long)req.period * 86400;
                if (req.period != _e_chat_block_period.unblock) PostClubInbox(req.member_user_no, c, InboxChatBan,
                    req.period == _e_chat_block_period.permenent ? "Permanent" : (byte)req.period + " day(s)");
                ChatBlockClub(s_, req.club_no, req.member_user_no, out res.is_chat_block, out res.chat_block_expire_dt, out _);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club menus a manager or agent may be allowed (ModuleClub.Permission): send out, claim back, applicants,
        /// removal, chat ban, roles, table access, leaderboards, kick from a table.</summary>
        private static readonly string[] Menus = { "p1", "p2", "p3", "p4", "p5", "p6", "p7", "p8", "p9" };

        /// <summary>The club when the session runs it and the member is one of its managers or agents; null (and the error) otherwise.</summary>
        private Club PermissionClub(LobbySession s_, int club_no_, long user_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            else if (c != null && (!c.Members.ContainsKey(user_no_) || "MXA".IndexOf(RoleOf(c, user_no_)) < 0)) err_ = _e_err_t.common_invalid_parameter;
            return err_ == _e_err_t.no_error ? c : null;
        }

        private void ClubMemberMenuPermissionGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_MenuPermission_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES { club_no = req.club_no, member_user_no = req.member_user_no };
            Club c = PermissionClub(s_, req.club_no, req.member_user_no, out res.err_cd);
            if (c != null)
            {
                Book(c).MenusOff.TryGetValue(req.member_user_no, out HashSet<string> off);
                res.datas = Menus.Select(m => new lcs.P_Menu_Permission { menu_name = m, disable = off != null && off.Contains(m) }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMemberMenuPermissionSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_MenuPermission_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES { club_no = req.club_no, member_user_no = req.member_user_no };
            Club c = PermissionClub(s_, req.club_no, req.member_user_no, out res.err_cd);
            if (c != null)
                Book(c).MenusOff[req.member_user_no] = new HashSet<string>((req.datas ?? new List<lcs.P_Menu_Permission>()).Where(d => d.disable && Menus.Contains(d.menu_name)).Select(d => d.menu_name));
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region agents
        /// <summary>The club when the session runs it and agent_ is one of its agents; null (and the error) otherwise.</summary>
        private Club AgentClub(LobbySession s_, int club_no_, long agent_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            else if (c != null && !Book(c).Agents.ContainsKey(agent_)) err_ = _e_err_t.club_not_member;
            return err_ == _e_err_t.no_error ? c : null;
        }

        /// <summary>An agent's credit and the club's grants to it, newest first.</summary>
        private void ClubAgentGrantCredit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Grant_Credit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Agent_Grant_Credit_RES { club_no = req.club_no, agent_user_no = req.agent_user_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs._s_club_agent_grantcredit>() };
            Club c = AgentClub(s_, req.club_no, req.agent_user_no, out res.err_cd);
            if (c != null)
            {
                ClubBook b = Book(c);
                var rows = b.Trades.Where(t => t.Agent && t.MemberNo == req.agent_user_no).Reverse().ToList();
                res.total_cnt = rows.Count;
                res.club_balance = b.Vault;
                res.agent_balance = b.Credits.TryGetValue(req.agent_user_no, out long credit) ? credit : 0;
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.data_list = Page(rows, req.s_idx, req.page_size).Select(t => new lcs._s_club_agent_grantcredit
                {
                    manager = ClubViewUser(c, t.ManagerNo), is_manager_sendout = t.Type == (byte)_e_trade.send_out, change_club_balance = t.Amount, date = t.Time,
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Moves credit from the club's vault to an agent (send out) or back (claim back); the error when it can't.</summary>
        private _e_err_t AgentTrade(LobbySession s_, lcs._s_club_agent_sendout_claimback_data d_, bool send_out_)
        {
            Club c = AgentClub(s_, d_?.club_no ?? 0, d_?.agent_user_no ?? 0, out _e_err_t err);
            if (c == null) return err;
            ClubBook b = Book(c);
            b.Credits.TryGetValue(d_.agent_user_no, out long credit);
            if (d_.club_chip <= 0) return _e_err_t.club_sendout_chip;
            if (send_out_ ? d_.club_chip > b.Vault : d_.club_chip > credit) return send_out_ ? _e_err_t.club_chip_lack : _e_err_t.club_agentchip_lack;
            long delta = send_out_ ? d_.club_chip : -d_.club_chip;
            b.Credits[d_.agent_user_no] = credit + delta;
            b.Vault -= delta;
            b.Trades.Add(new TradeRecord { ManagerNo = s_.Account.UserNo, MemberNo = d_.agent_user_no, Time = Now(), Amount = d_.club_chip, Type = (byte)(send_out_ ? _e_trade.send_out : _e_trade.claim_back), Agent = true });
            return _e_err_t.no_error;
        }

        private void ClubAgentSendOut(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Send_Out_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = AgentTrade(s_, req.data, true);
            s_.Link.Send(new lcs_club.P_Club_Agent_Send_Out_RES { err_cd = err, club_no = req.data?.club_no ?? 0, agent_user_no = req.data?.agent_user_no ?? 0, change_balance = err == _e_err_t.no_error ? req.data.club_chip : 0 }, req.request_uid);
        }

        private void ClubAgentClaimBack(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Agent_Claim_Back_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = AgentTrade(s_, req.data, false);
            s_.Link.Send(new lcs_club.P_Club_Agent_Claim_Back_RES { err_cd = err, club_no = req.data?.club_no ?? 0, agent_user_no = req.data?.agent_user_no ?? 0, change_balance = err == _e_err_t.no_error ? req.data.club_chip : 0 }, req.request_uid);
        }
        #endregion

        #region counter and credit trade
        private lcs._s_club_counter Counter(Club c_, long user_no_)
        {
            ClubBook b = Book(c_);
            return new lcs._s_club_counter
            {
                role = RoleOf(c_, user_no_),
                club_balance = b.Vault,
                club_chip = c_.Members.TryGetValue(user_no_, out long mine) ? mine : 0,
                member_total_chip = c_.Members.Where(m => m.Key != c_.OwnerUserNo).Sum(m => m.Value),
                member_cnt = c_.Members.Count,
                is_applicant_noti = c_.More.Applicants.Count > 0,
                is_chip_request_noti = b.Requests.Count > 0,
            };
        }

        private void ClubCounterMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Counter_Main_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            Console.WriteLine("[ls] counter of club " + req.club_no + ": " + err);
            var res = new lcs_club.P_Club_Counter_Main_RES { club_no = req.club_no, orderfield = req.order_field ?? "", s_idx = req.s_idx, page_size = req.page_size, is_request_of_club_counter = req.is_request_of_club_counter };
            if (c != null)
            {
                bool admin = IsClubAdmin(c, s_.Account.UserNo);
                // a master sees every other member; an agent the members below it; a player only itself
                var rows = c.Members.Keys.Where(u => admin ? true
                                                      : RoleOf(c, s_.Account.UserNo) == "R" ? u == s_.Account.UserNo
                                                      : Book(c).Uplines.TryGetValue(u, out long up) && up == s_.Account.UserNo)
                    .Where(u => string.IsNullOrEmpty(req.search_role) || RoleOf(c, u) == req.search_role)
                    .Where(u => { _state.Accounts.TryGetValue(u, out Account a); return Matches(a, req.search); })
                    .Select(u => new lcs._s_club_member
                    {
                        ud = ClubUser(c, u),
                        order_field_value = c.Members[u],
                        alias = _memberNotes.TryGetValue(new KeyValuePair<int, long>(c.ClubNo, u), out var n) ? n.Key ?? "" : "",
                        upline_agent_ty = Book(c).Uplines.TryGetValue(u, out long up) && Book(c).Agents.TryGetValue(up, out byte ty) ? (_e_agent)ty : _e_agent.none,
                        upline_agent_user_name = Book(c).Uplines.TryGetValue(u, out long up2) && _state.Accounts.TryGetValue(up2, out Account ua) ? ua.Nickname : "",
                    }).ToList();
                rows = req.order == 1 ? rows.OrderBy(r => r.order_field_value).ToList() : rows.OrderByDescending(r => r.order_field_value).ToList();
                res.total_cnt = rows.Count;
                res.data_list = Page(rows, req.s_idx, req.page_size);
                res.counter_data = Counter(c, s_.Account.UserNo);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The chosen members of a club the session may trade with; null (and the error) when it may not.</summary>
        private List<lcs._s_club_member_sel> TradeTargets(LobbySession s_, int club_no_, List<long> users_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            if (!IsClubAdmin(c_, s_.Account.UserNo))
            {
                err_ = _e_err_t.club_counter_no_power;
                return null;
            }
            Club c = c_;
            if (users_ == null || users_.Count == 0 || users_.Any(u => !c.Members.ContainsKey(u)))
            {
                err_ = _e_err_t.club_not_member;
                return null;
            }
            return users_.Distinct().Select(u => new lcs._s_club_member_sel { ud = ClubUser(c, u), club_chip = c.Members[u] }).ToList();
        }

        private void ClubSendOutPretest(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Send_Out_Pretest_REQ();
            if (!Read(req, po_)) return;
            var list = TradeTargets(s_, req.club_no, req.user_no_list, out _, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_Send_Out_Pretest_RES { err_cd = err, club_no = req.club_no, list = list ?? new List<lcs._s_club_member_sel>() }, req.request_uid);
        }

        private void ClubClaimBackPretest(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Claim_Back_Pretest_REQ();
            if (!Read(req, po_)) return;
            var list = TradeTargets(s_, req.club_no, req.user_no_list, out _, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_Claim_Back_Pretest_RES { err_cd = err, club_no = req.club_no, list = list ?? new List<lcs._s_club_member_sel>() }, req.request_uid);
        }

        /// <summary>Moves chip_ from the club's vault to each member (send out) or back (claim back); the error when it can't.</summary>
        private _e_err_t Trade(LobbySession s_, lcs._s_club_sendout_claimback_data d_, bool send_out_)
        {
            var list = TradeTargets(s_, d_?.club_no ?? 0, d_?.user_no_list, out Club c, out _e_err_t err);
            if (list == null) return err;
            if (d_.chip <= 0) return _e_err_t.club_sendout_chip;
            ClubBook b = Book(c);
            if (send_out_ && d_.chip * list.Count > b.Vault) return _e_err_t.club_chip_lack;
            if (!send_out_ && list.Any(m => m.club_chip < d_.chip)) return _e_err_t.club_agentchip_lack;
            foreach (var m in list)
            {
                long delta = send_out_ ? d_.chip : -d_.chip;
                c.Members[m.ud.user_no] += delta;
                b.Vault -= delta;
                b.Trades.Add(new TradeRecord { ManagerNo = s_.Account.UserNo, MemberNo = m.ud.user_no, Time = Now(), Amount = d_.chip, Type = (byte)(send_out_ ? _e_trade.send_out : _e_trade.claim_back) });
                SendToMember(m.ud.user_no, new lcs_club.P_Club_SendOut_ClaimBack_INFO { type = send_out_ ? club_send_out_claimback.send_out : club_send_out_claimback.claim_back, club_no = c.ClubNo, change_balance = delta });
            }
            return _e_err_t.no_error;
        }

        private void ClubSendOut(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Send_Out_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = Trade(s_, req.data, true);
            s_.Link.Send(new lcs_club.P_Club_Send_Out_RES { err_cd = err, club_no = req.data?.club_no ?? 0 }, req.request_uid);
        }

        private void ClubClaimBack(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Claim_Back_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = Trade(s_, req.data, false);
            s_.Link.Send(new lcs_club.P_Club_Claim_Back_RES { err_cd = err, club_no = req.data?.club_no ?? 0 }, req.request_uid);
        }

        private void ClubChipRequest(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Chip_Request_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            if (c != null && req.req_balance <= 0) err = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                ClubBook b = Book(c);
                b.Requests.Add(new ChipRequest { Idx = b.NextRequestNo++, UserNo = s_.Account.UserNo, Time = Now(), Amount = req.req_balance, Type = (byte)req.req_ty });
                // the owner and managers are told: their counter badge on the club's bottom menu lights
                foreach (long u in c.Members.Keys.Where(x => IsClubAdmin(c, x))) SendToMember(u, new lcs_club.P_Club_Chip_Request_Noti_INFO { club_no = c.ClubNo, req_ty = req.req_ty });
            }
            s_.Link.Send(new lcs_club.P_Club_Chip_Request_RES { err_cd = err, club_no = req.club_no, req_ty = req.req_ty, req_balance = req.req_balance }, req.request_uid);
        }

        private void ClubChipRequestList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Chip_Request_List_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            var res = new lcs_club.P_Club_Chip_Request_List_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs._s_club_chip_request_data>() };
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err = _e_err_t.club_counter_no_power;
            else if (c != null)
            {
                ClubBook b = Book(c);
                res.club_balance = b.Vault;
                res.total_cnt = b.Requests.Count;
                res.total_request_balance = b.Requests.Sum(r => r.Amount);
                res.last_chip_request_idx = b.Requests.Count > 0 ? b.Requests.Max(r => r.Idx) : 0;
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.data_list = Page(b.Requests, req.s_idx, req.page_size).Select(r => new lcs._s_club_chip_request_data
                {
                    chip_request_idx = r.Idx, member = ClubUser(c, r.UserNo), date = r.Time, req_ty = (_e_chip_request)r.Type, req_balance = r.Amount,
                }).ToList();
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubChipRequestApprove(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Chip_Request_Approve_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err = _e_err_t.club_counter_no_power;
            else if (c != null)
            {
                ClubBook b = Book(c);
                List<ChipRequest> chosen = b.Requests.Where(r => req.is_apply_all ? r.Idx <= req.chip_request_idx : r.Idx == req.chip_request_idx).ToList();
                if (chosen.Count == 0) err = _e_err_t.common_no_found;
                else if (req.approve_ty == _e_approve.approve && chosen.Sum(r => r.Amount) > b.Vault) err = _e_err_t.club_chip_lack;
                else
                    foreach (ChipRequest r in chosen)
                    {
                        b.Requests.Remove(r);
                        if (req.approve_ty == _e_approve.approve && c.Members.ContainsKey(r.UserNo))
                        {
                            c.Members[r.UserNo] += r.Amount;
                            b.Vault -= r.Amount;
                            b.Trades.Add(new TradeRecord { ManagerNo = s_.Account.UserNo, MemberNo = r.UserNo, Time = Now(), Amount = r.Amount, Type = (byte)_e_trade.send_out });
                        }
                        SendToMember(r.UserNo, new lcs_club.P_Club_Chip_Request_Approve_INFO { club_no = c.ClubNo, req_ty = (_e_chip_request)r.Type, req_balance = r.Amount, approve_ty = req.approve_ty });
                    }
            }
            s_.Link.Send(new lcs_club.P_Club_Chip_Request_Approve_RES { err_cd = err, club_no = req.club_no, is_apply_all = req.is_apply_all, chip_request_idx = req.chip_request_idx, approve_ty = req.approve_ty }, req.request_uid);
        }

        private void ClubTradeRecord(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Trade_Record_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            var res = new lcs_club.P_Club_Trade_Record_RES
            {
                club_no = req.club_no, start_time = req.start_time, end_time = req.end_time, trade_ty = req.trade_ty, order = req.order,
                s_idx = req.s_idx, page_size = req.page_size, search = req.search ?? "", data_list = new List<lcs._s_club_trade_data>(),
            };
            if (c != null)
            {
                ClubBook b = Book(c);
                bool admin = IsClubAdmin(c, s_.Account.UserNo);
                var rows = b.Trades.Where(t => admin || t.MemberNo == s_.Account.UserNo)
                    .Where(t => req.trade_ty == _e_filter_trade.all || req.trade_ty == _e_filter_trade.none || (byte)req.trade_ty == t.Type)
                    .Where(t => (req.start_time == 0 || t.Time >= req.start_time) && (req.end_time == 0 || t.Time <= req.end_time))
                    .Where(t => { _state.Accounts.TryGetValue(t.MemberNo, out Account a); return Matches(a, req.search); })
                    .ToList();
                rows = req.order == 1 ? rows.OrderBy(t => t.Time).ToList() : rows.AsEnumerable().Reverse().ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.total_cnt = rows.Count;
                res.is_chip_request_noti = b.Requests.Count > 0;
                res.club_chip = admin ? b.Vault : c.Members[s_.Account.UserNo];
                res.data_list = Page(rows, req.s_idx, req.page_size).Select(t => new lcs._s_club_trade_data
                {
                    manager = ClubViewUser(c, t.ManagerNo), member = ClubViewUser(c, t.MemberNo), date = t.Time, trade_ty = (_e_trade)t.Type,
                    is_agent_balance = t.Agent, change_balance = t.Amount, plus_or_minus = (byte)(t.Type == (byte)_e_trade.send_out ? 1 : 0),
                }).ToList();
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }
        #endregion
        #region admin
        /// <summary>The club's games of a game type: its ring tables of the type (nlh, plo, sho) and its tournaments (mtt, sng).</summary>
        private int GamesOfType(Club c_, _e_gametype ty_)
        {
            int rings = c_.Tables.Count(n => ty_ == _e_gametype.all || RingGame.TypeOf(_state.Tables[n].SiNo) == ty_);
            int mtts = _state.Tournaments.Values.Count(t => t.ClubNo == c_.ClubNo && t.SiNo >= 200 && t.SiNo < 300);
            int sngs = _state.Tournaments.Values.Count(t => t.ClubNo == c_.ClubNo && t.SiNo >= 300 && t.SiNo < 400);
            switch (ty_)
            {
                case _e_gametype.all: return rings + mtts + sngs;
                case _e_gametype.nlh: case _e_gametype.plo: case _e_gametype.sho: return rings;
                case _e_gametype.mtt: return mtts;
                case _e_gametype.sng: return sngs;
                default: return 0;
            }
        }

        private void ClubAdminMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Main_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err;
            Club c = MemberClub(s_, req.club_no, out err);
            var res = new lcs_club.P_Club_Admin_Main_RES { club_no = req.club_no, game_ty = req.game_ty };
            if (c != null && RoleOf(c, s_.Account.UserNo) == "R") err = _e_err_t.club_not_master;
            else if (c != null)
            {
                // an agent's figures are those of its own tree (itself, its downline and its sub agents' downlines)
                var users = c.Members.Keys.Where(u => _state.Accounts.ContainsKey(u) && (IsClubAdmin(c, s_.Account.UserNo) || AgentTree(c, s_.Account.UserNo).Contains(u))).ToList();
                var hands = users.SelectMany(u => _state.Accounts[u].Profile.Career).Where(g => g.ClubNo == c.ClubNo && (req.game_ty == _e_gametype.all || g.GameType == req.game_ty));
                // and the club's tournaments of the type: the hands the game servers dealt them, and (as the club data) the fees their ended ones took
                var tours = _state.Tournaments.Values.Where(t => t.ClubNo == c.ClubNo && (req.game_ty == _e_gametype.all || RingGame.TypeOf(t.SiNo) == req.game_ty)).ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                // the master's panel shows the club's creation, the others' their joining
                res.time = c.OwnerUserNo == s_.Account.UserNo ? Book(c).Created : c.Joined.TryGetValue(s_.Account.UserNo, out long joined) ? joined : 0;
                res.game_cnt = GamesOfType(c, req.game_ty);
                res.hand_cnt = hands.Sum(g => g.Hands) + tours.Sum(t => users.Sum(u => _state.TourHandsOf(t.TourNo, _state.Accounts[u]).Count));
                res.fee = EndedTours(c).Where(tours.Contains).Sum(t => users.Sum(u => FeeOf(t, u)));
                res.revenue = -hands.Sum(g => g.Winnings);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club's games started between from_date and to_date (local times), newest first, with the players'
        /// winnings.</summary>
        private void ClubDataList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_List_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs.P_Data_Game>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null && RoleOf(c, s_.Account.UserNo) == "R") res.err_cd = _e_err_t.club_not_master;
            else if (c != null)
            {
                DateTime from, to;
                long lo = DateTime.TryParse(req.from_date, out from) ? new DateTimeOffset(from).ToUnixTimeSeconds() : 0;
                long hi = DateTime.TryParse(req.to_date, out to) ? new DateTimeOffset(to).ToUnixTimeSeconds() : long.MaxValue;
                // the games the game servers keep (GameServer.ClubData.cs), by their start
                var games = _state.Games.Where(g => g.ClubNo == c.ClubNo && g.Start >= lo && g.Start < hi).OrderByDescending(g => g.Start).ToList();
                // and the club's ended tournaments (LobbyServer.ClubData.cs), by their start
                var rows = games.Select(g => (g.Start, new lcs.P_Data_Game { game_cnt = 1, si_no = (_e_si_no)g.SiNo, game_option_no = g.GameNo,
                        state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end), name = g.Name, sb = (int)g.SB, bb = (int)g.BB, ante = (int)g.Ante, buy_in = g.Players.Sum(p => p.BuyIn) }))
                    .Concat(TourDataRows(c, lo, hi)).OrderByDescending(x => x.Item1).ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.total_cnt = rows.Count;
                res.player_winnings = games.Sum(g => g.Players.Sum(p => p.Winnings));
                res.total_fee = rows.Sum(x => x.Item2.fee);
                res.data_list = Page(rows, req.s_idx, req.page_size).Select(x =>
                {
                    DateTime at = DateTimeOffset.FromUnixTimeSeconds(x.Item1).LocalDateTime;
                    x.Item2.date = at.ToString("yyyy-MM-dd");
                    x.Item2.time = at.ToString("HH:mm");
                    return x.Item2;
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region unions
        /// <summary>The 4-digit id a union is joined by.</summary>
        private static string UnionIdOf(UnionConf u_) => u_.UnionNo.ToString("D4");

        /// <summary>The union a club belongs to, has applied to or is creating; null when none.</summary>
        private UnionConf UnionOf(int club_no_, out byte state_)
        {
            foreach (UnionConf u in _state.ClubAdmin.Unions.Values)
            {
                if (u.OwnerClubNo == club_no_) { state_ = u.Pending ? (byte)2 : (byte)1; return u; }
                if (u.Clubs.Contains(club_no_)) { state_ = 1; return u; }
                if (u.Applicants.Contains(club_no_)) { state_ = 3; return u; }
            }
            state_ = 0;
            return null;
        }

        /// <summary>The club of a union request when the session is its master (only a master handles the club's union).</summary>
        private Club UnionMasterClub(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && c.OwnerUserNo != s_.Account.UserNo) { err_ = _e_err_t.union_not_club_master; return null; }
            return c;
        }

        private void ClubUnionMainBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Main_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Main_Before_RES { club_no = req.club_no };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                UnionConf u = UnionOf(c.ClubNo, out byte state);
                res.state = state;
                if (u != null && _state.Clubs.TryGetValue(u.OwnerClubNo, out Club oc))
                {
                    _state.Accounts.TryGetValue(oc.OwnerUserNo, out Account m);
                    res.union_name = u.Name;
                    res.uinon_id = UnionIdOf(u);
                    res.master_user_id = m?.UserNo.ToString() ?? "";
                    res.master_nickname = m?.Nickname ?? "";
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionCreate(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Create_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Create_RES { club_no = req.club_no, uinon_name = req.uinon_name ?? "" };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                if (UnionOf(c.ClubNo, out _) != null) err = _e_err_t.union_be_joined_1;
                else if (_state.ClubAdmin.Unions.Values.Any(u => u.Name == req.uinon_name)) err = _e_err_t.union_overlap_name;
                else
                {
                    // a new union waits for the operator's approval (the creation pending state), unless the operator approves at once
                    var u = new UnionConf { UnionNo = _state.ClubAdmin.NextUnionNo++, Name = req.uinon_name ?? "", OwnerClubNo = c.ClubNo, Pending = !_state.Config.ApproveUnions, CreateTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                    u.Clubs.Add(c.ClubNo);
                    _state.ClubAdmin.Unions[u.UnionNo] = u;
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionCreateCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Create_Cancel_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Create_Cancel_RES { club_no = req.club_no };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                UnionConf u = UnionOf(c.ClubNo, out byte state);
                if (u == null || state != 2) err = _e_err_t.union_have_none;
                else _state.ClubAdmin.Unions.Remove(u.UnionNo);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionJoinBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Join_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Join_Before_RES { club_no = req.club_no, uinon_id = req.uinon_id ?? "" };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                UnionConf u = _state.ClubAdmin.Unions.Values.FirstOrDefault(x => !x.Pending && UnionIdOf(x) == req.uinon_id);
                if (u == null) err = _e_err_t.union_have_none;
                else if (UnionOf(c.ClubNo, out _) != null) err = _e_err_t.union_be_joined_1;
                else
                {
                    Club oc;
                    _state.Clubs.TryGetValue(u.OwnerClubNo, out oc);
                    Account m = null;
                    if (oc != null) _state.Accounts.TryGetValue(oc.OwnerUserNo, out m);
                    res.union_no = u.UnionNo;
                    res.union_name = u.Name;
                    res.union_master_user_id = m?.UserNo.ToString() ?? "";
                    res.union_master_nickname = m?.Nickname ?? "";
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionJoin(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Join_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Join_RES { club_no = req.club_no, union_no = req.uinon_no };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                UnionConf u;
                if (!_state.ClubAdmin.Unions.TryGetValue(req.uinon_no, out u) || u.Pending) err = _e_err_t.union_have_none;
                else if (UnionOf(c.ClubNo, out _) != null) err = _e_err_t.union_be_joined_1;
                else u.Applicants.Add(c.ClubNo);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionJoinCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Join_Cancel_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Join_Cancel_RES { club_no = req.club_no };
            Club c = UnionMasterClub(s_, req.club_no, out _e_err_t err);
            if (c != null)
            {
                UnionConf u = UnionOf(c.ClubNo, out byte state);
                if (u == null || state != 3) err = _e_err_t.union_calcel_join;
                else u.Applicants.Remove(c.ClubNo);
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region club leaderboards
        private static _e_leaderboard_state LeaderboardState(LeaderboardConf l_)
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            return l_.Closed || now >= l_.End ? _e_leaderboard_state.ended : now >= l_.Start ? _e_leaderboard_state.in_progress : _e_leaderboard_state.announced;
        }

        /// <summary>The manage list of a club's admin: the create tab holds the leaderboards not ended, the other tab the ended ones.</summary>
        private void ClubTlbManageListStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_List_Start_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Manage_List_Start_RES { view_uid = req.view_uid, club_no = req.club_no, is_create_tab = req.is_create_tab, s_idx = req.s_idx, page_size = req.page_size };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
            if (c == null) return;
            var rows = _state.ClubAdmin.Leaderboards
                .Where(l => !l.Template && (l.ClubNo == c.ClubNo || l.Clubs.Contains(c.ClubNo)))
                .Where(l => (LeaderboardState(l) != _e_leaderboard_state.ended) == req.is_create_tab)
                .Select(l => new lcs.P_Club_TLB_List_Data_Manage { lb_no = l.No, lb_state = LeaderboardState(l), title = l.Name, start_dt = l.Start, end_dt = l.End, is_union = l.Clubs.Count > 1 })
                .ToList();
            var info = new lcs_club.P_Club_TLB_Manage_List_Update_INFO { view_uid = req.view_uid, club_no = req.club_no, is_create_tab = req.is_create_tab, s_idx = req.s_idx, page_size = req.page_size, total_cnt = rows.Count, datas = Page(rows, req.s_idx, req.page_size) };
            s_.Link.Send(info, 0);
        }

        /// <summary>A club's saved leaderboard templates, newest last, after start_tmp_no (the last one the client holds).</summary>
        private void ClubTlbTemplateList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Template_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Template_List_RES { club_no = req.club_no, start_tmp_no = req.start_tmp_no, page_size = req.page_size };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            if (c != null)
            {
                var rows = _state.ClubAdmin.Leaderboards.Where(l => l.Template && l.ClubNo == c.ClubNo).OrderBy(l => l.No).ToList();
                res.total_cnt = rows.Count;
                res.datas = rows.Where(l => l.No > req.start_tmp_no).Take(req.page_size <= 0 ? 20 : req.page_size)
                    .Select(l => new lcs.P_Club_TLB_Template_List_Data
                    {
                        tmp_no = l.No, title = l.Name, is_union = l.Templ.is_union, game_list = l.Templ.game_list ?? new List<_e_si_no>(),
                        buyin_start = l.Templ.buyin_start, buyin_end = l.Templ.buyin_end, tour_ty = l.Templ.tour_ty,
                        total_prize_chip_amount = (l.Templ.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>()).Where(r => r.reward_ty == _e_currency.club_chip).Sum(r => r.reward_amount),
                        total_prize_membership_cnt = (l.Templ.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>()).Count(r => r.reward_ty == _e_currency.membership),
                        total_prize_merchandise_cnt = (l.Templ.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>()).Count(r => r.reward_ty == _e_currency.merchandise),
                    }).ToList();
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Saves a new template (is_create) or changes the club's template tmp_no.</summary>
        private void ClubTlbTemplateEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Template_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Template_Edit_RES { club_no = req.club_no, is_create = req.is_create, templ = req.templ };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            if (c != null)
            {
                LeaderboardConf l = req.is_create ? null : _state.ClubAdmin.Leaderboards.FirstOrDefault(x => x.Template && x.ClubNo == c.ClubNo && x.No == req.templ.tmp_no);
                if (req.templ == null || string.IsNullOrEmpty(req.templ.title)) err = _e_err_t.common_invalid_parameter;
                else if (!req.is_create && l == null) err = _e_err_t.common_no_found;
                else
                {
                    if (l == null) _state.ClubAdmin.Leaderboards.Add(l = new LeaderboardConf { No = _state.ClubAdmin.NextLeaderboardNo++, ClubNo = c.ClubNo, Template = true });
                    req.templ.tmp_no = l.No;
                    l.Name = req.templ.title;
                    l.Clubs = req.templ.club_list ?? new List<int>();
                    l.Templ = req.templ;
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club's template tmp_no as it was saved.</summary>
        private void ClubTlbTemplateView(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Template_View_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Template_View_RES { club_no = req.club_no, tmp_no = req.tmp_no, templ = new lcs.P_Club_TLB_Template() };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            LeaderboardConf l = c == null ? null : _state.ClubAdmin.Leaderboards.FirstOrDefault(x => x.Template && x.ClubNo == c.ClubNo && x.No == req.tmp_no);
            if (c != null && l == null) err = _e_err_t.common_no_found;
            else if (l != null) res.templ = l.Templ;
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubTlbTemplateDel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Template_Del_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Template_Del_RES { club_no = req.club_no, tmp_no = req.tmp_no };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            if (c != null && _state.ClubAdmin.Leaderboards.RemoveAll(x => x.Template && x.ClubNo == c.ClubNo && x.No == req.tmp_no) == 0) err = _e_err_t.common_no_found;
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Creates a leaderboard of the club (is_create) or changes the club's leaderboard lb_no.</summary>
        private void ClubTlbManageEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Manage_Edit_RES { club_no = req.club_no, is_create = req.is_create, lb_no = req.lb_no, lb_data = req.lb_data };
            Club c = MemberClub(s_, req.club_no, out _e_err_t err);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) { err = _e_err_t.club_counter_no_power; c = null; }
            if (c != null)
            {
                LeaderboardConf l = req.is_create ? null : _state.ClubAdmin.Leaderboards.FirstOrDefault(x => !x.Template && x.ClubNo == c.ClubNo && x.No == req.lb_no);
                if (req.lb_data == null || string.IsNullOrEmpty(req.lb_data.title) || req.lb_data.end_dt <= req.lb_data.start_dt) err = _e_err_t.common_invalid_parameter;
                else if (!req.is_create && l == null) err = _e_err_t.common_no_found;
                else
                {
                    if (l == null) _state.ClubAdmin.Leaderboards.Add(l = new LeaderboardConf { No = _state.ClubAdmin.NextLeaderboardNo++, ClubNo = c.ClubNo });
                    l.Name = req.lb_data.title;
                    l.Start = req.lb_data.start_dt;
                    l.End = req.lb_data.end_dt;
                    l.Clubs = req.lb_data.club_list ?? new List<int>();
                    l.Data = req.lb_data;
                    res.lb_no = l.No;
                }
            }
            res.err_cd = err;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club's own leaderboard lb_no when the session runs the club; null (and the error) otherwise.</summary>
        private LeaderboardConf ManagedLeaderboard(LobbySession s_, int club_no_, int lb_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            if (err_ != _e_err_t.no_error) return null;
            LeaderboardConf l = _state.ClubAdmin.Leaderboards.FirstOrDefault(x => !x.Template && x.No == lb_no_ && (x.ClubNo == club_no_ || x.Clubs.Contains(club_no_)));
            if (l == null) err_ = _e_err_t.common_no_found;
            return l;
        }

        /// <summary>A leaderboard's detail: its form and, before it starts, the rewards by rank.</summary>
        private void ClubTlbManageViewDetailStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_View_Detail_Start_REQ();
            if (!Read(req, po_)) return;
            LeaderboardConf l = ManagedLeaderboard(s_, req.club_no, req.lb_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_TLB_Manage_View_Detail_Start_RES { err_cd = err, view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no }, req.request_uid);
            if (l == null) return;
            lcs.P_Club_TLB_Data d = l.Data ?? new lcs.P_Club_TLB_Data();
            _state.Clubs.TryGetValue(l.Clubs.FirstOrDefault(), out Club first);
            var info = new lcs_club.P_Club_TLB_Manage_View_Detail_Update_INFO
            {
                view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, datas = d.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>(),
                lb_data = new lcs.P_Club_TLB_Data2
                {
                    lb_state = LeaderboardState(l), title = l.Name, is_union = l.Clubs.Count > 1, all_club_at_union = d.all_club_at_union,
                    sel_1_club_name = first?.Name ?? "", sel_club_cnt = l.Clubs.Count, game_list = d.game_list ?? new List<_e_si_no>(),
                    buyin_start = d.buyin_start, buyin_end = d.buyin_end, start_dt = l.Start, end_dt = l.End, tour_ty = d.tour_ty,
                },
            };
            s_.Link.Send(info, 0);
        }

        /// <summary>A page of a leaderboard's ranking for its club's master (the same ranking its members see).</summary>
        private void ClubTlbManageViewRankingStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_View_Ranking_Start_REQ();
            if (!Read(req, po_)) return;
            LeaderboardConf l = ManagedLeaderboard(s_, req.club_no, req.lb_no, out _e_err_t err);
            s_.Link.Send(new lcs_club.P_Club_TLB_Manage_View_Ranking_Start_RES { err_cd = err, view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, s_idx = req.s_idx, page_size = req.page_size }, req.request_uid);
            if (l == null) return;
            var rows = Ranking(l).Select(r => r.row).ToList();
            s_.Link.Send(new lcs_club.P_Club_TLB_Manage_View_Ranking_Update_INFO { view_uid = req.view_uid, club_no = req.club_no, lb_no = req.lb_no, s_idx = req.s_idx, page_size = req.page_size, total_cnt = rows.Count, datas = Page(rows, req.s_idx, req.page_size) }, 0);
        }

        /// <summary>A club's leaderboard's form, for its edit.</summary>
        private void ClubTlbManageView(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_View_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_TLB_Manage_View_RES { club_no = req.club_no, lb_no = req.lb_no };
            LeaderboardConf l = ManagedLeaderboard(s_, req.club_no, req.lb_no, out res.err_cd);
            if (l != null)
            {
                lcs.P_Club_TLB_Data d = l.Data ?? new lcs.P_Club_TLB_Data();
                _state.Clubs.TryGetValue(l.Clubs.FirstOrDefault(), out Club first);
                res.title = l.Name; res.is_union = l.Clubs.Count > 1; res.all_club_at_union = d.all_club_at_union; res.club_list = l.Clubs;
                res.sel_1_club_name = first?.Name ?? ""; res.game_list = d.game_list ?? new List<_e_si_no>(); res.buyin_start = d.buyin_start;
                res.buyin_end = d.buyin_end; res.start_dt = l.Start; res.end_dt = l.End; res.tour_ty = d.tour_ty;
                res.reward_list = d.reward_list ?? new List<lcs_base.P_Club_TLB_Reward>();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Deletes a club's leaderboard that has not started yet.</summary>
        private void ClubTlbManageDel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_TLB_Manage_Del_REQ();
            if (!Read(req, po_)) return;
            LeaderboardConf l = ManagedLeaderboard(s_, req.club_no, req.lb_no, out _e_err_t err);
            if (l != null && l.ClubNo != req.club_no) err = _e_err_t.club_counter_no_power;
            else if (l != null && LeaderboardState(l) != _e_leaderboard_state.announced) err = _e_err_t.common_invalid_parameter;
            else if (l != null) _state.ClubAdmin.Leaderboards.Remove(l);
            s_.Link.Send(new lcs_club.P_Club_TLB_Manage_Del_RES { err_cd = err, club_no = req.club_no, lb_no = req.lb_no }, req.request_uid);
        }
        #endregion
    }
}
