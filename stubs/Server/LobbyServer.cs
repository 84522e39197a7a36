// Stand-in for the game's lobby server (LS): answers the client's lcs packets from ServerState, with the game's own packet classes.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    /// <summary>One logged-in (or logging-in) lobby link.</summary>
    public class LobbySession
    {
        public Link Link;
        public Account Account;
        public int ViewClubNo;
    }

    public partial class LobbyServer
    {
        private readonly ServerState _state;
        private readonly Dictionary<uint, Action<LobbySession, PacketObject>> _handlers = new Dictionary<uint, Action<LobbySession, PacketObject>>();
        private readonly List<LobbySession> _sessions = new List<LobbySession>();
        /// <summary>Till then the lobby server is down (push down:SECONDS): each link is closed as it comes.</summary>
        private DateTime _downUntil;

        public LobbyServer(ServerState state_)
        {
            _state = state_;
            On(lcs_sys.Version_Certify_REQ, VersionCertify);
            On(lcs_sys.CONN_Register_REQ, Register);
            On(lcs_sys.CONN_Login_REQ, Login);
            On(lcs_sys.CONN_Logout_REQ, Logout);
            On(lcs_sys.CONN_Login_Update_REQ, LoginUpdate);
            On(lcs_sys.Server_Time_REQ, ServerTime);
            On(lcs_sys.Get_Balance_REQ, GetBalance);
            On(lcs_sys.GS_Info_Before_REQ, GsInfoBefore);
            On(lcs_sys.GS_Info_REQ, GsInfo);
            On(lcs_club.Club_Check_Password_REQ, ClubCheckPassword);
            On(lcs_club.Club_Main_Lobby_Start_REQ, ClubMainLobbyStart);
            On(lcs_club.Club_Lobby_View_Start_REQ, ClubLobbyViewStart);
            On(lcs_club.Club_Game_List_Start_REQ, ClubGameListStart);
            On(lcs_msg.Banner_List_REQ, BannerList);
            On(lcs_msg.Refer_Friend_Event_Get_REQ, ReferFriendEventGet);
            RegisterAccount();
            RegisterProfile();
            RegisterClubs();
            RegisterTournaments();
            RegisterShop();
            RegisterClubAdmin();
            RegisterTournamentTables();
            RegisterMultiTable();
            RegisterUnions();
            RegisterAgents();
            RegisterTourExtras();
            RegisterClubGames();
            RegisterInviteEarn();
            RegisterRing();
            RegisterLeaderboards();
            RegisterClubData();
            RegisterTourApproval();
        }

        // each job area answers its own requests in a file of its own (LobbyServer.<Area>.cs)
        partial void RegisterAccount();
        partial void RegisterProfile();
        partial void RegisterClubs();
        partial void RegisterTournaments();
        partial void RegisterShop();
        partial void RegisterTournamentTables();
        partial void RegisterMultiTable();
        partial void RegisterTourExtras();
        partial void RegisterTourApproval();

        private void On(uint ptype_, Action<LobbySession, PacketObject> handler_)
        {
            _handlers[ptype_] = handler_;
        }

        public void Accept(Link link_)
        {
            if (DateTime.UtcNow < _downUntil) { link_.Close(); return; }
            LobbySession s = new LobbySession { Link = link_ };
            link_.Tag = s;
            link_.OnPacket = (l, high, low, po) =>
            {
                Action<LobbySession, PacketObject> h;
                // INFOs that need no answer stay unanswered: Live_Tour_List_End_INFO (91/2186, the passport list closed;
                // the stand-in streams no list updates)
                if (!_handlers.TryGetValue(Macro.PTYPE_DECLARE(high, low), out h))
                {
                    Console.WriteLine("[ls] no handler for " + high + "/" + low + " (left unanswered)");
                    return;
                }
                lock (_state) h(s, po);
            };
            link_.OnClosed = l => { lock (_state) { _sessions.Remove(s); Forget(s); } };
            lock (_state) _sessions.Add(s);
        }

        /// <summary>Reads a request; false (and a log line) when it does not decode.</summary>
        private static bool Read(pk_encoder req_, PacketObject po_)
        {
            if (req_.read(po_)) return true;
            Console.WriteLine("[ls] " + req_.GetType().Name + " did not decode");
            return false;
        }

        private static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        private static List<lcs._s_balance> Balances(Account a_)
        {
            return a_.Balances.Select(kv => new lcs._s_balance { curr_ty = (_e_currency)kv.Key, value = kv.Value, ticket_no = TicketNo(kv.Key) }).ToList();
        }

        #region connection
        private void VersionCertify(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Version_Certify_REQ();
            if (!Read(req, po_)) return;
            bool must_update = IsAtOrBelow(req.cl_version, _state.Config.ForceVersion);
            var res = new lcs_sys.P_Version_Certify_RES
            {
                err_cd = must_update ? _e_err_t.common_must_client_update : _e_err_t.no_error,
                cl_time = req.cl_time,
                sv_time = DateTime.UtcNow.Ticks,
                isCantConnect = must_update,
                isUpdatable = must_update,
                updateUrl = "",
            };
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>True when version_ is at or below gate_ (dotted numbers); false with no gate.</summary>
        private static bool IsAtOrBelow(string version_, string gate_)
        {
            if (string.IsNullOrEmpty(gate_) || string.IsNullOrEmpty(version_)) return false;
            int[] a = version_.Split('.').Select(x => int.TryParse(x, out int n) ? n : 0).ToArray();
            int[] b = gate_.Split('.').Select(x => int.TryParse(x, out int n) ? n : 0).ToArray();
            for (int i = 0; i < Math.Max(a.Length, b.Length); ++i)
            {
                int x = i < a.Length ? a[i] : 0, y = i < b.Length ? b[i] : 0;
                if (x != y) return x < y;
            }
            return true;
        }

        private void Register(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Register_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_CONN_Register_RES();
            PendingEmail p;
            if (string.IsNullOrWhiteSpace(req.id) || string.IsNullOrEmpty(req.pw))
                res.err_cd = _e_err_t.common_invalid_parameter;
            else if (_state.FindByEmail(req.id) != null)
                res.err_cd = _e_err_t.register_join_id;
            else if (!_state.Emails.TryGetValue(req.id, out p) || p.Purpose != "register" || !p.Verified
                     || (!string.IsNullOrEmpty(req.email_verify_code) && req.email_verify_code != p.Key))
                res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                Account a = _state.NewAccount(req.id, (byte)_e_account.email, req.id, req.pw);
                a.Country = string.IsNullOrEmpty(req.country_code) ? a.Country : req.country_code;
                a.Subdivision = req.subdivision ?? "";
                a.Lang = (byte)req.lang;
                _state.Emails.Remove(req.id);
                res.err_cd = _e_err_t.no_error;
                res.user_no = a.UserNo;
                Console.WriteLine("[ls] registered " + req.id + " as " + a.UserNo);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void Login(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Login_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_CONN_Login_RES { login_ty = req.login_ty, login_acc_ty = req.login_acc_ty, lang = req.lang };
            Account a = null;
            if (req.login_ty == _e_login.relogin)
            {
                a = _state.FindBySession(req.relogin_user_no, req.relogin_session_key);
                if (a == null) res.err_cd = _e_err_t.login_token_expire;
            }
            else if (req.login_acc_ty == _e_account.guest)
            {
                // a guest is known by its device
                a = _state.FindByLogin((byte)_e_account.guest, req.device_id) ?? _state.NewAccount(req.device_id, (byte)_e_account.guest, "", "");
            }
            else
            {
                a = _state.FindByLogin((byte)req.login_acc_ty, req.login_id) ?? BoundEmailAccount(req);
                bool sns = req.login_acc_ty == _e_account.facebook || req.login_acc_ty == _e_account.google || req.login_acc_ty == _e_account.apple;
                // an SNS account is made by its first log-in, with the provider's token as its password
                if (a == null && sns && !string.IsNullOrEmpty(req.login_id) && !string.IsNullOrEmpty(req.login_pw))
                    a = _state.NewAccount(req.login_id, (byte)req.login_acc_ty, "", req.login_pw);
                if (a == null) res.err_cd = _e_err_t.account_not_in_db;
                else if (LoginPw(a, req) != req.login_pw && (string.IsNullOrEmpty(a.AutoLoginPw) || a.AutoLoginPw != req.login_pw))
                {
                    res.err_cd = _e_err_t.invalid_login_id;
                    a = null;
                }
            }
            if (a != null && IsAtOrBelow(req.client_version, _state.Config.ForceVersion))
            {
                res.err_cd = _e_err_t.common_must_client_update;
                res.forced_update_app_version = _state.Config.ForceVersion;
                a = null;
            }
            if (a != null)
            {
                // one lobby link per account: an older one is closed
                foreach (LobbySession other in _sessions.Where(o => o != s_ && o.Account == a).ToList())
                    other.Link.Close();
                if (req.login_ty != _e_login.relogin)
                {
                    a.SessionKey = _state.NewKey();
                    a.OtpSessionKey = _state.NewKey();
                    a.AutoLoginPw = _state.NewKey();
                }
                a.Lang = (byte)req.lang;
                a.LastLogin = Now();
                s_.Account = a;
                res.err_cd = _e_err_t.no_error;
                res.login_id_relay = a.LoginId;
                res.email = a.Email;
                res.linked_email = a.AccType == (byte)_e_account.email ? "" : a.Email;
                res.ud = new lcs_base.P_User_Data { user_no = a.UserNo, user_id = a.LoginId, nickname = a.Nickname, country_code = a.Country, user_img = a.Img, user_img_prev = a.Img };
                res.balances = Balances(a);
                res.login_session_key = a.SessionKey;
                res.otp_login_session_key = a.OtpSessionKey;
                res.auto_login_pw = a.AutoLoginPw;
                res.is_show_edit_profile_popup = a.NewUser;
                res.refer_friend_referer_uid = "";
                res.forced_update_app_version = "";
                res.membership_product_id = "";
                if (_memberships.TryGetValue(a.UserNo, out var gift)) { res.membership_ty = _e_membership.gift; res.membership = gift.grade; res.membership_expire = gift.expire; }
                res.sbsc_purchased_token = "";
                res.subdivision = a.Subdivision;
                res.last_sbsc_purchase_key = "";
                res.app_guard_client_unique_id = "";
                a.NewUser = false;
            }
            if (res.ud == null) res.ud = new lcs_base.P_User_Data();
            if (res.balances == null) res.balances = new List<lcs._s_balance>();
            s_.Link.Send(res, req.request_uid);
            if (a == null) return;

            Console.WriteLine("[ls] " + a.LoginId + " (" + a.UserNo + ") logged in");
            SendLuckyDraw(s_);
            SendInviteEarn(s_);
            SendTourList(s_);
            s_.Link.Send(new lcs_sys.P_CONN_Login_Lock_INFO { datas = LockList(a) });
            s_.Link.Send(new lcs_sys.P_CONN_Login_Complete_INFO());
        }

        private void Logout(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Logout_REQ();
            if (!Read(req, po_)) return;
            if (s_.Account != null)
            {
                s_.Account.SessionKey = "";
                s_.Account.OtpSessionKey = "";
            }
            s_.Account = null;
            s_.Link.Send(new lcs_sys.P_CONN_Logout_RES { err_cd = _e_err_t.no_error }, req.request_uid);
        }

        private void LoginUpdate(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_CONN_Login_Update_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_sys.P_CONN_Login_Update_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
        }

        private void ServerTime(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Server_Time_REQ();
            if (!Read(req, po_)) return;
            DateTimeOffset now = DateTimeOffset.UtcNow;
            s_.Link.Send(new lcs_sys.P_Server_Time_RES
            {
                relay_client_time = req.relay_client_time,
                relay_client_time_millisecond = (ushort)req.relay_client_time_millisecond,
                server_time = now.ToUnixTimeSeconds(),
                server_time_millisecond = (ushort)now.Millisecond,
                relay_gc_key = req.relay_gc_key,
            }, req.request_uid);
        }
        #endregion

        #region profile and balance
        private void GetBalance(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Get_Balance_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_Get_Balance_RES { req_currency_bits = req.req_currency_bits, datas = new List<lcs._s_balance>() };
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else
            {
                res.err_cd = _e_err_t.no_error;
                foreach (lcs._s_balance b in Balances(s_.Account))
                {
                    if (req.req_currency_bits == _e_currency_bit.none || (req.req_currency_bits & CurrencyBit(b.curr_ty)) != 0)
                        res.datas.Add(b);
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        private static _e_currency_bit CurrencyBit(_e_currency c_)
        {
            switch (c_)
            {
                case _e_currency.club_chip: return _e_currency_bit.club_chip;
                case _e_currency.tdollar: return _e_currency_bit.tdollar;
                case _e_currency.ticket_count: return _e_currency_bit.ticket;
                case _e_currency.jewel: return _e_currency_bit.jewel;
                case _e_currency.live_ticket: return _e_currency_bit.live_ticket;
                case _e_currency.stage_1_ticket: return _e_currency_bit.stage_1_ticket;
                case _e_currency.stage_2_ticket: return _e_currency_bit.stage_2_ticket;
                case _e_currency.stage_final_ticket: return _e_currency_bit.stage_final_ticket;
            }
            return _e_currency_bit.none;
        }

        #endregion

        #region clubs and tables
        private string Role(Club c_, long user_no_)
        {
            return c_.OwnerUserNo == user_no_ ? "S" : "R";
        }

        private List<Club> MyClubs(Account a_)
        {
            return a_ == null ? new List<Club>() : a_.Clubs.Where(n => _state.Clubs.ContainsKey(n)).Select(n => _state.Clubs[n]).ToList();
        }

        private void ClubMainLobbyStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Main_Lobby_Start_REQ();
            if (!Read(req, po_)) return;
            SendClubList(s_, req);
        }

        /// <summary>The account's clubs (Club_Main_Lobby_Start); also sent before the answer to a second club's creation.</summary>
        private void SendClubList(LobbySession s_, lcs_club.P_Club_Main_Lobby_Start_REQ req)
        {
            var res = new lcs_club.P_Club_Main_Lobby_Start_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                center_club_no = req.center_club_no,
                center_union_no = req.center_union_no,
                is_requset_club_list = req.is_requset_club_list,
            };
            foreach (Club c in MyClubs(s_.Account))
            {
                res.list.Add(new lcs._s_club_lobby_data
                {
                    club_no = c.ClubNo,
                    club_id = ClubIdOf(c.ClubNo),
                    club_name = c.Name,
                    role = RoleOf(c, s_.Account.UserNo),
                    club_chip = c.Members.TryGetValue(s_.Account.UserNo, out long chips) ? chips : 0,
                    club_game_cnt = ClubGameCount(c),
                    club_img = c.More.Img,
                    club_img_prev = c.More.Img,
                    club_cover_img = c.More.CoverImg,
                    club_cover_img_prev = c.More.CoverImg,
                    // a club's union (joined, applied to or being created) shows the lobby's union button
                    is_union_master = UnionOf(c.ClubNo, out _)?.OwnerClubNo == c.ClubNo,
                    union_no = UnionOf(c.ClubNo, out _)?.UnionNo ?? 0,
                    union_name = UnionOf(c.ClubNo, out _)?.Name ?? "",
                    players = c.Members.Count,
                    curr_symbol = (_e_currency_symbol)c.More.CurrencySymbol,
                    membership_level = ClubMembershipOf(c.ClubNo).level,
                    membership_expire_time = ClubMembershipOf(c.ClubNo).expire,
                });
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubLobbyViewStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Lobby_View_Start_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Lobby_View_Start_RES { leaderboard_end_notify_list = new List<lcs.P_Club_TLB_End_Notify>() };
            Club c;
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Clubs.TryGetValue(req.club_no, out c) || !c.Members.ContainsKey(s_.Account.UserNo)) res.err_cd = _e_err_t.common_no_found;
            else
            {
                s_.ViewClubNo = c.ClubNo;
                res.err_cd = _e_err_t.no_error;
                res.club_data = ClubInfo(c);
                res.user_data = new lcs._s_club_user_info
                {
                    role = RoleOf(c, s_.Account.UserNo),
                    club_balance = c.Members[s_.Account.UserNo],
                    club_chip = c.Members[s_.Account.UserNo],
                    is_can_create_game = c.OwnerUserNo == s_.Account.UserNo,
                    curr_symbol = (_e_currency_symbol)c.More.CurrencySymbol,
                    is_applicant_noti = c.OwnerUserNo == s_.Account.UserNo && c.More.Applicants.Count > 0,
                    is_chip_request_noti = IsClubAdmin(c, s_.Account.UserNo) && Book(c).Requests.Count > 0,
                };
                LeaderboardLobby(c, s_.Account.UserNo, res);
            }
            if (res.club_data == null) res.club_data = new lcs._s_club_info();
            if (res.user_data == null) res.user_data = new lcs._s_club_user_info();
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubGameListStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Game_List_Start_REQ();
            if (!Read(req, po_)) return;
            Club c;
            bool ok = s_.Account != null && _state.Clubs.TryGetValue(req.club_no, out c) && c.Members.ContainsKey(s_.Account.UserNo);
            var res = new lcs_club.P_Club_Game_List_Start_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : ok ? _e_err_t.no_error : _e_err_t.common_no_found,
                club_no = req.club_no,
                union_no = req.union_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                gametype = req.gametype,
                view_uid = req.view_uid,
                is_reg_view_list = req.is_reg_view_list,
                is_req_rg_blind_list = req.is_req_rg_blind_list,
                rg_blind_list = new List<lcs.P_Ring_Blind>(),
            };
            // the game-type tab (all: every game) a game falls under
            Func<_e_si_no, _e_filter_club_gametype> bitOf = si => si.IsSng() ? _e_filter_club_gametype.sng : si.IsMtt() ? _e_filter_club_gametype.mtt
                : si.IsSixPlusHo() ? _e_filter_club_gametype.sho : si.IsOmaha() ? si.ToFilterType() : _e_filter_club_gametype.nlh;
            Func<_e_si_no, bool> inTab = si => req.gametype == _e_filter_club_gametype.none || (req.gametype & _e_filter_club_gametype.all) != 0 || (req.gametype & bitOf(si)) != 0;
            // the blinds of the club's ring tables of the asked game type, for its stake filter
            if (ok && req.is_req_rg_blind_list)
                res.rg_blind_list = _state.Clubs[req.club_no].Tables.Select(n => _state.Tables[n]).Where(t => inTab((_e_si_no)t.SiNo)).Select(t => (sb: (int)t.SB, bb: (int)t.BB)).Distinct().OrderBy(b => b.bb)
                    .Select(b => new lcs.P_Ring_Blind { sb = b.sb, bb = b.bb }).ToList();
            s_.Link.Send(res, req.request_uid);
            if (!ok) return;
            // the game-type tab, the ring tables' hide and stake filters, the tournaments' hide, game-type and buy-in filters
            Func<lcs._s_club_game_data, bool> keep = g =>
            {
                var si = g.si_no;
                bool tour = g.table_no == 0;
                if (!inTab(si)) return false;
                // a tournament's game type: _e_filter_club_tour_gametype's bits follow the si_no order (nlh 1 .. plo6_hl 8);
                // its buy-in level: freeroll, then the game's own lobby buy-in bands (1-100, 100-500, 500-5000, 5000-) in club money
                var tourType = (_e_filter_club_tour_gametype)(1 << ((int)si % 100 - 1));
                var level = g.buyin == 0 ? _e_filter_club_tour_buyin.freeroll : g.buyin < 10000 ? _e_filter_club_tour_buyin.micro
                    : g.buyin < 50000 ? _e_filter_club_tour_buyin.low : g.buyin < 500000 ? _e_filter_club_tour_buyin.medium : _e_filter_club_tour_buyin.high;
                if (tour && req.tour_gametype != _e_filter_club_tour_gametype.none && (req.tour_gametype & tourType) == 0) return false;
                if (tour && req.tour_buyin != _e_filter_club_tour_buyin.none && (req.tour_buyin & level) == 0) return false;
                if (tour) return req.tg_hide == _e_filter_tour_hide.none || !g.is_start;
                if ((req.hide & _e_filter_ring_hide.hide_full_table) != 0 && g.min >= g.max) return false;
                if ((req.hide & _e_filter_ring_hide.hide_empty_table) != 0 && g.min == 0) return false;
                return req.rg_stake_bb_list == null || req.rg_stake_bb_list.Count == 0 || req.rg_stake_bb_list.Contains(req.gametype == _e_filter_club_gametype.sho ? g.sb : g.bb);
            };
            WatchGameList(s_, req, keep);
            s_.Link.Send(GameListInfo(req.club_no, req.s_idx, req.page_size, req.view_uid, req.is_reg_view_list, keep));
        }

        private void GsInfoBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_GS_Info_Before_REQ();
            if (!Read(req, po_)) return;
            TableConf t;
            bool ok = s_.Account != null && _state.Tables.TryGetValue(req.table_no, out t) && _state.Clubs.ContainsKey(t.ClubNo) && _state.Clubs[t.ClubNo].Members.ContainsKey(s_.Account.UserNo);
            // a private game asks for its password until the player has given it
            bool locked = ok && _state.Tables[req.table_no].Password != "" && !_state.Tables[req.table_no].PasswordOk.Contains(s_.Account.UserNo);
            s_.Link.Send(new lcs_sys.P_GS_Info_Before_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : !ok ? _e_err_t.common_no_found : locked ? _e_err_t.club_must_check_pwd : _e_err_t.no_error,
                club_no = req.club_no,
                tour_no = req.tour_no,
                table_no = req.table_no,
                private_yn = ok && _state.Tables[req.table_no].Password != "",
            }, req.request_uid);
        }

        private void ClubCheckPassword(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Check_Password_REQ();
            if (!Read(req, po_)) return;
            TableConf t;
            bool found = s_.Account != null && _state.Tables.TryGetValue(req.table_no, out t) && _state.Clubs.ContainsKey(t.ClubNo) && _state.Clubs[t.ClubNo].Members.ContainsKey(s_.Account.UserNo);
            bool right = found && _state.Tables[req.table_no].Password == req.private_pwd;
            if (right) _state.Tables[req.table_no].PasswordOk.Add(s_.Account.UserNo);
            s_.Link.Send(new lcs_club.P_Club_Check_Password_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : !found ? _e_err_t.common_no_found : right ? _e_err_t.no_error : _e_err_t.club_not_match_pwd,
                club_no = req.club_no,
                tour_no = req.tour_no,
                table_no = req.table_no,
                private_pwd = req.private_pwd ?? "",
            }, req.request_uid);
        }

        private void GsInfo(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_GS_Info_REQ();
            if (!Read(req, po_)) return;
            if (req.tour_no != 0) { TourGsInfo(s_, req); return; }
            TableConf t;
            bool ok = s_.Account != null && req.gc_key_relay != 0 && _state.Tables.TryGetValue(req.table_no, out t) && _state.Clubs.ContainsKey(t.ClubNo) && _state.Clubs[t.ClubNo].Members.ContainsKey(s_.Account.UserNo)
                && (t.Password == "" || t.PasswordOk.Contains(s_.Account.UserNo));
            if (ok) _state.GcKeys[(req.gc_key_relay, s_.Account.UserNo)] = req.table_no;
            s_.Link.Send(new lcs_sys.P_GS_Info_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : ok ? _e_err_t.no_error : _e_err_t.common_no_found,
                gs_no = ok ? 1 : req.gs_no,
                gc_index = req.gc_index,
                gc_key_relay = req.gc_key_relay,
                club_no = req.club_no,
                tour_no = req.tour_no,
                table_no = req.table_no,
                ip = "127.0.0.1",
                port = _state.Config.GsPort,
                is_final_table = false,
                brand = "",
            }, req.request_uid);
        }
        #endregion

        #region lobby fillers: banners, referrals, tournaments
        private void BannerList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Banner_List_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_msg.P_Banner_List_RES { err_cd = _e_err_t.no_error, list = Banners() }, req.request_uid);
        }

        private void ReferFriendEventGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Refer_Friend_Event_Get_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_msg.P_Refer_Friend_Event_Get_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                invited_friend_cnt = s_.Account == null ? 0 : Invited(s_.Account),
                invited_friend_cnt_of_purchased_membership = 0,
                event_data_list = s_.Account == null ? new List<lcs.P_Refer_Friend_Event_Data>() : ReferEventData(s_.Account),
            }, req.request_uid);
        }
        #endregion
    }
}
