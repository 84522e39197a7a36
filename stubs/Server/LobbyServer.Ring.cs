// Stand-in for the game's lobby server (LS), club ring part: the operator's ring templates. The client has no form that
// saves a ring template, so a club master's template list (Club_Templ_List) holds the operator's ring templates, put
// into the club's own templates the first time its master asks; detail and create-game then use them as any other.
using System.Collections.Generic;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterRing();

        /// <summary>The operator's ring templates (si_no, template): NLH 1/2 with free buy-in, and one whose buy-ins the host approves,
        /// and one its host starts by hand; PLO 1/2 (Omaha, four cards) and 6+ 1/2 (six-plus hold'em).</summary>
        private static (_e_si_no, lcs._s_club_rg_templ)[] OperatorRingTemplates() => new[]
        {
            (_e_si_no.HO_RING, new lcs._s_club_rg_templ { name = "NLH 1/2", sb = 100, bb = 200, min_buyin_multiply = 20, max_buyin_multiply = 100, max_players = 6, action_time = 15, game_length_minute = 240, auto_start_player_cnt = 2, autho_buyin_yn = false, private_pwd = "" }),
            (_e_si_no.HO_RING, new lcs._s_club_rg_templ { name = "NLH 1/2 Approval", sb = 100, bb = 200, min_buyin_multiply = 20, max_buyin_multiply = 100, max_players = 6, action_time = 15, game_length_minute = 240, auto_start_player_cnt = 2, autho_buyin_yn = true, private_pwd = "" }),
            (_e_si_no.HO_RING, new lcs._s_club_rg_templ { name = "NLH 1/2 Manual", sb = 100, bb = 200, min_buyin_multiply = 20, max_buyin_multiply = 100, max_players = 6, action_time = 15, game_length_minute = 240, auto_start_player_cnt = 0, autho_buyin_yn = false, private_pwd = "" }),
            (_e_si_no.OM4_RING, new lcs._s_club_rg_templ { name = "PLO 1/2", sb = 100, bb = 200, min_buyin_multiply = 20, max_buyin_multiply = 100, max_players = 6, action_time = 15, game_length_minute = 240, auto_start_player_cnt = 2, autho_buyin_yn = false, private_pwd = "" }),
            (_e_si_no.SHO_RING, new lcs._s_club_rg_templ { name = "6+ 1/2", sb = 100, bb = 200, min_buyin_multiply = 20, max_buyin_multiply = 100, max_players = 6, action_time = 15, game_length_minute = 240, auto_start_player_cnt = 2, autho_buyin_yn = false, private_pwd = "" }),
        };

        /// <summary>The clubs that already hold the operator's ring templates.</summary>
        private readonly HashSet<int> _operatorTemplatesGiven = new HashSet<int>();

        partial void RegisterRing()
        {
            On(lcs_club.Club_Templ_List_REQ, ClubTemplListWithOperatorRings);
        }

        private void ClubTemplListWithOperatorRings(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Templ_List_REQ();
            if (!Read(req, po_)) return;
            Club c = MasterClub(s_, req.club_no, out _);
            if (c != null && _operatorTemplatesGiven.Add(c.ClubNo))
                foreach ((_e_si_no si, lcs._s_club_rg_templ r) in OperatorRingTemplates())
                    SaveTemplate(c, true, 0, new ClubTemplate { SiNo = (ushort)si, Ring = r });
            ClubTemplList(s_, po_);
        }
    }
}
