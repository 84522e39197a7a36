// Stand-in for the game's game servers (GS), what else a table offers: show cards, rabbit hunt, run it multiple times,
// all-in insurance, squeeze, chat, throwable items, profiles, hand history, real-time results, the host's options, the tournament add-on check.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    /// <summary>What a table keeps for the extras: offers made at the end of a hand, chat, options, run-it state.</summary>
    public class TableExtras
    {
        /// <summary>Seats offered to show their cards after the hand (Show_PCard_Open_CMD), and the cards.</summary>
        public readonly Dictionary<int, List<ushort>> ShowOffers = new Dictionary<int, List<ushort>>();
        /// <summary>Board cards that were not dealt in a hand won by folds (Show_Rabbit_Card_CMD); null when none is offered.</summary>
        public List<ushort> Rabbit;
        public readonly List<gcs_play.P_Chat_INFO> Chats = new List<gcs_play.P_Chat_INFO>();
        public bool AuthorizedBuyin;
        public byte AutoExtensionRemain = 3;
        public const byte AutoExtensionMax = 3;
        public bool Started;
        /// <summary>The host disbanded the table, or its game ran out: it ends after the hand being played.</summary>
        public bool Disbanded;
        public long ExpireTime;
        /// <summary>Runs out at ExpireTime (GameClock).</summary>
        public System.Threading.Timer Clock;
        /// <summary>Run it multiple times: the seat asked to propose, the seat asked to confirm, the count agreed.</summary>
        public int RitProposer = -1, RitConfirmer = -1;
        public _e_rit RitTy = _e_rit.none;
        /// <summary>A squeeze in progress: the river card held back until the squeezing seat ends it.</summary>
        public int SqueezeSeat = -1;
        /// <summary>This hand's run-out already offered to run it more than once, and the river already squeezed.</summary>
        public bool RitOffered, Squeezed;
        /// <summary>This hand's blinds, actions and returned bets so far (the street: 0 before the flop to 3 on the river).</summary>
        public readonly List<(int Street, _e_game_log_code Code, int Seat, long Chips)> Actions = new List<(int, _e_game_log_code, int, long)>();
        /// <summary>This hand's boards when it was run more than once, each with what each seat won on it.</summary>
        public readonly List<(List<ushort> Board, Dictionary<int, long> Won)> Runs = new List<(List<ushort>, Dictionary<int, long>)>();
        /// <summary>This hand's bounties at a bounty tournament: each seat's bounty as the hand began and as it ended, and the
        /// seats knocked out, each with the seat that took its bounty and what that seat was paid.</summary>
        public readonly Dictionary<int, (long Start, long Last)> Bounties = new Dictionary<int, (long, long)>();
        public readonly List<(int Taker, int Shot, long Prize)> Shots = new List<(int, int, long)>();
        /// <summary>Each finished hand: its number and who won what, newest last.</summary>
        public readonly List<HandRecord> Hands = new List<HandRecord>();
        /// <summary>user_no to what the player bought in and won at this table.</summary>
        public readonly Dictionary<long, long> BuyinSum = new Dictionary<long, long>();
        public readonly Dictionary<long, long> Winnings = new Dictionary<long, long>();
        /// <summary>user_no to the player's statistics at this table (the profile's current game).</summary>
        public readonly Dictionary<long, PlayerStats> Current = new Dictionary<long, PlayerStats>();
    }

    public class HandRecord
    {
        public long StageNo;
        /// <summary>The club ring game the hand was dealt in (RingGame.GameNo; 0 at a tournament table).</summary>
        public int GameNo;
        public bool Showdown;
        /// <summary>The table's game (its hands are judged by it).</summary>
        public _e_game Game;
        public int Dealer, SbSeat, BbSeat;
        public long SB, BB;
        /// <summary>Each seat's chips when the hand began.</summary>
        public Dictionary<int, long> Start = new Dictionary<int, long>();
        /// <summary>Each seat's user_no (0 for the house player).</summary>
        public Dictionary<int, long> UserNo = new Dictionary<int, long>();
        public List<ushort> Board = new List<ushort>();
        /// <summary>The blinds, actions and returned bets, in order: street, log code, seat, chips put in (or returned).</summary>
        public List<(int Street, _e_game_log_code Code, int Seat, long Chips)> Actions = new List<(int, _e_game_log_code, int, long)>();
        /// <summary>The boards of a hand run more than once, each with what each seat won on it (none: the board ran once).</summary>
        public List<(List<ushort> Board, Dictionary<int, long> Won)> Runs = new List<(List<ushort>, Dictionary<int, long>)>();
        public List<(int Seat, string Name, long Won, long Committed, List<ushort> Cards, bool Folded)> Seats = new List<(int, string, long, long, List<ushort>, bool)>();
        /// <summary>What each seat won of the pots' low halves (Omaha hi-lo; part of its Won).</summary>
        public Dictionary<int, long> WonLo = new Dictionary<int, long>();
        /// <summary>A bounty tournament's hand: each seat's bounty as it began and ended, and its knock-outs (TableExtras'
        /// Bounties and Shots; none: no bounty).</summary>
        public Dictionary<int, (long Start, long Last)> Bounties = new Dictionary<int, (long, long)>();
        public List<(int Taker, int Shot, long Prize)> Shots = new List<(int, int, long)>();
    }

    /// <summary>A player's statistics across tables (hands dealt, hands played voluntarily, hands won, recent results).</summary>
    public class PlayerStats
    {
        public int Hands, Vpip, Wins, Showdowns, ShowdownWins;
        /// <summary>Hands raised before the flop; flops where the last raiser before it could bet first, and did; hands where
        /// a raise before the flop came to the player, and the player raised again.</summary>
        public int Pfr, CbetChances, Cbets, ThreeBetChances, ThreeBets;
        public readonly List<long> Recent = new List<long>();
        public int Level = 1;
        /// <summary>Hands left on the throwable-item ticket.</summary>
        public int SplashHands = 10;
    }

    public partial class GameServer
    {
        private readonly Dictionary<Table, TableExtras> _extras = new Dictionary<Table, TableExtras>();
        private readonly Dictionary<long, PlayerStats> _stats = new Dictionary<long, PlayerStats>();

        partial void RegisterTableExtras()
        {
            On(gcs_co.Show_PCard_Open_REQ, ShowPCardOpen);
            On(gcs_co.Show_Rabbit_Card_REQ, ShowRabbitCard);
            On(gcs_co.RIT_PROPOSE_REQ, RitPropose);
            On(gcs_co.RIT_CONFIRM_REQ, RitConfirm);
            On(gcs_co.AII_Propose_REQ, AiiPropose);
            On(gcs_co.Card_Squeeze_End_CMD, SqueezeEnd);
            On(gcs_play.Chat_Before_REQ, ChatBefore);
            On(gcs_play.Chat_REQ, Chat);
            On(gcs_play.Splash_Item_Prepare_REQ, SplashPrepare);
            On(gcs_play.Splash_Item_Use_REQ, SplashUse);
            On(gcs_play.Profile_Self_Get_REQ, ProfileSelf);
            On(gcs_play.Profile_Player_Get_REQ, ProfilePlayer);
            On(gcs_play.Club_MenuPermission_Check_REQ, MenuPermissionCheck);
            On(gcs_play.Hnd_Hst_Info_V2_REQ, HandHistoryInfo);
            On(gcs_play.Realtime_Result_REQ, RealtimeResult);
            On(gcs_play.Club_Game_Start_REQ, ClubGameStart);
            On(gcs_play.Club_Option_REQ, ClubOption);
            On(gcs_play.Club_Option_Change_REQ, ClubOptionChange);
            On(gcs_tco.TGM_AddonCheck_REQ, AddonCheck);
            // the lobby's hand history of a club ring game: the hands its table dealt the player in that game
            _state.RingHandsOf = (n, a) => _extras.Values.SelectMany(x => x.Hands).Where(h => h.GameNo == n && h.UserNo.ContainsValue(a.UserNo))
                .Select(h => HandLog(h, new GsClient { Account = a })).ToList();
        }

        private TableExtras Extras(Table t_)
        {
            TableExtras x;
            if (!_extras.TryGetValue(t_, out x)) _extras[t_] = x = new TableExtras { AuthorizedBuyin = t_.Conf.AuthoBuyin };
            return x;
        }

        private PlayerStats Stats(long user_no_)
        {
            PlayerStats s;
            if (!_stats.TryGetValue(user_no_, out s)) _stats[user_no_] = s = new PlayerStats();
            return s;
        }

        private static ushort Bps(int part_, int whole_) => whole_ == 0 ? (ushort)0 : (ushort)(part_ * 10000L / whole_);

        private bool IsHost(GsClient c_)
        {
            Club club;
            return c_.Table != null && c_.Account != null && _state.Clubs.TryGetValue(c_.Table.Conf.ClubNo, out club) && club.OwnerUserNo == c_.Account.UserNo;
        }

        #region hooks the dealer calls
        /// <summary>After a player's table is drawn: the chat so far, the hand-history count, the throwable-item ticket.</summary>
        private void EnterExtras(GsClient c_, Table t_)
        {
            TableExtras x = Extras(t_);
            Send(c_, new gcs_play.P_Chat_Enter_INFO { datas = x.Chats.ToList() });
            Send(c_, new gcs_play.P_Hnd_Hst_Enter_INFO { total_hnd_hst_cnt = x.Hands.Count, last_stage_no = x.Hands.Count > 0 ? x.Hands[x.Hands.Count - 1].StageNo : 0 });
        }

        /// <summary>A blind, an action or a returned bet, for the hand's log (the street from the board dealt so far).</summary>
        private void Logged(Table t_, _e_game_log_code code_, Seat s_, long chips_)
        {
            Extras(t_).Actions.Add((t_.Board.Count == 0 ? 0 : t_.Board.Count - 2, code_, s_.Idx, chips_));
        }

        /// <summary>
        /// All but one live player are all-in before the river: the all-in leader may propose to run the board more than once.
        /// True when the run-out waits for that answer.
        /// </summary>
        private bool RunOutExtras(Table t_)
        {
            TableExtras x = Extras(t_);
            List<Seat> live = InHand(t_).Where(s => !s.Folded).ToList();
            Seat human = live.FirstOrDefault(s => s.Client != null);
            if (human == null || t_.Board.Count >= 5) return false;
            if (RunOutFeatures(t_, x, live)) return true;
            if (t_.Conf.Rit && !x.RitOffered && live.Count == 2)
            {
                x.RitOffered = true;
                Seat other = live.First(s => s != human);
                x.RitProposer = human.Idx;
                x.RitConfirmer = other.Idx;
                // each seat's chance to win on the boards the rest of the deck completes
                Dictionary<Seat, ushort> eq = Equity(live, t_.Board.ToList(), t_.Deck, Game(t_));
                Send(human.Client, new gcs_co.P_RIT_PROPOSE_CMD
                {
                    proposeSeatIdx = (sbyte)human.Idx,
                    proposeProb10k = eq[human],
                    confirmSeatIdx = (sbyte)other.Idx,
                    confirmProb10k = eq[other],
                    timer = Timer(t_.Conf.ActionSeconds),
                    jewelForAddTime = 0,
                    addTimeCount = 0,
                });
                // no answer in time: the board runs once
                Schedule(t_, t_.Conf.ActionSeconds * 1000, tt => { Extras(tt).RitProposer = -1; Extras(tt).RitTy = _e_rit.none; Advance(tt); });
                return true;
            }
            if (t_.Conf.Squeeze && !x.Squeezed && t_.Board.Count == 4 && t_.Deck.Count > 0)
            {
                // the river is squeezed open by a player in the hand before it is dealt
                x.Squeezed = true;
                x.SqueezeSeat = human.Idx;
                ushort river = t_.Deck[0];
                foreach (GsClient c in t_.Clients.ToList())
                    Send(c, new gcs_co.P_Card_Squeeze_Start_CMD { river_card = c == human.Client ? river : (ushort)PokerDll._e_card.CARD_BACK, timer = Timer(SqueezeSeconds), is_squeeze_plr = c == human.Client });
                Schedule(t_, SqueezeSeconds * 1000, tt => { Extras(tt).SqueezeSeat = -1; Advance(tt); });
                return true;
            }
            return false;
        }

        private const int SqueezeSeconds = 10;

        private void BuyinExtras(Table t_, long user_no_, long amount_)
        {
            TableExtras x = Extras(t_);
            x.BuyinSum[user_no_] = (x.BuyinSum.TryGetValue(user_no_, out long b) ? b : 0) + amount_;
            GameBuyin(t_, user_no_, amount_);
            // seated, the player learns what is left of the throwable-item ticket
            PlayerStats st = Stats(user_no_);
            Send(t_.Clients.FirstOrDefault(c => c.Account?.UserNo == user_no_), new gcs_play.P_Splash_Ticket_Update_INFO { is_on = st.SplashHands > 0, remain_stage_cnt = st.SplashHands });
        }

        /// <summary>The end of a hand: offers to show cards and to see the rabbit cards, statistics, the hand's record.</summary>
        private void HandEndExtras(Table t_, List<Seat> all_, Dictionary<Seat, long> won_, Dictionary<Seat, long> won_lo_, bool fold_win_)
        {
            TableExtras x = Extras(t_);
            x.ShowOffers.Clear();
            x.Rabbit = null;
            x.RitProposer = x.RitConfirmer = -1;
            x.RitTy = _e_rit.none;
            x.RitOffered = x.Squeezed = false;
            x.SqueezeSeat = -1;
            var rec = new HandRecord { StageNo = t_.StageNo, GameNo = RunningGame(t_)?.GameNo ?? 0, Showdown = !fold_win_, Game = Game(t_), Board = t_.Board.ToList(), Dealer = t_.Dealer, SbSeat = t_.SbSeat, BbSeat = t_.BbSeat, SB = t_.Conf.SB, BB = t_.Conf.BB, Actions = x.Actions.ToList(), Runs = x.Runs.ToList() };
            x.Actions.Clear();
            x.Runs.Clear();
            rec.Bounties = new Dictionary<int, (long, long)>(x.Bounties);
            rec.Shots = x.Shots.ToList();
            x.Bounties.Clear();
            x.Shots.Clear();
            foreach (Seat s in all_)
            {
                rec.Start[s.Idx] = s.Chips - won_[s] + s.Committed;
                rec.UserNo[s.Idx] = s.Account?.UserNo ?? 0;
                rec.Seats.Add((s.Idx, s.Name, won_[s], s.Committed, s.Cards.ToList(), s.Folded));
                rec.WonLo[s.Idx] = won_lo_[s];
                if (s.Account == null) continue;
                long net = won_[s] - s.Committed;
                x.Winnings[s.Account.UserNo] = (x.Winnings.TryGetValue(s.Account.UserNo, out long w) ? w : 0) + net;
                PlayerStats st = Stats(s.Account.UserNo);
                if (!x.Current.TryGetValue(s.Account.UserNo, out PlayerStats cur)) x.Current[s.Account.UserNo] = cur = new PlayerStats();
                bool voluntary = s.Committed > (s.Idx == t_.BbSeat ? t_.Conf.BB : s.Idx == t_.SbSeat ? t_.Conf.SB : 0);
                foreach (PlayerStats c in new[] { st, cur }) CountHand(c, rec, s.Idx, voluntary, won_[s] > 0, !fold_win_ && !s.Folded);
                st.Recent.Add(net);
                if (st.Recent.Count > 10) st.Recent.RemoveAt(0);
                if (st.SplashHands > 0) st.SplashHands--;
                Send(s.Client, new gcs_play.P_VPIP_Update_INFO { join_hand_cnt = st.Vpip });
                Send(s.Client, new gcs_play.P_Win_Loss_Update_INFO { run_icon = RunIcon(st) });
                // a level for every 10 hands played
                int level = 1 + st.Hands / 10;
                if (level != st.Level)
                {
                    var up = new gcs_play.P_LEVEL_UP_INFO();
                    up.data_list.Add(new gcs_play.P_LEVEL_UP_INFO.LevelUpData { seat = (sbyte)s.Idx, beforeLevel = (short)st.Level, afterLevel = (short)level });
                    st.Level = level;
                    Broadcast(t_, c => up);
                }
                // who lost by folding, or won without showing, may show the cards now
                if (s.Client != null && (s.Folded || fold_win_) && s.Cards.Length > 0)
                {
                    x.ShowOffers[s.Idx] = s.Cards.ToList();
                    Send(s.Client, new gcs_co.P_Show_PCard_Open_CMD { rPCards = new gcs.P_PCard { cards = s.Cards.ToList() } });
                }
                // emojis to answer the hand with: for a win or a loss at the showdown, or for folding
                if (s.Client != null && (s.Folded || !fold_win_))
                    Send(s.Client, new gcs_play.P_Chat_Reco_Emoji_INFO
                    {
                        reco_emoji_ty = s.Folded ? _e_reco_emoji.fold_doer : won_[s] > 0 ? _e_reco_emoji.showdown_win_normal_pot : _e_reco_emoji.showdown_lose_normal_pot,
                        datas = s.Folded ? new List<int> { 7, 8, 9 } : won_[s] > 0 ? new List<int> { 1, 2, 3 } : new List<int> { 4, 5, 6 },
                    });
            }
            x.Hands.Add(rec);
            Broadcast(t_, c => new gcs_play.P_Hnd_Hst_Stage_End_INFO { stage_no = rec.StageNo });
            // a hand won by folds before the river: the next street's cards may be seen (the flop, or the rest of the board)
            int rabbit = t_.Board.Count == 0 ? 3 : 5 - t_.Board.Count;
            if (fold_win_ && t_.Board.Count < 5 && t_.Deck.Count >= rabbit)
            {
                x.Rabbit = t_.Deck.Take(rabbit).ToList();
                List<ushort> cards = x.Rabbit;
                Broadcast(t_, c => new gcs_co.P_Show_Rabbit_Card_CMD
                {
                    handCnt = 1,
                    rabbitCardList = new List<gcs.P_RabbitCard> { new gcs.P_RabbitCard { handIdx = 0, cardList = cards.ToList() } },
                });
            }
        }

        /// <summary>One hand counted into a player's statistics, the betting ones read from the hand's actions.</summary>
        private static void CountHand(PlayerStats st_, HandRecord h_, int seat_, bool voluntary_, bool won_, bool showdown_)
        {
            st_.Hands++;
            if (voluntary_) st_.Vpip++;
            if (won_) st_.Wins++;
            if (showdown_) { st_.Showdowns++; if (won_) st_.ShowdownWins++; }
            bool Raise(_e_game_log_code c_) => c_ == _e_game_log_code.bet_raise_info || c_ == _e_game_log_code.bet_allin_raise_info;
            bool Bet(_e_game_log_code c_) => c_ == _e_game_log_code.bet_bet_info || c_ == _e_game_log_code.bet_allin_info;
            var pre = h_.Actions.Where(a => a.Street == 0 && a.Code != _e_game_log_code.small_blind_info && a.Code != _e_game_log_code.big_blind_info).ToList();
            if (pre.Any(a => a.Seat == seat_ && Raise(a.Code))) st_.Pfr++;
            // the player's first action after one raise by another: a three-bet when it raises again
            var raises = pre.Where(a => Raise(a.Code)).ToList();
            int first = raises.Count == 0 ? -1 : pre.IndexOf(raises[0]);
            int answer = first < 0 || raises[0].Seat == seat_ ? -1 : pre.FindIndex(first + 1, a => a.Seat == seat_);
            if (answer >= 0 && !pre.Skip(first + 1).Take(answer - first - 1).Any(a => Raise(a.Code))) { st_.ThreeBetChances++; if (Raise(pre[answer].Code)) st_.ThreeBets++; }
            // the last raiser before the flop, first to bet on it: a continuation bet when it bets
            var flop = h_.Actions.Where(a => a.Street == 1).ToList();
            int mine = flop.FindIndex(a => a.Seat == seat_);
            if (raises.Count > 0 && raises[raises.Count - 1].Seat == seat_ && mine >= 0 && !flop.Take(mine).Any(a => Bet(a.Code))) { st_.CbetChances++; if (Bet(flop[mine].Code)) st_.Cbets++; }
        }

        private static _e_run_icon_t RunIcon(PlayerStats st_)
        {
            if (st_.Recent.Count == 0) return _e_run_icon_t.normal;
            int up = st_.Recent.Count(v => v > 0), down = st_.Recent.Count(v => v < 0);
            int d = up - down;
            return d >= 4 ? _e_run_icon_t.very_hot : d >= 2 ? _e_run_icon_t.hot : d <= -4 ? _e_run_icon_t.very_cold : d <= -2 ? _e_run_icon_t.cold : _e_run_icon_t.normal;
        }
        #endregion

        #region show cards and rabbit hunt
        private void ShowPCardOpen(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Show_PCard_Open_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            TableExtras x = c_.Table == null ? null : Extras(c_.Table);
            List<ushort> offered = null;
            var res = new gcs_co.P_Show_PCard_Open_RES();
            List<ushort> cards = req.rPCards?.cards ?? new List<ushort>();
            if (s == null || x == null || !x.ShowOffers.TryGetValue(s.Idx, out offered)) res.err_cd = _e_err_t.already_show_card;
            else if (req.btnFlag != (uint)_e_select_flag.CO_BTN_SHOWCARDS && req.btnFlag != (uint)_e_select_flag.CO_BTN_YOULOSTMUCK) res.err_cd = _e_err_t.invalid_btn_flag;
            else if (cards.Any(v => !offered.Contains(v)) || cards.Distinct().Count() != cards.Count) res.err_cd = _e_err_t.cant_find_card_in_pcard;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            x.ShowOffers.Remove(s.Idx);
            if (req.btnFlag == (uint)_e_select_flag.CO_BTN_YOULOSTMUCK || cards.Count == 0) return;
            sbyte idx = (sbyte)s.Idx;
            Broadcast(c_.Table, c => new gcs_co.P_Show_PCard_Open_INFO { seatIdx = idx, btnFlag = req.btnFlag, rPCard = new gcs.P_PCard { cards = cards.ToList() } });
        }

        private void ShowRabbitCard(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Show_Rabbit_Card_REQ();
            if (!Read(req, po_)) return;
            TableExtras x = c_.Table == null ? null : Extras(c_.Table);
            bool ok = x != null && x.Rabbit != null;
            Send(c_, new gcs_co.P_Show_Rabbit_Card_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_no_data }, req.request_uid);
        }
        #endregion

        #region run it multiple times, all-in insurance, squeeze
        private void RitPropose(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_RIT_PROPOSE_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            TableExtras x = t == null ? null : Extras(t);
            var res = new gcs_co.P_RIT_PROPOSE_RES();
            if (s == null || x.RitProposer != s.Idx) res.err_cd = _e_err_t.invalid_player;
            else if (req.ritTy != _e_rit.none && req.ritTy != _e_rit.two_times && req.ritTy != _e_rit.three_times) res.err_cd = _e_err_t.common_invalid_parameter;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            x.RitProposer = -1;
            sbyte p = (sbyte)s.Idx, q = (sbyte)x.RitConfirmer;
            Broadcast(t, c => new gcs_co.P_RIT_PROPOSE_INFO { proposeSeatIdx = p, confirmSeatIdx = q, ritTy = req.ritTy });
            if (req.ritTy == _e_rit.none) { Schedule(t, 500, Advance); return; }
            Seat other = t.Seats[x.RitConfirmer];
            if (other == null || other.Client == null)
            {
                // the house player agrees
                Agree(t, x, req.ritTy, true);
                return;
            }
            x.RitTy = req.ritTy;
            Dictionary<Seat, ushort> eq = Equity(new List<Seat> { s, other }, t.Board.ToList(), t.Deck, Game(t));
            Send(other.Client, new gcs_co.P_RIT_CONFIRM_CMD { proposeSeatIdx = p, proposeProb10k = eq[s], confirmSeatIdx = q, confirmProb10k = eq[other], timer = Timer(t.Conf.ActionSeconds), ritTy = req.ritTy });
            Schedule(t, t.Conf.ActionSeconds * 1000, tt => Agree(tt, Extras(tt), Extras(tt).RitTy, false));
        }

        private void Agree(Table t_, TableExtras x_, _e_rit rit_, bool yes_)
        {
            sbyte p = (sbyte)t_.Seats.Where(s => s != null && s.InHand && !s.Folded).Select(s => s.Idx).FirstOrDefault(i => i != x_.RitConfirmer);
            sbyte q = (sbyte)x_.RitConfirmer;
            x_.RitTy = yes_ ? rit_ : _e_rit.none;
            x_.RitConfirmer = -1;
            Broadcast(t_, c => new gcs_co.P_RIT_CONFIRM_INFO { is_approve = yes_, proposeSeatIdx = p, confirmSeatIdx = q, ritTy = rit_ });
            Schedule(t_, 500, Advance);
        }

        private void RitConfirm(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_RIT_CONFIRM_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            TableExtras x = t == null ? null : Extras(t);
            bool ok = s != null && x.RitConfirmer == s.Idx && x.RitTy != _e_rit.none;
            Send(c_, new gcs_co.P_RIT_CONFIRM_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.already_confirm }, req.request_uid);
            if (ok) Agree(t, x, x.RitTy, req.isAccept);
        }

        private void AiiPropose(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_AII_Propose_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            var res = new gcs_co.P_AII_Propose_RES { potIdx = req.potIdx, buy_ty = req.buy_ty };
            if (s == null || !s.InHand || s.Folded) res.err_cd = _e_err_t.invalid_player;
            else if (req.buy_ty == _e_aii_buy.buy && (req.premium <= 0 || req.premium > s.Committed)) res.err_cd = _e_err_t.insufficient_chip;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            // the premium is taken from what the seat wins (an all-in seat has no chips left): see AiiSettle
            if (req.buy_ty != _e_aii_buy.buying) AiiAnswered(c_.Table, s, req.buy_ty == _e_aii_buy.buy, req.premium, req.excludeCardValList);
        }

        private void SqueezeEnd(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Card_Squeeze_End_CMD();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            if (t == null || s == null || Extras(t).SqueezeSeat != s.Idx) { Console.WriteLine("[gs] squeeze end from a seat that was not squeezing; ignored"); return; }
            Extras(t).SqueezeSeat = -1;
            Schedule(t, 100, Advance);
        }
        #endregion

        #region chat
        private void ChatBefore(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Chat_Before_REQ();
            if (!Read(req, po_)) return;
            Send(c_, new gcs_play.P_Chat_Before_RES { err_cd = c_.Table == null ? _e_err_t.not_login : _e_err_t.no_error, chat_block_expire_time = 0 }, req.request_uid);
        }

        private void Chat(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Chat_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            var res = new gcs_play.P_Chat_RES { type = req.type, msg = req.msg ?? "" };
            if (t == null) res.err_cd = _e_err_t.not_login;
            else if (req.type != RALVEREL.gcd._e_chat.emoji && req.type != RALVEREL.gcd._e_chat.chat_bubble || string.IsNullOrWhiteSpace(req.msg)) res.err_cd = _e_err_t.api_fail_chat;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            Seat s = MySeat(c_);
            var info = new gcs_play.P_Chat_INFO
            {
                type = req.type,
                seat_idx = (sbyte)(s?.Idx ?? -1),
                user_no = c_.Account.UserNo,
                nickname = c_.Account.Nickname,
                user_membership = _state.MembershipOf(c_.Account),
                user_img = c_.Account.Img,
                user_img_prev = c_.Account.Img,
                msg = req.msg,
                msg_time = Now(),
            };
            TableExtras x = Extras(t);
            x.Chats.Add(info);
            if (x.Chats.Count > 50) x.Chats.RemoveAt(0);
            Broadcast(t, c => info);
        }
        #endregion

        #region throwable items
        private void SplashPrepare(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Splash_Item_Prepare_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            var res = new gcs_play.P_Splash_Item_Prepare_RES();
            if (s == null) res.err_cd = _e_err_t.not_sitdown;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.targ_seats = c_.Table.Seats.Where(o => o != null && o != s).Select(o => (sbyte)o.Idx).ToList();
            }
            Send(c_, res, req.request_uid);
        }

        private void SplashUse(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Splash_Item_Use_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            var res = new gcs_play.P_Splash_Item_Use_RES { item_ty = req.item_ty };
            PlayerStats st = c_.Account == null ? null : Stats(c_.Account.UserNo);
            if (s == null) res.err_cd = _e_err_t.not_sitdown;
            else if (req.item_ty == _e_splash_item.none || !Enum.IsDefined(typeof(_e_splash_item), req.item_ty)) res.err_cd = _e_err_t.common_invalid_parameter;
            else if (st.SplashHands <= 0) res.err_cd = _e_err_t.no_permission;
            else
            {
                res.err_cd = _e_err_t.no_error;
                res.targ_seats = c_.Table.Seats.Where(o => o != null && o != s).Select(o => (sbyte)o.Idx).ToList();
            }
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            sbyte from = (sbyte)s.Idx;
            List<sbyte> targets = res.targ_seats;
            foreach (GsClient o in c_.Table.Clients.Where(o => o != c_).ToList())
                Send(o, new gcs_play.P_Splash_Item_Use_INFO { item_ty = req.item_ty, sour_seat = from, targ_seats = targets.ToList() });
            // one throw per ticket
            st.SplashHands = 0;
            Send(c_, new gcs_play.P_Splash_Ticket_Update_INFO { is_on = false, remain_stage_cnt = 0 });
        }
        #endregion

        #region profiles
        private void ProfileSelf(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Profile_Self_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new gcs_play.P_Profile_Self_Get_RES();
            if (c_.Table == null || c_.Account == null) { res.err_cd = _e_err_t.not_login; Send(c_, res, req.request_uid); return; }
            Club club;
            res.err_cd = _e_err_t.no_error;
            res.club_chip = _state.Clubs.TryGetValue(c_.Table.Conf.ClubNo, out club) && club.Members.ContainsKey(c_.Account.UserNo) ? club.Members[c_.Account.UserNo] : 0;
            PlayerStats st = Stats(c_.Account.UserNo);
            res.overall = SelfStats(st);
            res.current_game = SelfStats(Extras(c_.Table).Current.TryGetValue(c_.Account.UserNo, out PlayerStats cur) ? cur : new PlayerStats());
            Send(c_, res, req.request_uid);
        }

        private static gcs.P_Profile_Self_Statistics SelfStats(PlayerStats st_)
        {
            return new gcs.P_Profile_Self_Statistics
            {
                hand_cnt = st_.Hands,
                vpip_bps = Bps(st_.Vpip, st_.Hands),
                per_bps = Bps(st_.Pfr, st_.Hands),
                win_bps = Bps(st_.Wins, st_.Hands),
                cbet_bps = Bps(st_.Cbets, st_.CbetChances),
                n3bet_bps = Bps(st_.ThreeBets, st_.ThreeBetChances),
                wtsd_bps = Bps(st_.Showdowns, st_.Hands),
                wmsd_bps = Bps(st_.ShowdownWins, st_.Showdowns),
            };
        }

        private void ProfilePlayer(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Profile_Player_Get_REQ();
            if (!Read(req, po_)) return;
            var res = new gcs_play.P_Profile_Player_Get_RES { user_no = req.user_no, note = "" };
            bool seated = c_.Table != null && c_.Table.Seats.Any(s => s != null && (s.Account?.UserNo ?? 0) == req.user_no);
            if (!seated) res.err_cd = _e_err_t.cant_find_player;
            else
            {
                PlayerStats st = Stats(req.user_no);
                res.err_cd = _e_err_t.no_error;
                res.stat = new gcs.P_Profile_Player_Statistics { hand_cnt = st.Hands, run_icon = RunIcon(st), vpip_bps = Bps(st.Vpip, st.Hands), per_bps = Bps(st.Pfr, st.Hands), win_bps = Bps(st.Wins, st.Hands) };
                // the note the viewer keeps on this player (Profile_Game_Player_Note_Edit)
                if (c_.Account != null && c_.Account.Profile.Marks.TryGetValue(req.user_no, out PlayerMark mark)) res.note = mark.Note;
            }
            Send(c_, res, req.request_uid);
        }

        private void MenuPermissionCheck(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_MenuPermission_Check_REQ();
            if (!Read(req, po_)) return;
            Send(c_, new gcs_play.P_Club_MenuPermission_Check_RES { err_cd = IsHost(c_) ? _e_err_t.no_error : _e_err_t.no_permission, menu_name = req.menu_name ?? "" }, req.request_uid);
        }
        #endregion

        #region hand history
        private void HandHistoryInfo(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Hnd_Hst_Info_V2_REQ();
            if (!Read(req, po_)) return;
            var res = new gcs_play.P_Hnd_Hst_Info_V2_RES { req_stage_no = req.stage_no, req_stage_idx = req.stage_idx };
            TableExtras x = c_.Table == null ? null : Extras(c_.Table);
            int idx = x == null ? -1 : req.stage_no != 0 ? x.Hands.FindIndex(h => h.StageNo == req.stage_no) : req.stage_idx;
            if (x == null || x.Hands.Count == 0) res.err = _e_err_t.hand_history_empty;
            else if (idx < 0 || idx >= x.Hands.Count) res.err = _e_err_t.common_no_found;
            else
            {
                HandRecord h = x.Hands[idx];
                res.err = _e_err_t.no_error;
                res.stage_no = h.StageNo;
                res.stage_idx = idx;
                res.total_stage_cnt = x.Hands.Count;
                res.split_data = new gcs.P_Split { sent_total_cnt = 1, is_list_end = true };
                res.data = HandLog(h, c_);
            }
            Send(c_, res, req.request_uid);
        }

        /// <summary>The hand as the game's log rows (HandHistoryCOParser): seats, the viewer's cards (all live cards at a showdown), each street's blinds and actions, board, winners.</summary>
        private gcs.P_Hnd_Hst_Data HandLog(HandRecord h_, GsClient viewer_)
        {
            var d = new gcs.P_Hnd_Hst_Data { stage_no = h_.StageNo };
            // subCode_1 names the seat (seat_1 is index 0) unless the row gives its own code
            void Row(_e_game_log_code code_, int seat_, string s1_ = "", string s2_ = "", string s3_ = "", _e_game_log_subcode sub2_ = _e_game_log_subcode.none, _e_game_log_subcode sub1_ = _e_game_log_subcode.none, string s4_ = "") =>
                d.data_list.Add(new gcs.P_Hnd_Hst_Data._s_data { logCode = code_, subCode_1 = seat_ < 0 ? sub1_ : _e_game_log_subcode.seat_1 + seat_, subCode_2 = sub2_, str_1 = s1_, str_2 = s2_, str_3 = s3_, str_4 = s4_, str_5 = "" });
            string Cards(IEnumerable<ushort> cards_) => string.Join(" ", cards_.Select(c => "A23456789TJQK"[c % 13].ToString() + "cdhs"[c / 13]));
            Row(_e_game_log_code.stage_dealer_info, -1, "", (h_.Dealer + 1).ToString());
            long me = viewer_.Account?.UserNo ?? -1;
            foreach (var s in h_.Seats)
                Row(_e_game_log_code.stage_start_gamer_info, s.Seat, s.Name, h_.Start[s.Seat].ToString(), h_.UserNo[s.Seat].ToString());
            foreach (var s in h_.Seats)
                if (h_.UserNo[s.Seat] == me || (h_.Showdown && !s.Folded))
                    Row(_e_game_log_code.deal_pocket_info, s.Seat, "[" + Cards(s.Cards) + "]");
            // the blinds come before the first betting round; then each street the board reached, with its actions and
            // returned bets (what each put in, in str_1)
            bool Blind(_e_game_log_code c_) => c_ == _e_game_log_code.small_blind_info || c_ == _e_game_log_code.big_blind_info;
            foreach (var a in h_.Actions.Where(a => Blind(a.Code))) Row(a.Code, a.Seat, a.Chips.ToString(), "0");
            _e_game_log_subcode[] streets = { _e_game_log_subcode.table_state_bet_first, _e_game_log_subcode.table_state_bet_second, _e_game_log_subcode.table_state_bet_third, _e_game_log_subcode.table_state_bet_last };
            for (int street = 0; street < streets.Length && (street == 0 || h_.Board.Count >= street + 2); ++street)
            {
                Row(_e_game_log_code.table_state_1, -1, sub1_: streets[street]);
                // an insurance's payout is its row's third string (the premium the first)
                foreach (var a in h_.Actions.Where(a => a.Street == street && !Blind(a.Code)))
                    if (a.Code == _e_game_log_code.aii_payout_info) Row(a.Code, a.Seat, s3_: a.Chips.ToString());
                    else Row(a.Code, a.Seat, a.Chips.ToString());
            }
            // what each seat took from the pots (its win less what its insurance paid, plus the premium it paid); a board run more
            // than once: each run's board (the cards before the run, shared, counted in str_3) and what each seat won on it
            long Pot(int seat_, long won_) => won_ + h_.Actions.Where(a => a.Seat == seat_).Sum(a => a.Code == _e_game_log_code.buy_insurance ? a.Chips : a.Code == _e_game_log_code.aii_payout_info ? -a.Chips : 0);
            var runs = h_.Runs.Count > 0 ? h_.Runs : new List<(List<ushort> Board, Dictionary<int, long> Won)> { (h_.Board, h_.Seats.ToDictionary(s => s.Seat, s => Pot(s.Seat, s.Won))) };
            int shared = h_.Runs.Count > 0 ? runs[0].Board.TakeWhile((c, i) => runs[1].Board[i] == c).Count() : 0;
            for (int r = 0; r < runs.Count && runs[r].Board.Count > 0; ++r) Row(_e_game_log_code.board_card_info, -1, Cards(runs[r].Board), r.ToString(), shared.ToString());
            // a showdown: the live seats show their cards (muck "0"), each winner its best five and their places (hole cards, then the board)
            foreach (var s in h_.Seats.Where(s => h_.Showdown && !s.Folded))
                Row(_e_game_log_code.show_card_info, s.Seat, "[" + Cards(s.Cards) + "]", "0");
            for (int r = 0; r < runs.Count; ++r)
            {
                // a run's wins come after its number (the board it names in str_4)
                if (h_.Runs.Count > 0) Row(_e_game_log_code.rit_hand_count_info, -1, (r + 1) + "/" + runs.Count);
                List<ushort> board = runs[r].Board;
                foreach (var s in h_.Seats.Where(s => h_.Showdown && runs[r].Won[s.Seat] > 0 && board.Count == 5))
                {
                    // at hi-lo the high half it took and the low half, with its low five (lowest card first), are rows of their own
                    long lo = h_.WonLo[s.Seat];
                    List<int> pos = Hand(s.Cards.ToArray(), board, h_.Game).GetCardHi().cCardOrgPos.Take(5).Select(p => (int)p).ToList(), low = lo > 0 ? Low(s.Cards.ToArray(), board).Pos : null;
                    string Five(List<int> pos_) => Cards(pos_.Select(p => p < s.Cards.Count ? s.Cards[p] : board[p - s.Cards.Count]));
                    if (runs[r].Won[s.Seat] > lo) Row(_e_game_log_code.win_info, s.Seat, Five(pos), string.Join(" ", pos), (runs[r].Won[s.Seat] - lo).ToString(), s4_: h_.Runs.Count > 0 ? (r + 1).ToString() : "");
                    if (lo > 0) Row(_e_game_log_code.win_info_lo, s.Seat, Five(low), string.Join(" ", low), lo.ToString());
                }
            }
            // a seat that took one half of a split hi-lo pot wins it plainly, not as a scoop
            foreach (var s in h_.Seats.Where(s => Pot(s.Seat, s.Won) > 0))
            {
                Row(_e_game_log_code.showdown_show_info_5, s.Seat, Pot(s.Seat, s.Won).ToString());
                Row(_e_game_log_code.showdown_win_info, s.Seat, Pot(s.Seat, s.Won).ToString(), "", "", h_.WonLo.Values.Any(v => v > 0) && (h_.WonLo[s.Seat] == 0 || h_.WonLo[s.Seat] == s.Won) ? _e_game_log_subcode.win_normal : _e_game_log_subcode.win_scoop);
            }
            // a bounty tournament's knock-outs (the seat knocked out in subCode_2), and each seat's bounty as the hand began and ended
            foreach (var k in h_.Shots)
                Row(_e_game_log_code.bounty_prize_info, k.Taker, h_.Seats.First(s => s.Seat == k.Taker).Name, h_.Seats.First(s => s.Seat == k.Shot).Name, k.Prize.ToString(), _e_game_log_subcode.seat_1 + k.Shot);
            foreach (var s in h_.Seats)
                if (h_.Bounties.TryGetValue(s.Seat, out var b)) Row(_e_game_log_code.stage_end_gamer_info_bounty, s.Seat, s.Name, (h_.Start[s.Seat] - s.Committed + s.Won).ToString(), b.Start.ToString(), s4_: b.Last.ToString());
                else Row(_e_game_log_code.stage_end_gamer_info, s.Seat, s.Name, (h_.Start[s.Seat] - s.Committed + s.Won).ToString());
            return d;
        }
        #endregion

        #region real-time results and the club host
        private void RealtimeResult(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Realtime_Result_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Send(c_, new gcs_play.P_Realtime_Result_RES { err = t == null ? _e_err_t.not_login : _e_err_t.no_error }, req.request_uid);
            if (t == null) return;
            TableExtras x = Extras(t);
            long me = c_.Account.UserNo;
            PlayerStats st = Stats(me);
            Send(c_, new gcs_play.P_Realtime_Result_Player_INFO
            {
                sum_buyin = x.BuyinSum.TryGetValue(me, out long b) ? b : 0,
                winnings = x.Winnings.TryGetValue(me, out long w) ? w : 0,
                cur_vpip_bps = Bps(st.Vpip, st.Hands),
            });
            var hands = new gcs_play.P_Realtime_Result_Hnd_INFO();
            foreach (HandRecord h in x.Hands.AsEnumerable().Reverse().Take(20))
                hands.data_list.Add(new gcs.P_RealTime_Result_Hnd
                {
                    stage_no = h.StageNo,
                    is_showdown = h.Showdown,
                    winners = h.Seats.Where(s => s.Won > 0).Select(s => new gcs_base.P_RealTime_Result_Winner { nickname = s.Name, pcards = h.Showdown ? s.Cards.ToList() : new List<ushort>(), is_win_hi = s.Won > h.WonLo[s.Seat], is_win_lo = h.WonLo[s.Seat] > 0, win_pot_chip = s.Won }).ToList(),
                });
            Send(c_, hands);
            var spc = new gcs_play.P_Realtime_Result_Spc_INFO();
            foreach (GsClient o in t.Clients.Where(o => o.Account != null && !t.Seats.Any(s => s != null && s.Client == o)))
                spc.users.Add(new gcs.P_Spectator { user_no = o.Account.UserNo, user_id = o.Account.LoginId, nickname = o.Account.Nickname, country_code = o.Account.Country, user_img = o.Account.Img, user_img_prev = o.Account.Img });
            Send(c_, spc);
        }

        private void ClubGameStart(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_Game_Start_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            TableExtras x = t == null ? null : Extras(t);
            var res = new gcs_play.P_Club_Game_Start_RES();
            if (!IsHost(c_)) res.err_cd = _e_err_t.not_club_manager;
            else if (x.Started) res.err_cd = _e_err_t.invalid_table_state;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            x.Started = true;
            x.ExpireTime = Now() + GameLength(t);
            GameClock(t);
            Broadcast(t, c => new gcs_play.P_Club_Game_Start_INFO { expireTime = x.ExpireTime, isAutoStart = false, isAutoExtension = x.AutoExtensionRemain > 0 });
            if (!t.HandRunning) Schedule(t, 1000, StartHand);
        }

        /// <summary>A club ring table that does not start itself (auto_start_player_cnt 0) deals no hand until its host starts it.</summary>
        private bool WaitsForHost(Table t_) => t_.Conf.ClubNo != 0 && t_.Conf.TourNo == 0 && t_.Conf.AutoStartCnt == 0 && !Extras(t_).Started;

        /// <summary>A club ring table starts itself at its first hand (auto start at two players): its game length runs from then.</summary>
        private void ClubGameAutoStart(Table t_)
        {
            TableExtras x = Extras(t_);
            if (t_.Conf.ClubNo == 0 || t_.Conf.TourNo != 0 || x.Started) return;
            x.Started = true;
            x.ExpireTime = Now() + GameLength(t_);
            GameClock(t_);
            Broadcast(t_, c => new gcs_play.P_Club_Game_Start_INFO { expireTime = x.ExpireTime, isAutoStart = true, isAutoExtension = x.AutoExtensionRemain > 0 });
        }

        /// <summary>A club ring table's game length in seconds: its game's (game_length_minute; an hour where its game gives
        /// none), or the --game-length option's.</summary>
        private int GameLength(Table t_) => _state.Config.GameLength ?? (t_.Conf.GameLength > 0 ? t_.Conf.GameLength : 60) * 60;

        /// <summary>A started club ring table's clock: at its end time (the host may have extended it meanwhile) it is extended by
        /// its game length while the host's auto-extensions remain, and the table is told its new end (Club_Game_Update_INFO);
        /// with none left it ends after the hand being played, as a disband does.</summary>
        private void GameClock(Table t_)
        {
            TableExtras x = Extras(t_);
            x.Clock?.Dispose();
            x.Clock = new System.Threading.Timer(_ =>
            {
                lock (_state)
                {
                    if (x.Disbanded) return;
                    if (Now() < x.ExpireTime) { GameClock(t_); return; }
                    if (x.AutoExtensionRemain > 0)
                    {
                        x.AutoExtensionRemain--;
                        x.ExpireTime += GameLength(t_);
                        Broadcast(t_, c => new gcs_play.P_Club_Game_Update_INFO { expireTime = x.ExpireTime, autoExtensionRemainCnt = x.AutoExtensionRemain });
                        GameClock(t_);
                    }
                    else { x.Disbanded = true; if (!t_.HandRunning) EndTable(t_); }
                }
            }, null, Math.Max(0, x.ExpireTime - Now()) * 1000, System.Threading.Timeout.Infinite);
        }

        private void ClubOption(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_Option_REQ();
            if (!Read(req, po_)) return;
            TableExtras x = c_.Table == null ? null : Extras(c_.Table);
            var res = new gcs_play.P_Club_Option_RES { err_cd = IsHost(c_) ? _e_err_t.no_error : _e_err_t.not_club_manager };
            if (x != null) { res.authorized_buyin = x.AuthorizedBuyin; res.auto_extension_remain_cnt = x.AutoExtensionRemain; res.auto_extension_max_cnt = TableExtras.AutoExtensionMax; }
            Send(c_, res, req.request_uid);
        }

        private void ClubOptionChange(GsClient c_, PacketObject po_)
        {
            var req = new gcs_play.P_Club_Option_Change_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            var res = new gcs_play.P_Club_Option_Change_RES
            {
                table_disband = req.table_disband,
                authorized_buyin_update = req.authorized_buyin_update,
                authorized_buyin = req.authorized_buyin,
                auto_extension_update = req.auto_extension_update,
                auto_extension_cnt = req.auto_extension_cnt,
                extend_duration_add_minute = req.extend_duration_add_minute,
            };
            if (!IsHost(c_)) res.err_cd = _e_err_t.not_club_manager;
            else if (req.auto_extension_update && req.auto_extension_cnt > TableExtras.AutoExtensionMax) res.err_cd = _e_err_t.invalid_table_option;
            else res.err_cd = _e_err_t.no_error;
            Send(c_, res, req.request_uid);
            if (res.err_cd != _e_err_t.no_error) return;
            TableExtras x = Extras(t);
            if (req.authorized_buyin_update) x.AuthorizedBuyin = req.authorized_buyin;
            if (req.auto_extension_update) x.AutoExtensionRemain = req.auto_extension_cnt;
            if (req.extend_duration_add_minute > 0) x.ExpireTime = Math.Max(x.ExpireTime, Now()) + req.extend_duration_add_minute * 60L;
            Broadcast(t, c => new gcs_play.P_Club_Option_Change_INFO { table_disband = req.table_disband, authorized_buyin = x.AuthorizedBuyin, expire_time = x.ExpireTime, sng_auto_create_yn = false, pin_of_top = false });
            if (req.table_disband) { x.Disbanded = true; if (!t.HandRunning) EndTable(t); }
        }
        #endregion

        #region tournament
        private void AddonCheck(GsClient c_, PacketObject po_)
        {
            var req = new gcs_tco.P_TGM_AddonCheck_REQ();
            if (!Read(req, po_)) return;
            Seat s = MySeat(c_);
            var res = new gcs_tco.P_TGM_AddonCheck_RES { type = req.type };
            Tournament tour;
            // the answer has no error field: a player who is not seated at a tournament table gets nothing to add on
            if (s != null && c_.Table.Conf.TourNo != 0 && _state.Tournaments.TryGetValue(c_.Table.Conf.TourNo, out tour))
            {
                res.current_chips = s.Chips;
                res.require_gold = (int)tour.BuyIn;
                res.add_chips = (int)c_.Table.Conf.BuyinMax;
                TourPlay p = _tourPlays[c_.Table];
                res.buyins = tour.Registered.Count;
                // no add-on is taken at the stand-in's tables (nothing answers TGM_Addon_REQ), so none counts yet
                res.addons = 0;
                res.avg_stacks = (long)c_.Table.Seats.Where(o => o != null).Average(o => o.Chips);
                // the add-on is offered through the break, and closes with it
                res.type = p.Addon ? _e_mtt_addon_type.s_addon : _e_mtt_addon_type.none;
                res.sv_end_time = p.Addon ? p.BreakEnd : Now();
            }
            Send(c_, res, req.request_uid);
        }
        #endregion
    }
}
