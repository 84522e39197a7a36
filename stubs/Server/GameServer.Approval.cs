// Stand-in for the game servers' buy-in approval at a club ring table whose host approves buy-ins (autho_buyin_yn): a
// member's sit-down is held (must_authorized_buyin) and asked of the club's host at the table (Club_Auth_Buyin_Register_INFO),
// who lists the requests (Club_Auth_Buyin_List) and approves or rejects them (Club_Auth_Buyin_Process); the member is told
// (Club_Auth_Buyin_Process_INFO) and, approved, sits down in the seat asked for or the next free one.
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    public partial class GameServer
    {
        /// <summary>Per table: the members waiting for the host (user_no to the seat asked for), in the order they asked.</summary>
        private readonly Dictionary<Table, List<KeyValuePair<long, int>>> _buyinAsks = new Dictionary<Table, List<KeyValuePair<long, int>>>();
        /// <summary>Per table: the members the host approved, until they sit down.</summary>
        private readonly Dictionary<Table, HashSet<long>> _buyinApproved = new Dictionary<Table, HashSet<long>>();

        partial void RegisterApproval();

        partial void RegisterApproval()
        {
            On(gcs_play.Club_Auth_Buyin_List_REQ, AuthBuyinList);
            On(gcs_play.Club_Auth_Buyin_Process_REQ, AuthBuyinProcess);
        }

        private List<KeyValuePair<long, int>> BuyinAsks(Table t_)
        {
            List<KeyValuePair<long, int>> l;
            if (!_buyinAsks.TryGetValue(t_, out l)) _buyinAsks[t_] = l = new List<KeyValuePair<long, int>>();
            // a member who left the table asks no more
            l.RemoveAll(x => !t_.Clients.Any(c => c.Account != null && c.Account.UserNo == x.Key));
            return l;
        }

        private HashSet<long> BuyinApproved(Table t_)
        {
            HashSet<long> s;
            if (!_buyinApproved.TryGetValue(t_, out s)) _buyinApproved[t_] = s = new HashSet<long>();
            return s;
        }

        /// <summary>Whether this player's request is waiting for the host (Club_Data_INFO authorized_buyin_waiting_approve).</summary>
        private bool BuyinWaiting(Table t_, GsClient c_) => c_.Account != null && BuyinAsks(t_).Any(x => x.Key == c_.Account.UserNo);

        /// <summary>A sit-down at a table whose host approves buy-ins: held and asked of the host, unless the player is the host or
        /// was approved (the approval is used up by this sit-down).</summary>
        private bool HeldForApproval(GsClient c_, Table t_, sbyte seat_)
        {
            if (!Extras(t_).AuthorizedBuyin || IsHost(c_) || BuyinApproved(t_).Remove(c_.Account.UserNo)) return false;
            List<KeyValuePair<long, int>> asks = BuyinAsks(t_);
            asks.RemoveAll(x => x.Key == c_.Account.UserNo);
            asks.Add(new KeyValuePair<long, int>(c_.Account.UserNo, seat_));
            foreach (GsClient host in t_.Clients.Where(IsHost).ToList())
                Send(host, new gcs_play.P_Club_Auth_Buyin_Register_INFO { is_exist = true });
            return true;
        }

        private void AuthBuyinList(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_Auth_Buyin_List_REQ();
            if (!Read(req, po_)) return;
            var res = new gcs_play.P_Club_Auth_Buyin_List_RES { err_cd = IsHost(c_) ? _e_err_t.no_error : _e_err_t.not_club_manager };
            if (res.err_cd == _e_err_t.no_error)
                foreach (KeyValuePair<long, int> ask in BuyinAsks(c_.Table))
                {
                    Account a = _state.Accounts[ask.Key];
                    res.user_list.Add(new gcs_play.P_Club_Auth_Buyin_List_RES.UserData
                    {
                        user = new gcs.P_User_Base { user_no = a.UserNo, user_id = a.LoginId, nickname = a.Nickname, country_code = a.Country, user_img = a.Img, user_img_prev = a.Img },
                    });
                }
            Send(c_, res, req.request_uid);
        }

        /// <summary>The host approves or rejects one member's request (user_no 0: every request).</summary>
        private void AuthBuyinProcess(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_Auth_Buyin_Process_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            var res = new gcs_play.P_Club_Auth_Buyin_Process_RES { user_no = req.user_no, is_approve = req.is_approve };
            List<KeyValuePair<long, int>> asks = t == null ? null : BuyinAsks(t);
            List<KeyValuePair<long, int>> done = asks?.Where(x => req.user_no == 0 || x.Key == req.user_no).ToList();
            if (!IsHost(c_)) res.err_cd = _e_err_t.not_club_manager;
            else if (done.Count == 0) res.err_cd = _e_err_t.common_no_found;
            else res.err_cd = _e_err_t.no_error;
            if (res.err_cd == _e_err_t.no_error)
                foreach (KeyValuePair<long, int> ask in done)
                {
                    asks.Remove(ask);
                    if (req.is_approve) BuyinApproved(t).Add(ask.Key);
                    // only the member is told: an approval makes its table take the seat asked for
                    foreach (GsClient member in t.Clients.Where(x => x.Account != null && x.Account.UserNo == ask.Key).ToList())
                        Send(member, new gcs_play.P_Club_Auth_Buyin_Process_INFO { user_no = ask.Key, is_approve = req.is_approve, reserve_seat = (sbyte)ask.Value });
                }
            res.is_remain_applicant = asks != null && asks.Count > 0;
            Send(c_, res, req.request_uid);
        }
    }
}
