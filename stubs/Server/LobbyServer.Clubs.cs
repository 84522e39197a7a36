// Stand-in for the game's lobby server (LS), club part: the home list and banners, creating, finding, joining,
// editing, leaving and disbanding a club, its lobby and ring details with the wait list, game templates and games,
// and join requests. Every answer is computed from ServerState, in the field order of the game's packet classes.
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
        /// <summary>Jewels a second (and every later) own club costs; the first is free.</summary>
        private const long ClubCreateCost = 300;
        private const int ClubNameMax = 20;
        private const int ClubJoinMax = 40;

        /// <summary>The six-digit club ID players search by (the search keypad takes exactly six digits).</summary>
        internal static string ClubIdOf(int club_no_) => (100000 + club_no_).ToString();

        /// <summary>Sessions in a club's lounge (Club_Lounge_Join_INFO) and the game lists they watch (view_uid).</summary>
        private readonly Dictionary<LobbySession, int> _lounge = new Dictionary<LobbySession, int>();
        private readonly Dictionary<LobbySession, KeyValuePair<int, int>> _gameListViews = new Dictionary<LobbySession, KeyValuePair<int, int>>();
        /// <summary>The filters of each registered game-list view (Club_Game_List_Start): its later updates keep them.</summary>
        private readonly Dictionary<LobbySession, Func<lcs._s_club_game_data, bool>> _gameListKeeps = new Dictionary<LobbySession, Func<lcs._s_club_game_data, bool>>();
        private readonly Dictionary<LobbySession, int> _rgDetail = new Dictionary<LobbySession, int>();

        partial void RegisterClubs()
        {
            On(lcs_club.Club_Main_Lobby_End_REQ, ClubMainLobbyEnd);
            On(lcs_msg.Banner_Get_Tour_REQ, BannerGetTour);
            On(lcs_club.Club_Create_Before_REQ, ClubCreateBefore);
            On(lcs_club.Club_Create_REQ, ClubCreate);
            On(lcs_club.Club_Create_Step2_REQ, ClubCreateStep2);
            On(lcs_club.Club_Join_Search_REQ, ClubJoinSearch);
            On(lcs_club.Club_Join_REQ, ClubJoin);
            On(lcs_club.Club_Lobby_View_End_REQ, ClubLobbyViewEnd);
            On(lcs_club.Club_Game_List_End_REQ, ClubGameListEnd);
            On(lcs_club.Club_Get_Balance_REQ, ClubGetBalance);
            On(lcs_club.Club_Popup_Notice_Get_REQ, ClubPopupNoticeGet);
            On(lcs_club.Club_Lounge_Join_INFO, ClubLoungeJoin);
            On(lcs_club.Club_RG_Detail_Start_REQ, ClubRgDetailStart);
            On(lcs_club.Club_RG_Detail_End_REQ, ClubRgDetailEnd);
            On(lcs_club.Club_RG_Detail_Wait_List_Add_REQ, ClubWaitListAdd);
            On(lcs_club.Club_RG_Detail_Wait_List_Cancel_REQ, ClubWaitListCancel);
            On(lcs_club.Club_Name_Edit_REQ, ClubNameEdit);
            On(lcs_club.Club_Logo_Edit_REQ, ClubLogoEdit);
            On(lcs_club.Club_Notice_Edit_REQ, ClubNoticeEdit);
            On(lcs_club.Club_Popup_Notice_Load_REQ, ClubPopupNoticeLoad);
            On(lcs_club.Club_Popup_Notice_Edit_REQ, ClubPopupNoticeEdit);
            On(lcs_club.Club_Edit_Currency_Symbol_REQ, ClubEditCurrencySymbol);
            On(lcs_club.Club_Admin_Time_Zone_Edit_REQ, ClubTimeZoneEdit);
            On(lcs_club.Club_Leave_Club_REQ, ClubLeave);
            On(lcs_club.Club_Disband_REQ, ClubDisband);
            On(lcs_club.Club_Create_Game_Before_REQ, ClubCreateGameBefore);
            On(lcs_club.Club_Templ_List_REQ, ClubTemplList);
            On(lcs_club.Club_Templ_Delete_REQ, ClubTemplDelete);
            On(lcs_club.Club_Ring_Templ_Detail_REQ, ClubRingTemplDetail);
            On(lcs_club.Club_Sng_Templ_Detail_REQ, ClubSngTemplDetail);
            On(lcs_club.Club_Mtt_Templ_Detail_REQ, ClubMttTemplDetail);
            On(lcs_club.Club_Ring_Templ_Save_REQ, ClubRingTemplSave);
            On(lcs_club.Club_Sng_Templ_Save_REQ, ClubSngTemplSave);
            On(lcs_club.Club_Mtt_Templ_Save_REQ, ClubMttTemplSave);
            On(lcs_club.Club_Ring_Templ_Create_Game_REQ, ClubRingTemplCreateGame);
            On(lcs_club.Club_Sng_Templ_Create_Game_REQ, ClubSngTemplCreateGame);
            On(lcs_club.Club_Mtt_Templ_Create_Game_REQ, ClubMttTemplCreateGame);
            On(lcs_club.Club_Ring_Create_Game_REQ, ClubRingCreateGame);
            On(lcs_club.Club_Sng_Create_Game_REQ, ClubSngCreateGame);
            On(lcs_club.Club_Mtt_Create_Game_REQ, ClubMttCreateGame);
            On(lcs_club.Club_Applicants_REQ, ClubApplicants);
            On(lcs_club.Club_Applicants_Approve_REQ, ClubApplicantsApprove);
            On(lcs_club.Club_Set_Auto_Approve_REQ, ClubSetAutoApprove);
            On(lcs_club.Club_Member_MenuPermission_Check_REQ, ClubMenuPermissionCheck);
            On(lcs_club.Club_Member_Detail_REQ, ClubMemberDetail);
            On(lcs_club.Club_Member_Detail_Statistics_REQ, ClubMemberDetailStatistics);
            On(lcs_club.Club_Member_Alias_Note_Edit_REQ, ClubMemberAliasNoteEdit);
            On(lcs_club.Club_Member_Del_REQ, ClubMemberDel);
            On(lcs_club.Club_Autho_Buyin_Edit_REQ, ClubAuthoBuyinEdit);
            On(lcs_club.Club_PinOfTop_Edit_REQ, ClubPinOfTopEdit);
            On(lcs_club.Club_Sng_Auto_Create_Edit_REQ, ClubSngAutoCreateEdit);
            On(lcs_club.Club_Set_StartTime_REQ, ClubSetStartTime);
            On(lcs_club.Club_Stop_MTT_REQ, ClubStopMtt);

            lock (_state)
            {
                _state.SeatFreed += SeatFreed;
                if (_state.Banners.Count == 0)
                {
                    _state.Banners.Add(new BannerConf { Type = (byte)_e_banner.url, LinkTxt = _state.Config.BaseUrl + "/", Img = "banner_welcome" });
                    _state.Banners.Add(new BannerConf { Type = (byte)_e_banner.shop, Img = "banner_shop" });
                    Club house;
                    if (_state.Clubs.TryGetValue(_state.HouseClubNo, out house))
                    {
                        Tournament t = _state.Tournaments.Values.FirstOrDefault(x => x.ClubNo == house.ClubNo)
                                       ?? _state.NewTournament(house, "Stand-in Club MTT", 100, DateTime.UtcNow.AddHours(2));
                        _state.Banners.Add(new BannerConf { Type = (byte)_e_banner.tour, LinkNo = t.TourNo, Img = "banner_tour" });
                        // a heads-up table: a player and the house player fill it, so its wait list opens
                        _state.NewTable(house, "NLH 1/2 HU", 101, 2, 100, 200, 4000, 20000);
                    }
                }
            }
        }

        #region helpers
        private Club MemberClub(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            Club c;
            if (s_.Account == null) err_ = _e_err_t.not_login;
            else if (!_state.Clubs.TryGetValue(club_no_, out c)) err_ = _e_err_t.common_no_found;
            else if (!c.Members.ContainsKey(s_.Account.UserNo)) err_ = _e_err_t.club_not_member;
            else
            {
                err_ = _e_err_t.no_error;
                return c;
            }
            return null;
        }

        /// <summary>The club when the session's account owns it; else null and the error.</summary>
        private Club MasterClub(LobbySession s_, int club_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c != null && c.OwnerUserNo != s_.Account.UserNo)
            {
                err_ = _e_err_t.club_not_master;
                return null;
            }
            return c;
        }

        private lcs._s_club_info ClubInfo(Club c_)
        {
            if (c_ == null) return new lcs._s_club_info();
            return new lcs._s_club_info
            {
                club_no = c_.ClubNo,
                club_id = ClubIdOf(c_.ClubNo),
                club_name = c_.Name,
                contry_code = c_.More.Country,
                club_notice = c_.Notice,
                club_img = c_.More.Img,
                club_image_prve = c_.More.Img,
                club_cover_img = c_.More.CoverImg,
                club_cover_img_prev = c_.More.CoverImg,
                club_user_cnt = c_.Members.Count,
                players = c_.Members.Count,
                club_game_cnt = ClubGameCount(c_),
                membership_level = ClubMembershipOf(c_.ClubNo).level,
                membership_expire_time = ClubMembershipOf(c_.ClubNo).expire,
            };
        }

        private int ClubGameCount(Club c_)
        {
            return c_.Tables.Count + _state.Tournaments.Values.Count(t => t.ClubNo == c_.ClubNo && t.End == 0);
        }

        private IEnumerable<LobbySession> SessionsOf(long user_no_)
        {
            return _sessions.Where(x => x.Account != null && x.Account.UserNo == user_no_).ToList();
        }

        private static lcs_base.P_Other_User_Data OtherUser(Account a_)
        {
            return new lcs_base.P_Other_User_Data { user_no = a_.UserNo, user_id = a_.LoginId, nickname = a_.Nickname, country_code = a_.Country, user_img = a_.Img, user_img_prev = a_.Img };
        }

        private static bool BadClubName(string name_)
        {
            return string.IsNullOrWhiteSpace(name_) || name_.Trim().Length > ClubNameMax;
        }

        /// <summary>One page of a club's games: its ring tables, then its tournaments.</summary>
        private lcs_club.P_Club_Game_List_Update_INFO GameListInfo(int club_no_, int s_idx_, int page_size_, int view_uid_, bool is_reg_, Func<lcs._s_club_game_data, bool> keep_ = null)
        {
            Club c = _state.Clubs[club_no_];
            var games = new List<lcs._s_club_game_data>();
            foreach (TableConf t in c.Tables.Select(n => _state.Tables[n]))
            {
                games.Add(new lcs._s_club_game_data
                {
                    si_no = (_e_si_no)t.SiNo,
                    gs_no = 1,
                    tour_no = t.TourNo,
                    table_no = t.TableNo,
                    name = t.Name,
                    sb = (int)t.SB,
                    bb = (int)t.BB,
                    ante = (int)t.Ante,
                    buyin = t.BuyinMin,
                    is_start = true,
                    // a ring row shows min/max as the players seated over the seats
                    min = _state.SeatsOf(t.TableNo).Count,
                    max = t.MaxSeat,
                    max_seat = t.MaxSeat,
                    start_time = Now(),
                    private_yn = t.Password != "",
                    vpip = t.VpipBps,
                });
            }
            // an ended tournament (End set, as the club's game data reads it) is no longer one of the club's games: the row has no ended state
            foreach (Tournament t in _state.Tournaments.Values.Where(x => x.ClubNo == club_no_ && x.End == 0).OrderBy(x => x.StartUtc))
            {
                long start = new DateTimeOffset(t.StartUtc).ToUnixTimeSeconds();
                // a sit-and-go starts when its seats fill, or when the game server's table fills them with the house player
                // (until then its row counts the players in max; an MTT row reads its most players there)
                bool sng = IsSng((_e_si_no)t.SiNo), started = sng ? t.Registered.Count >= t.MaxSeat || _state.TourTablesOf(t.TourNo).seats.Count > 0 : start <= Now();
                games.Add(new lcs._s_club_game_data
                {
                    si_no = (_e_si_no)t.SiNo,
                    gs_no = 1,
                    tour_no = t.TourNo,
                    name = t.Name,
                    // the row adds the fee (bb), and a bounty tournament's bounty (sb), to the buy-in's part that goes to the prize pool
                    buyin = t.PoolBuyIn,
                    prize_pool = TotalPrize(t),
                    sb = (int)t.Bounty,
                    bb = (int)t.Fee,
                    bounty_ty = (RALVEREL.tour._e_bounty)t.BountyTy,
                    is_start = started,
                    start_time = start,
                    start_reg_time = t.RegStart != 0 ? t.RegStart : Now(),
                    max_seat = t.MaxSeat,
                    min = t.Registered.Count,
                    max = sng ? t.Registered.Count : t.MaxPlayers,
                    state = started ? RALVEREL.tour._e_state.play : t.RegStart > Now() ? RALVEREL.tour._e_state.view : RALVEREL.tour._e_state.reg,
                    pin_of_top = _state.ClubAdmin.Hosts.TryGetValue(t.TourNo, out HostConf h) && h.PinOfTop,
                    multiday_no = t.MultidayNo,
                    mutiday_step = (RALVEREL.tour._e_multiday_step)t.MultidayStep,
                    satellite_next_tour_no = t.SatTarget,
                    satellite_stage = (RALVEREL.tour._e_satellite_stage)t.ClubStage,
                });
            }
            // pinned games first (a stable sort: the rest keep their order)
            games = games.OrderByDescending(g => g.pin_of_top).ToList();
            // the game opens its filters only while is_view_none is set ("There are no tables." otherwise): the club has games
            bool any = games.Count > 0;
            if (keep_ != null) games = games.Where(keep_).ToList();
            int size = page_size_ > 0 ? page_size_ : games.Count;
            return new lcs_club.P_Club_Game_List_Update_INFO
            {
                err_cd = _e_err_t.no_error,
                view_uid = view_uid_,
                club_no = club_no_,
                s_idx = s_idx_,
                total_cnt = games.Count,
                is_view_none = any,
                is_reg_view_list = is_reg_,
                datas = games.Skip(Math.Max(0, s_idx_)).Take(size).ToList(),
            };
        }

        /// <summary>A club's games or size changed: the club's lounge, its game-list watchers and the home lists hear of it
        /// (not the members just joined (new_): their approval asks for their whole list, which holds the club).</summary>
        private void ClubChanged(Club c_, List<long> new_ = null)
        {
            foreach (var kv in _gameListViews.Where(x => x.Value.Key == c_.ClubNo).ToList())
                kv.Key.Link.Send(GameListInfo(c_.ClubNo, 0, 0, kv.Value.Value, true, _gameListKeeps.TryGetValue(kv.Key, out var keep) ? keep : null));
            var view = new lcs_club.P_Club_Lobby_View_Update_INFO { club_no = c_.ClubNo, players = c_.Members.Count, club_game_cnt = ClubGameCount(c_) };
            foreach (LobbySession s in _lounge.Where(x => x.Value == c_.ClubNo).Select(x => x.Key).ToList())
                s.Link.Send(view);
            var home = new lcs_club.P_Club_Main_Lobby_Update_INFO
            {
                list = new List<lcs._s_club_lobby_update_data> { new lcs._s_club_lobby_update_data { club_no = c_.ClubNo, club_game_cnt = ClubGameCount(c_), players = c_.Members.Count } },
            };
            foreach (LobbySession s in _sessions.Where(x => x.Account != null && c_.Members.ContainsKey(x.Account.UserNo) && new_?.Contains(x.Account.UserNo) != true).ToList())
                s.Link.Send(home);
        }

        private void Forget(LobbySession s_)
        {
            _lounge.Remove(s_);
            _gameListViews.Remove(s_);
            _gameListKeeps.Remove(s_);
            _rgDetail.Remove(s_);
            foreach (var v in _tourViews.Keys.Where(k => k.Item1 == s_).ToList()) _tourViews.Remove(v);
        }
        #endregion

        #region home list and banners
        private void ClubMainLobbyEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Main_Lobby_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_club.P_Club_Main_Lobby_End_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
        }

        private List<lcs.P_Banner> Banners()
        {
            return _state.Banners.Select(b => new lcs.P_Banner { banner_ty = (_e_banner)b.Type, link_txt = b.LinkTxt, link_no = b.LinkNo, link_stage = (RALVEREL.tour._e_satellite_stage)b.LinkStage, img = b.Img }).ToList();
        }

        private void BannerGetTour(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Banner_Get_Tour_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_msg.P_Banner_Get_Tour_RES { banner_ty = req.banner_ty, link_no = req.link_no, link_stage = req.link_stage, find_tour = new List<lcs_base._s_open_tour_base>() };
            Tournament t;
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Banners.Any(b => b.Type == (byte)req.banner_ty && b.LinkNo == req.link_no) || !_state.Tournaments.TryGetValue(req.link_no, out t))
                res.err_cd = _e_err_t.common_no_found;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.find_tour.Add(new lcs_base._s_open_tour_base
                {
                    si_no = (_e_si_no)t.SiNo,
                    tour_no = t.TourNo,
                    name = t.Name,
                    name_color = "",
                    time_start = new DateTimeOffset(t.StartUtc).ToUnixTimeSeconds(),
                    buyin_txt = (t.BuyIn / 100m).ToString("#,0.##", System.Globalization.CultureInfo.InvariantCulture),
                    satellite_stage = req.link_stage,
                });
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region create a club
        private bool OwnsAClub(Account a_) => _state.Clubs.Values.Any(c => c.OwnerUserNo == a_.UserNo);

        private long Jewels(Account a_) => a_.Balances.TryGetValue((byte)_e_currency.jewel, out long v) ? v : 0;

        private void ClubCreateBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Create_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Create_Before_RES();
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (MyClubs(s_.Account).Count >= ClubJoinMax) res.err_cd = _e_err_t.club_max_cnt;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.is_must_step2 = OwnsAClub(s_.Account);
                res.create_cost = res.is_must_step2 ? ClubCreateCost : 0;
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Checks a new club's name; no_error when the club may be made.</summary>
        private _e_err_t CanCreate(LobbySession s_, string name_)
        {
            if (s_.Account == null) return _e_err_t.not_login;
            if (BadClubName(name_)) return _e_err_t.invalid_club_name_length;
            if (_state.Clubs.Values.Any(c => string.Equals(c.Name, name_.Trim(), StringComparison.OrdinalIgnoreCase))) return _e_err_t.club_Already_used;
            if (MyClubs(s_.Account).Count >= ClubJoinMax) return _e_err_t.club_max_cnt;
            return _e_err_t.no_error;
        }

        private Club NewClubOf(LobbySession s_, string name_, string notice_, string img_, string cover_)
        {
            Club c = _state.NewClub(name_.Trim(), s_.Account.UserNo);
            c.Notice = notice_ ?? "";
            c.More.Img = img_ ?? "";
            c.More.CoverImg = cover_ ?? "";
            c.More.Country = string.IsNullOrEmpty(s_.Account.Country) ? "US" : s_.Account.Country;
            SeedClubMembership(c.ClubNo);
            Console.WriteLine("[ls] club " + c.ClubNo + " \"" + c.Name + "\" created by " + s_.Account.UserNo);
            return c;
        }

        private void ClubCreate(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Create_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Create_RES { err_cd = CanCreate(s_, req.club_name) };
            // a second own club goes through step 2, which charges for it
            if (res.err_cd == _e_err_t.no_error && OwnsAClub(s_.Account)) res.err_cd = _e_err_t.club_create_not_money;
            res.club_info = res.err_cd == _e_err_t.no_error ? ClubInfo(NewClubOf(s_, req.club_name, req.club_notice, req.club_img, req.club_cover_img)) : new lcs._s_club_info();
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubCreateStep2(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Create_Step2_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Create_Step2_RES { err_cd = CanCreate(s_, req.club_name), club_info = new lcs._s_club_info() };
            if (res.err_cd == _e_err_t.no_error)
            {
                long cost = OwnsAClub(s_.Account) ? ClubCreateCost : 0;
                if (Jewels(s_.Account) < cost) res.err_cd = _e_err_t.club_create_not_money;
                else
                {
                    s_.Account.Balances[(byte)_e_currency.jewel] = Jewels(s_.Account) - cost;
                    res.club_create_cost = cost;
                    res.club_info = ClubInfo(NewClubOf(s_, req.club_name, req.club_notice, req.club_img, req.club_cover_img));
                    // the account's club list goes first: the completion popup reads the new club from it
                    SendClubList(s_, new lcs_club.P_Club_Main_Lobby_Start_REQ { is_requset_club_list = true });
                }
            }
            if (s_.Account != null) res.jewel = Jewels(s_.Account);
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region find and join a club
        private Club FindClub(string name_or_id_)
        {
            string key = (name_or_id_ ?? "").Trim();
            if (key.Length == 0) return null;
            return _state.Clubs.Values.FirstOrDefault(c => ClubIdOf(c.ClubNo) == key)
                   ?? _state.Clubs.Values.FirstOrDefault(c => string.Equals(c.Name, key, StringComparison.OrdinalIgnoreCase));
        }

        private void ClubJoinSearch(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Join_Search_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Join_Search_RES { referrer_user_id = req.referrer_user_id ?? "" };
            Club c = FindClub(req.club_name_or_id);
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (c == null) res.err_cd = _e_err_t.common_no_found;
            else if (c.Members.ContainsKey(s_.Account.UserNo)) res.err_cd = _e_err_t.club_Already_join;
            else
            {
                Account master;
                _state.Accounts.TryGetValue(c.OwnerUserNo, out master);
                res.err_cd = _e_err_t.no_error;
                res.is_auto_approve = c.More.AutoApprove;
                res.club_no = c.ClubNo;
                res.club_id = ClubIdOf(c.ClubNo);
                res.club_name = c.Name;
                res.union_name = "";
                res.country_code = c.More.Country;
                res.club_img = c.More.Img;
                res.club_img_prev = c.More.Img;
                res.club_user_cnt = c.Members.Count;
                res.master_name = master?.Nickname ?? "";
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubJoin(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Join_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Join_RES();
            Club c;
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Clubs.TryGetValue(req.club_no, out c)) res.err_cd = _e_err_t.common_no_found;
            else if (c.Members.ContainsKey(s_.Account.UserNo)) res.err_cd = _e_err_t.club_Already_join;
            else if (c.More.Applicants.Any(x => x.Key == s_.Account.UserNo)) res.err_cd = _e_err_t.club_Already_apply;
            else if (MyClubs(s_.Account).Count >= ClubJoinMax) res.err_cd = _e_err_t.club_join_cnt;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.is_auto_approve = c.More.AutoApprove;
                if (c.More.AutoApprove)
                {
                    _state.Join(c, s_.Account.UserNo);
                    s_.Link.Send(res, req.request_uid);
                    s_.Link.Send(new lcs_club.P_Club_Join_Approve_INFO { club_no = c.ClubNo, is_approve = true });
                    PostClubInbox(s_.Account.UserNo, c, InboxJoinApproved);
                    ClubChanged(c, new List<long> { s_.Account.UserNo });
                    return;
                }
                c.More.Applicants.Add(new KeyValuePair<long, KeyValuePair<string, string>>(s_.Account.UserNo, new KeyValuePair<string, string>(req.club_Apply_memo ?? "", req.referrer_user_id ?? "")));
                foreach (LobbySession m in SessionsOf(c.OwnerUserNo))
                    m.Link.Send(new lcs_club.P_Club_Join_INFO { club_no = c.ClubNo });
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region the club lobby
        private void ClubLobbyViewEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Lobby_View_End_REQ();
            if (!Read(req, po_)) return;
            s_.ViewClubNo = 0;
            s_.Link.Send(new lcs_club.P_Club_Lobby_View_End_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
        }

        /// <summary>Called by Club_Game_List_Start: a registered view hears of later changes until its end.</summary>
        private void WatchGameList(LobbySession s_, lcs_club.P_Club_Game_List_Start_REQ req_, Func<lcs._s_club_game_data, bool> keep_)
        {
            if (!req_.is_reg_view_list) return;
            _gameListViews[s_] = new KeyValuePair<int, int>(req_.club_no, req_.view_uid);
            _gameListKeeps[s_] = keep_;
        }

        private void ClubGameListEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Game_List_End_REQ();
            if (!Read(req, po_)) return;
            KeyValuePair<int, int> v;
            if (_gameListViews.TryGetValue(s_, out v) && v.Key == req.club_no && v.Value == req.view_uid) _gameListViews.Remove(s_);
            s_.Link.Send(new lcs_club.P_Club_Game_List_End_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error, club_no = req.club_no, view_uid = req.view_uid }, req.request_uid);
        }

        private void ClubGetBalance(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Get_Balance_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Get_Balance_RES { relay_gc_key = req.relay_gc_key, datas = new List<lcs.P_Club_Balance>() };
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else
            {
                res.err_cd = _e_err_t.no_error;
                IEnumerable<int> wanted = req.club_no_list != null && req.club_no_list.Count > 0 ? req.club_no_list : s_.Account.Clubs;
                foreach (int n in wanted)
                {
                    Club c;
                    long chips;
                    if (_state.Clubs.TryGetValue(n, out c) && c.Members.TryGetValue(s_.Account.UserNo, out chips))
                        res.datas.Add(new lcs.P_Club_Balance { club_no = n, club_chip = chips, club_balance = chips });
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubPopupNoticeGet(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Popup_Notice_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Popup_Notice_Get_RES { club_no = req.club_no };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                long now = Now();
                res.is_exist_popup_notice = c.More.PopupVer > 0 && (c.More.PopupStart == 0 || c.More.PopupStart <= now) && (c.More.PopupEnd == 0 || now <= c.More.PopupEnd);
                res.title = res.is_exist_popup_notice ? c.More.PopupTitle : "";
                res.body = res.is_exist_popup_notice ? c.More.PopupBody : "";
                res.notice_ver = c.More.PopupVer;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubLoungeJoin(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Lounge_Join_INFO();
            if (!Read(req, po_)) return;
            if (req.is_join && MemberClub(s_, req.club_no, out _) != null) _lounge[s_] = req.club_no;
            else if (!req.is_join && _lounge.TryGetValue(s_, out int n) && n == req.club_no) _lounge.Remove(s_);
        }
        #endregion

        #region ring details and the wait list
        private List<long> WaitList(Club c_, int table_no_)
        {
            List<long> w;
            if (!c_.More.WaitLists.TryGetValue(table_no_, out w)) c_.More.WaitLists[table_no_] = w = new List<long>();
            return w;
        }

        private lcs_club.P_Club_RG_Detail_Update_INFO RgDetail(TableConf t_, long user_no_)
        {
            List<long> w = WaitList(_state.Clubs[t_.ClubNo], t_.TableNo);
            var info = new lcs_club.P_Club_RG_Detail_Update_INFO
            {
                err_cd = _e_err_t.no_error,
                table_no = t_.TableNo,
                dealer_seat = -1,
                sb_seat = -1,
                bb_seat = -1,
                // the list opens once every seat is taken
                wait_list_on = w.Count > 0 || _state.SeatsOf(t_.TableNo).Count >= t_.MaxSeat,
                wait_user_cnt = w.Count,
                is_reg = w.Contains(user_no_),
                reg_order_num = w.IndexOf(user_no_) + 1,
                list = new List<lcs._s_table_view_user_data>(),
            };
            foreach (var seat in _state.SeatsOf(t_.TableNo))
            {
                Account a = null;
                if (seat.user_no != 0) _state.Accounts.TryGetValue(seat.user_no, out a);
                info.list.Add(new lcs._s_table_view_user_data { seat = (sbyte)seat.seat, name = seat.name, chip = seat.chips, country_code = a?.Country ?? "", user_img = a?.Img ?? "", user_img_prev = a?.Img ?? "" });
            }
            return info;
        }

        private void ClubRgDetailStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_RG_Detail_Start_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_RG_Detail_Start_RES { club_no = req.club_no, table_no = req.table_no };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            TableConf t = null;
            if (c != null && (!c.Tables.Contains(req.table_no) || !_state.Tables.TryGetValue(req.table_no, out t))) res.err_cd = _e_err_t.common_no_found;
            else if (c != null && !string.IsNullOrEmpty(t.Password) && !t.PasswordOk.Contains(s_.Account.UserNo)) res.err_cd = _e_err_t.club_must_check_pwd;
            if (t != null) res.private_yn = !string.IsNullOrEmpty(t.Password);
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            _rgDetail[s_] = t.TableNo;
            s_.Link.Send(RgDetail(t, s_.Account.UserNo));
        }

        private void ClubRgDetailEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_RG_Detail_End_REQ();
            if (!Read(req, po_)) return;
            _rgDetail.Remove(s_);
            s_.Link.Send(new lcs_club.P_Club_RG_Detail_End_RES { err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
        }

        /// <summary>Everyone looking at a table's details hears its new wait list.</summary>
        private void RgDetailChanged(TableConf t_)
        {
            foreach (var kv in _rgDetail.Where(x => x.Value == t_.TableNo && x.Key.Account != null).ToList())
                kv.Key.Link.Send(RgDetail(t_, kv.Key.Account.UserNo));
        }

        private void ClubWaitListAdd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_RG_Detail_Wait_List_Add_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_RG_Detail_Wait_List_Add_RES { table_no = req.table_no, club_no = req.club_no };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            TableConf t = null;
            if (c != null && (!c.Tables.Contains(req.table_no) || !_state.Tables.TryGetValue(req.table_no, out t))) res.err_cd = _e_err_t.common_no_found;
            else if (c != null)
            {
                res.balance = c.Members[s_.Account.UserNo];
                res.min_buyin = t.BuyinMin;
                if (res.balance < t.BuyinMin) res.err_cd = _e_err_t.ls_gs_buyin_insufficient_chip;
                else
                {
                    List<long> w = WaitList(c, t.TableNo);
                    if (!w.Contains(s_.Account.UserNo)) w.Add(s_.Account.UserNo);
                    res.reg_order_num = w.IndexOf(s_.Account.UserNo) + 1;
                }
            }
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            RgDetailChanged(t);
            // a seat that is already free goes to the first in line at once
            if (_state.SeatsOf(t.TableNo).Count < t.MaxSeat) CallWaiting(t);
        }

        private void ClubWaitListCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_RG_Detail_Wait_List_Cancel_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_RG_Detail_Wait_List_Cancel_RES { table_no = req.table_no };
            TableConf t;
            Club c = null;
            if (s_.Account == null) res.err_cd = _e_err_t.not_login;
            else if (!_state.Tables.TryGetValue(req.table_no, out t) || !_state.Clubs.TryGetValue(t.ClubNo, out c)) res.err_cd = _e_err_t.common_no_found;
            else
            {
                List<long> w = WaitList(c, t.TableNo);
                w.Remove(s_.Account.UserNo);
                res.err_cd = _e_err_t.no_error;
                res.wait_list_on = w.Count > 0 || _state.SeatsOf(t.TableNo).Count >= t.MaxSeat;
                res.wait_user_cnt = w.Count;
            }
            s_.Link.Send(res, req.request_uid);
            if (c != null) RgDetailChanged(_state.Tables[req.table_no]);
        }

        /// <summary>The first of the table's wait list is told to come and sit (Ring_Enter_CMD); the list moves on.</summary>
        private void CallWaiting(TableConf t_)
        {
            Club c;
            if (!_state.Clubs.TryGetValue(t_.ClubNo, out c)) return;
            List<long> w = WaitList(c, t_.TableNo);
            while (w.Count > 0)
            {
                long user_no = w[0];
                w.RemoveAt(0);
                List<LobbySession> to = SessionsOf(user_no).ToList();
                if (to.Count == 0) continue;
                foreach (LobbySession s in to)
                {
                    s.Link.Send(new lcs_sys.P_Ring_Enter_CMD
                    {
                        gs_no = 1,
                        si_no = (_e_si_no)t_.SiNo,
                        name = t_.Name,
                        max_seat = t_.MaxSeat,
                        sb = (int)t_.SB,
                        bb = (int)t_.BB,
                        ante = (int)t_.Ante,
                        table_no = t_.TableNo,
                        club_no = t_.ClubNo,
                        seat_cmd_ty = _e_seat_cmd.wait_list,
                    });
                }
                break;
            }
            RgDetailChanged(t_);
        }

        private void SeatFreed(int table_no_)
        {
            TableConf t;
            if (_state.Tables.TryGetValue(table_no_, out t)) CallWaiting(t);
        }
        #endregion

        #region edit the club
        private void ClubNameEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Name_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Name_Edit_RES { club_no = req.club_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            bool rename = !string.IsNullOrEmpty(req.club_name);
            if (c != null && rename && BadClubName(req.club_name)) res.err_cd = _e_err_t.invalid_club_name_length;
            else if (c != null && rename && _state.Clubs.Values.Any(x => x != c && string.Equals(x.Name, req.club_name.Trim(), StringComparison.OrdinalIgnoreCase))) res.err_cd = _e_err_t.club_Already_used;
            else if (c != null)
            {
                if (rename) c.Name = req.club_name.Trim();
                if (!string.IsNullOrEmpty(req.club_img)) c.More.Img = req.club_img;
                res.club_name = rename ? c.Name : "";
                res.club_img = string.IsNullOrEmpty(req.club_img) ? "" : c.More.Img;
                res.club_img_prev = res.club_img;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubLogoEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Logo_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Logo_Edit_RES { club_no = req.club_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                if (!string.IsNullOrEmpty(req.img)) c.More.Img = req.img;
                if (!string.IsNullOrEmpty(req.cover_img)) c.More.CoverImg = req.cover_img;
                res.img = res.img_prev = c.More.Img;
                res.cover_img = res.cover_img_prev = c.More.CoverImg;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubNoticeEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Notice_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Notice_Edit_RES { club_no = req.club_no, club_notice = req.club_notice ?? "" };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null) c.Notice = req.club_notice ?? "";
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubPopupNoticeLoad(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Popup_Notice_Load_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Popup_Notice_Load_RES { club_no = req.club_no, title = "", body = "" };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                res.title = c.More.PopupTitle;
                res.body = c.More.PopupBody;
                res.start_time = c.More.PopupStart;
                res.end_time = c.More.PopupEnd;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubPopupNoticeEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Popup_Notice_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Popup_Notice_Edit_RES { club_no = req.club_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && req.end_time != 0 && req.end_time < req.start_time) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                c.More.PopupTitle = req.title ?? "";
                c.More.PopupBody = req.body ?? "";
                c.More.PopupStart = req.start_time;
                c.More.PopupEnd = req.end_time;
                c.More.PopupVer++;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubEditCurrencySymbol(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Edit_Currency_Symbol_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Edit_Currency_Symbol_RES { club_no = req.club_no, relay_prev_symbol = req.relay_prev_symbol, curr_symbol = req.curr_symbol };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && !Enum.IsDefined(typeof(_e_currency_symbol), req.curr_symbol)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null) c.More.CurrencySymbol = (byte)req.curr_symbol;
            s_.Link.Send(res, req.request_uid);
            if (c != null && res.err_cd == _e_err_t.no_error) TellCurrencySymbol(c);
        }

        private void ClubTimeZoneEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Admin_Time_Zone_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Admin_Time_Zone_Edit_RES { club_no = req.club_no, time_zone_minute = req.time_zone_minute };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && (req.time_zone_minute < -12 * 60 || req.time_zone_minute > 14 * 60)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null) c.More.TimeZoneMinute = req.time_zone_minute;
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region leave and disband
        private void ClubLeave(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Leave_Club_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Leave_Club_RES { club_no = req.club_no };
            Club c = MemberClub(s_, req.club_no, out res.err_cd);
            if (c != null && c.OwnerUserNo == s_.Account.UserNo) res.err_cd = _e_err_t.club_master_not_leave;
            else if (c != null && req.club_id != ClubIdOf(c.ClubNo)) res.err_cd = _e_err_t.club_club_id;
            else if (c != null)
            {
                c.Members.Remove(s_.Account.UserNo);
                s_.Account.Clubs.Remove(c.ClubNo);
                foreach (List<long> w in c.More.WaitLists.Values) w.Remove(s_.Account.UserNo);
                if (_lounge.TryGetValue(s_, out int n) && n == c.ClubNo) Forget(s_);
            }
            s_.Link.Send(res, req.request_uid);
            if (c != null && res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        private void ClubDisband(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Disband_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Disband_RES { club_no = req.club_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && c.ClubNo == _state.HouseClubNo) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null && req.club_id != ClubIdOf(c.ClubNo)) res.err_cd = _e_err_t.club_club_id;
            else if (c != null)
            {
                _state.Clubs.Remove(c.ClubNo);
                foreach (long u in c.Members.Keys)
                    if (_state.Accounts.TryGetValue(u, out Account a)) a.Clubs.Remove(c.ClubNo);
                foreach (int t in c.Tables) _state.Tables.Remove(t);
                foreach (int t in _state.Tournaments.Values.Where(x => x.ClubNo == c.ClubNo).Select(x => x.TourNo).ToList()) _state.Tournaments.Remove(t);
                foreach (LobbySession s in _lounge.Where(x => x.Value == c.ClubNo).Select(x => x.Key).ToList()) Forget(s);
                foreach (LobbySession s in _gameListViews.Where(x => x.Value.Key == c.ClubNo).Select(x => x.Key).ToList()) Forget(s);
                Console.WriteLine("[ls] club " + c.ClubNo + " disbanded");
            }
            s_.Link.Send(res, req.request_uid);
            // the other members online are out of the club: they leave its lobby and their home list is asked again
            if (c != null && res.err_cd == _e_err_t.no_error)
                foreach (long u in c.Members.Keys.Where(x => x != s_.Account.UserNo))
                    foreach (LobbySession m in SessionsOf(u)) m.Link.Send(new lcs_club.P_Club_Member_Del_INFO { club_no = c.ClubNo });
            if (c != null && res.err_cd == _e_err_t.no_error) foreach (long u in c.Members.Keys.Where(x => x != s_.Account.UserNo)) PostClubInbox(u, c, InboxClubDisbanded);
        }
        #endregion

        #region game templates and club games
        private static bool IsRing(_e_si_no si_) => (int)si_ >= 100 && (int)si_ < 200;
        private static bool IsMtt(_e_si_no si_) => (int)si_ >= 200 && (int)si_ < 300;
        private static bool IsSng(_e_si_no si_) => (int)si_ >= 300 && (int)si_ < 400;

        private static bool InGameType(ClubTemplate t_, _e_templ_gametype ty_)
        {
            switch (ty_)
            {
                case _e_templ_gametype.none: return true;
                case _e_templ_gametype.mtt: return t_.Mtt != null;
                case _e_templ_gametype.sng: return t_.Sng != null;
                case _e_templ_gametype.nlh_ring: return t_.Ring != null && (t_.SiNo == (ushort)_e_si_no.RING || t_.SiNo == (ushort)_e_si_no.HO_RING);
                case _e_templ_gametype.plo_ring: return t_.Ring != null && t_.SiNo != (ushort)_e_si_no.RING && t_.SiNo != (ushort)_e_si_no.SHO_RING && t_.SiNo != (ushort)_e_si_no.HO_RING;
                case _e_templ_gametype.sho_ring: return t_.Ring != null && t_.SiNo == (ushort)_e_si_no.SHO_RING;
            }
            return t_.Ring != null;
        }

        private static lcs._s_club_templ_base TemplBase(ClubTemplate t_)
        {
            var b = new lcs._s_club_templ_base { si_no = (_e_si_no)t_.SiNo, template_no = t_.TemplateNo };
            if (t_.Ring != null)
            {
                b.name = t_.Ring.name; b.sb = t_.Ring.sb; b.bb = t_.Ring.bb; b.ante = t_.Ring.ante;
                b.gameLengthMins = t_.Ring.game_length_minute; b.max_seat = (byte)t_.Ring.max_players; b.is_union_game = t_.Ring.is_union_game;
                b.private_yn = !string.IsNullOrEmpty(t_.Ring.private_pwd); b.restrict_gps = t_.Ring.restrict_gps_yn; b.restrict_ip = t_.Ring.restrict_ip_yn;
                b.restrict_vpip = t_.Ring.restrict_vpip_bps > 0; b.straddle_yn = t_.Ring.straddle_yn; b.double_board_yn = t_.Ring.double_board_yn; b.bomb_pot_ty = t_.Ring.bomb_pot_ty;
            }
            else if (t_.Sng != null)
            {
                b.name = t_.Sng.name; b.max_seat = t_.Sng.table_max_seat; b.is_union_game = t_.Sng.is_union_game; b.private_yn = !string.IsNullOrEmpty(t_.Sng.private_pwd);
                // the row's buy-in (sb) and fee (bb)
                b.sb = (int)t_.Sng.buyin_cost.buyin; b.bb = (int)t_.Sng.buyin_cost.fee;
            }
            else if (t_.Mtt != null)
            {
                b.name = t_.Mtt.name; b.max_seat = t_.Mtt.table_max_seat; b.is_union_game = t_.Mtt.is_union_game; b.private_yn = !string.IsNullOrEmpty(t_.Mtt.private_pwd); b.bounty_ty = t_.Mtt.bount_ty;
                // the row's buy-in (its prize pool's part, sb; its bounty, ante), fee (bb) and prize (the guarantee, in gameLengthMins)
                var v = new Tournament { BuyIn = t_.Mtt.buyin_cost.buyin, BountyTy = (byte)t_.Mtt.bount_ty, BountyAmt = (byte)t_.Mtt.bounty_amt_ty };
                b.sb = (int)v.PoolBuyIn; b.ante = (int)v.Bounty; b.bb = (int)t_.Mtt.buyin_cost.fee; b.gameLengthMins = t_.Mtt.guaranteed;
            }
            return b;
        }

        private ClubTemplate FindTemplate(Club c_, int template_no_) => c_?.More.Templates.FirstOrDefault(t => t.TemplateNo == template_no_);

        private void ClubCreateGameBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Create_Game_Before_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Create_Game_Before_RES { club_no = req.club_no, is_union = req.is_union };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            // a union's own club, and a club of it the union gave the right to, may create the union's games
            byte state = 0;
            UnionConf u = c == null ? null : UnionOf(c.ClubNo, out state);
            res.can_create_union_game = u != null && state == 1 && (u.OwnerClubNo == c.ClubNo || u.CreateTable.Contains(c.ClubNo));
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubTemplList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Templ_List_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Templ_List_RES { templ_game_ty = req.templ_game_ty, club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, list = new List<lcs._s_club_templ_base>() };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                List<ClubTemplate> all = c.More.Templates.Where(t => InGameType(t, req.templ_game_ty)).ToList();
                res.total_cnt = all.Count;
                res.list = all.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : all.Count).Select(TemplBase).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubTemplDelete(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Templ_Delete_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Templ_Delete_RES { club_no = req.club_no, si_no = req.si_no, template_no = req.template_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            ClubTemplate t = FindTemplate(c, req.template_no);
            if (c != null && t == null) res.err_cd = _e_err_t.common_no_found;
            else if (c != null) c.More.Templates.Remove(t);
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubRingTemplDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Ring_Templ_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Ring_Templ_Detail_RES { club_no = req.club_no, template_no = req.template_no, temp = new lcs._s_club_rg_templ() };
            ClubTemplate t = FindTemplate(MasterClub(s_, req.club_no, out res.err_cd), req.template_no);
            if (res.err_cd == _e_err_t.no_error && t?.Ring == null) res.err_cd = _e_err_t.common_no_found;
            else if (t != null) { res.temp = t.Ring; res.si_no = (_e_si_no)t.SiNo; }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubSngTemplDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Sng_Templ_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Sng_Templ_Detail_RES { club_no = req.club_no, template_no = req.template_no, temp = new lcs._s_club_sng_templ { buyin_cost = new lcs_base.P_MTT_Buyin_Cost() } };
            ClubTemplate t = FindTemplate(MasterClub(s_, req.club_no, out res.err_cd), req.template_no);
            if (res.err_cd == _e_err_t.no_error && t?.Sng == null) res.err_cd = _e_err_t.common_no_found;
            else if (t != null) { res.temp = t.Sng; res.si_no = (_e_si_no)t.SiNo; }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMttTemplDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Mtt_Templ_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Mtt_Templ_Detail_RES { club_no = req.club_no, template_no = req.template_no, temp = new lcs._s_club_mtt_templ { buyin_cost = new lcs_base.P_MTT_Buyin_Cost(), re_entry_cost_list = new List<lcs_base.P_MTT_Buyin_Cost>() } };
            ClubTemplate t = FindTemplate(MasterClub(s_, req.club_no, out res.err_cd), req.template_no);
            if (res.err_cd == _e_err_t.no_error && t?.Mtt == null) res.err_cd = _e_err_t.common_no_found;
            else if (t != null) { res.temp = t.Mtt; res.si_no = (_e_si_no)t.SiNo; }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Saves a template: a new one (is_create) gets the next number, else the one with the same number is replaced.</summary>
        private _e_err_t SaveTemplate(Club c_, bool is_create_, int template_no_, ClubTemplate t_)
        {
            if (is_create_)
            {
                t_.TemplateNo = c_.More.NextTemplateNo++;
                c_.More.Templates.Add(t_);
                return _e_err_t.no_error;
            }
            int i = c_.More.Templates.FindIndex(x => x.TemplateNo == template_no_);
            if (i < 0) return _e_err_t.common_no_found;
            t_.TemplateNo = template_no_;
            c_.More.Templates[i] = t_;
            return _e_err_t.no_error;
        }

        private void ClubRingTemplSave(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Ring_Templ_Save_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Ring_Templ_Save_RES { club_no = req.club_no, si_no = req.si_no, is_create = req.is_create };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && (!IsRing(req.si_no) || req.temp == null || string.IsNullOrWhiteSpace(req.temp.name) || req.temp.sb <= 0 || req.temp.bb < req.temp.sb)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                res.err_cd = SaveTemplate(c, req.is_create, req.temp.template_no, new ClubTemplate { SiNo = (ushort)req.si_no, Ring = req.temp });
                if (res.err_cd == _e_err_t.no_error) req.temp.template_no = c.More.Templates.Last(x => x.Ring == req.temp).TemplateNo;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubSngTemplSave(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Sng_Templ_Save_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Sng_Templ_Save_RES { club_no = req.club_no, si_no = req.si_no, is_create = req.is_create };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && (!IsSng(req.si_no) || req.temp == null || string.IsNullOrWhiteSpace(req.temp.name))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                res.err_cd = SaveTemplate(c, req.is_create, req.temp.template_no, new ClubTemplate { SiNo = (ushort)req.si_no, Sng = req.temp });
                if (res.err_cd == _e_err_t.no_error) req.temp.template_no = c.More.Templates.Last(x => x.Sng == req.temp).TemplateNo;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMttTemplSave(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Mtt_Templ_Save_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Mtt_Templ_Save_RES { club_no = req.club_no, si_no = req.si_no, is_create = req.is_create };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && (!IsMtt(req.si_no) || req.temp == null || string.IsNullOrWhiteSpace(req.temp.name))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                res.err_cd = SaveTemplate(c, req.is_create, req.temp.template_no, new ClubTemplate { SiNo = (ushort)req.si_no, Mtt = req.temp });
                if (res.err_cd == _e_err_t.no_error) req.temp.template_no = c.More.Templates.Last(x => x.Mtt == req.temp).TemplateNo;
            }
            s_.Link.Send(res, req.request_uid);
        }

        private TableConf NewRing(Club c_, _e_si_no si_, string name_, int sb_, int bb_, int ante_, int min_mul_, int max_mul_, int max_players_, int action_time_)
        {
            byte seats = (byte)Math.Clamp(max_players_, 2, 10);
            TableConf t = _state.NewTable(c_, string.IsNullOrWhiteSpace(name_) ? "Ring " + bb_ : name_, (ushort)si_, seats, sb_, bb_,
                (long)bb_ * Math.Max(1, min_mul_), (long)bb_ * Math.Max(Math.Max(1, min_mul_), max_mul_));
            t.Ante = ante_;
            if (action_time_ > 0) t.ActionSeconds = action_time_;
            return t;
        }

        private Tournament NewTour(Club c_, _e_si_no si_, string name_, long buyin_, long start_dt_, byte seats_, int start_chip_)
        {
            DateTime start = start_dt_ > 0 ? DateTimeOffset.FromUnixTimeSeconds(start_dt_).UtcDateTime : DateTime.UtcNow;
            Tournament t = _state.NewTournament(c_, name_, buyin_, start);
            t.SiNo = (ushort)si_;
            t.MaxSeat = seats_ > 0 ? seats_ : (byte)9;
            if (start_chip_ > 0) t.StartChip = start_chip_;
            // a sit-and-go has no re-entry: its last player in wins once the others are out
            if (IsSng(si_)) t.ReEntries = 0;
            return t;
        }

        private void ClubRingTemplCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Ring_Templ_Create_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Ring_Templ_Create_Game_RES { club_no = req.club_no, si_no = req.si_no, template_no = req.template_no, option_no_list = new List<int>() };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            ClubTemplate tp = FindTemplate(c, req.template_no);
            if (c != null && tp?.Ring == null) res.err_cd = _e_err_t.common_no_found;
            else if (c != null)
            {
                lcs._s_club_rg_templ r = tp.Ring;
                for (int i = 0; i < Math.Max(1, req.create_cnt); ++i)
                {
                    TableConf ring = NewRing(c, (_e_si_no)tp.SiNo, r.name, r.sb, r.bb, r.ante, r.min_buyin_multiply, r.max_buyin_multiply, r.max_players, r.action_time);
                    ring.AuthoBuyin = r.autho_buyin_yn;
                    ring.AutoStartCnt = r.auto_start_player_cnt;
                    ring.GameLength = r.game_length_minute;
                    res.option_no_list.Add(ring.TableNo);
                }
            }
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        private void ClubSngTemplCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Sng_Templ_Create_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Sng_Templ_Create_Game_RES { club_no = req.club_no, si_no = req.si_no, template_no = req.template_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            ClubTemplate tp = FindTemplate(c, req.template_no);
            if (c != null && tp?.Sng == null) res.err_cd = _e_err_t.common_no_found;
            // the template's values, as the form's
            else if (c != null) SngValues(NewTour(c, (_e_si_no)tp.SiNo, tp.Sng.name, tp.Sng.buyin_cost?.buyin ?? 0, 0, tp.Sng.table_max_seat, tp.Sng.start_chip),
                new lcs._s_club_sng_option { buyin_cost = tp.Sng.buyin_cost, payout_ty = tp.Sng.payout_ty, autho_buyin_yn = tp.Sng.autho_buyin_yn, auto_create_yn = tp.Sng.auto_create_yn });
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        private void ClubMttTemplCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Mtt_Templ_Create_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Mtt_Templ_Create_Game_RES { club_no = req.club_no, si_no = req.si_no, template_no = req.template_no, start_dt = req.start_dt, reg_start_dt = req.reg_start_dt };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            ClubTemplate tp = FindTemplate(c, req.template_no);
            if (c != null && tp?.Mtt == null) res.err_cd = _e_err_t.common_no_found;
            else if (c != null && req.start_dt != 0 && req.start_dt < Now()) res.err_cd = _e_err_t.club_tour_time_set_1;
            // the template's values, as the form's, and the registration start picked
            else if (c != null) res.mtt_tour_no = MttValues(NewTour(c, (_e_si_no)tp.SiNo, tp.Mtt.name, tp.Mtt.buyin_cost?.buyin ?? 0, req.start_dt, tp.Mtt.table_max_seat, tp.Mtt.start_chip), new lcs._s_club_mtt_option
            {
                buyin_cost = tp.Mtt.buyin_cost, guaranteed = tp.Mtt.guaranteed, re_entry_cnt = tp.Mtt.re_entry_cnt, re_entry_diff_buyin_yn = tp.Mtt.re_entry_diff_buyin_yn, re_entry_cost_list = tp.Mtt.re_entry_cost_list,
                lr_minute = tp.Mtt.lr_minute, reg_start_dt = req.reg_start_dt, bount_ty = tp.Mtt.bount_ty, bounty_amt_ty = tp.Mtt.bounty_amt_ty, payout_ty = tp.Mtt.payout_ty, min_players = tp.Mtt.min_players, max_players = tp.Mtt.max_players, pin_of_top = tp.Mtt.pin_of_top, autho_buyin_yn = tp.Mtt.autho_buyin_yn,
            }).TourNo;
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        private void ClubRingCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Ring_Create_Game_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Ring_Create_Game_RES();
            lcs._s_club_ringgame_option o = req.data ?? new lcs._s_club_ringgame_option();
            Club c = MasterClub(s_, o.club_no, out res.err_cd);
            if (c != null && (!IsRing(o.si_no) || o.sb <= 0 || o.bb < o.sb)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                TableConf ring = NewRing(c, o.si_no, o.name, o.sb, o.bb, o.ante, o.min_buyin_multiply, o.max_buyin_multiply, o.max_players, o.action_time);
                // the host's run-it-twice and insurance options go to the table (Club_Data_INFO rit_yn, aii_yn)
                ring.Rit = o.rit_yn;
                ring.Aii = o.insurance_yn;
                ring.AuthoBuyin = o.autho_buyin_yn;
                ring.GameLength = o.game_length_minute;
                res.option_no = ring.TableNo;
            }
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        private void ClubSngCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Sng_Create_Game_REQ();
            if (!Read(req, po_)) return;
            lcs._s_club_sng_option o = req.data ?? new lcs._s_club_sng_option();
            var res = new lcs_club.P_Club_Sng_Create_Game_RES { club_no = o.club_no };
            Club c = MasterClub(s_, o.club_no, out res.err_cd);
            if (c != null && (!IsSng(o.si_no) || string.IsNullOrWhiteSpace(o.name))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                SngValues(NewTour(c, o.si_no, o.name, o.buyin_cost?.buyin ?? 0, 0, o.table_max_seat, o.start_chip), o);
            }
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        /// <summary>A club sit-and-go's values from its form (or a saved template's): its fee, payout scheme and host settings.</summary>
        private Tournament SngValues(Tournament t_, lcs._s_club_sng_option o_)
        {
            t_.Fee = o_.buyin_cost?.fee ?? 0;
            t_.PayoutTy = o_.payout_ty;
            _state.ClubAdmin.Hosts[t_.TourNo] = new HostConf { AuthoBuyin = o_.autho_buyin_yn, AutoCreate = o_.auto_create_yn };
            return t_;
        }

        private void ClubMttCreateGame(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Mtt_Create_Game_REQ();
            if (!Read(req, po_)) return;
            lcs._s_club_mtt_option o = req.data ?? new lcs._s_club_mtt_option();
            var res = new lcs_club.P_Club_Mtt_Create_Game_RES { club_no = o.club_no };
            Club c = MasterClub(s_, o.club_no, out res.err_cd);
            if (c != null && (!IsMtt(o.si_no) || string.IsNullOrWhiteSpace(o.name))) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null && o.start_dt != 0 && o.start_dt < Now()) res.err_cd = _e_err_t.club_tour_time_set_1;
            else if (c != null)
            {
                // a multi-day tournament makes one day-1 flight per start time
                List<long> starts = o.multiday_day1_start_dt_list != null && o.multiday_day1_start_dt_list.Count > 0 ? o.multiday_day1_start_dt_list : new List<long> { o.start_dt };
                // and then its later days (the last is the final day); each keeps the event's number and its step
                bool multiday = o.multiday_day1_start_dt_list?.Count > 0;
                var more = o.multiday_day2_more_list ?? new List<lcs_base.P_Multiday_Day2_More>();
                int multiday_no = 0;
                Tournament target;
                _state.Tournaments.TryGetValue(o.satellite_next_tour_no, out target);
                for (int i = 0; i < starts.Count + (multiday ? more.Count : 0); ++i)
                {
                    long start = i < starts.Count ? starts[i] : more[i - starts.Count].start_dt;
                    Tournament t = MttValues(NewTour(c, o.si_no, o.name, o.buyin_cost?.buyin ?? 0, start, o.table_max_seat, o.start_chip), o);
                    if (multiday)
                    {
                        multiday_no = multiday_no == 0 ? t.TourNo : multiday_no;
                        t.MultidayNo = multiday_no;
                        t.MultidayStep = (byte)(i < starts.Count ? 1 + i : i == starts.Count + more.Count - 1 ? (int)RALVEREL.tour._e_multiday_step.day_final : 20 + 10 * (i - starts.Count));
                        t.MultidayEndLevel = i < starts.Count ? o.multiday_day1_end_blind_level : more[i - starts.Count].end_blind_level;
                    }
                    // a satellite feeds the picked MTT (which then shows its satellites)
                    if (target != null)
                    {
                        t.SatTarget = target.TourNo;
                        t.ClubStage = (byte)RALVEREL.tour._e_satellite_stage.stage_1;
                        target.ClubStage = (byte)RALVEREL.tour._e_satellite_stage.stage_final;
                    }
                }
                res.create_tour_cnt = starts.Count;
            }
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }

        /// <summary>A club MTT's values from its form (or a saved template's): host settings, fee, guarantee and re-entries (each re-entry's
        /// own cost: its row's), late registration's minutes and registration start, bounty (its kind, PKO or KO, and its share
        /// of the buy-in), payout scheme and least and most players.</summary>
        private Tournament MttValues(Tournament t, lcs._s_club_mtt_option o)
        {
            _state.ClubAdmin.Hosts[t.TourNo] = new HostConf { PinOfTop = o.pin_of_top, AuthoBuyin = o.autho_buyin_yn };
            t.Fee = o.buyin_cost?.fee ?? 0;
            t.Guarantee = o.guaranteed;
            t.ReEntries = o.re_entry_cnt;
            if (o.re_entry_diff_buyin_yn && o.re_entry_cost_list != null) t.ReEntryCosts = o.re_entry_cost_list.Select(r => (r.buyin, r.fee)).ToList();
            t.LrMinutes = o.lr_minute;
            t.RegStart = o.reg_start_dt;
            t.BountyTy = (byte)o.bount_ty;
            t.BountyAmt = (byte)o.bounty_amt_ty;
            t.PayoutTy = o.payout_ty;
            t.MaxPlayers = o.max_players;
            t.MinPlayers = o.min_players;
            return t;
        }
        #endregion

        #region join requests
        private void ClubApplicants(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Applicants_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Applicants_RES { club_no = req.club_no, s_idx = req.s_idx, page_size = req.page_size, data_list = new List<lcs._s_club_applicants>() };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null)
            {
                res.is_auto_approve = c.More.AutoApprove;
                res.total_cnt = c.More.Applicants.Count;
                foreach (var ap in c.More.Applicants.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : c.More.Applicants.Count))
                {
                    Account a;
                    if (!_state.Accounts.TryGetValue(ap.Key, out a)) continue;
                    Account referrer = string.IsNullOrEmpty(ap.Value.Value) ? null : _state.Accounts.Values.FirstOrDefault(x => x.LoginId == ap.Value.Value || x.UserNo.ToString() == ap.Value.Value);
                    res.data_list.Add(new lcs._s_club_applicants
                    {
                        requester = OtherUser(a),
                        message = ap.Value.Key,
                        referrer_user_id = ap.Value.Value,
                        referrer_nickname = referrer?.Nickname ?? "",
                    });
                }
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>Approves or refuses one request (target_user_no), or every request when it is 0.</summary>
        private void ClubApplicantsApprove(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Applicants_Approve_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Applicants_Approve_RES { club_no = req.club_no, target_user_no = req.target_user_no, approve_ty = req.approve_ty };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            var done = new List<long>();
            if (c != null && req.approve_ty != _e_approve.approve && req.approve_ty != _e_approve.reject) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null && req.target_user_no != 0 && !c.More.Applicants.Any(x => x.Key == req.target_user_no)) res.err_cd = _e_err_t.common_no_found;
            else if (c != null)
            {
                foreach (var ap in c.More.Applicants.Where(x => req.target_user_no == 0 || x.Key == req.target_user_no).ToList())
                {
                    c.More.Applicants.Remove(ap);
                    if (req.approve_ty == _e_approve.approve) _state.Join(c, ap.Key);
                    done.Add(ap.Key);
                }
                res.processed_applicant_cnt = done.Count;
            }
            s_.Link.Send(res, req.request_uid);
            foreach (long u in done)
                foreach (LobbySession m in SessionsOf(u))
                    m.Link.Send(new lcs_club.P_Club_Join_Approve_INFO { club_no = c.ClubNo, is_approve = req.approve_ty == _e_approve.approve });
            foreach (long u in done) PostClubInbox(u, c, req.approve_ty == _e_approve.approve ? InboxJoinApproved : InboxJoinRefused);
            if (done.Count > 0 && req.approve_ty == _e_approve.approve) ClubChanged(c, done);
        }

        private void ClubSetAutoApprove(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Set_Auto_Approve_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Set_Auto_Approve_RES { club_no = req.club_no, is_auto_approve = req.is_auto_approve };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null) c.More.AutoApprove = req.is_auto_approve;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The master may open every club menu; other members none of the managing ones.</summary>
        private void ClubMenuPermissionCheck(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_MenuPermission_Check_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_MenuPermission_Check_RES { club_no = req.club_no, menu_name = req.menu_name ?? "" };
            MasterClub(s_, req.club_no, out res.err_cd);
            s_.Link.Send(res, req.request_uid);
        }
        #endregion

        #region member detail
        /// <summary>The alias and note the club's admins keep on a member, by (club_no, user_no).</summary>
        private readonly Dictionary<KeyValuePair<int, long>, KeyValuePair<string, string>> _memberNotes = new Dictionary<KeyValuePair<int, long>, KeyValuePair<string, string>>();

        /// <summary>The club and the member a session may look at: itself, or anyone when it runs the club.</summary>
        private Club DetailClub(LobbySession s_, int club_no_, long member_user_no_, out _e_err_t err_)
        {
            Club c = MemberClub(s_, club_no_, out err_);
            if (c == null) return null;
            if (!c.Members.ContainsKey(member_user_no_)) err_ = _e_err_t.club_not_member;
            else if (member_user_no_ != s_.Account.UserNo && !IsClubAdmin(c, s_.Account.UserNo)) err_ = _e_err_t.club_counter_no_power;
            else return c;
            return null;
        }

        private void ClubMemberDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_RES { club_no = req.club_no, member_user_no = req.member_user_no, member_club_no = req.member_club_no };
            Club c = DetailClub(s_, req.club_no, req.member_user_no, out res.err_cd);
            if (c != null)
            {
                KeyValuePair<string, string> notes;
                _memberNotes.TryGetValue(new KeyValuePair<int, long>(c.ClubNo, req.member_user_no), out notes);
                long ban; // a chat ban's end (0: for good)
                res.data = new lcs._s_club_profile
                {
                    admin_role = RoleOf(c, s_.Account.UserNo),
                    member = ClubUser(c, req.member_user_no),
                    member_club_balance = c.Members[req.member_user_no],
                    member_club_chip = c.Members[req.member_user_no],
                    alias = notes.Key ?? "",
                    note = notes.Value ?? "",
                    is_chat_block = Book(c).ChatBlocks.TryGetValue(req.member_user_no, out ban) && (ban == 0 || ban > Now()),
                    chat_block_expire_time = ban,
                    club_name = c.Name,
                    last_login = _state.Accounts[req.member_user_no].LastLogin,
                    overall_data = MemberStatistics(c, _state.Accounts[req.member_user_no], 0, long.MaxValue),
                };
                AgentProfile(c, req.member_user_no, res.data);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMemberDetailStatistics(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Detail_Statistics_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Detail_Statistics_RES { club_no = req.club_no, member_user_no = req.member_user_no, period = req.period, from_date = req.from_date ?? "", to_date = req.to_date ?? "" };
            Club c = DetailClub(s_, req.club_no, req.member_user_no, out res.err_cd);
            if (c != null && _state.Accounts.TryGetValue(req.member_user_no, out Account a))
            {
                // the period: all, the last 7 days, or custom: from_date to to_date (yyyyMMdd)
                long from = req.period == _e_club_stat_period.all ? 0 : Now() - 7 * 86400, to = long.MaxValue;
                if (req.period == _e_club_stat_period.custom && DateTime.TryParseExact(req.from_date, "yyyyMMdd", null, System.Globalization.DateTimeStyles.AssumeUniversal, out DateTime f)
                    && DateTime.TryParseExact(req.to_date, "yyyyMMdd", null, System.Globalization.DateTimeStyles.AssumeUniversal, out DateTime t))
                {
                    from = new DateTimeOffset(f.ToUniversalTime()).ToUnixTimeSeconds();
                    to = new DateTimeOffset(t.ToUniversalTime()).ToUnixTimeSeconds() + 86400;
                }
                res.statistics = MemberStatistics(c, a, from, to);
            }
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A member's recorded games and trades in the club, from and to (seconds since 1970).</summary>
        private lcs_base._s_club_statistics MemberStatistics(Club c_, Account a_, long from_, long to_)
        {
            var games = a_.Profile.Career.Where(g => g.ClubNo == c_.ClubNo && g.EndTime >= from_ && g.EndTime < to_).ToList();
            var trades = Book(c_).Trades.Where(x => x.MemberNo == a_.UserNo && x.Time >= from_ && x.Time < to_).ToList();
            return new lcs_base._s_club_statistics
            {
                hands = games.Sum(g => g.Hands),
                winnings = games.Sum(g => g.Winnings),
                send_out = trades.Where(x => x.Type == (byte)_e_trade.send_out).Sum(x => x.Amount),
                claim_back = trades.Where(x => x.Type == (byte)_e_trade.claim_back).Sum(x => x.Amount),
            };
        }

        private void ClubMemberAliasNoteEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Alias_Note_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Alias_Note_Edit_RES { club_no = req.club_no, member_user_no = req.member_user_no, member_club_no = req.member_club_no, alias = req.alias ?? "", note = req.note ?? "" };
            Club c = DetailClub(s_, req.club_no, req.member_user_no, out res.err_cd);
            if (c != null && !IsClubAdmin(c, s_.Account.UserNo)) res.err_cd = _e_err_t.club_counter_no_power;
            else if (c != null) _memberNotes[new KeyValuePair<int, long>(c.ClubNo, req.member_user_no)] = new KeyValuePair<string, string>(res.alias, res.note);
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubMemberDel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Member_Del_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Member_Del_RES { club_no = req.club_no, member_user_no = req.member_user_no };
            Club c = MasterClub(s_, req.club_no, out res.err_cd);
            if (c != null && !c.Members.ContainsKey(req.member_user_no)) res.err_cd = _e_err_t.club_not_member;
            else if (c != null && (req.member_user_no == c.OwnerUserNo || req.member_user_no == s_.Account.UserNo)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (c != null)
            {
                c.Members.Remove(req.member_user_no);
                if (_state.Accounts.TryGetValue(req.member_user_no, out Account a)) a.Clubs.Remove(c.ClubNo);
                foreach (List<long> w in c.More.WaitLists.Values) w.Remove(req.member_user_no);
                _memberNotes.Remove(new KeyValuePair<int, long>(c.ClubNo, req.member_user_no));
            }
            s_.Link.Send(res, req.request_uid);
            if (c != null && res.err_cd == _e_err_t.no_error) ClubChanged(c);
        }
        #endregion

        #region host controls of a club tournament
        /// <summary>The club's tournament and its host settings when the session's account owns the club.</summary>
        private Tournament HostedTour(LobbySession s_, int club_no_, int tour_no_, out HostConf host_, out _e_err_t err_)
        {
            host_ = null;
            Tournament t = null;
            Club c = MasterClub(s_, club_no_, out err_);
            if (c != null && (!_state.Tournaments.TryGetValue(tour_no_, out t) || t.ClubNo != c.ClubNo)) err_ = _e_err_t.common_no_found;
            if (err_ != _e_err_t.no_error) return null;
            if (!_state.ClubAdmin.Hosts.TryGetValue(tour_no_, out host_)) _state.ClubAdmin.Hosts[tour_no_] = host_ = new HostConf();
            return t;
        }

        private void ClubAuthoBuyinEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Autho_Buyin_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Autho_Buyin_Edit_RES { tour_no = req.tour_no, club_no = req.club_no, autho_buyin_yn = req.autho_buyin_yn };
            if (HostedTour(s_, req.club_no, req.tour_no, out HostConf h, out res.err_cd) != null) h.AuthoBuyin = req.autho_buyin_yn;
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubPinOfTopEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_PinOfTop_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_PinOfTop_Edit_RES { club_no = req.club_no, tour_no = req.tour_no, pin_of_top = req.pin_of_top };
            if (HostedTour(s_, req.club_no, req.tour_no, out HostConf h, out res.err_cd) != null) { h.PinOfTop = req.pin_of_top; ClubChanged(_state.Clubs[req.club_no]); }
            s_.Link.Send(res, req.request_uid);
        }

        private void ClubSngAutoCreateEdit(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Sng_Auto_Create_Edit_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Sng_Auto_Create_Edit_RES { tour_no = req.tour_no, club_no = req.club_no, auto_create_yn = req.auto_create_yn };
            Tournament t = HostedTour(s_, req.club_no, req.tour_no, out HostConf h, out res.err_cd);
            if (t != null && !IsSng((_e_si_no)t.SiNo)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (t != null) h.AutoCreate = req.auto_create_yn;
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>A club sit-and-go whose host set auto-create (HostConf.AutoCreate) is listed again: a new one like it, with the
        /// same host settings.</summary>
        private void AutoCreateSng(Tournament t_)
        {
            if (!_state.ClubAdmin.Hosts.TryGetValue(t_.TourNo, out HostConf h) || !h.AutoCreate || !_state.Clubs.TryGetValue(t_.ClubNo, out Club c)) return;
            Tournament n = NewTour(c, (_e_si_no)t_.SiNo, t_.Name, t_.BuyIn, 0, t_.MaxSeat, (int)t_.StartChip);
            n.Fee = t_.Fee;
            n.ReEntries = t_.ReEntries;
            n.PayoutTy = t_.PayoutTy;
            _state.ClubAdmin.Hosts[n.TourNo] = new HostConf { AuthoBuyin = h.AuthoBuyin, PinOfTop = h.PinOfTop, AutoCreate = true };
            ClubChanged(c);
        }

        /// <summary>A tournament that has not started takes a new start (and registration start) time, not in the past.</summary>
        private void ClubSetStartTime(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Set_StartTime_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Set_StartTime_RES { tour_no = req.tour_no, club_no = req.club_no, time = req.time, reg_start_time = req.reg_start_time, relay_gc_index = req.relay_gc_index };
            Tournament t = HostedTour(s_, req.club_no, req.tour_no, out _, out res.err_cd);
            if (t != null && new DateTimeOffset(t.StartUtc).ToUnixTimeSeconds() <= Now()) res.err_cd = _e_err_t.club_tour_time_set_2;
            else if (t != null && req.time < Now()) res.err_cd = _e_err_t.club_tour_time_set_1;
            else if (t != null) t.StartUtc = DateTimeOffset.FromUnixTimeSeconds(req.time).UtcDateTime;
            s_.Link.Send(res, req.request_uid);
            if (t != null && res.err_cd == _e_err_t.no_error) ClubChanged(_state.Clubs[t.ClubNo]);
        }

        /// <summary>Cancels a tournament (it goes from the club's list) or stops one that runs.</summary>
        private void ClubStopMtt(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Stop_MTT_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_club.P_Club_Stop_MTT_RES { tour_no = req.tour_no, club_no = req.club_no, is_cancel = req.is_cancel };
            Tournament t = HostedTour(s_, req.club_no, req.tour_no, out HostConf h, out res.err_cd);
            if (t == null) { s_.Link.Send(res, req.request_uid); return; }
            h.Stopped = true;
            _state.TourStop?.Invoke(t);
            if (req.is_cancel)
            {
                _state.Tournaments.Remove(t.TourNo);
                _state.ClubAdmin.Hosts.Remove(t.TourNo);
            }
            s_.Link.Send(res, req.request_uid);
            ClubChanged(_state.Clubs[t.ClubNo]);
        }
        #endregion
    }
}
