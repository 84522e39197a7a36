// Stand-in for the game's lobby server (LS), club games part: a member's detail as a club admin manages it (tracing the
// games the member is in, the member's game access limits, gifting the member a membership paid from the admin's
// diamonds, and the club's log of those gifts), the game access limits a union sets for its clubs, and the chip display
// symbol a union's clubs show. Every answer is computed from ServerState and the club records kept here.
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
        partial void RegisterClubGames();

        /// <summary>Highest limits a member's game access can take: ring (big blind), MTT and SNG (buy-in).</summary>
        private const long AccessRingMax = 100000, AccessMttMax = 10000000, AccessSngMax = 10000000;

        /// <summary>The game types a member's access is set for, in the client's order.</summary>
        private static readonly _e_si_no[] AccessSiNos = { _e_si_no.HO_RING, _e_si_no.OM4_RING, _e_si_no.OM5_RING, _e_si_no.OM6_RING, _e_si_no.SHO_RING, _e_si_no.TOUR_MTT, _e_si_no.TOUR_SNG };

        /// <summary>(club_no, user_no) to the member's game access limits by game type; (club_no, 0): the limits its union set
        /// for the club.</summary>
        private readonly Dictionary<KeyValuePair<int, long>, Dictionary<_e_si_no, lcs.P_Club_RestrictGame>> _accessGames = new Dictionary<KeyValuePair<int, long>, Dictionary<_e_si_no, lcs.P_Club_RestrictGame>>();

        /// <summary>Memberships gifted in a club, oldest first.</summary>
        private readonly List<(int club_no, long admin, long member, _e_user_membership grade, int day, long time)> _giftLog = new List<(int, long, long, _e_user_membership, int, long)>();

        partial void RegisterClubGames()
        {
            On(lcs_club.Club_Member_Trace_Start_REQ, ClubMemberTraceStart);
            On(lcs_club.Club_Member_Trace_End_REQ, ClubMemberTraceEnd);
            On(lcs_club.Club_Member_AccessGame_Get_REQ, ClubMemberAccessGameGet);
            On(lcs_club.Club_Member_AccessGame_Set_REQ, ClubMemberAccessGameSet);
            On(lcs_club.Club_Union_Club_RestrictGame_Get_REQ, ClubUnionClubRestrictGameGet);
            On(lcs_club.Club_Union_Club_RestrictGame_Set_REQ, ClubUnionClubRestrictGameSet);
            On(lcs_club.Club_Member_Detail_Send_Membership_REQ, ClubMemberSendMembership);
            On(lcs_club.Club_Admin_Gift_Membership_Log_REQ, ClubAdminGiftMembershipLog);
        }

        /// <summary>The club when the session's account is its master or a manager and the user is one of its members.</summary>
        private Club AdminOfMember(LobbySession s_, int club_no_, long user_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            else if (c != null && !c.Members.ContainsKey(user_no_)) err_ = _e_err_t.club_not_member;
            return err_ == _e_err_t.no_error ? c : null;
        }

        #region trace
        /// <summary>The club's games the member is in now: the ring tables it sits at and the tournaments it registered for.</summary>
        private void ClubMemberTraceStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Trace_Start_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Trace_Start_RES { club_no = req.club_no, union_no = req.union_no, member_user_no = req.member_user_no };
            Club c = AdminOfMember(s_, req.club_no, req.member_user_no, out res.err_cd);
            s_.Link.Send(res, req.request_uid);
            if (c == null) return;
            List<lcs._s_club_game_data> games = GameListInfo(c.ClubNo, 0, 0, 0, true).datas.Where(g => g.table_no != 0
                ? _state.SeatsOf(g.table_no).Any(x => x.user_no == req.member_user_no)
                : _state.Tournaments.TryGetValue(g.tour_no, out Tournament t) && t.Registered.Contains(req.member_user_no)).ToList();
            s_.Link.Send(new lcs_club.P_Club_Member_Trace_Update_INFO { club_no = c.ClubNo, member_user_no = req.member_user_no, data_list = games });
        }

        private void ClubMemberTraceEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Trace_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_club.P_Club_Member_Trace_End_RES(), req.request_uid);
        }
        #endregion

        #region game access
        /// <summary>A member's limits, one a game type: none set is the open range (0 up to the type's highest).</summary>
        private Dictionary<_e_si_no, lcs.P_Club_RestrictGame> AccessOf(int club_no_, long user_no_)
        {
            var key = new KeyValuePair<int, long>(club_no_, user_no_);
            if (!_accessGames.TryGetValue(key, out var limits))
                limits = AccessSiNos.ToDictionary(si => si, si => new lcs.P_Club_RestrictGame { si = si, min = 0, max = AccessMax(si) });
            return limits;
        }

        private static long AccessMax(_e_si_no si_) => si_ == _e_si_no.TOUR_MTT ? AccessMttMax : si_ == _e_si_no.TOUR_SNG ? AccessSngMax : AccessRingMax;

        private void ClubMemberAccessGameGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_AccessGame_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_AccessGame_Get_RES
            {
                club_no = req.club_no, target_club_no = req.target_club_no,
                ring_default_max = AccessRingMax, mtt_default_max = AccessMttMax, sng_default_max = AccessSngMax,
                datas = new List<lcs.P_Club_RestrictGame>(),
            };
            Club c = AdminOfMember(s_, req.club_no, req.target_user_no, out res.err_cd);
            if (c != null) res.datas = AccessOf(c.ClubNo, req.target_user_no).Values.Select(x => new lcs.P_Club_RestrictGame { si = x.si, min = x.min, max = x.max, is_restrict_freeroll = x.is_restrict_freeroll }).ToList();
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>New limits for a member: each game type known, each range within 0 and the type's highest.</summary>
        private void ClubMemberAccessGameSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_AccessGame_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_AccessGame_Set_RES { club_no = req.club_no, target_user_no = req.target_user_no, target_club_no = req.target_club_no };
            Club c = AdminOfMember(s_, req.club_no, req.target_user_no, out res.err_cd);
            List<lcs.P_Club_RestrictGame> datas = req.datas ?? new List<lcs.P_Club_RestrictGame>();
            if (c != null && datas.Any(d => !AccessSiNos.Contains(d.si) || d.min < 0 || d.min > d.max || d.max > AccessMax(d.si))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                Dictionary<_e_si_no, lcs.P_Club_RestrictGame> limits = AccessOf(c.ClubNo, req.target_user_no);
                foreach (lcs.P_Club_RestrictGame d in datas) limits[d.si] = d;
                _accessGames[new KeyValuePair<int, long>(c.ClubNo, req.target_user_no)] = limits;
            }
            s_.Link.Send(res, req.request_uid);
        }
        /// <summary>The club of a union club request when the session's account is its master or a manager, the club leads
        /// its union and the target club is in that union.</summary>
        private Club UnionAdminOf(LobbySession s_, int club_no_, int target_club_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            UnionConf u = c == null ? null : UnionOf(c.ClubNo, out _);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            else if (c != null && (u == null || u.Pending || u.OwnerClubNo != c.ClubNo)) err_ = _e_err_t.union_have_none;
            else if (c != null && target_club_no_ != c.ClubNo && !u.Clubs.Contains(target_club_no_)) err_ = _e_err_t.common_invalid_parameter;
            return err_ == _e_err_t.no_error ? c : null;
        }

        private void ClubUnionClubRestrictGameGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_RestrictGame_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_RestrictGame_Get_RES { club_no = req.club_no, target_club_no = req.target_club_no, ring_default_max = AccessRingMax, mtt_default_max = AccessMttMax, sng_default_max = AccessSngMax };
            if (UnionAdminOf(s_, req.club_no, req.target_club_no, out res.err_cd) != null)
                res.datas = AccessOf(req.target_club_no, 0).Values.Select(x => new lcs.P_Club_RestrictGame { si = x.si, min = x.min, max = x.max, is_restrict_freeroll = x.is_restrict_freeroll }).ToList();
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubUnionClubRestrictGameSet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Union_Club_RestrictGame_Set_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Union_Club_RestrictGame_Set_RES { club_no = req.club_no, target_club_no = req.target_club_no };
            Club c = UnionAdminOf(s_, req.club_no, req.target_club_no, out res.err_cd);
            List<lcs.P_Club_RestrictGame> datas = req.datas ?? new List<lcs.P_Club_RestrictGame>();
            if (c != null && datas.Any(d => !AccessSiNos.Contains(d.si) || d.min < 0 || d.min > d.max || d.max > AccessMax(d.si))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                Dictionary<_e_si_no, lcs.P_Club_RestrictGame> limits = AccessOf(req.target_club_no, 0);
                foreach (lcs.P_Club_RestrictGame d in datas) limits[d.si] = d;
                _accessGames[new KeyValuePair<int, long>(req.target_club_no, 0)] = limits;
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region gift membership
        /// <summary>An admin gives a member one of the gift memberships the server offers, paid from the admin's diamonds;
        /// the member's membership runs that many days longer.</summary>
        private void ClubMemberSendMembership(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_Send_Membership_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_Send_Membership_RES { club_no = req.club_no, member_user_no = req.member_user_no, member_club_no = req.member_club_no, grade = req.grade, day = req.day };
            Club c = AdminOfMember(s_, req.club_no, req.member_user_no, out res.err_cd);
            Api.SendMembershipInfo offer = _state.Shop.GiftMemberships.FirstOrDefault(o => o.grade == req.grade && o.day == req.day);
            if (c != null && offer == null) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null && Jewels(s_.Account) < offer.jewel) res.err_cd = _e_err_t.out_of_jewel;
            else if (c != null)
            {
                s_.Account.Balances[(byte)_e_currency.jewel] = Jewels(s_.Account) - offer.jewel;
                (_e_user_membership grade, long expire) m = (_e_user_membership.none, 0);
                if (_memberships.TryGetValue(req.member_user_no, out var had) && had.expire > Now() && had.grade == (_e_user_membership)req.grade) m = had;
                m = ((_e_user_membership)req.grade, Math.Max(m.expire, Now()) + req.day * 86400L);
                _memberships[req.member_user_no] = m;
                _giftLog.Add((c.ClubNo, s_.Account.UserNo, req.member_user_no, m.grade, req.day, Now()));
                res.member_grade = m.grade;
                SendToMember(req.member_user_no, new lcs_sys.P_User_Membership_Change_INFO
                {
                    membership_ty = _e_membership.gift,
                    pur_sbsc = new lcs.P_Purchase_Subscription { membership = m.grade, membership_expire = m.expire },
                });
            }
            res.diamond_cnt = Jewels(s_.Account);
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The club's gifts, newest first, those of a giver or receiver whose name or number holds the search.</summary>
        private void ClubAdminGiftMembershipLog(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Gift_Membership_Log_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Admin_Gift_Membership_Log_RES { club_no = req.club_no, search = req.search ?? "", s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Gift_Membership_Log>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) res.err_cd = _e_err_t.club_counter_no_power;
            else if (c != null)
            {
                res.time_zone_minute = c.More.TimeZoneMinute;
                var all = _giftLog.Where(g => g.club_no == c.ClubNo && (Matches(Acc(g.admin), res.search) || Matches(Acc(g.member), res.search))).Reverse().ToList();
                res.total_cnt = all.Count;
                res.datas = Page(all, req.s_idx, req.page_size).Select(g => new lcs.P_Gift_Membership_Log
                {
                    time = g.time, admin_ud = ClubViewUser(c, g.admin), member_ud = ClubViewUser(c, g.member), user_membership = g.grade, day = g.day,
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A club's chip display symbol changed: the clubs of its union take it too, and their members hear of it
        /// by the union (as the client keys it).</summary>
        private void TellCurrencySymbol(Club c_)
        {
            UnionConf u = UnionOf(c_.ClubNo, out _);
            List<Club> clubs = u == null ? new List<Club> { c_ } : u.Clubs.Append(u.OwnerClubNo).Distinct().Where(_state.Clubs.ContainsKey).Select(n => _state.Clubs[n]).ToList();
            var info = new lcs_club.P_Club_Edit_Currency_Symbol_INFO { union_no = u?.UnionNo ?? 0, curr_symbol = (_e_currency_symbol)c_.More.CurrencySymbol };
            foreach (Club x in clubs)
            {
                x.More.CurrencySymbol = c_.More.CurrencySymbol;
                foreach (long m in x.Members.Keys) SendToMember(m, info);
            }
        }

        /// <summary>The session's account runs the club of the tournament (its host settings are its own).</summary>
        private bool HostsTour(LobbySession s_, Tournament t_) => t_ != null && t_.ClubNo != 0 && _state.Clubs.TryGetValue(t_.ClubNo, out Club c) && c.OwnerUserNo == s_.Account?.UserNo;

        private Account Acc(long user_no_) => _state.Accounts.TryGetValue(user_no_, out Account a) ? a : null;
        #endregion
    }
}
