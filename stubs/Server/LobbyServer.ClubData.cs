// Stand-in for the game's lobby server (LS), club data part: the admin's game history, a ring game's result detail and
// the club data's game header and player ranks. Every answer is computed from the games the game servers keep
// (ServerState.Games, GameServer.ClubData.cs), in the field order of the game's packet classes.
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterClubData();

        partial void RegisterClubData()
        {
            On(lcs_club.Club_Admin_Game_History_REQ, ClubAdminGameHistory);
            On(lcs_club.Club_Game_Result_Detail_RG_REQ, ClubGameResultDetailRG);
            On(lcs_club.Club_Data_RG_Game_REQ, ClubDataRGGame);
            On(lcs_club.Club_Data_RG_Rank_REQ, ClubDataRGRank);
        }

        /// <summary>A game of a club, for one of its admins or agents (a player gets club_not_master).</summary>
        private RingGame ClubGame(LobbySession s_, int club_no_, int game_no_, out Club c_, out _e_err_t err_)
        {
            c_ = MemberClub(s_, club_no_, out err_);
            if (c_ == null) return null;
            if (RoleOf(c_, s_.Account.UserNo) == "R") { err_ = _e_err_t.club_not_master; return null; }
            RingGame g = _state.Games.FirstOrDefault(x => x.GameNo == game_no_ && x.ClubNo == club_no_);
            if (g == null) err_ = _e_err_t.common_no_found;
            return g;
        }

        /// <summary>The club's games of a type, newest first: running (progress) or ended (end, its result shown).</summary>
        private void ClubAdminGameHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Game_History_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Admin_Game_History_RES { club_no = req.club_no, game_ty = req.game_ty, s_idx = req.s_idx, page_size = req.page_size, datas = new List<lcs.P_Admin_Game_Info>() };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null && RoleOf(c, s_.Account.UserNo) == "R") res.err_cd = _e_err_t.club_not_master;
            else if (c != null)
            {
                List<RingGame> games = _state.Games.Where(g => g.ClubNo == c.ClubNo && (req.game_ty == _e_gametype.all || RingGame.TypeOf(g.SiNo) == req.game_ty))
                    .OrderByDescending(g => g.Start).ToList();
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.total_cnt = games.Count;
                res.datas = Page(games, req.s_idx, req.page_size).Select(g => new lcs.P_Admin_Game_Info
                {
                    si_no = (_e_si_no)g.SiNo, name = g.Name, game_option_no = g.GameNo, sb = (int)g.SB, bb = g.BB, ante = (int)g.Ante,
                    state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end), start_time = g.Start, end_time = g.End,
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's players (a member of its club asks): their buy-ins and winnings, the biggest winner first.</summary>
        private void ClubGameResultDetailRG(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Game_Result_Detail_RG_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Game_Result_Detail_RG_RES { gc_key = req.gc_key, game_option_no = req.game_option_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs.P_Game_Result_Ring>() };
            RingGame g = _state.Games.FirstOrDefault(x => x.GameNo == req.game_option_no);
            Club c = null;
            if (g == null) res.err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.common_no_found;
            else c = MemberClub(s_, g.ClubNo, out res.err_cd);
            if (c != null)
            {
                List<RingPlayer> players = g.Players.OrderByDescending(p => p.Winnings).ToList();
                res.total_cnt = players.Count;
                res.data_list = Page(players, req.s_idx, req.page_size)
                    .Select(p => new lcs.P_Game_Result_Ring { ud = UserA(p.UserNo), club_name = c.Name, buyin_total = p.BuyIn, winnings = p.Winnings }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's header in the club data: its time, creator (the club's master), limits and players.</summary>
        private void ClubDataRGGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_RG_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_RG_Game_RES { club_no = req.club_no, table_option_no = req.table_option_no };
            RingGame g = ClubGame(s_, req.club_no, req.table_option_no, out Club c, out res.err_cd);
            if (g != null)
            {
                lcs_base.P_User_Data_A creator = UserA(c.OwnerUserNo);
                res.time_zone_minute = c.More.TimeZoneMinute;
                res.start_time = g.Start;
                res.end_time = g.End;
                res.creator_name = creator.nickname;
                res.creator_user_id = creator.user_id;
                res.buy_in_min = g.BuyinMin;
                res.buy_in_max = g.BuyinMax;
                res.sb = (int)g.SB;
                res.bb = (int)g.BB;
                res.ante = (int)g.Ante;
                res.total_player = g.Players.Count;
                res.state = (byte)(g.End == 0 ? _e_game_state.progress : _e_game_state.end);
                res.name = g.Name;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A ring game's players ranked by the sort field (the dealer takes no fee and sells no insurance, so those are 0).</summary>
        private void ClubDataRGRank(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Data_RG_Rank_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Data_RG_Rank_RES { order_field = req.order_field, s_idx = req.s_idx, page_size = req.page_size };
            RingGame g = ClubGame(s_, req.club_no, req.table_option_no, out Club c, out res.err_cd);
            if (g != null)
            {
                System.Func<RingPlayer, long> value = req.order_field == "buyin" ? p => p.BuyIn : req.order_field == "hands" ? p => p.Hands : p => 0L;
                List<RingPlayer> players = g.Players.OrderByDescending(value).ThenByDescending(p => p.Winnings).ToList();
                res.total_cnt = players.Count;
                res.data_list = Page(players, req.s_idx, req.page_size)
                    .Select(p => new lcs.P_Data_Game_RG_Rank { ud = UserA(p.UserNo), order_field_value = value(p), winnings = p.Winnings }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
    }
}
