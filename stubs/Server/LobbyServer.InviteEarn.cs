// Stand-in for the game's lobby server: the invite-and-earn event. With --invite-earn BRAND a brand's
// event runs until the house club's tournament starts: a home banner opens its page, and the starting chips a player takes
// into that tournament grow with each invited friend who holds a membership.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using Newtonsoft.Json;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        /// <summary>Starting chips each invited friend with a membership adds.</summary>
        public const int InviteEarnChipsPerFriend = 1000;

        partial void RegisterInviteEarn();

        partial void RegisterInviteEarn()
        {
            On(lcs_msg.Refer_Friend_Event_Bahama_Get_REQ, InviteEarnGet);
            lock (_state)
            {
                // the page a "popup" banner opens is named by its link text
                if (!string.IsNullOrEmpty(_state.Config.InviteEarn) && InviteEarnTour() != null && !_state.Banners.Any(b => b.LinkTxt == "wsoppevent"))
                    _state.Banners.Add(new BannerConf { Type = (byte)_e_banner.popup, LinkTxt = "wsoppevent", Img = "banner_invite" });
            }
        }

        private Tournament InviteEarnTour() => _state.Tournaments.Values.Where(t => t.ClubNo == _state.HouseClubNo).OrderBy(t => t.TourNo).FirstOrDefault();

        /// <summary>At log-in: the event's period and brand, the setting the client's event icon and page read.</summary>
        private void SendInviteEarn(LobbySession s_)
        {
            Tournament t = string.IsNullOrEmpty(_state.Config.InviteEarn) ? null : InviteEarnTour();
            if (t == null) return;
            string period = JsonConvert.SerializeObject(new { start = Now() - 86400, end = Unix(t.StartUtc), brand = _state.Config.InviteEarn });
            s_.Link.Send(new lcs_msg.P_User_Config_List_INFO
            {
                datas = new List<lcs_base.P_User_Config> { new lcs_base.P_User_Config { conf_ty = _e_user_config.bravonor_event_bahama_icon, value = period } },
            });
        }

        /// <summary>The invited friends each player counted when last opening the event's page.</summary>
        private readonly Dictionary<long, int> _inviteEarnSeen = new Dictionary<long, int>();

        /// <summary>The event runs and its page has news for the player: never opened, or friends invited since.</summary>
        private bool InviteEarnNews(Account a_) =>
            !string.IsNullOrEmpty(_state.Config.InviteEarn) && InviteEarnTour() != null && (!_inviteEarnSeen.TryGetValue(a_.UserNo, out int n) || n != Invited(a_));

        private void InviteEarnGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Refer_Friend_Event_Bahama_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_msg.P_Refer_Friend_Event_Bahama_Get_RES { err_cd = LoginErr(s_) };
            Tournament t = string.IsNullOrEmpty(_state.Config.InviteEarn) ? null : InviteEarnTour();
            if (s_.Account != null && t == null) res.err_cd = _e_err_t.common_no_found;
            else if (s_.Account != null)
            {
                List<long> friends = _referrers.Where(kv => kv.Value == s_.Account.UserNo).Select(kv => kv.Key).ToList();
                res.invited_friend_cnt = friends.Count;
                _inviteEarnSeen[s_.Account.UserNo] = friends.Count;
                res.invited_friend_cnt_of_criteria = friends.Count(f => _memberships.TryGetValue(f, out var m) && m.expire > Now());
                res.starting_chips = (int)t.StartChip + InviteEarnChipsPerFriend * res.invited_friend_cnt_of_criteria;
                res.tour_info.Add(OpenTourBase(t));
                res.auto_reg_end_time = Unix(t.StartUtc);
            }
            s_.Link.Send(res, req.request_uid);
        }
    }
}
