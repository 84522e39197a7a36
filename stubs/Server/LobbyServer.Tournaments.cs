// Stand-in for the game's lobby server (LS), tournament area: online satellites, MTT/SNG lists and information,
// registration, tournament entry, live events, tickets, T-dollars, coupons, referrals and public hand history.
using System;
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
        partial void RegisterTournaments()
        {
            SeedSatellites();
            _state.TourBustOut += (t, u) => t.Finished[u] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            // the table's level went up: the tournament's open information hears of it (its blinds tab marks the level)
            _state.TourLevelUp += t => { foreach (var v in _tourViews.Where(x => x.Value.tour_no == t.TourNo).ToList()) SendStateChange(v.Key.Item1, t, v.Value.relay_gc_key); };
            On(lcs_mtt.MTT_Lists_Start_REQ, TourListsStart);
            On(lcs_mtt.MTT_Lists_End_REQ, TourListsEnd);
            On(lcs_mtt.MTT_State_Start_REQ, TourStateStart);
            On(lcs_mtt.MTT_State_End_REQ, TourStateEnd);
            On(lcs_mtt.MTT_Detail_Info_Start_REQ, TourDetailStart);
            On(lcs_mtt.MTT_Detail_Info_End_REQ, TourDetailEnd);
            On(lcs_mtt.MTT_Players_Start_REQ, TourPlayersStart);
            On(lcs_mtt.MTT_Players_End_REQ, TourPlayersEnd);
            On(lcs_mtt.MTT_Tables_Start_REQ, TourTablesStart);
            On(lcs_mtt.MTT_Tables_End_REQ, TourTablesEnd);
            On(lcs_mtt.MTT_Tables_Detail_REQ, TourTablesDetail);
            On(lcs_mtt.MTT_Tables_Detail_End_REQ, TourTablesDetailEnd);
            On(lcs_mtt.MTT_Prize_Start_REQ, TourPrizeStart);
            On(lcs_mtt.MTT_Prize_End_REQ, TourPrizeEnd);
            On(lcs_mtt.Tour_Blinds_Info_REQ, TourBlindsInfo);
            On(lcs_mtt.Tour_Blinds_Detail_Info_REQ, TourBlindsDetail);
            On(lcs_mtt.Tour_Blinds_Latest_REQ, TourBlindsLatest);
            On(lcs_mtt.Satellite_Upcoming_List_Start_REQ, SatelliteUpcomingStart);
            On(lcs_mtt.Satellite_Upcoming_List_End_REQ, SatelliteUpcomingEnd);
            On(lcs_club.Club_Satellite_Upcoming_Start_REQ, ClubSatelliteUpcomingStart);
            On(lcs_club.Club_Satellite_Upcoming_End_INFO, (s, po) => { });
            On(lcs_club.Club_Multiday_Day1_Start_REQ, ClubMultidayDay1Start);
            On(lcs_club.Club_Multiday_Day1_End_INFO, (s, po) => { });
            On(lcs_mtt.Tour_Auto_Payout_Latest_REQ, PayoutLatest);
            On(lcs_mtt.Tour_Auto_Payout_Detail_REQ, PayoutDetail);
            On(lcs_mtt.Tour_Auto_Payout_Detail_Step2_REQ, PayoutDetailStep2);
            On(lcs_mtt.MTT_Registration_Before_REQ, TourRegistrationBefore);
            On(lcs_mtt.MTT_Registration_REQ, TourRegistration);
            On(lcs_mtt.MTT_Autho_Buyin_Registration_REQ, TourAuthoBuyinRegistration);
            On(lcs_mtt.MTT_Registration_Cancel_REQ, TourRegistrationCancel);
            On(lcs_club.Club_Autho_Buyin_Cancel_REQ, TourAuthoBuyinCancel);
            On(lcs_mtt.MTT_Tour_Enter_REQ, TourEnter);
            On(lcs_mtt.Live_Tour_List_Start_REQ, LiveTourListStart2);
            On(lcs_mtt.Live_Tour_List_Detail_REQ, LiveTourDetail);
            On(lcs_mtt.Live_Tour_Register_REQ, LiveTourRegister);
            On(lcs_mtt.Live_Tour_Cancel_REQ, LiveTourCancel);
            On(lcs_sys.ME_Coupon_Reward_REQ, CouponReward);
            On(lcs_mtt.My_Ticket_List_REQ, MyTicketList);
            On(lcs_sys.Pub_Hnd_Hst_Main_REQ, PubHandHistoryMain);
            On(lcs_sys.Pub_Hnd_Hst_List_REQ, PubHandHistoryList);
            On(lcs_sys.Hnd_Hst_Detail_REQ, HandHistoryDetail);
            On(lcs_sys.ME_TDollar_History_REQ, TDollarHistory);
            On(lcs_sys.ME_TDollar_Redeem_REQ, TDollarRedeem);
            On(lcs_mtt.Live_Tour_Redeem_Before_REQ, RedeemBefore);
            On(lcs_mtt.Live_Tour_Redeem_Amazon_REQ, RedeemAmazon);
            On(lcs_mtt.Live_Tour_Redeem_Luxonpay_REQ, RedeemLuxon);
            On(lcs_mtt.Live_Tour_Luxonpay_Autho_INFO, LuxonAuthorized);
            On(lcs_mtt.Live_Tour_Register_RALVEREL_REQ, RedeemRALVEREL);
            On(lcs_sys.ME_Ticket_History_REQ, TicketHistory);
            On(lcs_sys.ME_Live_Ticket_History_REQ, LiveTicketHistory);
            On(lcs_msg.BRAVONOR_Draw_Event_Apply_REQ, LuckyDrawApply);
            On(lcs_msg.Refer_Friend_Event_Referrer_Reward_REQ, ReferrerReward);
            On(lcs_msg.Refer_Friend_Event_Referee_Reward_REQ, RefereeReward);
            SeedCoupons();
        }

        #region online satellites
        // the three lobby stages: a stage-1 entry is free, stage 2 and the final take the ticket the stage before wins
        private static readonly (byte stage, byte ticket, byte prize)[] Stages =
        {
            ((byte)Tour._e_satellite_stage.stage_1, 0, (byte)_e_currency.stage_2_ticket),
            ((byte)Tour._e_satellite_stage.stage_2, (byte)_e_currency.stage_2_ticket, (byte)_e_currency.stage_final_ticket),
            ((byte)Tour._e_satellite_stage.stage_final, (byte)_e_currency.stage_final_ticket, (byte)_e_currency.tdollar),
        };

        private void SeedSatellites()
        {
            Club online = new Club { ClubNo = 0 };
            DateTime now = DateTime.UtcNow;
            foreach (var (stage, ticket, prize) in Stages)
            {
                string stage_name = stage == (byte)Tour._e_satellite_stage.stage_final ? "Final" : "Stage " + stage;
                for (int i = 0; i < 2; ++i)
                {
                    Tournament t = _state.NewTournament(online, stage_name + (i == 0 ? " Daily Satellite" : " Turbo Satellite"), 0, now.AddHours(1 + i * 2 + stage));
                    t.Stage = stage;
                    t.TicketCurrency = ticket;
                    t.PrizeTicket = prize;
                    t.MaxPlayers = 100 + i * 80;
                    t.StartChip = 10000 * (i + 1);
                }
            }
        }

        private Tournament FindTour(int tour_no_)
        {
            Tournament t;
            return _state.Tournaments.TryGetValue(tour_no_, out t) ? t : null;
        }

        /// <summary>A tournament the player can see: an online satellite or one of the player's clubs.</summary>
        private static bool Visible(LobbySession s_, Tournament t_)
        {
            return s_.Account != null && (t_.Stage != 0 || s_.Account.Clubs.Contains(t_.ClubNo));
        }

        // announced (view) until the registration start picked, registering until the start, then playing
        private static Tour._e_state TourState(Tournament t_)
        {
            return t_.RegStart > Now() ? Tour._e_state.view : DateTime.UtcNow < t_.StartUtc ? Tour._e_state.reg : Tour._e_state.play;
        }

        private static long Unix(DateTime utc_) => new DateTimeOffset(utc_, TimeSpan.Zero).ToUnixTimeSeconds();

        private static string BuyinText(Tournament t_)
        {
            if (t_.TicketCurrency != 0) return "1 " + ((_e_currency)t_.TicketCurrency).ToString().Replace('_', ' ');
            if (t_.BuyIn == 0) return "Free";
            return (t_.BuyIn + t_.Fee).ToString("N0");
        }

        // the prize pool, the lobby's and the game server's (Prize), all of it paid to the winner: the final's T$1,000 (T-dollars
        // are kept in hundredths), a ticket prize one ticket, else the buy-ins taken (entries and re-entries bought, each at its
        // own buy-in, less a bounty tournament's bounty parts; the house player's seat is none), at least the guarantee
        internal static long TotalPrize(Tournament t_)
        {
            return t_.PrizeTicket == (byte)_e_currency.tdollar ? 100000 : t_.PrizeTicket != 0 ? 1 : Math.Max(t_.Guarantee, t_.Entries.Keys.Sum(u => BuyInsOf(t_, u)) - t_.BountyPool);
        }

        private static lcs._s_open_tour_info OpenTourInfo(Tournament t_)
        {
            return new lcs._s_open_tour_info
            {
                si_no = (_e_si_no)t_.SiNo,
                gs_no = 1,
                tour_no = t_.TourNo,
                name = t_.Name,
                name_color = "",
                reg_players = t_.Registered.Count,
                remain_players = t_.Registered.Count,
                time_start = Unix(t_.StartUtc),
                time_start_reg = t_.RegStart != 0 ? t_.RegStart : Unix(t_.StartUtc.AddHours(-24)),
                time_end = 0,
                state = TourState(t_),
                lr_minute = t_.LrMinutes,
                lr_state = Tour._e_lr_state.time,
                lr_end_time = Unix(t_.StartUtc.AddMinutes(t_.LrMinutes)),
                standby_end_time = 0,
                max_players = t_.MaxPlayers,
                award_ty = GameServer.AwardType(t_),
                total_prize_amount = TotalPrize(t_),
                total_prize_name = GameServer.PrizeName(t_),
                total_prize_curr_symbol = _e_currency_symbol.USD,
                total_prize_is_same_all = true,
                multi_prize_list = new List<lcs_base.P_MTT_Multi_Pirze>(),
                first_prize_ty = t_.PrizeTicket != 0 ? (_e_currency)t_.PrizeTicket : _e_currency.club_chip,
                brand = "",
                buyin_txt = BuyinText(t_),
                satellite_no = t_.Stage != 0 ? 1 : 0,
                satellite_group = t_.Stage != 0 ? Tour._e_satellite_group.group_3 : Tour._e_satellite_group.none,
                satellite_stage = (Tour._e_satellite_stage)t_.Stage,
                venue_event_yn = false,
                is_pin_top = false,
                invitation_yn = false,
            };
        }

        private static lcs_base._s_open_tour_base OpenTourBase(Tournament t_)
        {
            return new lcs_base._s_open_tour_base
            {
                si_no = (_e_si_no)t_.SiNo,
                tour_no = t_.TourNo,
                name = t_.Name,
                name_color = "",
                time_start = Unix(t_.StartUtc),
                buyin_txt = BuyinText(t_),
                satellite_group = t_.Stage != 0 ? Tour._e_satellite_group.group_3 : Tour._e_satellite_group.none,
                satellite_stage = (Tour._e_satellite_stage)t_.Stage,
                private_yn = false,
            };
        }

        /// <summary>The satellites of the stage before, which win this stage's ticket.</summary>
        private List<Tournament> FeederTours(Tournament t_)
        {
            return _state.Tournaments.Values.Where(o => o.Stage != 0 && o.PrizeTicket == t_.TicketCurrency && t_.TicketCurrency != 0).OrderBy(o => o.StartUtc).ToList();
        }
        #endregion

        #region lists
        private void TourListsStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Lists_Start_REQ();
            if (!Read(req, po_)) return;
            Console.WriteLine("[ls] tournament list: stage " + req.satl_stage + " from " + req.s_idx + " (" + req.page_size + ")");
            List<Tournament> list = _state.Tournaments.Values
                .Where(t => Visible(s_, t) && t.Stage == (byte)req.satl_stage)
                .Where(t => !req.is_my_tournaments || t.Registered.Contains(s_.Account.UserNo))
                .OrderBy(t => t.StartUtc).ThenBy(t => t.TourNo).ToList();
            var res = new lcs_mtt.P_MTT_Lists_Start_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                s_idx = req.s_idx,
                page_size = req.page_size,
                satl_stage = req.satl_stage,
                is_reg_view_list = req.is_reg_view_list,
                total_cnt = list.Count,
                is_view_none = list.Count == 0,
                ft_satl_stage = 0,
                view_uid = req.view_uid,
                is_my_tournaments = req.is_my_tournaments,
            };
            s_.Link.Send(res, req.request_uid);
            if (s_.Account == null) return;
            int from = Math.Max(0, req.s_idx);
            int size = req.page_size <= 0 ? list.Count : req.page_size;
            s_.Link.Send(new lcs_mtt.P_MTT_Lists_Update_INFO
            {
                err_cd = _e_err_t.no_error,
                s_idx = req.s_idx,
                page_size = req.page_size,
                brand = "",
                satl_stage = req.satl_stage,
                is_reg_view_list = req.is_reg_view_list,
                total_cnt = list.Count,
                is_view_none = list.Count == 0,
                ft_satl_stage = 0,
                is_my_tournaments = req.is_my_tournaments,
                view_uid = req.view_uid,
                datas = list.Skip(from).Take(size).Select(OpenTourInfo).ToList(),
            });
        }

        private void TourListsEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Lists_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Lists_End_RES { err_cd = _e_err_t.no_error, view_uid = req.view_uid }, req.request_uid);
        }
        #endregion

        #region information
        /// <summary>The tournament information each session has open (MTT_State_Start until its end, by view_uid).</summary>
        private readonly Dictionary<(LobbySession, int), (int tour_no, long relay_gc_key)> _tourViews = new Dictionary<(LobbySession, int), (int, long)>();

        private _e_err_t TourErr(LobbySession s_, Tournament t_)
        {
            if (s_.Account == null) return _e_err_t.not_login;
            if (t_ == null || !Visible(s_, t_)) return _e_err_t.db_mtt_not_exist_tour;
            return _e_err_t.no_error;
        }

        private void TourStateStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_State_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            s_.Link.Send(new lcs_mtt.P_MTT_State_Start_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                entry_no = req.entry_no,
                club_no = req.club_no,
                is_view_host_setting = err == _e_err_t.no_error && req.is_club_manager && HostsTour(s_, t),
                relay_gc_key = req.relay_gc_key,
                view_uid = req.view_uid,
                private_yn = false,
                is_in_lobby = req.is_in_lobby,
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            SendStateChange(s_, t, req.relay_gc_key);
            _tourViews[(s_, req.view_uid)] = (t.TourNo, req.relay_gc_key);
        }

        private void SendStateChange(LobbySession s_, Tournament t_, long relay_gc_key_)
        {
            byte entries;
            t_.Entries.TryGetValue(s_.Account.UserNo, out entries);
            s_.Link.Send(new lcs_mtt.P_MTT_State_Change_INFO
            {
                err_cd = _e_err_t.no_error,
                tour_no = t_.TourNo,
                entry_no = entries,
                state = TourState(t_),
                lr_state = Tour._e_lr_state.time,
                re_entrys = Math.Max(0, entries - 1),
                decided_my_rank = PlaceOf(t_, s_.Account.UserNo),
                relay_gc_key = relay_gc_key_,
                curr_blind_level = TourState(t_) == Tour._e_state.play ? Math.Max(1, _state.TourTablesOf(t_.TourNo).level) : 0,
                satellite_next_tour_no = t_.SatTarget,
                satellite_stage = (Tour._e_satellite_stage)Math.Max(t_.Stage, t_.ClubStage),
                multiday_no = t_.MultidayNo,
                multiday_step = (Tour._e_multiday_step)t_.MultidayStep,
            });
        }

        private void TourStateEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_State_End_REQ();
            if (!Read(req, po_)) return;
            _tourViews.Remove((s_, req.view_uid));
            s_.Link.Send(new lcs_mtt.P_MTT_State_End_RES { err_cd = _e_err_t.no_error, relay_gc_key = req.relay_gc_key, view_uid = req.view_uid }, req.request_uid);
        }

        private void TourDetailStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Detail_Info_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            var res = new lcs_mtt.P_MTT_Detail_Info_Start_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                club_no = req.club_no,
                entry_no = req.entry_no,
                manager_yn = false,
                autho_list_yn = AuthoAsks(req.tour_no).Count > 0,
                baseData = err == _e_err_t.no_error ? DetailData(t) : new lcs.P_MTT_Lobby_Detail_Data(),
                updateData = err == _e_err_t.no_error ? DetailUpdate(s_, t) : new lcs.P_MTT_Lobby_Detail_Update_Data(),
                relay_gc_key = req.relay_gc_key,
                view_uid = req.view_uid,
            };
            s_.Link.Send(res, req.request_uid);
        }

        private static lcs.P_MTT_Lobby_Detail_Data DetailData(Tournament t_)
        {
            return new lcs.P_MTT_Lobby_Detail_Data
            {
                tour_no = t_.TourNo,
                tournament_name = t_.Name,
                start_time = Unix(t_.StartUtc),
                end_time = 0,
                time_start_reg = t_.RegStart != 0 ? t_.RegStart : Unix(t_.StartUtc.AddHours(-24)),
                start_chip = t_.StartChip,
                si_no = (_e_si_no)t_.SiNo,
                // a bounty tournament's buy-in reads as the prize pool's part and the bounty (bounty_chip)
                buyin = t_.PoolBuyIn,
                fee = t_.Fee,
                max_seat = t_.MaxSeat,
                blind_speed = 0,
                min_player = t_.MinPlayers,
                max_player = t_.MaxPlayers,
                lr_minute = (ushort)t_.LrMinutes,
                break_time_yn = true,
                break_time_start_minute = 55,
                break_time_interval_minute = 5,
                re_entry_cnt = t_.ReEntries,
                guaranteed = t_.Guarantee,
                authorized = false,
                re_entry_cost = CostOf(t_, 2).BuyIn - t_.Bounty + CostOf(t_, 2).Fee,
                award_ty = GameServer.AwardType(t_),
                total_prize_name = GameServer.PrizeName(t_),
                total_prize_curr_symbol = _e_currency_symbol.USD,
                total_prize_is_same_all = true,
                multi_prize_list = new List<lcs_base.P_MTT_Multi_Pirze>(),
                first_prize_ty = t_.PrizeTicket != 0 ? (_e_currency)t_.PrizeTicket : _e_currency.club_chip,
                buyin_txt = BuyinText(t_),
                satellite_no = t_.Stage != 0 ? 1 : 0,
                satellite_group = t_.Stage != 0 ? Tour._e_satellite_group.group_3 : Tour._e_satellite_group.none,
                satellite_stage = (Tour._e_satellite_stage)Math.Max(t_.Stage, t_.ClubStage),
                multiday_no = t_.MultidayNo,
                multiday_step = (Tour._e_multiday_step)t_.MultidayStep,
                multiday_blind_end_level = t_.MultidayEndLevel,
                memo = "",
                restrict_gps = false,
                venue_event_yn = false,
                invitation_yn = false,
                brand = "",
                bounty_ty = (Tour._e_bounty)t_.BountyTy,
                bounty_chip = t_.Bounty,
                auto_payout_ty = t_.PayoutTy,
            };
        }

        // the place the player finished in (0 while still in)
        private int PlaceOf(Tournament t_, long user_no_)
        {
            return _state.TourTablesOf(t_.TourNo).seats.Any(x => x.user_no == user_no_) ? 0 : t_.Places.LastOrDefault(x => x.UserNo == user_no_).Rank;
        }

        // a player's chips: at the tournament's tables, else the start chips while registered and not out
        private long StackOf(Tournament t_, List<(long user_no, long chips)> seats_, long user_no_)
        {
            int seat = seats_.FindIndex(x => x.user_no == user_no_);
            return seat >= 0 ? seats_[seat].chips : t_.Registered.Contains(user_no_) && PlaceOf(t_, user_no_) == 0 ? t_.StartChip : 0;
        }

        private lcs.P_MTT_Lobby_Detail_Update_Data DetailUpdate(LobbySession s_, Tournament t_)
        {
            int n = t_.Registered.Count;
            bool playing = TourState(t_) == Tour._e_state.play;
            var play = _state.TourTablesOf(t_.TourNo);
            // a table in play: its clock, blinds, players left, entries (the house player's too) and prize, as the table reads them
            var clock = _state.TourClockOf(t_.TourNo);
            bool running = clock.level != null;
            int level = running ? clock.level.curr_level : Math.Max(1, play.level);
            long my_stack = StackOf(t_, play.seats, s_.Account.UserNo);
            List<long> stacks = play.seats.Count > 0 ? play.seats.Select(x => x.chips).ToList() : t_.Registered.Select(u => t_.StartChip).ToList();
            lcs.P_Blind curr = running ? new lcs.P_Blind { sb = (int)clock.level.curr_sb, bb = (int)clock.level.curr_bb, ante = (int)clock.level.curr_ante } : Blind(level);
            lcs.P_Blind next = running ? new lcs.P_Blind { sb = (int)clock.level.next_sb, bb = (int)clock.level.next_bb, ante = (int)clock.level.next_ante } : Blind(level + 1);
            var first = new lcs_base.P_Rank_Prize { ty = t_.PrizeTicket != 0 ? (_e_currency)t_.PrizeTicket : _e_currency.club_chip, amount = running ? clock.prize : TotalPrize(t_), name = GameServer.PrizeName(t_) };
            // the host's settings as saved (the host settings reopen with them)
            _state.ClubAdmin.Hosts.TryGetValue(t_.TourNo, out HostConf host);
            return new lcs.P_MTT_Lobby_Detail_Update_Data
            {
                remain_user_cnt = running ? play.seats.Count : n,
                join_user_cnt = running ? clock.entries : n,
                curr_level = playing ? level : 0,
                blind_interval = running ? clock.level_seconds : 10,
                blind_up_time = running ? clock.level.curr_blind_end_time : playing ? Unix(t_.StartUtc.AddMinutes(10)) : 0,
                break_time_in_yn = running && clock.level.curr_break_time_in_yn,
                next_break_time_start = running ? clock.break_start : Unix(t_.StartUtc.AddMinutes(55)),
                next_break_time_end = running ? clock.break_end : Unix(t_.StartUtc.AddMinutes(60)),
                buyins = n,
                re_entrys = t_.Entries.Values.Sum(e => Math.Max(0, e - 1)),
                state = TourState(t_),
                lr_state = Tour._e_lr_state.time,
                lr_end_time = Unix(t_.StartUtc.AddMinutes(t_.LrMinutes)),
                standby_end_time = 0,
                my_rank = my_stack > 0 && playing ? GameServer.StackRank(stacks, my_stack) : PlaceOf(t_, s_.Account.UserNo),
                my_stack = my_stack,
                avgerage = stacks.Count > 0 ? (long)stacks.Average() : 0,
                largest = stacks.Count > 0 ? stacks.Max() : 0,
                smallest = stacks.Count > 0 ? stacks.Min() : 0,
                curr_blind_sb = curr.sb,
                curr_blind_bb = curr.bb,
                curr_blind_ante = curr.ante,
                curr_blind_stop_time = 0,
                next_blind_sb = next.sb,
                next_blind_bb = next.bb,
                next_blind_ante = next.ante,
                total_prize_amount = first.amount,
                total_bounty_amount = t_.BountyPool,
                // the winner takes the prize: the first place is the next one paid
                top_3_prizes = new List<lcs_base.P_Rank_Prize> { first },
                next_rank = 1,
                next_rank_prize = first,
                start_time = Unix(t_.StartUtc),
                time_start_reg = t_.RegStart != 0 ? t_.RegStart : Unix(t_.StartUtc.AddHours(-24)),
                end_time = 0,
                authorized = host?.AuthoBuyin == true,
                clubSng_autoCreate_yn = host?.AutoCreate == true,
                satellite_stage = (Tour._e_satellite_stage)Math.Max(t_.Stage, t_.ClubStage),
                satellite_next_tour_no = t_.SatTarget,
                target_tour = _state.Tournaments.Values.Where(o => o.TicketCurrency != 0 && o.TicketCurrency == t_.PrizeTicket).Select(OpenTourBase).ToList(),
                multiday_day1_players = 0,
                multiday_day1_players_unique = 0,
                pin_of_top = host?.PinOfTop == true,
            };
        }

        private void TourDetailEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Detail_Info_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Detail_Info_End_RES { err_cd = _e_err_t.no_error, tour_no = req.tour_no, relay_gc_key = req.relay_gc_key, view_uid = req.view_uid }, req.request_uid);
        }

        private void TourPlayersStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Players_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            // the registered players and the players at the tables in play (the house player, user 0, too)
            var seats = t == null ? new List<(long user_no, long chips)>() : _state.TourTablesOf(t.TourNo).seats;
            List<long> users = t == null ? new List<long>() : t.Registered.Union(seats.Select(x => x.user_no)).ToList();
            s_.Link.Send(new lcs_mtt.P_MTT_Players_Start_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                relay_gc_key = req.relay_gc_key,
                ended_tour_view = req.ended_tour_view,
                is_reg_view_list = req.is_reg_view_list,
                is_exist_data_in_res = false,
                total_cnt = users.Count,
                state = t == null ? Tour._e_state.none : TourState(t),
                lr_type = Tour._e_lr_state.time,
                view_uid = req.view_uid,
                is_club = req.is_club,
                re_entry_cnt = t == null ? (byte)0 : t.ReEntries,
                bounty_ty = t == null ? Tour._e_bounty.none : (Tour._e_bounty)t.BountyTy,
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            List<long> stacks = users.Select(u => StackOf(t, seats, u)).Where(x => x > 0).ToList();
            var rows = users.OrderByDescending(u => StackOf(t, seats, u)).Select(u =>
            {
                Account a;
                _state.Accounts.TryGetValue(u, out a);
                byte entries;
                t.Entries.TryGetValue(u, out entries);
                return new lcs.P_MTT_InGame_Rank_Change
                {
                    nickname = a?.Nickname ?? (u == 0 ? "House" : ""),
                    country_code = a?.Country ?? "",
                    entry_no = entries,
                    game_end = PlaceOf(t, u) > 0,
                    // a player still in: the rank by stacks, as the table gives it; one out: the place finished in
                    ranking = PlaceOf(t, u) > 0 ? PlaceOf(t, u) : GameServer.StackRank(stacks, StackOf(t, seats, u)),
                    stack = StackOf(t, seats, u),
                    prize_ty = _e_currency.none,
                    prize_amount = 0,
                    prize_name = "",
                    table_no = 0,
                    // the bounties the player was paid for knock-outs
                    bounty_prize = t.BountyWon.TryGetValue(u, out long bounty) ? bounty : 0,
                };
            }).ToList();
            s_.Link.Send(new lcs_mtt.P_MTT_Players_Change_INFO
            {
                err_cd = _e_err_t.no_error,
                tour_no = t.TourNo,
                s_idx = req.s_idx,
                page_size = req.page_size,
                view_uid = req.view_uid,
                relay_gc_key = req.relay_gc_key,
                is_reg_view_list = req.is_reg_view_list,
                total_cnt = rows.Count,
                state = TourState(t),
                lr_type = Tour._e_lr_state.time,
                curr_blind_bb = (int)(_state.TourClockOf(t.TourNo).level?.curr_bb ?? Blind(1).bb),
                datas = rows.Skip(Math.Max(0, req.s_idx)).Take(req.page_size <= 0 ? rows.Count : req.page_size).ToList(),
            });
        }

        private void TourPlayersEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Players_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Players_End_RES { err_cd = _e_err_t.no_error, relay_gc_key = req.relay_gc_key, view_uid = req.view_uid }, req.request_uid);
        }

        /// <summary>The tables a running tournament seats its players at: one per MaxSeat players, numbered from 1.</summary>
        private static List<lcs.P_MTT_Table_Change> TourTables(Tournament t_)
        {
            var list = new List<lcs.P_MTT_Table_Change>();
            if (TourState(t_) != Tour._e_state.play) return list;
            int n = t_.Registered.Count;
            int tables = (n + t_.MaxSeat - 1) / Math.Max(1, (int)t_.MaxSeat);
            for (int i = 0; i < tables; ++i)
            {
                int users = n / tables + (i < n % tables ? 1 : 0);
                list.Add(new lcs.P_MTT_Table_Change { table_no = i + 1, min_stack = (int)t_.StartChip, max_stack = (int)t_.StartChip, user_cnt = users });
            }
            return list;
        }

        private void TourTablesStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Tables_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            List<lcs.P_MTT_Table_Change> tables = t == null ? new List<lcs.P_MTT_Table_Change>() : TourTables(t);
            s_.Link.Send(new lcs_mtt.P_MTT_Tables_Start_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                is_reg_view_list = req.is_reg_view_list,
                is_exist_data_in_res = false,
                total_cnt = tables.Count,
                view_uid = req.view_uid,
                is_club = req.is_club,
                relay_gc_index = req.relay_gc_index,
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Tables_Change_INFO
            {
                err_cd = _e_err_t.no_error,
                relay_gc_index = req.relay_gc_index,
                tourNo = req.tour_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                total_cnt = tables.Count,
                datas = tables.Skip(Math.Max(0, req.s_idx)).Take(req.page_size <= 0 ? tables.Count : req.page_size).ToList(),
            });
        }

        private void TourTablesEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Tables_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Tables_End_RES { err_cd = _e_err_t.no_error, view_uid = req.view_uid }, req.request_uid);
        }

        private void TourTablesDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Tables_Detail_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            if (err == _e_err_t.no_error && !TourTables(t).Any(x => x.table_no == req.table_no)) err = _e_err_t.mtt_not_list_table;
            s_.Link.Send(new lcs_mtt.P_MTT_Tables_Detail_RES { err_cd = err, tour_no = req.tour_no, table_no = req.table_no, relay_gc_index = req.relay_gc_index }, req.request_uid);
        }

        private void TourTablesDetailEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Tables_Detail_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Tables_Detail_End_RES { err_cd = _e_err_t.no_error, tour_no = req.tour_no, table_no = req.table_no }, req.request_uid);
        }

        private void TourPrizeStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Prize_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            Tour._e_award_type award = t != null ? GameServer.AwardType(t) : Tour._e_award_type.auto_payout;
            s_.Link.Send(new lcs_mtt.P_MTT_Prize_Start_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                club_no = req.club_no,
                award_ty = award,
                payout_type = t == null ? Tour._e_auto_payout_type.percent_10 : t.PayoutTy,
                relay_gc_key = req.relay_gc_key,
                view_uid = req.view_uid,
                re_entry_cnt = t == null ? (byte)0 : t.ReEntries,
                bounty_ty = t == null ? Tour._e_bounty.none : (Tour._e_bounty)t.BountyTy,
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            long total = TotalPrize(t);
            _e_currency ty = t.PrizeTicket != 0 ? (_e_currency)t.PrizeTicket : _e_currency.club_chip;
            // the winner takes the pool, as the game server pays it
            var prizes = new List<lcs._s_prize_info> { new lcs._s_prize_info { ranking = 1, ranking_end = 1, prize_ty = ty, prize_amount = total, prize_name = GameServer.PrizeName(t), prize_curr_symbol = _e_currency_symbol.none } };
            s_.Link.Send(new lcs_mtt.P_MTT_Prize_Change_INFO
            {
                err_cd = _e_err_t.no_error,
                tour_no = t.TourNo,
                club_no = t.ClubNo,
                award_ty = award,
                total_prize_amount = total,
                total_bounty_amount = t.BountyPool,
                total_prize_name = GameServer.PrizeName(t),
                total_prize_curr_symbol = _e_currency_symbol.USD,
                total_prize_is_same_all = true,
                multi_prize_list = new List<lcs_base.P_MTT_Multi_Pirze>(),
                first_prize_ty = ty,
                relay_gc_key = req.relay_gc_key,
                target_tour_info = _state.Tournaments.Values.Where(o => o.TicketCurrency != 0 && o.TicketCurrency == t.PrizeTicket)
                    .Select(o => new lcs.P_Target_Tour_Info { name = o.Name, total_buyin = o.BuyIn + o.Fee }).ToList(),
                datas = prizes,
            });
        }

        private void TourPrizeEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Prize_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_MTT_Prize_End_RES { err_cd = _e_err_t.no_error, relay_gc_key = req.relay_gc_key, view_uid = req.view_uid }, req.request_uid);
        }

        // one blind structure: level n has the big blind 100 * 2^(n/2) rounded, ante from level 4, 10 minutes a level; a
        // tournament whose table is in play lists the table's levels (GameServer.LevelBB) as its own set
        private const int BlindSetNo = 1, TableBlindSetNo = 2;
        private const int BlindLevels = 20;

        private static lcs.P_Blind Blind(int level_)
        {
            int bb = (int)(100 * Math.Pow(1.5, level_ - 1) / 50) * 50;
            return new lcs.P_Blind { sb = bb / 2, bb = bb, ante = level_ >= 4 ? bb / 4 : 0, interval = 10 * 60 };
        }

        private void TourBlindsInfo(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Blinds_Info_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            var clock = _state.TourClockOf(req.tour_no);
            s_.Link.Send(new lcs_mtt.P_Tour_Blinds_Info_RES
            {
                err_cd = err,
                tour_no = req.tour_no,
                start_chips = t?.StartChip ?? 0,
                current_level = clock.level != null ? clock.level.curr_level : t != null && TourState(t) == Tour._e_state.play ? 1 : 0,
                multiday_end_blind_level = 0,
                blind_set_no = clock.level != null ? TableBlindSetNo : BlindSetNo,
                relay_gc_key = req.relay_gc_key,
                re_entry_cnt = t?.ReEntries ?? 0,
            }, req.request_uid);
        }

        private void TourBlindsDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Blinds_Detail_Info_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = s_.Account == null ? _e_err_t.not_login : req.blind_set_no != BlindSetNo && req.blind_set_no != TableBlindSetNo ? _e_err_t.common_no_found : _e_err_t.no_error;
            int seconds = _state.TourClockOf(req.tour_no).level_seconds;
            s_.Link.Send(new lcs_mtt.P_Tour_Blinds_Detail_Info_RES
            {
                err_cd = err,
                is_club_game = req.is_club_game,
                tour_no = req.tour_no,
                blind_set_no = req.blind_set_no,
                level_start = 1,
                level_end = BlindLevels,
                relay_gc_key = req.relay_gc_key,
                multiday_no = 0,
                multiday_step = 0,
                multiday_end_blind_level = 0,
                datas = err != _e_err_t.no_error ? new List<lcs.P_Blind>() : req.blind_set_no == BlindSetNo ? Enumerable.Range(1, BlindLevels).Select(Blind).ToList()
                    : Enumerable.Range(1, BlindLevels).Select(n => new lcs.P_Blind { sb = (int)GameServer.LevelBB(n) / 2, bb = (int)GameServer.LevelBB(n), interval = seconds }).ToList(),
            }, req.request_uid);
        }

        private void TourBlindsLatest(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Blinds_Latest_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_Tour_Blinds_Latest_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                si_no = req.si_no,
                // one blind set, listed for each speed a form or popup picks
                data_list = Enumerable.Range(0, 5).Select(sp => new lcs.P_Blind_Pair { speed = (_e_bliend_up_speed)sp, blind_set_no = BlindSetNo, blind_interval = 10, last_blind_level = BlindLevels }).ToList(),
            }, req.request_uid);
        }

        private void SatelliteUpcomingStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Satellite_Upcoming_List_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.source_tour_no);
            _e_err_t err = TourErr(s_, t);
            // the events the tournament's prize enters, and the satellites still to end that lead to them (it among them)
            List<Tournament> targets = t == null ? new List<Tournament>() : _state.Tournaments.Values.Where(o => o.TicketCurrency != 0 && o.TicketCurrency == t.PrizeTicket).ToList();
            List<Tournament> feeders = targets.Count == 0 ? new List<Tournament>() : FeederTours(targets[0]).Where(o => o.End == 0).ToList();
            s_.Link.Send(new lcs_mtt.P_Satellite_Upcoming_List_Start_RES
            {
                err_cd = err,
                source_tour_no = req.source_tour_no,
                s_idx = req.s_idx,
                page_size = req.page_size,
                target_tour_info = targets.Select(OpenTourBase).ToList(),
                view_uid = req.view_uid,
                relay_gc_index = req.relay_gc_index,
                re_entry_cnt = t?.ReEntries ?? 0,
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            s_.Link.Send(new lcs_mtt.P_Satellite_Upcoming_List_Update_INFO
            {
                err_cd = _e_err_t.no_error,
                source_tour_no = req.source_tour_no,
                relay_gc_index = req.relay_gc_index,
                s_idx = req.s_idx,
                page_size = req.page_size,
                total_cnt = feeders.Count,
                datas = feeders.Skip(Math.Max(0, req.s_idx)).Take(req.page_size <= 0 ? feeders.Count : req.page_size).Select(OpenTourInfo).ToList(),
            });
        }

        // a club MTT's fifth tab: the satellites that feed it (for a satellite: those that feed its MTT), as the club's game rows
        private void ClubSatelliteUpcomingStart(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Satellite_Upcoming_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            s_.Link.Send(new lcs_club.P_Club_Satellite_Upcoming_Start_RES { err_cd = err, club_no = req.club_no, union_no = req.union_no, tour_no = req.tour_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            int target = t.SatTarget != 0 ? t.SatTarget : t.TourNo;
            List<lcs._s_club_game_data> rows = GameListInfo(t.ClubNo, 0, 0, 0, true).datas.Where(g => FindTour(g.tour_no)?.SatTarget == target && g.table_no == 0).ToList();
            s_.Link.Send(new lcs_club.P_Club_Satellite_Upcoming_Update_INFO { err_cd = _e_err_t.no_error, club_no = req.club_no, union_no = req.union_no, tour_no = req.tour_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid,
                total_cnt = rows.Count, datas = rows.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : rows.Count).ToList() });
        }

        // a multi-day event's later day's fifth tab: the event's day-1 flights, as the club's game rows
        private void ClubMultidayDay1Start(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_club.P_Club_Multiday_Day1_Start_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            s_.Link.Send(new lcs_club.P_Club_Multiday_Day1_Start_RES { err_cd = err, club_no = req.club_no, union_no = req.union_no, tour_no = req.tour_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            List<lcs._s_club_game_data> rows = GameListInfo(t.ClubNo, 0, 0, 0, true).datas.Where(g => t.MultidayNo != 0 && g.table_no == 0 && g.multiday_no == t.MultidayNo && g.mutiday_step.GetDay() == 1).ToList();
            s_.Link.Send(new lcs_club.P_Club_Multiday_Day1_Update_INFO { err_cd = _e_err_t.no_error, club_no = req.club_no, union_no = req.union_no, tour_no = req.tour_no, s_idx = req.s_idx, page_size = req.page_size, view_uid = req.view_uid,
                total_cnt = rows.Count, datas = rows.Skip(Math.Max(0, req.s_idx)).Take(req.page_size > 0 ? req.page_size : rows.Count).ToList() });
        }

        private void SatelliteUpcomingEnd(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Satellite_Upcoming_List_End_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_Satellite_Upcoming_List_End_RES { err_cd = _e_err_t.no_error, view_uid = req.view_uid }, req.request_uid);
        }

        // payout sets: award_set_no n pays the top n*10 percent of the entries
        private static readonly Tour._e_auto_payout_type[] PayoutTypes = { Tour._e_auto_payout_type.percent_10, Tour._e_auto_payout_type.percent_12, Tour._e_auto_payout_type.percent_15, Tour._e_auto_payout_type.percent_20 };
        // a club sit-and-go's schemes: club_sng_type_n pays n places
        private static readonly Tour._e_auto_payout_type[] SngPayoutTypes = { Tour._e_auto_payout_type.club_sng_type_1, Tour._e_auto_payout_type.club_sng_type_2, Tour._e_auto_payout_type.club_sng_type_3 };

        private void PayoutLatest(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Auto_Payout_Latest_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_Tour_Auto_Payout_Latest_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error,
                is_club_sng = req.is_club_sng,
                list = (req.is_club_sng ? SngPayoutTypes : PayoutTypes).Select(p => new lcs.P_Auto_Payout_Pair { payout_ty = p, award_set_no = (int)p }).ToList(),
                relay_gc_key = req.relay_gc_key,
            }, req.request_uid);
        }

        /// <summary>Entry ranges of a payout set and how many places each pays.</summary>
        private static List<lcs.P_Auto_Payout_Step1> PayoutSteps(int percent_)
        {
            var list = new List<lcs.P_Auto_Payout_Step1>();
            if (percent_ > 200) return new List<lcs.P_Auto_Payout_Step1> { new lcs.P_Auto_Payout_Step1 { enroll_start = 2, enroll_end = 10, prize_cnt = (ushort)(percent_ - 200) } };
            foreach (var (from, to) in new[] { (2, 9), (10, 49), (50, 99), (100, 500) })
                list.Add(new lcs.P_Auto_Payout_Step1 { enroll_start = (ushort)from, enroll_end = (ushort)to, prize_cnt = (ushort)Math.Max(1, to * percent_ / 100) });
            return list;
        }

        private void PayoutDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Auto_Payout_Detail_REQ();
            if (!Read(req, po_)) return;
            bool known = PayoutTypes.Concat(SngPayoutTypes).Any(p => (int)p == req.award_set_no);
            s_.Link.Send(new lcs_mtt.P_Tour_Auto_Payout_Detail_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : known ? _e_err_t.no_error : _e_err_t.common_no_found,
                award_set_no = req.award_set_no,
                list = known ? PayoutSteps(req.award_set_no) : new List<lcs.P_Auto_Payout_Step1>(),
            }, req.request_uid);
        }

        private void PayoutDetailStep2(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_REQ();
            if (!Read(req, po_)) return;
            lcs.P_Auto_Payout_Step1 step = PayoutTypes.Concat(SngPayoutTypes).Any(p => (int)p == req.award_set_no) ? PayoutSteps(req.award_set_no).FirstOrDefault(x => x.enroll_start == req.enroll_start) : null;
            var ranges = new List<lcs.P_Auto_Payout_Step2_Range>();
            if (step != null)
            {
                // the first place takes the most; what is left is shared evenly by the other paid places
                // (shares in thousandths of a percent, as the popups show them: 100000 is 100%)
                int places = step.prize_cnt;
                if (places == 1) ranges.Add(new lcs.P_Auto_Payout_Step2_Range { rank_start = 1, rank_end = 1, percent = 100000 });
                else
                {
                    int first = places == 2 ? 65000 : 40000;
                    int rest = (100000 - first) / (places - 1);
                    ranges.Add(new lcs.P_Auto_Payout_Step2_Range { rank_start = 1, rank_end = 1, percent = first });
                    // a sit-and-go's scheme one row a place (its popup reads them so), an MTT's one row for them all
                    if (SngPayoutTypes.Any(p => (int)p == req.award_set_no))
                        for (int r = 2; r <= places; ++r) ranges.Add(new lcs.P_Auto_Payout_Step2_Range { rank_start = (ushort)r, rank_end = (ushort)r, percent = rest });
                    else ranges.Add(new lcs.P_Auto_Payout_Step2_Range { rank_start = 2, rank_end = (ushort)places, percent = rest });
                }
            }
            s_.Link.Send(new lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : step != null ? _e_err_t.no_error : _e_err_t.common_no_found,
                award_set_no = req.award_set_no,
                enroll_start = req.enroll_start,
                list = ranges,
            }, req.request_uid);
        }
        #endregion

        #region registration
        private long Balance(Account a_, byte curr_)
        {
            long v;
            return a_.Balances.TryGetValue(curr_, out v) ? v : 0;
        }

        private void TourRegistrationBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Registration_Before_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            var res = new lcs_mtt.P_MTT_Registration_Before_RES
            {
                err_cd = err,
                club_no = req.club_no,
                tour_no = req.tour_no,
                relay_gc_index = req.relay_gc_index,
                tour_name = t?.Name ?? "",
                buyin_txt = "",
                satellite_upcomming_tour_info = new List<lcs_base._s_open_tour_base>(),
            };
            if (err == _e_err_t.no_error)
            {
                byte entries;
                t.Entries.TryGetValue(s_.Account.UserNo, out entries);
                bool has_ticket = t.TicketCurrency == 0 || Balance(s_.Account, t.TicketCurrency) > 0;
                res.si_no = (_e_si_no)t.SiNo;
                res.buyin = CostOf(t, entries + 1).BuyIn - t.Bounty;
                res.fee = CostOf(t, entries + 1).Fee;
                res.bounty_chip = t.Bounty;
                res.club_balance = t.ClubNo != 0 && _state.Clubs.ContainsKey(t.ClubNo) && _state.Clubs[t.ClubNo].Members.ContainsKey(s_.Account.UserNo) ? _state.Clubs[t.ClubNo].Members[s_.Account.UserNo] : 0;
                res.last_entry_no = entries;
                res.re_entry_cnt = t.ReEntries;
                res.start_chip = t.StartChip;
                res.do_autho_buyin_register = AuthoHeld(s_, t);
                res.enable_buyin_ty = has_ticket ? Tour._e_enable_buyin.enable : Tour._e_enable_buyin.disable_by_satelite_ticket;
                res.buyin_grade = _e_user_membership.none;
                res.buyin_txt = BuyinText(t);
                if (!has_ticket) res.satellite_upcomming_tour_info = FeederTours(t).Select(OpenTourBase).ToList();
                res.restrict_gps = false;
                res.restrict_gps_registerable = true;
                res.satellite_stage = (Tour._e_satellite_stage)t.Stage;
                res.ticket_cnt = t.TicketCurrency == 0 ? 0 : (int)Balance(s_.Account, t.TicketCurrency);
            }
            s_.Link.Send(res, req.request_uid);
        }

        private void TourRegistration(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Registration_REQ();
            if (!Read(req, po_)) return;
            TourRegister(s_, req, false);
        }

        /// <summary>Registers the session's player (asked, or approved by the club's host: autho_); the buy-in is taken.</summary>
        private void TourRegister(LobbySession s_, lcs_mtt.P_MTT_Registration_REQ req, bool autho_)
        {
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            var res = new lcs_mtt.P_MTT_Registration_RES { club_no = req.club_no, tour_no = req.tour_no, buyin_cnt = req.buyin_cnt, relay_gc_index = req.relay_gc_index, tour_name = t?.Name ?? "" };
            byte entries = 0;
            if (err == _e_err_t.no_error)
            {
                t.Entries.TryGetValue(s_.Account.UserNo, out entries);
                long cost = CostOf(t, entries + 1).BuyIn + CostOf(t, entries + 1).Fee;
                bool registered = t.Registered.Contains(s_.Account.UserNo);
                long club_chips = 0;
                Club club = null;
                if (t.ClubNo != 0 && (!_state.Clubs.TryGetValue(t.ClubNo, out club) || !club.Members.TryGetValue(s_.Account.UserNo, out club_chips)))
                    err = _e_err_t.db_mtt_not_exist_tour;
                else if (TourState(t) == Tour._e_state.view)
                    err = _e_err_t.not_time_buyin;
                else if (registered && !req.re_entry_yn)
                    err = _e_err_t.db_mtt_already_registered;
                else if (req.re_entry_yn && (registered || entries == 0 || entries > t.ReEntries || TourState(t) != Tour._e_state.play))
                    err = _e_err_t.mtt_ls_cant_buyin;
                else if (t.TicketCurrency != 0 && Balance(s_.Account, t.TicketCurrency) <= 0)
                    err = _e_err_t.not_have_satellite_ticket;
                else if (club != null && club_chips < cost)
                    err = _e_err_t.lack_clubchip_tournaments;
                else
                {
                    if (t.TicketCurrency != 0)
                    {
                        s_.Account.Balances[t.TicketCurrency] = Balance(s_.Account, t.TicketCurrency) - 1;
                        LogBalance(s_.Account, t.TicketCurrency, -1, "label_registration", t.Name);
                        res.balance = s_.Account.Balances[t.TicketCurrency];
                        res.change_balance = -1;
                    }
                    else if (club != null)
                    {
                        club.Members[s_.Account.UserNo] = club_chips - cost;
                        res.balance = club.Members[s_.Account.UserNo];
                        res.change_balance = -cost;
                    }
                    t.Registered.Add(s_.Account.UserNo);
                    entries = (byte)(entries + 1);
                    t.Entries[s_.Account.UserNo] = entries;
                }
            }
            res.err_cd = err;
            res.is_autho_buyin = autho_;
            res.entry_no = entries;
            res.start_time = t == null ? 0 : Unix(t.StartUtc);
            res.is_baro_enter = err == _e_err_t.no_error && TourState(t) == Tour._e_state.play;
            res.si_no = t == null ? _e_si_no.none : (_e_si_no)t.SiNo;
            s_.Link.Send(res, req.request_uid);
            if (err != _e_err_t.no_error) return;
            Console.WriteLine("[ls] " + s_.Account.UserNo + " registered for tournament " + t.TourNo + " (entry " + entries + ")");
            s_.Link.Send(new lcs_mtt.P_MTT_Registration_INFO
            {
                data = new lcs._s_tour_and_table_no { club_no = t.ClubNo, tour_no = t.TourNo, entry_no = entries, state = Tour._e_reg_state.registed },
                is_baro_enter = res.is_baro_enter,
            });
            // the club chips taken: the club view asks for its balance again, as after any club chip change
            if (t.ClubNo != 0 && t.TicketCurrency == 0) s_.Link.Send(new lcs_sys.P_Balance_Update_Event_INFO { updateCurrencyList = new List<_e_currency> { _e_currency.club_chip }, club_no = t.ClubNo });
            // the club's viewers hear of the entry (its list row's prize and players)
            if (_state.Clubs.TryGetValue(t.ClubNo, out Club changed)) ClubChanged(changed);
            // a club sit-and-go is filled by its first entry (the house player sits in against it): one with auto-create is listed again
            if (IsSng((_e_si_no)t.SiNo) && t.Entries.Count == 1 && entries == 1) AutoCreateSng(t);
        }

        private void TourRegistrationCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Registration_Cancel_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            long returned = 0;
            if (err == _e_err_t.no_error)
            {
                if (!t.Registered.Contains(s_.Account.UserNo)) err = _e_err_t.common_no_found;
                else if (TourState(t) != Tour._e_state.reg) err = _e_err_t.ls_gs_mtt_already_start;
                else
                {
                    t.Registered.Remove(s_.Account.UserNo);
                    byte entries;
                    t.Entries.TryGetValue(s_.Account.UserNo, out entries);
                    if (entries <= 1) t.Entries.Remove(s_.Account.UserNo); else t.Entries[s_.Account.UserNo] = (byte)(entries - 1);
                    Club club;
                    if (t.TicketCurrency != 0)
                    {
                        s_.Account.Balances[t.TicketCurrency] = Balance(s_.Account, t.TicketCurrency) + 1;
                        LogBalance(s_.Account, t.TicketCurrency, 1, "label_unregistration", t.Name);
                    }
                    else if (t.ClubNo != 0 && _state.Clubs.TryGetValue(t.ClubNo, out club) && club.Members.ContainsKey(s_.Account.UserNo))
                    {
                        returned = t.BuyIn + t.Fee;
                        club.Members[s_.Account.UserNo] += returned;
                    }
                    Console.WriteLine("[ls] " + s_.Account.UserNo + " unregistered from tournament " + t.TourNo);
                }
            }
            s_.Link.Send(new lcs_mtt.P_MTT_Registration_Cancel_RES { err_cd = err, tour_no = req.tour_no, club_no = req.club_no, return_club_chip = returned, relay_gc_index = req.relay_gc_index }, req.request_uid);
            if (returned != 0) s_.Link.Send(new lcs_sys.P_Balance_Update_Event_INFO { updateCurrencyList = new List<_e_currency> { _e_currency.club_chip }, club_no = t.ClubNo });
            if (returned != 0) ClubChanged(_state.Clubs[t.ClubNo]);
        }

        private void TourEnter(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_MTT_Tour_Enter_REQ();
            if (!Read(req, po_)) return;
            Tournament t = FindTour(req.tour_no);
            _e_err_t err = TourErr(s_, t);
            int table_no = 0;
            if (err == _e_err_t.no_error)
            {
                if (!t.Registered.Contains(s_.Account.UserNo) && req.relay_table_no == 0) err = _e_err_t.common_no_found;
                else if (TourState(t) != Tour._e_state.play) err = _e_err_t.mtt_invalid_start_time;
                else
                {
                    // a registered player sits at the table of its place in the entry list; an observer watches the table it asked for
                    List<lcs.P_MTT_Table_Change> tables = TourTables(t);
                    int i = t.Registered.IndexOf(s_.Account.UserNo);
                    table_no = i >= 0 ? 1 + i % Math.Max(1, tables.Count) : req.relay_table_no;
                    if (!tables.Any(x => x.table_no == table_no)) err = _e_err_t.mtt_not_list_table;
                }
            }
            s_.Link.Send(new lcs_mtt.P_MTT_Tour_Enter_RES
            {
                err_cd = err,
                club_no = req.club_no,
                tour_no = req.tour_no,
                relay_table_no = err == _e_err_t.no_error ? table_no : req.relay_table_no,
                relay_in_game = req.relay_in_game,
                si_no = t == null ? _e_si_no.none : (_e_si_no)t.SiNo,
                gs_no = 1,
                max_seat = t?.MaxSeat ?? 0,
                is_final_table = false,
                brand = "",
                bounty_ty = t == null ? Tour._e_bounty.none : (Tour._e_bounty)t.BountyTy,
            }, req.request_uid);
        }
        #endregion
            #region live events
        /// <summary>A live (venue) tournament of the passport panel, and the players registered for it.</summary>
        private class LiveTour
        {
            public int No;
            public string Name = "", Brand = "", Brand2 = "", Venue = "";
            /// <summary>T-dollar buy-in, in cents.</summary>
            public long Buyin;
            public DateTime StartUtc;
            public bool EnableRegister = true;
            /// <summary>Whether a live ticket pays its buy-in too (created_live_ticket).</summary>
            public bool LiveTicket;
            public HashSet<long> Registered = new HashSet<long>();
            /// <summary>The registered players whose live ticket paid the buy-in.</summary>
            public HashSet<long> ByTicket = new HashSet<long>();
        }

        private List<LiveTour> _liveTours;

        private List<LiveTour> LiveTours()
        {
            if (_liveTours != null) return _liveTours;
            DateTime now = DateTime.UtcNow.Date;
            _liveTours = new List<LiveTour>
            {
                new LiveTour { No = 501, Name = "Spring Main Event", Brand = "WSOP", Brand2 = "wsop", Venue = "Grand Casino", Buyin = 150000, StartUtc = now.AddDays(10) },
                new LiveTour { No = 502, Name = "High Roller Cup", Brand = "WSOP", Brand2 = "wsop", Venue = "Harbour Resort", Buyin = 500000, StartUtc = now.AddDays(20), LiveTicket = true },
                new LiveTour { No = 503, Name = "Closed Classic", Brand = "APT", Brand2 = "apt", Venue = "City Club", Buyin = 30000, StartUtc = now.AddDays(3), EnableRegister = false },
            };
            return _liveTours;
        }

        // the brands whose passport page redeems T-dollars instead of listing tours
        private static readonly lcs.P_Live_Brand[] RedeemBrands =
        {
            new lcs.P_Live_Brand { brand = "Amazon", brand_2 = "amazon" }, new lcs.P_Live_Brand { brand = "Luxon Pay", brand_2 = "luxonpay" },
            new lcs.P_Live_Brand { brand = "RALVEREL", brand_2 = "ralverel" },
        };

        private LiveTour FindLiveTour(int no_) => LiveTours().FirstOrDefault(x => x.No == no_);

        private static lcs.P_Live_Tour_Item LiveItem(LiveTour t_)
        {
            return new lcs.P_Live_Tour_Item { live_tour_no = t_.No, name = t_.Name, brand_2 = t_.Brand2, buyin = t_.Buyin, start_time = Unix(t_.StartUtc), venue = t_.Venue, enable_register = t_.EnableRegister };
        }

        // the list opens with its answer (brand tabs, the player's registered tours), then the requested page of tours
        private void LiveTourListStart2(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_List_Start_REQ();
            if (!Read(req, po_)) return;
            string brand = req.brand_2 ?? "";
            long user = s_.Account?.UserNo ?? 0;
            List<LiveTour> tours = LiveTours().Where(t => (brand.Length == 0 || string.Equals(t.Brand2, brand, StringComparison.OrdinalIgnoreCase))
                                                          && (!req.only_register_tour || t.Registered.Contains(user))).ToList();
            _e_err_t err = s_.Account == null ? _e_err_t.not_login : _e_err_t.no_error;
            s_.Link.Send(new lcs_mtt.P_Live_Tour_List_Start_RES
            {
                err_cd = err,
                view_uid = req.view_uid,
                s_idx = req.s_idx,
                page_size = req.page_size,
                brand_2 = brand,
                is_reg_view_list = req.is_reg_view_list,
                is_req_filter_brand_list = req.is_req_filter_brand_list,
                is_req_register_tour_list = req.is_req_register_tour_list,
                only_register_tour = req.only_register_tour,
                ft_brand_list = req.is_req_filter_brand_list
                    ? LiveTours().GroupBy(t => t.Brand2).Select(g => new lcs.P_Live_Brand { brand = g.First().Brand, brand_2 = g.Key }).Concat(RedeemBrands).ToList()
                    : new List<lcs.P_Live_Brand>(),
                register_tour_list = req.is_req_register_tour_list ? LiveTours().Where(t => t.Registered.Contains(user)).Select(t => t.No).ToList() : new List<int>(),
            }, req.request_uid);
            if (err != _e_err_t.no_error) return;
            s_.Link.Send(new lcs_mtt.P_Live_Tour_List_Update_INFO
            {
                err_cd = _e_err_t.no_error,
                view_uid = req.view_uid,
                s_idx = req.s_idx,
                page_size = req.page_size,
                brand_2 = brand,
                is_reg_view_list = req.is_reg_view_list,
                only_register_tour = req.only_register_tour,
                total_cnt = tours.Count,
                datas = tours.Skip(Math.Max(0, req.s_idx)).Take(Math.Max(0, req.page_size)).Select(LiveItem).ToList(),
            });
        }

        private void LiveTourDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_List_Detail_REQ();
            if (!Read(req, po_)) return;
            LiveTour t = FindLiveTour(req.live_tour_no);
            var res = new lcs_mtt.P_Live_Tour_List_Detail_RES
            {
                err_cd = s_.Account == null ? _e_err_t.not_login : t == null ? _e_err_t.common_no_found : _e_err_t.no_error,
                live_tour_no = req.live_tour_no,
                name = t?.Name ?? "", brand = t?.Brand ?? "", brand_2 = t?.Brand2 ?? "", venue = t?.Venue ?? "",
                venue_map_url = "", map_image_file_name = "", url = "",
            };
            if (res.err_cd == _e_err_t.no_error)
            {
                res.buyin = t.Buyin;
                res.start_time = Unix(t.StartUtc);
                res.registered = t.Registered.Contains(s_.Account.UserNo);
                res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
                res.created_live_ticket = t.LiveTicket;
                res.live_ticket = (int)Balance(s_.Account, (byte)_e_currency.live_ticket);
                res.verified_of_kyc = Verified(s_.Account);
                res.enable_register = t.EnableRegister;
                res.cant_register_by_remain_time = false;
            }
            s_.Link.Send(res, req.request_uid);
        }

        // a registration takes the buy-in in T-dollars (or a live ticket); one entry a player, only while registration is open
        private void LiveTourRegister(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Register_REQ();
            if (!Read(req, po_)) return;
            LiveTour t = FindLiveTour(req.live_tour_no);
            _e_err_t err = s_.Account == null ? _e_err_t.not_login : t == null ? _e_err_t.common_no_found : _e_err_t.no_error;
            byte curr = req.buyin_ticket ? (byte)_e_currency.live_ticket : (byte)_e_currency.tdollar;
            long cost = req.buyin_ticket ? 1 : t?.Buyin ?? 0;
            if (err == _e_err_t.no_error)
            {
                if (!t.EnableRegister) err = _e_err_t.db_mtt_already_stop_2;
                else if (t.Registered.Contains(s_.Account.UserNo)) err = _e_err_t.db_mtt_already_registered;
                else if (!IsMember(s_.Account)) err = _e_err_t.no_error_value_2;
                else if (Balance(s_.Account, curr) < cost) err = _e_err_t.tour_balance_not_enough;
            }
            var res = new lcs_mtt.P_Live_Tour_Register_RES
            {
                err_cd = err, live_tour_no = req.live_tour_no, buyin_ticket = req.buyin_ticket,
                name = t?.Name ?? "", brand = t?.Brand ?? "", email = s_.Account?.Email ?? "",
            };
            if (err == _e_err_t.no_error)
            {
                s_.Account.Balances[curr] = Balance(s_.Account, curr) - cost;
                LogBalance(s_.Account, curr, -cost, "title_live_register", t.Name);
                t.Registered.Add(s_.Account.UserNo);
                if (req.buyin_ticket) t.ByTicket.Add(s_.Account.UserNo);
                res.currency_value = s_.Account.Balances[curr];
                res.reg_dt = Unix(DateTime.UtcNow);
                res.enable_cancel = true;
            }
            s_.Link.Send(res, req.request_uid);
            if (err == _e_err_t.no_error && !req.buyin_ticket) TellTDollarChanged(s_);
        }

        // a cancel gives the buy-in back as it was paid: the live ticket, or the T-dollars
        private void LiveTourCancel(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Cancel_REQ();
            if (!Read(req, po_)) return;
            LiveTour t = FindLiveTour(req.live_tour_no);
            _e_err_t err = s_.Account == null ? _e_err_t.not_login : t == null || !t.Registered.Contains(s_.Account.UserNo) ? _e_err_t.common_no_found : _e_err_t.no_error;
            var res = new lcs_mtt.P_Live_Tour_Cancel_RES { err_cd = err, live_tour_no = req.live_tour_no, name = t?.Name ?? "", brand = t?.Brand ?? "" };
            if (err == _e_err_t.no_error)
            {
                t.Registered.Remove(s_.Account.UserNo);
                byte curr = t.ByTicket.Remove(s_.Account.UserNo) ? (byte)_e_currency.live_ticket : (byte)_e_currency.tdollar;
                long back = curr == (byte)_e_currency.tdollar ? t.Buyin : 1;
                s_.Account.Balances[curr] = Balance(s_.Account, curr) + back;
                LogBalance(s_.Account, curr, back, "title_live_unregister", t.Name);
                res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
            }
            s_.Link.Send(res, req.request_uid);
            if (err == _e_err_t.no_error) TellTDollarChanged(s_);
        }
        #endregion

        #region coupons
        // one coupon that gives a stage 2 ticket, one whose time is over, one of T-dollars and one of a membership
        private void SeedCoupons()
        {
            var ticket = new CouponConf();
            ticket.Rewards.Add(((byte)_e_currency.generic_ticket, "Stage 2 Ticket", 1, (byte)_e_user_membership.none, (byte)_e_currency.stage_2_ticket));
            _state.Coupons["WELCOME2025"] = ticket;
            var old = new CouponConf { ExpireUtc = DateTime.UtcNow.AddDays(-1) };
            old.Rewards.Add(((byte)_e_currency.generic_ticket, "Stage 2 Ticket", 1, (byte)_e_user_membership.none, (byte)_e_currency.stage_2_ticket));
            _state.Coupons["SPRING2024"] = old;
            var cash = new CouponConf();
            cash.Rewards.Add(((byte)_e_currency.generic_ticket, "T$ 3,000", 300000, (byte)_e_user_membership.none, (byte)_e_currency.tdollar));
            _state.Coupons["TDOLLAR3000"] = cash;
            var member = new CouponConf();
            member.Rewards.Add(((byte)_e_currency.membership, "Standard Membership", 30, (byte)_e_user_membership.standard, 0));
            _state.Coupons["MEMBER30"] = member;
        }

        private void CouponReward(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_ME_Coupon_Reward_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_ME_Coupon_Reward_RES { coupon_code = req.coupon_code };
            (_e_user_membership grade, int days) grant = (_e_user_membership.none, 0);
            CouponConf c;
            if (!_state.Coupons.TryGetValue((req.coupon_code ?? "").Trim().ToUpperInvariant(), out c)) res.err_cd = _e_err_t.coupon_no_number;
            else if (c.Closed) res.err_cd = _e_err_t.me_coupon_closed;
            else if (c.ExpireUtc <= DateTime.UtcNow) res.err_cd = _e_err_t.coupon_date_over;
            else if (c.UsedBy.Contains(s_.Account.UserNo)) res.err_cd = _e_err_t.coupon_use;
            else
            {
                c.UsedBy.Add(s_.Account.UserNo);
                foreach (var r in c.Rewards)
                {
                    if (r.balance != 0)
                    {
                        s_.Account.Balances[r.balance] = Balance(s_.Account, r.balance) + r.amount;
                        LogBalance(s_.Account, r.balance, r.amount, "label_coupon", req.coupon_code);
                    }
                    if (r.ty == (byte)_e_currency.membership) grant = ((_e_user_membership)r.grade, r.amount);
                    // the popup puts a ticket reward's count before its text: T-dollars are one line whose text names the sum
                    res.reward_list.Add(new lcs.P_Coupon_Reward { reward_ty = (_e_currency)r.ty, reward_txt = r.txt, reward_amount = r.balance == (byte)_e_currency.tdollar ? 1 : r.amount, reward_grade = (_e_user_membership)r.grade });
                }
                Console.WriteLine("[ls] " + s_.Account.UserNo + " redeemed coupon " + req.coupon_code);
            }
            s_.Link.Send(res);
            if (res.err_cd == _e_err_t.no_error && c.Rewards.Any(r => r.balance == (byte)_e_currency.tdollar)) TellTDollarChanged(s_);
            if (grant.grade == _e_user_membership.none) return;
            // a membership a coupon gives is a gift of that many days, told to the player at once
            var m = (grant.grade, Unix(DateTime.UtcNow.AddDays(grant.days)));
            _memberships[s_.Account.UserNo] = m;
            s_.Link.Send(new lcs_sys.P_User_Membership_Change_INFO
            {
                membership_ty = _e_membership.gift,
                pur_sbsc = new lcs.P_Purchase_Subscription { membership = m.grade, membership_expire = m.Item2, is_enable_refer_friend_referee_reward = RefereeRewardDue(s_.Account), raf_reward_ticket_cnt = ReferReward.ticket_cnt },
            });
        }

        /// <summary>Gift memberships by user_no: grade and expiry (unix seconds).</summary>
        private readonly Dictionary<long, (_e_user_membership grade, long expire)> _memberships = new Dictionary<long, (_e_user_membership, long)>();
        #endregion

        private bool IsMember(Account a_)
        {
            (_e_user_membership grade, long expire) m;
            return _memberships.TryGetValue(a_.UserNo, out m) && m.expire > Unix(DateTime.UtcNow);
        }

        #region T-dollar history and redeem
        /// <summary>A change of an account's balance (T-dollars, tickets) as the me tab's histories list it, latest last.</summary>
        private class BalanceLog
        {
            public long Time, Amount;
            public byte Currency;
            public string Title = "", Content = "";
        }

        private readonly Dictionary<long, List<BalanceLog>> _balanceLogs = new Dictionary<long, List<BalanceLog>>();

        // the client asks for its T-dollars again when told they changed
        private static void TellTDollarChanged(LobbySession s_)
        {
            s_.Link.Send(new lcs_sys.P_Balance_Update_Event_INFO { updateCurrencyList = new List<_e_currency> { _e_currency.tdollar }, club_no = 0 });
        }

        private void LogBalance(Account a_, byte curr_, long amount_, string title_, string content_)
        {
            List<BalanceLog> l;
            if (!_balanceLogs.TryGetValue(a_.UserNo, out l)) _balanceLogs[a_.UserNo] = l = new List<BalanceLog>();
            l.Add(new BalanceLog { Time = Unix(DateTime.UtcNow), Amount = amount_, Currency = curr_, Title = title_, Content = content_ ?? "" });
        }

        // the account's log of one currency, latest first; paid_ keeps only what was paid out (true) or what came in (false)
        private List<BalanceLog> BalanceLogsOf(Account a_, byte curr_, bool? paid_)
        {
            List<BalanceLog> l;
            _balanceLogs.TryGetValue(a_.UserNo, out l);
            return (l ?? new List<BalanceLog>()).Where(x => x.Currency == curr_
                && (paid_ != true || x.Amount < 0) && (paid_ != false || x.Amount > 0)).Reverse().ToList();
        }

        // latest first; the filter keeps what was paid out (redeemed) or what came in (awarded)
        private void TDollarHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_ME_TDollar_History_REQ();
            if (!Read(req, po_)) return;
            var all = BalanceLogsOf(s_.Account, (byte)_e_currency.tdollar, req.ft_history_ty == _e_filter_tdollar_history.redeemed ? true
                : req.ft_history_ty == _e_filter_tdollar_history.awarded ? false : null);
            int from = Math.Max(0, req.s_idx);
            s_.Link.Send(new lcs_sys.P_ME_TDollar_History_RES
            {
                err_cd = _e_err_t.no_error,
                view_uid = req.view_uid,
                ft_history_ty = req.ft_history_ty,
                s_idx = from,
                page_size = req.page_size,
                db_start_idx = req.db_start_idx,
                total_cnt = all.Count,
                verified_of_kyc = Verified(s_.Account),
                datas = all.Skip(from).Take(Math.Max(0, req.page_size)).Select(x => new lcs.P_TDollar_History
                {
                    log_time = x.Time, title_multi_lang_code = x.Title, content = x.Content, tdollar_amount = x.Amount,
                }).ToList(),
            }, req.request_uid);
        }

        // whether the player's identity check (KYC) was verified
        private static bool Verified(Account a_) => a_.Profile.KycState == (byte)_e_kyc_state.verify;

        // before a redeem (of T-dollars, or at a passport brand): the account's T-dollars and whether the identity is verified
        private void RedeemBefore(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Redeem_Before_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_mtt.P_Live_Tour_Redeem_Before_RES
            {
                err_cd = _e_err_t.no_error,
                relay_client_val = req.relay_client_val,
                tdollar = Balance(s_.Account, (byte)_e_currency.tdollar),
                verified_of_kyc = Verified(s_.Account),
                luxonpay_state = _luxonLinked.Contains(s_.Account.UserNo) ? _e_luxonpay_state.success : _e_luxonpay_state.none,
            }, req.request_uid);
        }

        // an Amazon gift card of that many T-dollars, sent to the e-mail given; members only
        private void RedeemAmazon(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Redeem_Amazon_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_mtt.P_Live_Tour_Redeem_Amazon_RES { email = req.email ?? "", tdollar_amount = req.tdollar_amount };
            res.err_cd = PayOut(s_.Account, req.tdollar_amount, "title_amazon_gift_redeem", res.email);
            res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
            s_.Link.Send(res, req.request_uid);
        }

        /// <summary>The accounts that linked their Luxon Pay wallet (the web page's Connect, then Luxonpay_Autho_INFO).</summary>
        private readonly HashSet<long> _luxonLinked = new HashSet<long>();

        private void LuxonAuthorized(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Luxonpay_Autho_INFO();
            if (!Read(req, po_)) return;
            _luxonLinked.Add(s_.Account.UserNo);
        }

        // T-dollars paid into the linked Luxon Pay wallet
        private void RedeemLuxon(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Redeem_Luxonpay_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_mtt.P_Live_Tour_Redeem_Luxonpay_RES { tdollar_amount = req.tdollar_amount, email = s_.Account.Email };
            res.err_cd = _luxonLinked.Contains(s_.Account.UserNo) ? PayOut(s_.Account, req.tdollar_amount, "title_luxon_redeem", "Luxon Pay") : _e_err_t.common_no_found;
            res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
            s_.Link.Send(res, req.request_uid);
        }

        // T-dollars paid to the RALVEREL account of the nickname given
        private void RedeemRALVEREL(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_Live_Tour_Register_RALVEREL_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_mtt.P_Live_Tour_Register_RALVEREL_RES { ralverel_nickname = req.ralverel_nickname ?? "", tdollar_amount = req.tdollar_amount, email = s_.Account.Email };
            res.err_cd = PayOut(s_.Account, req.tdollar_amount, "title_ralverel_td_redeem", res.ralverel_nickname);
            res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
            s_.Link.Send(res, req.request_uid);
        }

        // a redeem pays T-dollars out (logged with its title and where they went); members only, never more than held
        private _e_err_t PayOut(Account a_, long amount_, string title_, string content_)
        {
            byte td = (byte)_e_currency.tdollar;
            if (!IsMember(a_)) return _e_err_t.no_error_value_2;
            if (amount_ <= 0 || amount_ > Balance(a_, td)) return _e_err_t.tour_balance_not_enough;
            a_.Balances[td] = Balance(a_, td) - amount_;
            LogBalance(a_, td, -amount_, title_, content_);
            return _e_err_t.no_error;
        }

        // T-dollars redeemed to the account's e-mail
        private void TDollarRedeem(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_ME_TDollar_Redeem_REQ();
            if (!Read(req, po_)) return;
            var res = new lcs_sys.P_ME_TDollar_Redeem_RES { tdollar_amount = req.tdollar_amount, email = s_.Account.Email };
            res.err_cd = PayOut(s_.Account, req.tdollar_amount, "label_redeemed", s_.Account.Email);
            res.tdollar = Balance(s_.Account, (byte)_e_currency.tdollar);
            s_.Link.Send(res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) TellTDollarChanged(s_);
        }
        #endregion

        #region tickets
        // the tournament tickets an account holds: a balance of a stage ticket is a ticket of that stage
        private static readonly (byte currency, string name, string img, Tour._e_satellite_stage stage)[] TicketKinds =
        {
            ((byte)_e_currency.stage_1_ticket, "Stage 1 Ticket", "ticket1", Tour._e_satellite_stage.stage_1),
            ((byte)_e_currency.stage_2_ticket, "Stage 2 Ticket", "ticket2", Tour._e_satellite_stage.stage_2),
            ((byte)_e_currency.stage_final_ticket, "Final Stage Ticket", "ticketf", Tour._e_satellite_stage.stage_final),
        };

        private void MyTicketList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_mtt.P_My_Ticket_List_REQ();
            if (!Read(req, po_)) return;
            var all = TicketKinds.Where(k => Balance(s_.Account, k.currency) > 0).Select(k => new lcs.P_My_Ticket
            {
                is_generic_ticket = false,
                name = k.name,
                ticket_membership = _e_user_membership.none,
                ticket_cnt = (int)Balance(s_.Account, k.currency),
                expire = 0,
                ticket_img = k.img,
                satl_stage = k.stage,
            }).ToList();
            int from = Math.Max(0, req.s_idx);
            s_.Link.Send(new lcs_mtt.P_My_Ticket_List_RES
            {
                s_idx = from,
                page_size = req.page_size,
                total_cnt = all.Count,
                tickets = all.Skip(from).Take(Math.Max(0, req.page_size)).ToList(),
            });
        }

        /// <summary>A stage ticket's number (its currency), as balances and the ticket history give it; 0: not a ticket.</summary>
        private static int TicketNo(byte currency_) => TicketKinds.Any(k => k.currency == currency_) ? currency_ : 0;

        // the history of one stage ticket, latest first (the filter keeps what was used or what was earned); the list of
        // the stage tickets (each a card of the popup) comes when asked for
        private void TicketHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_ME_Ticket_History_REQ();
            if (!Read(req, po_)) return;
            var all = !TicketKinds.Any(k => k.currency == req.ticket_no) ? new List<BalanceLog>() : BalanceLogsOf(s_.Account, (byte)req.ticket_no,
                req.ft_history_ty == _e_filter_ticket_history.used ? true : req.ft_history_ty == _e_filter_ticket_history.earned ? false : null);
            int from = Math.Max(0, req.s_idx);
            s_.Link.Send(new lcs_sys.P_ME_Ticket_History_RES
            {
                err_cd = _e_err_t.no_error,
                view_uid = req.view_uid,
                ticket_no = req.ticket_no,
                ft_history_ty = req.ft_history_ty,
                s_idx = from,
                page_size = req.page_size,
                db_start_idx = req.db_start_idx,
                is_request_ticket_list = req.is_request_ticket_list,
                total_cnt = all.Count,
                ticket_list = req.is_request_ticket_list
                    ? TicketKinds.Select(k => new lcs.P_Ticket { ticket_no = k.currency, ticket_cnt = (int)Balance(s_.Account, k.currency), ticket_img = k.img }).ToList()
                    : new List<lcs.P_Ticket>(),
                datas = all.Skip(from).Take(Math.Max(0, req.page_size)).Select(x => new lcs.P_Ticket_History
                {
                    log_time = x.Time, title_multi_lang_code = x.Title, content = x.Content, ticket_amount = x.Amount,
                }).ToList(),
            }, req.request_uid);
        }
        #endregion

        // live tickets (one kind, no brand) and their history, latest first (the filter keeps what was used or what was
        // earned); the stand-in's live events give none, so the list is empty unless the account holds some
        private void LiveTicketHistory(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_ME_Live_Ticket_History_REQ();
            if (!Read(req, po_)) return;
            byte lt = (byte)_e_currency.live_ticket;
            var all = BalanceLogsOf(s_.Account, lt,
                req.ft_history_ty == _e_filter_live_ticket_history.used ? true : req.ft_history_ty == _e_filter_live_ticket_history.earned ? false : null);
            int from = Math.Max(0, req.s_idx);
            s_.Link.Send(new lcs_sys.P_ME_Live_Ticket_History_RES
            {
                err_cd = _e_err_t.no_error,
                view_uid = req.view_uid,
                live_ticket_no = req.live_ticket_no,
                ft_history_ty = req.ft_history_ty,
                s_idx = from,
                page_size = req.page_size,
                db_start_idx = req.db_start_idx,
                is_request_ticket_list = req.is_request_ticket_list,
                total_cnt = all.Count,
                ticket_list = req.is_request_ticket_list && Balance(s_.Account, lt) > 0
                    ? new List<lcs.P_Live_Ticket> { new lcs.P_Live_Ticket { live_ticket_no = lt, ticket_cnt = (int)Balance(s_.Account, lt), brand_2 = "" } }
                    : new List<lcs.P_Live_Ticket>(),
                datas = all.Skip(from).Take(Math.Max(0, req.page_size)).Select(x => new lcs.P_Live_Ticket_History
                {
                    log_time = x.Time, title_multi_lang_code = x.Title, content = x.Content, ticket_amount = x.Amount,
                }).ToList(),
            }, req.request_uid);
        }

        #region lucky draw
        /// <summary>The players who applied for the lucky draw (the server's --lucky-draw event).</summary>
        private readonly HashSet<long> _luckyDrawApplied = new HashSet<long>();

        // a log-in is told of the running lucky draw until the player has applied for it
        private void SendLuckyDraw(LobbySession s_)
        {
            if (string.IsNullOrEmpty(_state.Config.LuckyDraw) || _luckyDrawApplied.Contains(s_.Account.UserNo)) return;
            DateTime day = DateTime.UtcNow.Date;
            s_.Link.Send(new lcs_msg.P_BRAVONOR_Draw_Event_CMD
            {
                event_start_dt = Unix(day.AddDays(-1)), event_end_dt = Unix(day.AddDays(6)), event_draw_dt = Unix(day.AddDays(7)), prize = _state.Config.LuckyDraw,
            });
        }

        private void LuckyDrawApply(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_BRAVONOR_Draw_Event_Apply_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = string.IsNullOrEmpty(_state.Config.LuckyDraw) ? _e_err_t.common_no_found : _e_err_t.no_error;
            if (err == _e_err_t.no_error) _luckyDrawApplied.Add(s_.Account.UserNo);
            s_.Link.Send(new lcs_msg.P_BRAVONOR_Draw_Event_Apply_RES { err_cd = err }, req.request_uid);
        }
        #endregion

        #region referrals
        // the refer-a-friend steps, one a friend invited: the stage 2 tickets each gives (0: the reward's tickets and gift card)
        private static readonly int[] ReferStepTickets = { 1, 1, 0 };

        /// <summary>The refer-a-friend reward (HTTP conf p=13): its ticket and the gift card of the last step.</summary>
        internal static readonly Api.ReferAFriendInfo ReferReward = new Api.ReferAFriendInfo { num = 1, ticket_nm = "Stage 2 Ticket", ticket_cnt = 1, gift_nm = "Gift Card", gift_price = 50 };

        /// <summary>Who invited whom: the referee's user_no to the referrer's; and the steps each referrer has claimed.</summary>
        private readonly Dictionary<long, long> _referrers = new Dictionary<long, long>();
        private readonly Dictionary<long, HashSet<int>> _referClaims = new Dictionary<long, HashSet<int>>();

        // a new player's profile names the user ID of the friend who invited it (once; not itself)
        // false: a code that names no other player (refused, the referral stays unused)
        private bool NoteReferral(Account a_, string referrer_id_)
        {
            Account r = string.IsNullOrEmpty(referrer_id_) ? null : _state.Accounts.Values.FirstOrDefault(x => x.LoginId == referrer_id_);
            if (r != null && r != a_ && !_referrers.ContainsKey(a_.UserNo)) _referrers[a_.UserNo] = r.UserNo;
            return string.IsNullOrEmpty(referrer_id_) || (r != null && r != a_);
        }

        private int Invited(Account a_) => _referrers.Values.Count(x => x == a_.UserNo);

        // a step is claimable once that many friends joined, until claimed
        private List<lcs.P_Refer_Friend_Event_Data> ReferEventData(Account a_)
        {
            HashSet<int> claimed;
            _referClaims.TryGetValue(a_.UserNo, out claimed);
            return ReferStepTickets.Select((t, i) => new lcs.P_Refer_Friend_Event_Data
            {
                friend_cnt = i + 1,
                event_state = claimed != null && claimed.Contains(i + 1) ? _e_refer_friend_event_state.claimed
                    : i + 1 <= Invited(a_) ? _e_refer_friend_event_state.enable_claim : _e_refer_friend_event_state.none,
                reward_ticket_cnt = t,
            }).ToList();
        }

        // a claimed step gives its stage 2 tickets (the last one the reward's, and its gift card goes to the e-mail given)
        private void ReferrerReward(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Refer_Friend_Event_Referrer_Reward_REQ();
            if (!Read(req, po_)) return;
            var step = ReferEventData(s_.Account).FirstOrDefault(x => x.friend_cnt == req.friend_cnt);
            _e_err_t err = step == null || step.event_state != _e_refer_friend_event_state.enable_claim ? _e_err_t.common_no_found : _e_err_t.no_error;
            if (err == _e_err_t.no_error)
            {
                HashSet<int> claimed;
                if (!_referClaims.TryGetValue(s_.Account.UserNo, out claimed)) _referClaims[s_.Account.UserNo] = claimed = new HashSet<int>();
                claimed.Add(req.friend_cnt);
                byte t2 = (byte)_e_currency.stage_2_ticket;
                int tickets = step.reward_ticket_cnt > 0 ? step.reward_ticket_cnt : ReferReward.ticket_cnt;
                if (tickets > 0)
                {
                    s_.Account.Balances[t2] = Balance(s_.Account, t2) + tickets;
                    LogBalance(s_.Account, t2, tickets, "label_refer_a_friend", req.friend_cnt.ToString());
                }
            }
            s_.Link.Send(new lcs_msg.P_Refer_Friend_Event_Referrer_Reward_RES { err_cd = err, friend_cnt = req.friend_cnt, email = req.email ?? "" }, req.request_uid);
        }

        // a referee (a player who joined with a friend's code) is told of its own reward with the membership it gets, and
        // claims it once: the reward's stage 2 tickets (the count told with the membership)
        private readonly Dictionary<long, string> _refereeClaims = new Dictionary<long, string>();

        private bool RefereeRewardDue(Account a_) => _referrers.ContainsKey(a_.UserNo) && IsMember(a_) && !_refereeClaims.ContainsKey(a_.UserNo);

        private void RefereeReward(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_msg.P_Refer_Friend_Event_Referee_Reward_REQ();
            if (!Read(req, po_)) return;
            _e_err_t err = s_.Account == null ? _e_err_t.not_login : RefereeRewardDue(s_.Account) ? _e_err_t.no_error : _e_err_t.common_no_found;
            if (err == _e_err_t.no_error)
            {
                _refereeClaims[s_.Account.UserNo] = req.email ?? "";
                byte t2 = (byte)_e_currency.stage_2_ticket;
                s_.Account.Balances[t2] = Balance(s_.Account, t2) + ReferReward.ticket_cnt;
                LogBalance(s_.Account, t2, ReferReward.ticket_cnt, "label_refer_a_friend", "");
            }
            s_.Link.Send(new lcs_msg.P_Refer_Friend_Event_Referee_Reward_RES { err_cd = err, email = req.email ?? "" }, req.request_uid);
        }
        #endregion

        #region my tournaments
        // the tournaments the account has entered, latest start first; the place the game servers gave the player (none
        // while still in) and the prize with it
        private List<Tournament> EnteredTours(LobbySession s_)
        {
            return _state.Tournaments.Values.Where(t => t.Entries.ContainsKey(s_.Account.UserNo)).OrderByDescending(t => t.StartUtc).ToList();
        }

        private long PrizeOf(Tournament t_, long user_no_) => PlaceOf(t_, user_no_) == 0 ? 0 : t_.Places.LastOrDefault(x => x.UserNo == user_no_).Prize;

        private void PubHandHistoryMain(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Pub_Hnd_Hst_Main_REQ();
            if (!Read(req, po_)) return;
            s_.Link.Send(new lcs_sys.P_Pub_Hnd_Hst_Main_RES { err_cd = _e_err_t.no_error, played_cnt = EnteredTours(s_).Count,
                win_cnt = EnteredTours(s_).Count(t => PlaceOf(t, s_.Account.UserNo) == 1), itm_cnt = EnteredTours(s_).Count(t => PrizeOf(t, s_.Account.UserNo) > 0) });
        }

        private void PubHandHistoryList(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Pub_Hnd_Hst_List_REQ();
            if (!Read(req, po_)) return;
            // in the money: only tournaments that paid the player
            long me = s_.Account.UserNo;
            var all = EnteredTours(s_).Where(t => !req.itm_only || PrizeOf(t, me) > 0).ToList();
            int from = Math.Max(0, req.s_idx);
            s_.Link.Send(new lcs_sys.P_Pub_Hnd_Hst_List_RES
            {
                err_cd = _e_err_t.no_error,
                itm_only = req.itm_only,
                s_idx = from,
                page_size = req.page_size,
                total_cnt = all.Count,
                datas = all.Skip(from).Take(Math.Max(0, req.page_size)).Select(t => new lcs.P_Pub_Hnd_Hst_Game
                {
                    si_no = (_e_si_no)t.SiNo,
                    tour_no = t.TourNo,
                    name = t.Name,
                    // the player's end: when it was knocked out, else the tournament's end (0 while still in)
                    end_time = PlaceOf(t, me) == 0 ? 0 : t.Finished.TryGetValue(me, out long end) ? end : t.End,
                    hand_cnt = _state.TourHandsOf(t.TourNo, s_.Account).Count,
                    rank = PlaceOf(t, me) > 0 ? PlaceOf(t, me) : -1,
                    // T-dollars as the game writes them, a ticket's name, else a club tournament's prize in the club's chips (kept in
                    // hundredths) with the player's bounties (a player out of the places: its bounties alone), as its result reads
                    my_prize = PrizeOf(t, me) != 0 && t.PrizeTicket == (byte)_e_currency.tdollar ? PrizeOf(t, me).ToPrizeString_LDollar(true)
                        : PrizeOf(t, me) != 0 && t.PrizeTicket != 0 ? GameServer.PrizeName(t)
                        : PrizeOf(t, me) + (t.BountyWon.TryGetValue(me, out long bounty) ? bounty : 0) == 0 ? ""
                        : ((PrizeOf(t, me) + bounty) / 100m).ToString("#,0.##", System.Globalization.CultureInfo.InvariantCulture),
                    is_final_satellite_stage = t.Stage == (byte)Tour._e_satellite_stage.stage_final,
                    brand = "",
                    max_seat = t.MaxSeat,
                }).ToList(),
            });
        }

        // a hand of a tournament or club ring game the player played (game_option_no: the tour or the game; the stage, or else the hand's place), with the
        // stage numbers of the page asked for
        private void HandHistoryDetail(LobbySession s_, PacketObject po_)
        {
            var req = new lcs_sys.P_Hnd_Hst_Detail_REQ();
            if (!Read(req, po_)) return;
            List<gcs.P_Hnd_Hst_Data> hands = req.si_no.IsSng() || req.si_no.IsMtt() ? _state.TourHandsOf(req.game_option_no, s_.Account) : _state.RingHandsOf(req.game_option_no, s_.Account);
            int idx = req.stage_no != 0 ? hands.FindIndex(h => h.stage_no == req.stage_no) : req.hand_idx;
            var res = new lcs_sys.P_Hnd_Hst_Detail_RES
            {
                err_cd = idx >= 0 && idx < hands.Count ? _e_err_t.no_error : _e_err_t.common_no_found,
                si_no = req.si_no, game_option_no = req.game_option_no, hand_idx = idx, s_idx = req.s_idx, page_size = req.page_size, relay_gc_key = req.relay_gc_key,
            };
            if (res.err_cd == _e_err_t.no_error)
            {
                res.stage_no = hands[idx].stage_no;
                res.stage_list = hands.Skip(Math.Max(0, req.s_idx)).Take(Math.Max(0, req.page_size)).Select(h => h.stage_no).ToList();
                res.split_data = new lcs.P_Split { sent_total_cnt = 1, is_list_end = true };
                res.datas = hands[idx].data_list.Select(d => new lcs.P_Hnd_Hst_Game_Data
                {
                    logCode = d.logCode, subCode_1 = d.subCode_1, subCode_2 = d.subCode_2, str_1 = d.str_1, str_2 = d.str_2, str_3 = d.str_3, str_4 = d.str_4, str_5 = d.str_5,
                }).ToList();
            }
            s_.Link.Send(res, req.request_uid);
        }
        #endregion
    }
}
