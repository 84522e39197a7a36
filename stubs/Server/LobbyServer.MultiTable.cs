// Stand-in for the game's lobby server (LS), the club lobby inside a table (the multi-table popup): the player's clubs.
using hs_network;
using RALVEREL;
using RALVEREL.ls;

namespace Server
{
    public partial class LobbyServer
    {
        partial void RegisterMultiTable()
        {
            On(lcs_club.Club_Main_Lobby_InGame_REQ, ClubMainLobbyInGame);
        }

        private void ClubMainLobbyInGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Main_Lobby_InGame_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Main_Lobby_InGame_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error };
            foreach (Club c in MyClubs(s_.Account))
            {
                long chips = c.Members.TryGetValue(s_.Account.UserNo, out long n) ? n : 0;
                res.list.Add(new lcs._s_club_lobby_ingame_data
                {
                    club_no = c.ClubNo,
                    club_id = ClubIdOf(c.ClubNo),
                    club_name = c.Name,
                    role = Role(c, s_.Account.UserNo),
                    club_img = c.More.Img,
                    club_img_prev = c.More.Img,
                    club_cover_img = c.More.CoverImg,
                    club_cover_img_prev = c.More.CoverImg,
                    union_no = UnionOf(c.ClubNo, out _)?.UnionNo ?? 0,
                    union_name = UnionOf(c.ClubNo, out _)?.Name ?? "",
                    curr_symbol = (_e_currency_symbol)c.More.CurrencySymbol,
                    club_balance = chips,
                    club_chip = chips,
                });
            }
            s_.Link.Send(res, req.request_uid);
        }
    }
}
