// Stand-in for the game's lobby server (LS), buy-in approval of a club tournament whose host approves buy-ins
// (HostConf.AuthoBuyin, the host settings' switch or the creation form's): a member's registration is held
// (do_autho_buyin_register, MTT_Autho_Buyin_Registration) and the club's host told (Club_Autho_Buyin_Register_INFO); the
// host lists the requests (Club_Autho_Ask_List, Club_Autho_List_Update_Icon) and approves or rejects them
// (Club_Autho_Buyin_Approve): an approved member is registered (its buy-in taken, MTT_Registration_RES is_autho_buyin), a
// rejected one told (Tour_Apply_INFO reject); a member withdraws its request (Club_Autho_Buyin_Cancel).
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;
using Tour = RALVEREL.tour;

namespace Server
{
    public partial class LobbyServer
    {
        /// <summary>Per tournament: the members whose registration waits for the host, in the order they asked.</summary>
        private readonly Dictionary<int, List<long>> _authoAsks = new Dictionary<int, List<long>>();
        /// <summary>Members the host approved while they were away: their next registration is not held.</summary>
        private readonly HashSet<(int tour, long user)> _authoApproved = new HashSet<(int, long)>();

        partial void RegisterTourApproval()
        {
            On(lcs_club.Club_Autho_Ask_List_REQ, AuthoAskList);
            On(lcs_club.Club_Autho_Buyin_Approve_REQ, AuthoBuyinApprove);
            On(lcs_club.Club_Autho_List_Update_Icon_REQ, AuthoListUpdateIcon);
        }

        private List<long> AuthoAsks(int tour_no_)
        {
            if (!_authoAsks.TryGetValue(tour_no_, out List<long> l)) _authoAsks[tour_no_] = l = new List<long>();
            return l;
        }

        /// <summary>Whether the player's registration waits for the host: a club tournament whose host approves buy-ins, a player
        /// other than the club's owner, not approved already.</summary>
        private bool AuthoHeld(LobbySession s_, Tournament t_) =>
            _state.ClubAdmin.Hosts.TryGetValue(t_.TourNo, out HostConf h) && h.AuthoBuyin && _state.Clubs.TryGetValue(t_.ClubNo, out Club c)
            && c.OwnerUserNo != s_.Account.UserNo && !_authoApproved.Contains((t_.TourNo, s_.Account.UserNo));

        /// <summary>The club's owner is told whether requests wait (its information's exclamation mark, the list's close).</summary>
        private void TellAuthoHost(Tournament t_) =>
            SendToMember(_state.Clubs[t_.ClubNo].OwnerUserNo, new lcs_club.P_Club_Autho_Buyin_Register_INFO { tour_no = t_.TourNo, club_no = t_.ClubNo, is_remain_req_list = AuthoAsks(t_.TourNo).Count > 0 });

        private void TourAuthoBuyinRegistration(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Autho_Buyin_Registration_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            if (err == _e_err_t.no_error && t.Registered.Contains(s_.Account.UserNo)) err = _e_err_t.db_mtt_already_registered;
            // no_error_value_2: the client registers at once (the host approves no more)
            else if (err == _e_err_t.no_error && !AuthoHeld(s_, t)) err = _e_err_t.no_error_value_2;
            else if (err == _e_err_t.no_error && !AuthoAsks(t.TourNo).Contains(s_.Account.UserNo)) AuthoAsks(t.TourNo).Add(s_.Account.UserNo);
            s_.Link.Send(new lcs_mtt.P_MTT_Autho_Buyin_Registration_RES { err_cd = err, club_no = req.club_no, tour_no = req.tour_no, relay_gc_index = req.relay_gc_index }, req.request_uid);
            if (err == _e_err_t.no_error) TellAuthoHost(t);
        }

        /// <summary>The member withdraws its waiting request.</summary>
        private void TourAuthoBuyinCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Autho_Buyin_Cancel_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            if (err == _e_err_t.no_error && !AuthoAsks(t.TourNo).Remove(s_.Account.UserNo)) err = _e_err_t.common_no_found;
            s_.Link.Send(new lcs_club.P_Club_Autho_Buyin_Cancel_RES { err_cd = err, tour_no = req.tour_no, club_no = req.club_no }, req.request_uid);
            if (err == _e_err_t.no_error) TellAuthoHost(t);
        }

        private void AuthoAskList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Autho_Ask_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Autho_Ask_List_RES { tour_no = req.tour_no, club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size };
            if (HostedTour(s_, req.club_no, req.tour_no, out _, out res.err_cd) != null)
            {
                List<long> asks = AuthoAsks(req.tour_no);
                res.total_cnt = asks.Count;
                res.list = Page(asks, req.s_idx, req.page_size).Select(u => OtherUser(_state.Accounts[u])).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void AuthoListUpdateIcon(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Autho_List_Update_Icon_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Autho_List_Update_Icon_RES { tour_no = req.tour_no, club_no = req.club_no };
            if (HostedTour(s_, req.club_no, req.tour_no, out _, out res.err_cd) != null) res.autho_list_yn = AuthoAsks(req.tour_no).Count > 0;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The host approves or rejects one member's request (target_user_no 0: every request).</summary>
        private void AuthoBuyinApprove(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Autho_Buyin_Approve_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Autho_Buyin_Approve_RES { tour_no = req.tour_no, club_no = req.club_no, target_user_no = req.target_user_no, is_approve = req.is_approve };
            Tournament t = HostedTour(s_, req.club_no, req.tour_no, out _, out res.err_cd);
            List<long> asks = AuthoAsks(req.tour_no);
            List<long> done = asks.Where(u => req.target_user_no == 0 || u == req.target_user_no).ToList();
            if (t != null && done.Count == 0) res.err_cd = _e_err_t.common_no_found;
            if (res.err_cd != _e_err_t.no_error) done.Clear();
            asks.RemoveAll(done.Contains);
            res.is_remain_list = asks.Count > 0;
            s_.Link.Send(res, req.request_uid);
            foreach (long u in done)
            {
                LobbySession member = SessionsOf(u).FirstOrDefault();
                if (!req.is_approve) SendToMember(u, new lcs_mtt.P_Tour_Apply_INFO { type = Tour._e_apply.reject, tour_no = t.TourNo });
                else if (member != null) TourRegister(member, new lcs_mtt.P_MTT_Registration_REQ { club_no = t.ClubNo, tour_no = t.TourNo, buyin_cnt = 1, relay_gc_index = -1 }, true);
                else _authoApproved.Add((t.TourNo, u));
            }
        }
    }
}
