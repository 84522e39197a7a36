// Stand-in for the game's game servers (GS): one link per table seat-holder, a plain hold'em dealer, answered with the game's gcs packet classes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using hs_network;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    /// <summary>One client at a table: its link, the gc_key every packet carries, and its seat.</summary>
    public class GsClient
    {
        public Link Link;
        public long GcKey;
        public Account Account;
        public Table Table;
    }

    public class Seat
    {
        public int Idx;
        public Account Account;   // null for the house player
        public GsClient Client;   // null for the house player
        public string Name = "";
        public long Chips;
        public bool InHand;
        public bool Folded;
        public bool AllIn;
        public bool Acted;
        public bool SitOut;        // sits out from the next hand (Change_User_Option sitout_next_turn)
        public bool StandUpNext;   // stands up once the hand is over (StandUp_NextHand)
        public bool WaitForBB;
        public bool Straddle;      // first_straddler
        public RevBtn_t Reserve;   // the action picked ahead of the turn (Select_Reserve_Save_INFO)
        public bool TimeBankUsed;  // this hand
        public long Bet;          // this betting round
        public long Committed;    // this hand
        public ushort[] Cards = new ushort[0];
        public long Bounty;        // at a bounty tournament: the bounty on the player's head
        public bool IsHouse => Account == null;
    }

    /// <summary>A running table: seats, and the hand in progress.</summary>
    public class Table
    {
        public TableConf Conf;
        public readonly List<GsClient> Clients = new List<GsClient>();
        public Seat[] Seats;
        public long StageNo;
        public uint State = (uint)_e_table_state_t.CO_STATE_NONE;
        public int Dealer = -1, SbSeat = -1, BbSeat = -1;
        public int Turn = -1;
        public long TopStakes;
        public long LastRaise;
        public List<ushort> Deck = new List<ushort>();
        public List<ushort> Board = new List<ushort>();
        public bool HandRunning;
        public bool CardsUp;       // the live seats' cards are turned up with their chances (an all-in run-out)
        /// <summary>The players whose game still shows the last hand's result (each sends Stage_End_Complete_REQ once done).</summary>
        public readonly HashSet<GsClient> ResultShowing = new HashSet<GsClient>();
        public Timer Timer;
        public int TimerGen;
    }

    public partial class GameServer
    {
        private readonly ServerState _state;
        private readonly Dictionary<uint, Action<GsClient, PacketObject>> _handlers = new Dictionary<uint, Action<GsClient, PacketObject>>();
        private readonly Dictionary<int, Table> _tables = new Dictionary<int, Table>();

        // the next hand is dealt a while after each player's game has shown the result (Stage_End_Complete_REQ), at the latest
        // after the time the result takes: its pots paid one after another, or a run-it hand's boards dealt street by street
        private const int NextHandDelayMs = 3000;
        private const int ResultMs = 4000, ResultPotMs = 2000, RitStreetMs = 1000, RitBoardMs = 3000;
        private const int HouseActMs = 800;
        private const int TimeBankSeconds = 30;
        private const int TimeOutGraceMs = 2000;

        public GameServer(ServerState state_)
        {
            _state = state_;
            On(gcs_conn.Connect_Version_REQ, ConnectVersion);
            On(gcs_conn.Connect_REQ, Connect);
            On(gcs_conn.Close_REQ, Close);
            On(gcs_play.Seat_REQ, SeatReq);
            On(gcs_play.Buyin_REQ, Buyin);
            On(gcs_play.Stage_End_Complete_REQ, StageEndComplete);
            On(gcs_co.Select_REQ, Select);
            On(gcs_play.Change_User_Option_REQ, ChangeUserOption);
            On(gcs_play.Wait_List_Add_Wait_REQ, WaitListAdd);
            On(gcs_play.Wait_List_Cancel_Wait_REQ, WaitListCancel);
            On(gcs_play.Timeout_REQ, TimeoutReq);
            On(gcs_co.Time_Bank_Select_REQ, TimeBankSelect);
            On(gcs_co.Time_Bank_Start_CMD, TimeBankStart);
            On(gcs_play.Profile_Kick_Out_REQ, KickOut);
            On(gcs_co.Select_Reserve_Save_INFO, ReserveSave);
            On(gcs_play.App_Background_INFO, AppBackground);
            _state.SeatsOf = n => _tables.TryGetValue(n, out Table t) ? t.Seats.Where(x => x != null).Select(x => (x.Idx, x.Account?.UserNo ?? 0, x.Name, x.Chips)).ToList() : new List<(int, long, string, long)>();
            // a seat left in progress: the minimum buy-in from the club's chips, no link (the turns time out until the player is back)
            _state.SeatLeft = (n, a) =>
            {
                Table t = GetTable(_state.Tables[n]);
                int idx = Array.IndexOf(t.Seats, null);
                t.Seats[idx] = new Seat { Idx = idx, Account = a, Name = a.Nickname, Chips = t.Conf.BuyinMin };
                _state.Clubs[t.Conf.ClubNo].Members[a.UserNo] -= t.Conf.BuyinMin;
            };
            RegisterTableExtras();
            RegisterSeats();
            RegisterApproval();
            RegisterTourExtras();
        }

        // what else a table offers is answered in GameServer.Extras.cs (the table options' and a tournament's parts:
        // GameServer.Options.cs, GameServer.Tournament.cs)
        partial void RegisterTableExtras();

        private void On(uint ptype_, Action<GsClient, PacketObject> handler_)
        {
            _handlers[ptype_] = handler_;
        }

        public void Accept(Link link_)
        {
            GsClient c = new GsClient { Link = link_ };
            link_.Tag = c;
            link_.OnPacket = (l, high, low, po) =>
            {
                byte[] b = po.GetBytes();
                if (b.Length < pk_encoder.relay_header_size || b[8] == 0)
                {
                    Console.WriteLine("[gs] packet " + high + "/" + low + " without relay flag dropped");
                    return;
                }
                long key = BitConverter.ToInt64(b, pk_encoder.header_size);
                if (c.GcKey == 0) c.GcKey = key;
                else if (c.GcKey != key) { Console.WriteLine("[gs] gc_key changed on one link; dropped"); return; }
                Action<GsClient, PacketObject> h;
                if (!_handlers.TryGetValue(Macro.PTYPE_DECLARE(high, low), out h))
                {
                    Console.WriteLine("[gs] no handler for " + high + "/" + low + " (left unanswered)");
                    return;
                }
                lock (_state) h(c, po);
            };
            link_.OnClosed = l => { lock (_state) Leave(c, true); };
        }

        private static bool Read(pk_encoder req_, PacketObject po_)
        {
            if (req_.read_relay(po_)) return true;
            Console.WriteLine("[gs] " + req_.GetType().Name + " did not decode");
            return false;
        }

        private static void Send(GsClient c_, pk_encoder pk_, ushort uid_ = 0)
        {
            if (c_ != null && c_.Link != null) c_.Link.Send(pk_, uid_, c_.GcKey);
        }

        private static void Broadcast(Table t_, Func<GsClient, pk_encoder> make_)
        {
            foreach (GsClient c in t_.Clients.ToList()) Send(c, make_(c));
        }

        private static long Now() => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        #region connection
        private void ConnectVersion(GsClient c_, PacketObject po_)
        {
            var req = new gcs_conn.P_Connect_Version_REQ();
            if (!Read(req, po_)) return;
            Send(c_, new gcs_conn.P_Connect_Version_RES { err_cd = _e_err_t.no_error }, req.request_uid);
        }

        private void Connect(GsClient c_, PacketObject po_)
        {
            var req = new gcs_conn.P_Connect_REQ();
            if (!Read(req, po_)) return;
            int grant;
            Account a;
            bool ok = _state.GcKeys.TryGetValue((c_.GcKey, req.userNo), out grant) && (grant == req.tableNo || req.tour_no != 0)
                && _state.Accounts.TryGetValue(req.userNo, out a) && a.OtpSessionKey == req.otp_login_session_key
                && (req.tour_no != 0 ? _state.Tournaments.ContainsKey(req.tour_no) : _state.Tables.TryGetValue(req.tableNo, out _));
            Send(c_, new gcs_conn.P_Connect_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.not_login }, req.request_uid);
            if (!ok) return;

            c_.Account = _state.Accounts[req.userNo];
            Table t = req.tour_no != 0 ? TourTable(c_, req.tour_no, grant) : GetTable(_state.Tables[req.tableNo]);
            foreach (GsClient old in t.Clients.Where(o => o.Account == c_.Account).ToList())
            {
                // the same player again (a reconnect): the new link takes over the seat
                foreach (Seat s in t.Seats.Where(s => s != null && s.Client == old)) s.Client = c_;
                t.Clients.Remove(old);
                old.Link.Close();
            }
            // the seat kept for a player whose link dropped is the new link's
            foreach (Seat s in t.Seats.Where(s => s != null && s.Client == null && s.Account == c_.Account)) s.Client = c_;
            c_.Table = t;
            t.Clients.Add(c_);
            Send(c_, new gcs_conn.P_Login_INFO { err_cd = _e_err_t.no_error });
            Enter(c_, t);
            // a player back at the table on its turn is asked again
            Seat turn = t.HandRunning && t.Turn >= 0 ? t.Seats[t.Turn] : null;
            if (turn != null && turn.Client == c_ && turn.InHand && !turn.Folded && !turn.AllIn) Send(c_, SelectCmd(t, turn));
        }

        private Table GetTable(TableConf conf_)
        {
            Table t;
            if (!_tables.TryGetValue(conf_.TableNo, out t))
            {
                t = new Table { Conf = conf_, Seats = new Seat[conf_.MaxSeat] };
                _tables[conf_.TableNo] = t;
            }
            return t;
        }

        private void Enter(GsClient c_, Table t_)
        {
            TableConf conf = t_.Conf;
            Send(c_, new gcs_play.P_Table_Enter_Start_INFO
            {
                si_no = (_e_si_no)conf.SiNo,
                is_club_game = conf.ClubNo != 0,
                max_seat = conf.MaxSeat,
                tour_type = conf.TourNo != 0 ? RALVEREL.tour._e_tour_type.mtt_game : RALVEREL.tour._e_tour_type.none,
                tournament_id = conf.TourNo,
                table_no = conf.TableNo,
                table_name = conf.Name,
            });
            Send(c_, new gcs_co.P_Option_INFO
            {
                tour_type = conf.TourNo != 0 ? RALVEREL.tour._e_tour_type.mtt_game : RALVEREL.tour._e_tour_type.none,
                si_no = (_e_si_no)conf.SiNo,
                SBlindChip = conf.SB,
                BBlindChip = conf.BB,
                AnteChip = conf.Ante,
                buyinMinChip = conf.BuyinMin,
                buyinMaxChip = conf.BuyinMax,
            });
            if (conf.ClubNo != 0)
                Send(c_, SeatsClubData(conf, new gcs_play.P_Club_Data_INFO
                {
                    clubNo = conf.ClubNo,
                    my_club_no = conf.ClubNo,
                    auto_start_player_cnt = conf.AutoStartCnt,
                    IsCanMakeUnionGame = IsHost(c_),
                    authorized_buyin_on = Extras(t_).AuthorizedBuyin,
                    expire_time = Extras(t_).ExpireTime,
                    game_length_minute = (GameLength(t_) + 59) / 60,
                    authorized_buyin_waiting_approve = BuyinWaiting(t_, c_),
                    rit_yn = conf.Rit,
                    aii_yn = conf.Aii,
                    restrict_vpip_bps = conf.VpipBps,
                    restrict_vpip_hand = conf.VpipHands,
                }));
            Send(c_, TableData(t_, c_));
            foreach (Seat s in t_.Seats.Where(s => s != null))
                Send(c_, SeatInfo(s, true));
            Send(c_, new gcs_play.P_Table_Enter_Complete_INFO { err_cd = _e_err_t.no_error });
            EnterExtras(c_, t_);
            WaitListShown(c_, t_);
            if (conf.TourNo != 0) EnterTour(c_, t_);
        }

        private void Close(GsClient c_, PacketObject po_)
        {
            var req = new gcs_conn.P_Close_REQ();
            if (!Read(req, po_)) return;
            Send(c_, new gcs_conn.P_Close_RES { err_cd = _e_err_t.no_error }, req.request_uid);
            Leave(c_);
        }

        /// <summary>The player leaves: the seat is given up (chips back to the club) once out of the hand. A link that dropped
        /// keeps the seat: the turns time out until the player is back.</summary>
        private void Leave(GsClient c_, bool dropped_ = false)
        {
            Table t = c_.Table;
            if (t == null) return;
            t.Clients.Remove(c_);
            c_.Table = null;
            foreach (Seat s in t.Seats.Where(s => s != null && s.Client == c_).ToList())
            {
                // a tournament keeps the seat of a player who left: the turns time out until the player is back
                if (t.Conf.TourNo != 0 || dropped_) { s.Client = null; continue; }
                if (s.InHand && t.HandRunning) { s.Client = null; FoldToStandUp(t, s); }
                else StandUp(t, s);
            }
            HouseLeaves(t);
            // a hand the house players were left to play ends as they leave
            if (t.Seats.All(s => s == null)) t.HandRunning = false;
        }

        /// <summary>The house player leaves a ring table with the last person (a tournament keeps its stack).</summary>
        private void HouseLeaves(Table t_)
        {
            if (t_.Conf.TourNo == 0 && t_.Seats.All(s => s == null || s.IsHouse))
                foreach (Seat s in t_.Seats.Where(s => s != null).ToList()) StandUp(t_, s);
        }

        /// <summary>A seat given up during its hand stays, its bets in the pot, to the hand's end, then stands up; it folds on its
        /// turn (at once when the turn is its own), as a fold picked ahead of the turn does.</summary>
        private void FoldToStandUp(Table t_, Seat s_)
        {
            s_.StandUpNext = true;
            if (s_.Folded || s_.AllIn) return;
            if (t_.Turn == s_.Idx) Act(t_, s_, (uint)_e_select_flag.CO_BTN_FOLD, 0);
            else s_.Reserve = RevBtn_t.FOLD;
        }

        private void StandUp(Table t_, Seat s_)
        {
            Club club;
            if (s_.Account != null && t_.Conf.TourNo == 0 && _state.Clubs.TryGetValue(t_.Conf.ClubNo, out club) && club.Members.ContainsKey(s_.Account.UserNo))
                club.Members[s_.Account.UserNo] += s_.Chips;
            s_.Chips = 0;
            t_.Seats[s_.Idx] = null;
            if (!s_.IsHouse) GameSeatLeft(t_);
            Broadcast(t_, x => SeatInfo(s_, false));
            if (!s_.IsHouse && !CallWatcher(t_, s_.Idx)) _state.SeatFreed?.Invoke(t_.Conf.TableNo);
            // the watchers hear the wait list as it is now (the first in line was called to the seat)
            foreach (GsClient x in t_.Clients.ToList()) WaitListShown(x, t_);
        }
        #endregion

        #region packets describing the table
        private gcs_play.P_Seat_INFO SeatInfo(Seat s_, bool add_)
        {
            return new gcs_play.P_Seat_INFO
            {
                seatIdx = (sbyte)s_.Idx,
                is_add = add_,
                // the sit-down state starts (is_add) or ends (a player leaves the seat)
                actSeatState = (uint)_e_seat_state_t.SD_SITDOWN,
                curSeatState = add_ ? (uint)(s_.InHand ? _e_seat_state_t.SD_SITPLAY : s_.SitOut ? _e_seat_state_t.SD_SITOUT : _e_seat_state_t.SD_SITDOWN) : (uint)_e_seat_state_t.SD_VIEWER,
                userData = UserData(s_),
                bounty_chip = s_.Bounty,
            };
        }

        /// <summary>The seat plays in the hand (dealt in), or no longer (folded, or the hand is over).</summary>
        private static void SitPlayShown(Table t_, Seat s_, bool play_)
        {
            Broadcast(t_, c => new gcs_play.P_Sit_Play_INFO { seatIdx = (sbyte)s_.Idx, seatState = (uint)_e_seat_state_t.SD_SITDOWN | (play_ ? (uint)_e_seat_state_t.SD_SITPLAY : 0) });
        }

        private gcs.P_User_Data UserData(Seat s_)
        {
            return new gcs.P_User_Data
            {
                user_no = s_.Account?.UserNo ?? 0,
                user_id = s_.Account?.LoginId ?? "",
                nickname = s_.Name,
                country_code = s_.Account?.Country ?? "",
                user_img = s_.Account?.Img ?? "",
                user_img_prev = s_.Account?.Img ?? "",
                user_chip = s_.Chips,
                club_no = 0,
            };
        }

        private gcs_co.P_Table_Data_INFO TableData(Table t_, GsClient viewer_)
        {
            var d = new gcs_co.P_Table_Data_INFO
            {
                stageNo = t_.StageNo,
                tableState = t_.State,
                dealerSeatIdx = (sbyte)t_.Dealer,
                sblindSeatIdx = (sbyte)t_.SbSeat,
                bblindSeatIdx = (sbyte)t_.BbSeat,
                rTTD = new gcs.P_Turn_Time_Data { timeTy = _e_time.none, timer = new gcs_base._s_timer(), seatIdx = (sbyte)t_.Turn, seat_list = new List<sbyte>() },
                bcard_list = new List<gcs.P_BCard>(),
                rPot = Pot(t_),
                self_seat = new gcs_co.P_Table_Data_INFO.SELF_SEAT_DATA(),
                seatDataList = new List<gcs_co.P_Table_Data_INFO.SEAT_DATA>(),
                club_isStarted = true,
                time_bank_yn = true,
            };
            if (t_.Board.Count > 0) d.bcard_list.Add(new gcs.P_BCard { handIdx = 0, cardValList = t_.Board.ToList() });
            foreach (Seat s in t_.Seats.Where(s => s != null))
            {
                d.seatDataList.Add(new gcs_co.P_Table_Data_INFO.SEAT_DATA
                {
                    seatIdx = (sbyte)s.Idx,
                    isParticipate = s.InHand,
                    seatState = (uint)(s.InHand ? _e_seat_state_t.SD_SITPLAY : _e_seat_state_t.SD_SITDOWN) | (SitOutEnd(s) > 0 ? (uint)_e_seat_state_t.SD_SITOUT : 0),
                    sitout_expire_time = SitOutEnd(s),
                    first_straddler = s.Straddle,
                    userData = UserData(s),
                    rPCard = new gcs.P_PCard { cards = CardsFor(s, viewer_) },
                });
            }
            return d;
        }

        private static List<ushort> CardsFor(Seat s_, GsClient viewer_)
        {
            if (!s_.InHand || s_.Folded) return new List<ushort>();
            if (s_.Client != null && s_.Client == viewer_) return s_.Cards.ToList();
            return s_.Cards.Select(x => (ushort)PokerDll._e_card.CARD_BACK).ToList();
        }

        /// <summary>The pot without this round's bets (the game adds the seats' bets to totalPot itself), and the bets.</summary>
        private gcs.P_TablePot Pot(Table t_)
        {
            long pot = t_.Seats.Where(s => s != null).Sum(s => s.Committed - s.Bet);
            return new gcs.P_TablePot
            {
                totalPot = pot,
                topStakes = t_.TopStakes,
                curPotList = new List<long> { pot },
                playerBetChipList = t_.Seats.Where(s => s != null && s.Bet > 0).Select(s => new gcs.P_TablePot.BET_CHIP { seatIdx = (sbyte)s.Idx, table_chip_list = new List<long> { s.Bet } }).ToList(),
            };
        }

        private gcs_co.P_Select_INFO SelectInfo(Seat s_, uint flags_, long bet_chips_)
        {
            Table t = s_.Client?.Table ?? _tables.Values.FirstOrDefault(x => x.Seats.Contains(s_));
            return new gcs_co.P_Select_INFO
            {
                seatIdx = (sbyte)s_.Idx,
                userChip = s_.Chips,
                table_chip_list = new List<long> { s_.Bet },
                topStakes = t?.TopStakes ?? 0,
                btnFlags = (_e_select_flag)flags_,
                betChips = bet_chips_,
            };
        }
        #endregion

        #region sitting down and buying in
        private void SeatReq(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Seat_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            var res = new gcs_play.P_Seat_RES { seatIdx = req.seatIdx, isAdd = req.isAdd, actSeatState = req.actSeatState, sead_cmd = req.sead_cmd };
            Seat mine = t?.Seats.FirstOrDefault(s => s != null && s.Client == c_);
            if (t == null) res.err_cd = _e_err_t.not_login;
            else if (!req.isAdd)
            {
                res.err_cd = mine == null ? _e_err_t.common_no_found : _e_err_t.no_error;
                Send(c_, res, req.request_uid);
                if (mine != null)
                {
                    if (mine.InHand && t.HandRunning) FoldToStandUp(t, mine);
                    else StandUp(t, mine);
                }
                return;
            }
            else if (mine != null || req.seatIdx < 0 || req.seatIdx >= t.Seats.Length || t.Seats[req.seatIdx] != null)
                res.err_cd = _e_err_t.common_invalid_parameter;
            else if (HeldForApproval(c_, t, req.seatIdx))
                res.err_cd = _e_err_t.must_authorized_buyin;
            else if (UnderVpip(c_, t))
                res.err_cd = _e_err_t.restrict_vpip;
            else
            {
                res.err_cd = _e_err_t.no_error;
                Seat s = new Seat { Idx = req.seatIdx, Account = c_.Account, Client = c_, Name = c_.Account.Nickname };
                t.Seats[s.Idx] = s;
                Send(c_, res, req.request_uid);
                Broadcast(t, x => SeatInfo(s, true));
                Club club;
                long account = _state.Clubs.TryGetValue(t.Conf.ClubNo, out club) && club.Members.ContainsKey(c_.Account.UserNo) ? club.Members[c_.Account.UserNo] : 0;
                Send(c_, new gcs_play.P_Buyin_CMD
                {
                    isFirstBuyin = true,
                    account = account,
                    min = t.Conf.BuyinMin,
                    max = Math.Min(t.Conf.BuyinMax, Math.Max(account, t.Conf.BuyinMin)),
                    timer = Timer(t.Conf.ActionSeconds * 4),
                    sead_cmd = req.sead_cmd,
                });
                return;
            }
            Send(c_, res, req.request_uid);
        }

        private static gcs_base._s_timer Timer(int secs_)
        {
            return new gcs_base._s_timer { total_secs = (ushort)secs_, remain_secs = (ushort)secs_, sv_time_end = Now() + secs_ };
        }

        private void Buyin(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Buyin_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = t?.Seats.FirstOrDefault(x => x != null && x.Client == c_);
            var res = new gcs_play.P_Buyin_RES { buyinTy = req.buyinTy };
            Club club = null;
            bool member = t != null && _state.Clubs.TryGetValue(t.Conf.ClubNo, out club) && club.Members.ContainsKey(c_.Account.UserNo);
            long want = req.buyinCurrency;
            // the player gives up the seat the buy-in was asked for (short of the table's minimum)
            if (req.buyinTy == _e_buyin_t.cancel && s != null && s.Chips == 0)
            {
                res.err_cd = _e_err_t.no_error;
                Send(c_, res, req.request_uid);
                StandUp(t, s);
                return;
            }
            if (s == null || !member) res.err_cd = _e_err_t.common_no_found;
            else if (want < t.Conf.BuyinMin - s.Chips || s.Chips + want > t.Conf.BuyinMax || want <= 0) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (club.Members[c_.Account.UserNo] < want) res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                club.Members[c_.Account.UserNo] -= want;
                s.Chips += want;
                res.err_cd = _e_err_t.no_error;
                res.usedCurrency = want;
                res.userChip = s.Chips;
            }
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            Broadcast(t, x => new gcs_play.P_Buyin_INFO { err_cd = _e_err_t.no_error, buyinTy = req.buyinTy, seatIdx = (sbyte)s.Idx, userChip = s.Chips, changeChip = want });
            BuyinExtras(t, c_.Account.UserNo, want);
            WaitForBBShown(t, s);

            // A lone player gets the house player as opponent, so a hand can be dealt.
            if (t.Seats.Count(x => x != null && x.Chips > 0) == 1)
            {
                int free = Enumerable.Range(0, t.Seats.Length).FirstOrDefault(i => t.Seats[i] == null && i != s.Idx);
                if (t.Seats[free] == null)
                {
                    Seat house = new Seat { Idx = free, Name = "House", Chips = t.Conf.BuyinMax };
                    t.Seats[free] = house;
                    Broadcast(t, x => SeatInfo(house, true));
                }
            }
            SeatHouse(t);
            if (!t.HandRunning) Schedule(t, 1000, StartHand);
        }
        #endregion

        #region the player's options at the table: sit out, stand up, wait list, time-out, kick-out
        private Seat MySeat(GsClient c_) => c_.Table?.Seats.FirstOrDefault(x => x != null && x.Client == c_);

        private void ChangeUserOption(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Change_User_Option_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            var res = new gcs_play.P_Change_User_Option_RES { changeTy = req.changeTy, flag = req.flag, err_cd = s == null ? _e_err_t.common_no_found : _e_err_t.no_error };
            if (s != null)
            {
                switch (req.changeTy)
                {
                    case RALVEREL.gcd._e_user_option.sitout_next_turn: s.SitOut = req.flag; break;
                    case RALVEREL.gcd._e_user_option.StandUp_NextHand: s.StandUpNext = req.flag; break;
                    case RALVEREL.gcd._e_user_option.WaitForBB: s.WaitForBB = req.flag; break;
                    case RALVEREL.gcd._e_user_option.first_straddler: s.Straddle = req.flag; break;
                    default: res.err_cd = _e_err_t.common_invalid_parameter; break;
                }
            }
            Send(c_, res, req.request_uid);
            if (s == null || res.err_cd != _e_err_t.no_error) return;
            Table t = c_.Table;
            if (req.changeTy == RALVEREL.gcd._e_user_option.first_straddler) StraddleShown(t, s);
            // out of a hand the change shows at once: sitting out, back in, or standing up
            if (!t.HandRunning || !s.InHand)
            {
                if (s.StandUpNext) { StandUp(t, s); return; }
                if (req.changeTy == RALVEREL.gcd._e_user_option.sitout_next_turn) SitOutShown(t, s);
                else if (req.changeTy != RALVEREL.gcd._e_user_option.WaitForBB) Broadcast(t, x => SeatInfo(s, true));
                WaitForBBShown(t, s);
                if (!s.SitOut && !t.HandRunning) Schedule(t, 1000, StartHand);
            }
        }

        private List<long> WaitList(Table t_)
        {
            Club club;
            if (!_state.Clubs.TryGetValue(t_.Conf.ClubNo, out club)) return null;
            List<long> l;
            if (!club.More.WaitLists.TryGetValue(t_.Conf.TableNo, out l)) club.More.WaitLists[t_.Conf.TableNo] = l = new List<long>();
            return l;
        }

        private void WaitListAdd(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Wait_List_Add_Wait_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            var res = new gcs_play.P_Wait_List_Add_Wait_RES();
            Club club = null;
            List<long> l = t == null ? null : WaitList(t);
            if (t == null || l == null || !_state.Clubs.TryGetValue(t.Conf.ClubNo, out club) || !club.Members.ContainsKey(c_.Account.UserNo)) res.err_cd = _e_err_t.common_no_found;
            else if (MySeat(c_) != null || l.Contains(c_.Account.UserNo)) res.err_cd = _e_err_t.common_invalid_parameter;
            else
            {
                l.Add(c_.Account.UserNo);
                res.err_cd = _e_err_t.no_error;
            }
            if (club != null && club.Members.ContainsKey(c_.Account.UserNo)) res.balance = club.Members[c_.Account.UserNo];
            if (t != null) res.min_buyin = t.Conf.BuyinMin;
            Send(c_, res, req.request_uid);
            if (res.err_cd == _e_err_t.no_error) foreach (GsClient x in t.Clients.ToList()) WaitListShown(x, t);
        }

        private void WaitListCancel(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Wait_List_Cancel_Wait_REQ();
            if (!Read(req, po_)) return;
            List<long> l = c_.Table == null ? null : WaitList(c_.Table);
            bool ok = l != null && l.Remove(c_.Account.UserNo);
            Send(c_, new gcs_play.P_Wait_List_Cancel_Wait_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_no_found }, req.request_uid);
            if (ok) foreach (GsClient x in c_.Table.Clients.ToList()) WaitListShown(x, c_.Table);
        }

        /// <summary>The client's own clock ran out on its turn: the seat checks or folds, as the server's timer would.</summary>
        private void TimeoutReq(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Timeout_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            bool ok = s != null && t.HandRunning && t.Turn == s.Idx;
            Send(c_, new gcs_play.P_Timeout_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_invalid_parameter, seatIdx = (sbyte)(s?.Idx ?? -1) }, req.request_uid);
            if (ok) TimeOut(t, s);
        }

        private void TimeOut(Table t_, Seat s_)
        {
            uint f = Buttons(t_, s_, out _);
            Act(t_, s_, (f & (uint)_e_select_flag.CO_BTN_CHECK) != 0 ? (uint)_e_select_flag.CO_BTN_CHECK : (uint)_e_select_flag.CO_BTN_FOLD, 0);
        }

        /// <summary>The player asks for the time bank (once a hand): it is spent when the turn's clock runs out.</summary>
        private void TimeBankSelect(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Time_Bank_Select_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            bool ok = s != null && t.HandRunning && t.Turn == s.Idx && !s.TimeBankUsed;
            Send(c_, new gcs_co.P_Time_Bank_Select_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_invalid_parameter }, req.request_uid);
            if (!ok) return;
            s.TimeBankUsed = true;
        }

        /// <summary>The player's clock ran out with the time bank asked for: the turn gets TimeBankSeconds more.</summary>
        private void TimeBankStart(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Time_Bank_Start_CMD();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            if (s == null || !t.HandRunning || t.Turn != s.Idx || !s.TimeBankUsed) return;
            int seat = s.Idx;
            Broadcast(t, x => new gcs_co.P_Time_Bank_Start_INFO { seat = (sbyte)seat, timer = Timer(TimeBankSeconds) });
            Schedule(t, TimeBankSeconds * 1000 + TimeOutGraceMs, tt => { if (tt.Turn == seat) TimeOut(tt, s); });
        }

        /// <summary>The club's owner sends a player away from the table.</summary>
        private void KickOut(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Profile_Kick_Out_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Club club;
            bool host = t != null && _state.Clubs.TryGetValue(t.Conf.ClubNo, out club) && club.OwnerUserNo == c_.Account.UserNo;
            GsClient target = t?.Clients.FirstOrDefault(x => x.Account != null && x.Account.UserNo == req.user_no);
            var res = new gcs_play.P_Profile_Kick_Out_RES { user_no = req.user_no };
            res.err_cd = !host ? _e_err_t.no_permission : target == null || target == c_ ? _e_err_t.common_no_found : _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            Send(target, new gcs_play.P_NOTICE_INFO { noticeTy = _e_notice.notice_kick_out, param1 = 104, param2 = 0 });
            Leave(target);
        }

        private void ReserveSave(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Select_Reserve_Save_INFO();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            if (s != null) s.Reserve = req.revBtnFlag;
        }

        private void AppBackground(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_App_Background_INFO();
            Read(req, po_);
        }
        #endregion

        #region the dealer
        private void Schedule(Table t_, int ms_, Action<Table> what_)
        {
            int gen = ++t_.TimerGen;
            t_.Timer?.Dispose();
            t_.Timer = new Timer(_ => { lock (_state) { if (gen == t_.TimerGen) what_(t_); } }, null, ms_, Timeout.Infinite);
        }

        private static List<Seat> InHand(Table t_) => t_.Seats.Where(s => s != null && s.InHand).ToList();

        /// <summary>Seat index after from_ (clockwise) that matches; -1 if none.</summary>
        private static int NextSeat(Table t_, int from_, Func<Seat, bool> ok_)
        {
            int n = t_.Seats.Length;
            for (int i = 1; i <= n; ++i)
            {
                Seat s = t_.Seats[((from_ < 0 ? -1 : from_) + i + n) % n];
                if (s != null && ok_(s)) return s.Idx;
            }
            return -1;
        }

        private void StartHand(Table t_)
        {
            if (t_.Conf.TourNo == 0 && Extras(t_).Disbanded) { EndTable(t_); return; }
            if (t_.HandRunning || (t_.Conf.TourNo != 0 && TourHold(t_)) || WaitsForHost(t_)) return;
            if (t_.Seats.Count(s => s != null && s.Chips > 0 && !s.SitOut) < 2) { SetState(t_, _e_table_state_t.CO_STATE_NONE); return; }
            t_.HandRunning = true;
            Extras(t_).Actions.Clear();
            ClubGameAutoStart(t_);
            t_.StageNo++;
            t_.Board.Clear();
            t_.CardsUp = false;
            // the hand's number: the game clears the last hand's board, bets and pots on it
            Broadcast(t_, c => new gcs_play.P_Stage_No_INFO { stageNoTy = gcs_play.P_Stage_No_INFO.StageNo_t.StageNo_HandStart, stageNo = t_.StageNo });
            foreach (Seat s in t_.Seats.Where(s => s != null))
            {
                s.InHand = s.Chips > 0 && !s.SitOut && !s.WaitForBB;
                s.Folded = s.AllIn = s.Acted = s.TimeBankUsed = false;
                s.Reserve = RevBtn_t.none;
                s.Bet = s.Committed = 0;
                s.Cards = new ushort[0];
            }
            // shuffle a fresh deck: card = suit * 13 + number (number 0 is the ace), as PokerDll reads it; six-plus's short deck has no 2 to 5
            _e_game game = Game(t_);
            t_.Deck = Enumerable.Range(0, PokerDll._e_card.CARD_DECK_TOTAL).Select(x => (ushort)x).Where(x => game != _e_game.SixPlusHo || x % 13 == 0 || x % 13 >= 5).OrderBy(x => _state.DealRng.Next()).ToList();

            t_.Dealer = NextSeat(t_, t_.Dealer, s => s.InHand);
            bool heads_up = InHand(t_).Count == 2;
            t_.SbSeat = heads_up ? t_.Dealer : NextSeat(t_, t_.Dealer, s => s.InHand);
            // a seat waiting for the big blind is dealt no cards until the big blind comes to it
            t_.BbSeat = NextSeat(t_, t_.SbSeat, s => s.InHand || (s.WaitForBB && s.Chips > 0 && !s.SitOut));
            WaitForBBDealt(t_);
            foreach (Seat s in InHand(t_)) SitPlayShown(t_, s, true);
            SetState(t_, _e_table_state_t.CO_STATE_BLIND);
            Broadcast(t_, c => new gcs_co.P_Dealer_Seat_INFO { dealerSeatIdx = (sbyte)t_.Dealer });

            t_.TopStakes = 0;
            bool bomb_pot = BombPotAntes(t_);
            if (!bomb_pot) Post(t_, t_.Seats[t_.SbSeat], t_.Conf.SB, _e_blind_type.SMALL);
            if (!bomb_pot) Post(t_, t_.Seats[t_.BbSeat], t_.Conf.BB, _e_blind_type.BIG);
            t_.TopStakes = bomb_pot ? 0 : t_.Conf.BB;
            t_.LastRaise = t_.Conf.BB;

            foreach (Seat s in InHand(t_))
            {
                s.Cards = Enumerable.Range(0, CardDefine.GetHoleCardCount(game)).Select(_ => Draw(t_)).ToArray();
            }
            Broadcast(t_, c => new gcs_co.P_PCard_INFO
            {
                seatPCardList = InHand(t_).Select(s => new gcs_co.P_PCard_INFO.SEAT_PCARD { seatIdx = (sbyte)s.Idx, rPCards = new gcs.P_PCard { cards = CardsFor(s, c) } }).ToList(),
            });
            SetState(t_, _e_table_state_t.CO_STATE_BET_FIRST);
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + " hand " + t_.StageNo + ": dealer " + t_.Dealer + ", " + InHand(t_).Count + " players");
            // a bomb pot goes to the flop at once; a straddle is asked before the turns
            if (bomb_pot) { Advance(t_); return; }
            if (StraddleAsked(t_)) return;
            GiveTurn(t_, NextSeat(t_, t_.BbSeat, s => s.InHand && !s.Folded && !s.AllIn));
        }

        private ushort Draw(Table t_)
        {
            ushort c = t_.Deck[0];
            t_.Deck.RemoveAt(0);
            return c;
        }

        private void Post(Table t_, Seat s_, long amount_, _e_blind_type type_)
        {
            long a = Math.Min(amount_, s_.Chips);
            s_.Chips -= a;
            s_.Bet += a;
            s_.Committed += a;
            if (s_.Chips == 0) s_.AllIn = true;
            Logged(t_, type_ == _e_blind_type.SMALL ? _e_game_log_code.small_blind_info : _e_game_log_code.big_blind_info, s_, a);
            Broadcast(t_, c => new gcs_co.P_Blind_Seat_INFO { blindType = type_, seatIdx = (sbyte)s_.Idx });
            uint flag = type_ == _e_blind_type.SMALL ? (uint)_e_select_flag.CO_BTN_SMALL : (uint)_e_select_flag.CO_BTN_BIG;
            Broadcast(t_, c => SelectInfo(s_, flag, a));
        }

        /// <summary>The buttons the seat may press now, and the call amount.</summary>
        private uint Buttons(Table t_, Seat s_, out long to_call_)
        {
            to_call_ = Math.Max(0, t_.TopStakes - s_.Bet);
            uint f = (uint)_e_select_flag.CO_BTN_FOLD;
            if (to_call_ == 0) f |= (uint)_e_select_flag.CO_BTN_CHECK;
            else if (to_call_ < s_.Chips) f |= (uint)_e_select_flag.CO_BTN_CALL;
            // three buttons at most (the action controls have three slots): all-in stands in for bet/raise when the chips can't cover a call and more
            if (s_.Chips > to_call_)
                f |= t_.TopStakes == 0 ? (uint)_e_select_flag.CO_BTN_BET : (uint)_e_select_flag.CO_BTN_RAISE;
            else
                f |= (uint)_e_select_flag.CO_BTN_ALLIN;
            return f;
        }

        /// <summary>The seat's turn: its buttons, the bet to call and the raise limits.</summary>
        private gcs_co.P_Select_CMD SelectCmd(Table t_, Seat s)
        {
            long to_call;
            uint flags = Buttons(t_, s, out to_call);
            long min_raise = Math.Min(s.Chips + s.Bet, t_.TopStakes + Math.Max(t_.LastRaise, t_.Conf.BB));
            long pot = t_.Seats.Where(x => x != null).Sum(x => x.Committed);
            return new gcs_co.P_Select_CMD
            {
                seatIdx = (sbyte)s.Idx,
                userChip = s.Chips,
                betPotChip = pot + to_call,
                halfBetPotChip = (pot + to_call) / 2,
                topStakes = t_.TopStakes,
                curBets = s.Bet,
                curTotalPot = pot,
                is_raise_of_preflop = t_.Board.Count == 0 && t_.TopStakes > t_.Conf.BB,
                rSelect = new gcs.P_Select { btnFlags = (_e_select_flag)flags, betChip = to_call, raiseChip = min_raise, maxRaiseChip = MaxBet(t_, s) },
                time_bank_remain_time = s.TimeBankUsed ? (byte)0 : (byte)TimeBankSeconds,
            };
        }

        private void GiveTurn(Table t_, int seat_)
        {
            // nobody left who can act (all-in by the blinds): the streets run out by themselves
            if (seat_ < 0) { Schedule(t_, 1000, Advance); return; }
            t_.Turn = seat_;
            Seat s = t_.Seats[seat_];
            int secs = t_.Conf.ActionSeconds;
            // the others still in the hand may pick their action ahead: fold when facing a bet, else check or fold
            foreach (Seat o in t_.Seats.Where(o => o != null && o != s && o.Client != null && o.InHand && !o.Folded && !o.AllIn))
                Send(o.Client, new gcs_co.P_Select_Reserve_INFO { revBtnFlags = o.Bet < t_.TopStakes ? RevBtn_t.FOLD : RevBtn_t.check_fold, isShow = true });
            Broadcast(t_, c => new gcs_play.P_Time_INFO { rTTD = new gcs.P_Turn_Time_Data { timeTy = _e_time.turnWaitTime, timer = Timer(secs), seatIdx = (sbyte)seat_, seat_list = new List<sbyte>() } });
            if (s.Client != null) Send(s.Client, SelectCmd(t_, s));
            if (s.Reserve != RevBtn_t.none)
            {
                // an action picked ahead of the turn: fold, or check when free and fold otherwise
                RevBtn_t r = s.Reserve;
                s.Reserve = RevBtn_t.none;
                Schedule(t_, 300, tt =>
                {
                    if (tt.Turn != seat_) return;
                    if (r == RevBtn_t.FOLD) Act(tt, s, (uint)_e_select_flag.CO_BTN_FOLD, 0);
                    else TimeOut(tt, s);
                });
                return;
            }
            // the player's own clock sends the time-out (or starts the time bank); the server's comes a little later
            Schedule(t_, s.IsHouse ? HouseActMs : secs * 1000 + TimeOutGraceMs, tt =>
            {
                if (tt.Turn != seat_) return;
                // the house player checks or calls; a player who runs out of time checks or folds
                long call;
                uint f = Buttons(tt, s, out call);
                if (s.IsHouse && (f & (uint)_e_select_flag.CO_BTN_CHECK) == 0)
                    Act(tt, s, (f & (uint)_e_select_flag.CO_BTN_CALL) != 0 ? (uint)_e_select_flag.CO_BTN_CALL : (uint)_e_select_flag.CO_BTN_ALLIN, 0);
                else
                    Act(tt, s, (f & (uint)_e_select_flag.CO_BTN_CHECK) != 0 ? (uint)_e_select_flag.CO_BTN_CHECK : (uint)_e_select_flag.CO_BTN_FOLD, 0);
            });
        }

        private void Select(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Select_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = t?.Seats.FirstOrDefault(x => x != null && x.Client == c_);
            long call;
            bool ok = s != null && t.HandRunning && t.Turn == s.Idx && ((Buttons(t, s, out call) | (uint)_e_select_flag.CO_BTN_ALLIN) & req.btnFlags) != 0;
            Send(c_, new gcs_co.P_Select_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_invalid_parameter }, req.request_uid);
            if (ok) Act(t, s, req.btnFlags, req.betChip);
        }

        /// <summary>Applies an action (one button flag; bet_ is the seat's new total bet for a bet or raise).</summary>
        private void Act(Table t_, Seat s_, uint flags_, long bet_)
        {
            long to_call = Math.Max(0, t_.TopStakes - s_.Bet), top = t_.TopStakes, before = s_.Bet;
            uint done;
            if ((flags_ & (uint)_e_select_flag.CO_BTN_FOLD) != 0) { s_.Folded = true; done = (uint)_e_select_flag.CO_BTN_FOLD; }
            else if ((flags_ & (uint)_e_select_flag.CO_BTN_CHECK) != 0 && to_call == 0) done = (uint)_e_select_flag.CO_BTN_CHECK;
            else if ((flags_ & (uint)_e_select_flag.CO_BTN_CALL) != 0) { Put(s_, to_call); done = (uint)_e_select_flag.CO_BTN_CALL; }
            else if ((flags_ & ((uint)_e_select_flag.CO_BTN_BET | (uint)_e_select_flag.CO_BTN_RAISE)) != 0)
            {
                long min_total = t_.TopStakes + Math.Max(t_.LastRaise, t_.Conf.BB);
                long total = Math.Min(Math.Max(bet_, min_total), MaxBet(t_, s_));
                Raise(t_, s_, total);
                done = top == 0 ? (uint)_e_select_flag.CO_BTN_BET : (uint)_e_select_flag.CO_BTN_RAISE;
            }
            else
            {
                long total = MaxBet(t_, s_);
                if (total > t_.TopStakes) Raise(t_, s_, total); else Put(s_, s_.Chips);
                done = s_.Chips > 0 ? (top == 0 ? (uint)_e_select_flag.CO_BTN_BET : (uint)_e_select_flag.CO_BTN_RAISE) : (uint)_e_select_flag.CO_BTN_ALLIN;
            }
            s_.Acted = true;
            if (s_.Chips == 0 && !s_.Folded) s_.AllIn = true;
            long bet_now = s_.Bet;
            Logged(t_, done == (uint)_e_select_flag.CO_BTN_FOLD ? _e_game_log_code.bet_fold_info : done == (uint)_e_select_flag.CO_BTN_CHECK ? _e_game_log_code.bet_check_info
                : done == (uint)_e_select_flag.CO_BTN_CALL ? _e_game_log_code.bet_call_info : done == (uint)_e_select_flag.CO_BTN_BET ? _e_game_log_code.bet_bet_info
                : done == (uint)_e_select_flag.CO_BTN_RAISE ? _e_game_log_code.bet_raise_info : top > 0 && bet_now > top ? _e_game_log_code.bet_allin_raise_info : _e_game_log_code.bet_allin_info, s_, bet_now - before);
            Broadcast(t_, c => SelectInfo(s_, done, bet_now));
            if (s_.Folded) SitPlayShown(t_, s_, false);
            Advance(t_);
        }

        /// <summary>The most the seat's bet may come to: all it has, or at Omaha (pot limit) the pot once it has called.</summary>
        private static long MaxBet(Table t_, Seat s_)
        {
            long all = s_.Bet + s_.Chips;
            if (!((_e_si_no)t_.Conf.SiNo).IsOmaha()) return all;
            return Math.Min(all, t_.TopStakes + t_.Seats.Where(x => x != null).Sum(x => x.Committed) + Math.Max(0, t_.TopStakes - s_.Bet));
        }

        private static void Put(Seat s_, long amount_)
        {
            long a = Math.Min(amount_, s_.Chips);
            s_.Chips -= a;
            s_.Bet += a;
            s_.Committed += a;
        }

        private static void Raise(Table t_, Seat s_, long total_)
        {
            long raise_by = total_ - t_.TopStakes;
            Put(s_, total_ - s_.Bet);
            if (raise_by >= t_.LastRaise) t_.LastRaise = raise_by;
            t_.TopStakes = Math.Max(t_.TopStakes, s_.Bet);
            // everybody else acts again
            foreach (Seat o in t_.Seats.Where(o => o != null && o != s_)) o.Acted = false;
        }

        /// <summary>After an action: next turn, next street, or the end of the hand.</summary>
        private void Advance(Table t_)
        {
            if (!t_.HandRunning) return;
            List<Seat> live = InHand(t_).Where(s => !s.Folded).ToList();
            if (live.Count <= 1) { Finish(t_); return; }
            List<Seat> can_act = live.Where(s => !s.AllIn).ToList();
            bool round_done = can_act.All(s => s.Acted && s.Bet == t_.TopStakes) || (can_act.Count <= 1 && can_act.All(s => s.Bet >= t_.TopStakes));
            if (!round_done)
            {
                GiveTurn(t_, NextSeat(t_, t_.Turn, s => s.InHand && !s.Folded && !s.AllIn && (!s.Acted || s.Bet < t_.TopStakes)));
                return;
            }
            // next street
            ChipTable(t_);
            t_.TopStakes = 0;
            t_.LastRaise = t_.Conf.BB;
            if (t_.Board.Count >= 5) { Finish(t_); return; }
            if (live.Count(s => !s.AllIn) <= 1 && !t_.CardsUp) CardsUp(t_, live);
            if (live.Count(s => !s.AllIn) <= 1 && RunOutExtras(t_)) return;
            int deal = t_.Board.Count == 0 ? 3 : 1;
            for (int i = 0; i < deal; ++i) t_.Board.Add(Draw(t_));
            SetState(t_, t_.Board.Count == 3 ? _e_table_state_t.CO_STATE_BET_SECOND : t_.Board.Count == 4 ? _e_table_state_t.CO_STATE_BET_THIRD : _e_table_state_t.CO_STATE_BET_LAST);
            List<ushort> board = t_.Board.ToList();
            List<gcs.Win_Prob_Seat_Data> probs = WinProbs(t_, live);
            Broadcast(t_, c => new gcs_co.P_BCard_INFO { handCnt = 1, boardList = new List<gcs.P_BCard> { new gcs.P_BCard { handIdx = 0, cardValList = board } }, winProbList = probs });
            // each seat still in the hand hears what its cards make with the board
            _e_game game = Game(t_);
            foreach (Seat s in live)
                Send(s.Client, new gcs_co.P_CardHand_INFO { handCnt = 1, roundCardHands = new List<gcs.P_Round_Card_Hand> { new gcs.P_Round_Card_Hand { handIdx = 0, cardHands = CardHands(Hand(s.Cards, board, game), game.IsHiLo(), game.IsHiLo() ? Low(s.Cards, board).Pos : null) } } });
            if (live.Count(s => !s.AllIn) <= 1) { Schedule(t_, 1000, Advance); return; }
            GiveTurn(t_, NextSeat(t_, t_.Dealer, s => s.InHand && !s.Folded && !s.AllIn));
        }

        /// <summary>
        /// A betting round ends (ChipTable_INFO): the part of the top bet nobody called goes back to its seat, and the bets
        /// move into the pots.
        /// </summary>
        private void ChipTable(Table t_)
        {
            List<Seat> bets = t_.Seats.Where(s => s != null && s.Bet > 0).OrderByDescending(s => s.Bet).ToList();
            var info = new gcs_co.P_ChipTable_INFO();
            long uncalled = bets.Count == 0 ? 0 : bets[0].Bet - (bets.Count > 1 ? bets[1].Bet : 0);
            if (uncalled > 0)
            {
                Seat top = bets[0];
                top.Bet -= uncalled;
                top.Committed -= uncalled;
                top.Chips += uncalled;
                top.AllIn = top.Chips == 0;
                info.returnDataList.Add(new gcs_co.P_ChipTable_INFO.ReturnData { returnChip = uncalled, returnSeatIdx = (sbyte)top.Idx, returnSeatUserChip = top.Chips });
                Logged(t_, _e_game_log_code.return_info, top, uncalled);
            }
            info.rPot = Pot(t_);
            info.rPot.totalPot = t_.Seats.Where(s => s != null).Sum(s => s.Committed);
            info.rPot.curPotList = Pots(t_).Select(p => p.Chips).ToList();
            Broadcast(t_, c => info);
            foreach (Seat s in t_.Seats.Where(s => s != null)) { s.Bet = 0; s.Acted = false; }
        }

        /// <summary>The main pot and a side pot above each live all-in stake, with the live seats that contest each.</summary>
        private static List<(long Chips, List<Seat> Contenders)> Pots(Table t_)
        {
            List<Seat> all = InHand(t_), live = all.Where(s => !s.Folded).ToList();
            List<long> levels = live.Select(s => s.Committed).Distinct().OrderBy(x => x).ToList();
            var pots = new List<(long, List<Seat>)>();
            long below = 0;
            foreach (long level in levels)
            {
                // the last pot also takes what folded seats put in above the top live stake
                long pot = all.Sum(s => (level == levels[levels.Count - 1] ? s.Committed : Math.Min(s.Committed, level)) - Math.Min(s.Committed, below));
                pots.Add((pot, live.Where(s => s.Committed >= level).ToList()));
                below = level;
            }
            return pots;
        }

        /// <summary>Showdown (or fold win): the bets in, the cards shown, each pot won by PokerDll's hand compare, Result_INFO.</summary>
        private void Finish(Table t_)
        {
            t_.Turn = -1;
            if (t_.Seats.Any(s => s != null && s.Bet > 0)) ChipTable(t_);
            SetState(t_, _e_table_state_t.CO_STATE_SHOW);
            List<Seat> all = t_.Seats.Where(s => s != null && s.InHand).ToList();
            List<Seat> live = all.Where(s => !s.Folded).ToList();
            long total = all.Sum(s => s.Committed);
            Dictionary<Seat, long> won = all.ToDictionary(s => s, s => 0L);
            bool fold_win = live.Count == 1;
            int streets = t_.Board.Count == 0 ? 3 : 5 - t_.Board.Count;
            bool rit = !fold_win && RitRun(t_, all, live, won);
            int runs = Extras(t_).RitTy == _e_rit.three_times ? 3 : 2;

            Dictionary<Seat, PokerDll.CXPoker> hands = new Dictionary<Seat, PokerDll.CXPoker>();
            // Omaha hi-lo: each seat's low, and what it won of the pots' low halves
            _e_game game = Game(t_);
            bool hilo = game.IsHiLo() && !fold_win;
            Dictionary<Seat, (List<int> Pos, int Value)> lows = new Dictionary<Seat, (List<int>, int)>();
            Dictionary<Seat, long> won_lo = all.ToDictionary(s => s, s => 0L);
            List<gcs.P_ResultPotReturn> returns = new List<gcs.P_ResultPotReturn>();
            if (!rit)
            {
                if (!fold_win) while (t_.Board.Count < 5) t_.Board.Add(Draw(t_));
                if (!fold_win) foreach (Seat s in live) hands[s] = Hand(s.Cards, t_.Board, game);
                if (hilo) foreach (Seat s in live) lows[s] = Low(s.Cards, t_.Board);
                // each pot is won by the best live hand that reached it; at hi-lo half of it by the best low of eight or better
                foreach (var pot in Pots(t_))
                {
                    List<Seat> best = new List<Seat> { pot.Contenders[0] };
                    foreach (Seat s in pot.Contenders.Skip(1))
                    {
                        int cmp = CompareHands(hands[s], hands[best[0]], game);
                        if (cmp > 0) best = new List<Seat> { s };
                        else if (cmp == 0) best.Add(s);
                    }
                    List<Seat> best_low = hilo ? BestLow(pot.Contenders, s => lows[s].Value) : new List<Seat>();
                    long lo_chips = best_low.Count > 0 ? pot.Chips / 2 : 0, hi_chips = pot.Chips - lo_chips;
                    long share = hi_chips / best.Count, lo_share = best_low.Count > 0 ? lo_chips / best_low.Count : 0;
                    var ret = new gcs.P_ResultPotReturn { potChip = pot.Chips };
                    foreach (Seat s in best.Union(best_low))
                    {
                        long w = best.Contains(s) ? share + (s == best[0] ? hi_chips - share * best.Count : 0) : 0;
                        long l = best_low.Contains(s) ? lo_share + (s == best_low[0] ? lo_chips - lo_share * best_low.Count : 0) : 0;
                        won[s] += w + l;
                        won_lo[s] += l;
                        ret.returnChipList.Add(new gcs.P_ResultPotReturn.ReturnChip { seatIdx = (sbyte)s.Idx, chip_hi = w, chip_lo = l });
                    }
                    returns.Add(ret);
                }
            }
            AiiSettle(t_, won);
            foreach (Seat s in all) s.Chips += won[s];

            if (!fold_win && !rit)
            {
                List<ushort> board = t_.Board.ToList();
                List<gcs.Win_Prob_Seat_Data> probs = WinProbs(t_, live);
                Broadcast(t_, c => new gcs_co.P_BCard_INFO { handCnt = 1, boardList = new List<gcs.P_BCard> { new gcs.P_BCard { handIdx = 0, cardValList = board } }, winProbList = probs });
                // the showdown: the live seats' cards turn up
                Broadcast(t_, c => new gcs_co.P_Show_INFO { showDataList = live.Select(s => new gcs_co.P_Show_INFO.Show_Data { seatIdx = (sbyte)s.Idx, btnFlags = _e_select_flag.CO_BTN_SHOWCARDS, rPCard = new gcs.P_PCard { cards = s.Cards.ToList() } }).ToList() });
            }
            Seat winner = won.OrderByDescending(kv => kv.Value).First().Key;
            if (t_.Conf.TourNo != 0) TourBounty(t_, winner);
            if (!rit) Broadcast(t_, c => new gcs_co.P_Result_INFO
            {
                handCnt = 1,
                potCount = (byte)returns.Count,
                resultList = all.Select(s => new gcs.P_ResultSeatInfo { seatIdx = (sbyte)s.Idx, returnHiChip = won[s] - won_lo[s], returnLoChip = won_lo[s], userChip = s.Chips, isFold = s.Folded }).ToList(),
                handList = new List<gcs_co.P_Result_INFO.HAND_DATA>
                {
                    new gcs_co.P_Result_INFO.HAND_DATA
                    {
                        totalPotChip = total,
                        win_ty = fold_win ? _e_co_win.fold_win : _e_co_win.normal_win,
                        winner_seat_at_fold_win = fold_win ? (sbyte)winner.Idx : (sbyte)-1,
                        potReturnList = returns,
                        // each live seat's best five: its rank and the cards' places (hole cards, then the board); at hi-lo its low too
                        topCardHands = hands.Select(kv => new gcs.P_SeatCardHand
                        {
                            seat = (sbyte)kv.Key.Idx,
                            cardHands = CardHands(kv.Value, hilo, hilo ? lows[kv.Key].Pos : null),
                        }).ToList(),
                    },
                },
            });
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + " hand " + t_.StageNo + ": pot " + total + ", " + string.Join(", ", won.Where(kv => kv.Value > 0).Select(kv => kv.Key.Name + " +" + kv.Value)));
            HandEndExtras(t_, all, won, won_lo, fold_win);
            if (t_.Conf.TourNo != 0) TourHandEnd(t_, winner);
            t_.HandRunning = false;
            SetState(t_, _e_table_state_t.CO_STATE_END);
            foreach (Seat s in all) { s.InHand = false; s.Bet = 0; }
            foreach (Seat s in live) SitPlayShown(t_, s, false);
            if (t_.Conf.TourNo == 0) HandEndOptions(t_, all, won);
            GameHandEnd(t_, all, won);
            AutoTopUp(t_);
            // those who asked to stand up after the hand leave their seats now (and the house player, after the last who left)
            List<Seat> up = t_.Seats.Where(s => s != null && s.StandUpNext).ToList();
            foreach (Seat s in up) StandUp(t_, s);
            if (up.Any(s => s.Client == null)) HouseLeaves(t_);
            // a house player that went broke buys in again
            foreach (Seat s in t_.Seats.Where(s => s != null && s.IsHouse && s.Chips == 0)) s.Chips = t_.Conf.BuyinMax;
            t_.ResultShowing.Clear();
            t_.ResultShowing.UnionWith(t_.Seats.Where(s => s != null && s.Client != null).Select(s => s.Client));
            Schedule(t_, NextHandDelayMs + ResultMs + (rit ? runs * (streets * RitStreetMs + RitBoardMs) : ResultPotMs * returns.Count), StartHand);
        }

        private void StageEndComplete(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Stage_End_Complete_REQ();
            if (!Read(req, po_)) return;
            Send(c_, new gcs_play.P_Stage_End_Complete_RES { err_cd = _e_err_t.no_error }, req.request_uid);
            Table t = c_.Table;
            if (t != null && !t.HandRunning && req.stageNo == t.StageNo && t.ResultShowing.Remove(c_) && t.ResultShowing.Count == 0)
                Schedule(t, NextHandDelayMs, StartHand);
        }
        #endregion
    }
}
