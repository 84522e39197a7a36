// Stand-in for the game's game servers (GS), a table's state told to the players (Table_State_INFO) and its run-out
// features: an all-in's cards turned up with each seat's chance to win, updated with each card dealt; the board run two
// or three times once both players agreed (RIT_Result_INFO), and all-in insurance offered on the turn to the player ahead
// (AII_*), paid on the river.
using System;
using System.Collections.Generic;
using System.Linq;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    public partial class GameServer
    {
        /// <summary>This hand's insurance: the seat it was offered to, its outs, and what was bought.</summary>
        private class AiiOffer
        {
            public Seat Seat;
            public List<ushort> Outs = new List<ushort>();
            public bool Answered, Bought;
            public long Premium;
            public List<ushort> Insured = new List<ushort>();
        }

        private readonly Dictionary<Table, AiiOffer> _aii = new Dictionary<Table, AiiOffer>();

        /// <summary>The table's new state, told to all at the table (Table_State_INFO), ahead of the pushes of that state.</summary>
        private static void SetState(Table t_, _e_table_state_t state_)
        {
            t_.State = (uint)state_;
            Broadcast(t_, c => new gcs_co.P_Table_State_INFO { tableState = (uint)state_ });
        }

        private const int AiiSeconds = 15;

        /// <summary>
        /// Called on an all-in run-out before RunOutExtras' own offers: an agreed run-it-multiple-times ends the hand at
        /// once (the boards come in RIT_Result_INFO); on the turn, the player ahead is offered insurance against the
        /// river cards that beat or tie the hand. True when the run-out waits.
        /// </summary>
        private bool RunOutFeatures(Table t_, TableExtras x_, List<Seat> live_)
        {
            if (x_.RitOffered && x_.RitConfirmer == -1 && x_.RitTy != _e_rit.none && live_.Count == 2)
            {
                Finish(t_);
                return true;
            }
            if (!t_.Conf.Aii || t_.Board.Count != 4 || live_.Count != 2 || _aii.ContainsKey(t_)) return false;
            Seat a = live_[0], b = live_[1];
            List<ushort> a_wins = new List<ushort>(), b_wins = new List<ushort>(), chop = new List<ushort>();
            foreach (ushort river in t_.Deck)
            {
                int cmp = Compare(a.Cards, b.Cards, t_.Board.Concat(new[] { river }).ToList(), Game(t_));
                (cmp > 0 ? a_wins : cmp < 0 ? b_wins : chop).Add(river);
            }
            // the leader is the seat that wins on more rivers; the other's winning rivers are its outs (none leads on as many)
            if (a_wins.Count == b_wins.Count) return false;
            Seat leader = a_wins.Count > b_wins.Count ? a : b;
            List<ushort> outs_lose = leader == a ? b_wins : a_wins;
            if (outs_lose.Count + chop.Count == 0) return false;
            var offer = new AiiOffer { Seat = leader, Outs = outs_lose.Concat(chop).ToList() };
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + " hand " + t_.StageNo + ": insurance offered to " + leader.Name + " against " + offer.Outs.Count + " outs");
            _aii[t_] = offer;
            long pot = InHand(t_).Sum(s => s.Committed);
            gcs_base._s_timer timer = Timer(AiiSeconds);
            Broadcast(t_, c => new gcs_co.P_AII_Propose_CMD_INFO { selectingSeatList = new List<sbyte> { (sbyte)leader.Idx }, timer = Timer(AiiSeconds) });
            if (leader.Client != null)
            {
                Send(leader.Client, new gcs_co.P_AII_Propose_CMD
                {
                    isTurnCard = true,
                    timer = timer,
                    insurDataList = new List<gcs_co.P_AII_Propose_CMD.InsuranceData>
                    {
                        new gcs_co.P_AII_Propose_CMD.InsuranceData
                        {
                            potIdx = 0,
                            potChip = pot,
                            collateral_chip = leader.Committed,
                            investmentChip = leader.Committed,
                            winProb10k = Bps(t_.Deck.Count - offer.Outs.Count, t_.Deck.Count),
                            outsLoseCardValList = outs_lose,
                            outsChopCardValList = chop,
                        },
                    },
                });
                // no answer in time: no insurance
                Schedule(t_, AiiSeconds * 1000 + TimeOutGraceMs, tt => AiiAnswered(tt, leader, false, 0, null));
            }
            else
                // the house player buys no insurance
                Schedule(t_, HouseActMs, tt => AiiAnswered(tt, leader, false, 0, null));
            return true;
        }

        /// <summary>The insured seat's answer (AII_Propose_REQ, or none in time): all see it, and the river comes.</summary>
        private void AiiAnswered(Table t_, Seat s_, bool buy_, long premium_, List<ushort> excluded_)
        {
            AiiOffer offer;
            if (t_ == null || !_aii.TryGetValue(t_, out offer) || offer.Seat != s_ || offer.Answered) return;
            offer.Answered = true;
            offer.Bought = buy_;
            offer.Premium = buy_ ? premium_ : 0;
            offer.Insured = offer.Outs.Where(c => excluded_ == null || !excluded_.Contains(c)).ToList();
            sbyte idx = (sbyte)s_.Idx;
            Broadcast(t_, c => new gcs_co.P_AII_Propose_INFO { seatIdx = idx, potIdx = 0, isBuy = buy_, premium = offer.Premium, isCompletionSelect = true });
            Logged(t_, buy_ ? _e_game_log_code.buy_insurance : _e_game_log_code.buy_insurance_cancel, s_, offer.Premium);
            Schedule(t_, 1000, Advance);
        }

        /// <summary>The insurance on the hand's river: the premium is taken from the insured seat, and an insured out pays it times the outs' multiple.</summary>
        private void AiiSettle(Table t_, Dictionary<Seat, long> won_)
        {
            AiiOffer offer;
            if (!_aii.TryGetValue(t_, out offer)) return;
            _aii.Remove(t_);
            if (!offer.Bought || !won_.ContainsKey(offer.Seat) || t_.Board.Count < 5) return;
            bool hit = offer.Insured.Contains(t_.Board[4]);
            long payout = hit ? (long)(offer.Premium * OutsMultiply(offer.Insured.Count)) : 0;
            won_[offer.Seat] += payout - offer.Premium;
            Logged(t_, _e_game_log_code.aii_payout_info, offer.Seat, payout);
            Seat s = offer.Seat;
            long chips = s.Chips + won_[s];
            Broadcast(t_, c => new gcs_co.P_AII_Payout_INFO
            {
                isTurnCard = true,
                payoutsDataList = new List<gcs_co.P_AII_Payout_INFO.PayoutsData> { new gcs_co.P_AII_Payout_INFO.PayoutsData { potIdx = 0, seatIdx = (sbyte)s.Idx, changeChip = payout, userChip = chips } },
            });
        }

        /// <summary>What an insured river pays per chip of premium, by the number of outs insured (hold'em).</summary>
        private static decimal OutsMultiply(int outs_)
        {
            decimal[] m = { 0m, 30m, 16m, 10m, 8m, 6m, 5m, 4m, 3.5m, 3m, 2.5m, 2.2m, 2m, 1.8m, 1.6m, 1.4m, 1.2m, 1m, 0.8m, 0.6m };
            return outs_ < m.Length ? m[outs_] : 0.5m;
        }

        /// <summary>
        /// An agreed run-it-multiple-times: the rest of the board is dealt once per run, each run shares out its part of
        /// every pot, and RIT_Result_INFO shows the boards. True when the hand was settled this way.
        /// </summary>
        private bool RitRun(Table t_, List<Seat> all_, List<Seat> live_, Dictionary<Seat, long> won_)
        {
            TableExtras x = Extras(t_);
            int runs = x.RitTy == _e_rit.two_times ? 2 : x.RitTy == _e_rit.three_times ? 3 : 1;
            if (runs == 1 || live_.Count != 2 || t_.Board.Count >= 5) return false;
            List<ushort> common = t_.Board.ToList();
            var info = new gcs_co.P_RIT_Result_INFO();
            for (int r = 0; r < runs; ++r)
            {
                List<ushort> added = Enumerable.Range(0, 5 - common.Count).Select(_ => Draw(t_)).ToList();
                List<ushort> board = common.Concat(added).ToList();
                // this run's part of what each seat put in (the last run takes what does not divide)
                Dictionary<Seat, long> part = all_.ToDictionary(s => s, s => r < runs - 1 ? s.Committed / runs : s.Committed - s.Committed / runs * (runs - 1));
                Dictionary<Seat, long> won = Split(all_, live_, board, part, Game(t_));
                foreach (Seat s in all_) won_[s] += won[s];
                x.Runs.Add((board, all_.ToDictionary(s => s.Idx, s => won[s])));
                var hand = new gcs_co.P_RIT_Result_INFO.HAND_DATA
                {
                    totalPotChip = part.Values.Sum(),
                    win_ty = _e_co_win.normal_win,
                    resultList = all_.Select(s => new gcs.RIT_RESULT_DATA
                    {
                        seatIdx = (sbyte)s.Idx,
                        returnChips = new List<gcs.RIT_RESULT_DATA.RETURN_CHIP_INFO> { new gcs.RIT_RESULT_DATA.RETURN_CHIP_INFO { is_high_card = true, returnChip = won[s], returnPotChip = won[s] } },
                    }).ToList(),
                    bCardList = added.Select((c, i) => new gcs.RIT_ADD_BCARD { posNum = (byte)(common.Count + i + 1), cardVal = c }).ToList(),
                    winProbList = new List<gcs.RIT_WinProb>(),
                    topCardHandList = new List<gcs.RIT_Card_Hand>(),
                };
                // the odds before the run and after each street of it
                foreach (int shown in new[] { common.Count, 3, 4, 5 }.Where(n => n >= common.Count).Distinct())
                    hand.winProbList.Add(new gcs.RIT_WinProb
                    {
                        bcardCnt = (byte)shown,
                        userWinProbList = Equity(live_, board.Take(shown).ToList(), t_.Deck.Concat(board.Skip(shown)).ToList(), Game(t_))
                            .Select(kv => new gcs.RIT_WinProb.UserWinProb { seatIdx = (sbyte)kv.Key.Idx, winProb10k = kv.Value }).ToList(),
                    });
                hand.topCardHandList.Add(new gcs.RIT_Card_Hand
                {
                    bcardCnt = 5,
                    user_list = live_.Select(s => new gcs.RIT_Card_Hand.User_Card_Hand
                    {
                        seatIdx = (sbyte)s.Idx,
                        card_hands = new List<gcs_base.P_CardHand> { new gcs_base.P_CardHand { is_high_card = true, is_enable = true, handResult = (_e_pkhand)Hand(s.Cards, board, Game(t_)).GetCardHi().pkHand } },
                    }).ToList(),
                });
                info.handDataList.Add(hand);
            }
            t_.Board = info.handDataList.Count > 0 ? common.Concat(info.handDataList[0].bCardList.Select(b => b.cardVal)).ToList() : t_.Board;
            foreach (Seat s in all_)
            {
                PlayerStats st = s.Account == null ? new PlayerStats() : Stats(s.Account.UserNo);
                info.userDataList.Add(new gcs_co.P_RIT_Result_INFO.UserData { seatIdx = (sbyte)s.Idx, userChip = s.Chips + won_[s], vpip_bps = Bps(st.Vpip, st.Hands), run_icon = RunIcon(st) });
            }
            Broadcast(t_, c => info);
            return true;
        }

        /// <summary>Each live seat's share of the wins (in 10000ths) over the boards the unseen cards complete.</summary>
        private Dictionary<Seat, ushort> Equity(List<Seat> live_, List<ushort> shown_, List<ushort> unseen_, _e_game game_)
        {
            Dictionary<Seat, double> share = live_.ToDictionary(s => s, s => 0.0);
            int need = 5 - shown_.Count, boards = 0;
            IEnumerable<List<ushort>> completions;
            if (need == 0) completions = new[] { shown_ };
            else if (need == 1) completions = unseen_.Select(c => shown_.Concat(new[] { c }).ToList());
            else if (need == 2) completions = unseen_.SelectMany((c, i) => unseen_.Skip(i + 1).Select(d => shown_.Concat(new[] { c, d }).ToList()));
            // before the flop: a sample of the boards
            else completions = Enumerable.Range(0, 300).Select(_ => shown_.Concat(unseen_.OrderBy(c => _state.Rng.Next()).Take(need)).ToList());
            foreach (List<ushort> board in completions)
            {
                boards++;
                List<Seat> best = new List<Seat> { live_[0] };
                foreach (Seat s in live_.Skip(1))
                {
                    int cmp = Compare(s.Cards, best[0].Cards, board, game_);
                    if (cmp > 0) best = new List<Seat> { s };
                    else if (cmp == 0) best.Add(s);
                }
                // at hi-lo half of each board to the best low of eight or better where there is one, as the result splits the pot
                List<Seat> best_low = game_.IsHiLo() ? BestLow(live_, s => Low(s.Cards, board).Value) : new List<Seat>();
                foreach (Seat s in best) share[s] += (best_low.Count > 0 ? 0.5 : 1.0) / best.Count;
                foreach (Seat s in best_low) share[s] += 0.5 / best_low.Count;
            }
            return share.ToDictionary(kv => kv.Key, kv => (ushort)Math.Round(kv.Value * 10000 / Math.Max(1, boards)));
        }

        /// <summary>The action closed with no more than one seat able to act: each live seat's cards turn up with its chance to win.</summary>
        private void CardsUp(Table t_, List<Seat> live_)
        {
            t_.CardsUp = true;
            List<gcs.Win_Prob_Seat_Data> probs = WinProbs(t_, live_);
            foreach (Seat s in live_)
            {
                uint prob = probs.First(p => p.seat == s.Idx).winProb10k;
                Broadcast(t_, c => new gcs_co.P_PCard_Show_INFO { seatIdx = (sbyte)s.Idx, rPCard = new gcs.P_PCard { cards = s.Cards.ToList() }, handCnt = 1, winProbList = new List<gcs_base.P_WIN_PROB> { new gcs_base.P_WIN_PROB { isValidWinProb = true, prob10k = prob } } });
            }
            Broadcast(t_, c => new gcs_co.P_Win_Prob_INFO { handCnt = 1, seatDataList = probs });
        }

        /// <summary>Each live seat's chance to win on the board so far, once the cards are up (none before).</summary>
        private List<gcs.Win_Prob_Seat_Data> WinProbs(Table t_, List<Seat> live_)
        {
            if (!t_.CardsUp) return new List<gcs.Win_Prob_Seat_Data>();
            return Equity(live_, t_.Board.ToList(), t_.Deck, Game(t_)).Select(kv => new gcs.Win_Prob_Seat_Data { hand_idx = 0, seat = (sbyte)kv.Key.Idx, winProb10k = kv.Value }).ToList();
        }

        /// <summary>The pots by commitment level (of the parts given), each won by the best live hand on this board that reached it.</summary>
        private static Dictionary<Seat, long> Split(List<Seat> all_, List<Seat> live_, List<ushort> board_, Dictionary<Seat, long> part_, _e_game game_)
        {
            Dictionary<Seat, long> won = all_.ToDictionary(s => s, s => 0L);
            List<long> levels = all_.Select(s => part_[s]).Where(v => v > 0).Distinct().OrderBy(v => v).ToList();
            long below = 0;
            foreach (long level in levels)
            {
                long pot = all_.Sum(s => Math.Min(part_[s], level) - Math.Min(part_[s], below));
                List<Seat> contenders = live_.Where(s => part_[s] >= level).ToList();
                below = level;
                if (contenders.Count == 0 || pot == 0) continue;
                List<Seat> best = new List<Seat> { contenders[0] };
                foreach (Seat s in contenders.Skip(1))
                {
                    int cmp = Compare(s.Cards, best[0].Cards, board_, game_);
                    if (cmp > 0) best = new List<Seat> { s };
                    else if (cmp == 0) best.Add(s);
                }
                long share = pot / best.Count;
                foreach (Seat s in best) won[s] += share;
                won[best[0]] += pot - share * best.Count;
            }
            return won;
        }

        /// <summary>The table's game by its si_no (hold'em for one that names none).</summary>
        private static _e_game Game(Table t_)
        {
            _e_game g = ((_e_si_no)t_.Conf.SiNo).ToGame();
            return g == _e_game.none ? _e_game.Holdem : g;
        }

        /// <summary>
        /// The best five by the game, each five ranked by PokerDll: hold'em's of all seven cards; Omaha's (more than two hole
        /// cards) of two hole cards and three of the board; six-plus's of any five in its order (A-6-7-8-9 its lowest
        /// straight). cCardOrgPos gives the five's places: the hole cards, then the board.
        /// </summary>
        private static PokerDll.CXPoker Hand(ushort[] cards_, List<ushort> board_, _e_game game_ = _e_game.Holdem)
        {
            ushort[] all = cards_.Concat(board_).ToArray();
            PokerDll.CXPoker best = new PokerDll.CXPoker();
            if (game_ != _e_game.SixPlusHo && cards_.Length <= 2) { best.PokerHand(all, all.Length); return best; }
            int[] best_five = null;
            foreach (int[] five in Fives(cards_.Length, board_.Count, cards_.Length > 2))
            {
                PokerDll.CXPoker p = new PokerDll.CXPoker();
                p.PokerHand(five.Select(i => all[i]).ToArray(), 5);
                if (game_ == _e_game.SixPlusHo) SixPlusStraight(p);
                if (best_five == null || CompareHands(p, best, game_) > 0) { best = p; best_five = five; }
            }
            PokerDll.IXS_POKER_CARD hi = best.GetCardHi();
            for (int i = 0; i < 5; ++i) hi.cCardOrgPos[i] = (ushort)best_five[hi.cCardOrgPos[i]];
            return best;
        }

        /// <summary>The places of each five cards a hand may be made of: two hole cards and three of the board (Omaha), or any five.</summary>
        private static IEnumerable<int[]> Fives(int hole_, int board_, bool omaha_)
        {
            int n = hole_ + board_;
            for (int mask = 0; mask < 1 << n; ++mask)
            {
                int[] five = Enumerable.Range(0, n).Where(i => (mask >> i & 1) != 0).ToArray();
                if (five.Length == 5 && (!omaha_ || five.Count(i => i < hole_) == 2)) yield return five;
            }
        }

        /// <summary>Six-plus: A-6-7-8-9 is a straight (the ace low, so the lowest), a straight flush when suited.</summary>
        private static void SixPlusStraight(PokerDll.CXPoker p_)
        {
            PokerDll.IXS_POKER_CARD hi = p_.GetCardHi();
            if (!hi.cCard.Take(5).Select(c => c % 13).OrderBy(x => x).SequenceEqual(new[] { 0, 5, 6, 7, 8 })) return;
            hi.pkHand = hi.pkHand == PokerDll._e_pkhand.CX_PKHAND_FLUSH ? PokerDll._e_pkhand.CX_PKHAND_STRAIGHTFLUSH : PokerDll._e_pkhand.CX_PKHAND_STRAIGHT;
            int[] order = Enumerable.Range(0, 5).OrderByDescending(i => hi.cCard[i] % 13).ToArray();
            for (int i = 0; i < 5; ++i) { hi.cCardOrgPos[i] = (ushort)order[i]; hi.cCardArrange[i] = hi.cCard[order[i]]; }
        }

        /// <summary>Above zero when the first hand is the better (six-plus: a flush beats a full house, three of a kind a straight).</summary>
        private static int CompareHands(PokerDll.CXPoker a_, PokerDll.CXPoker b_, _e_game game_)
        {
            PokerDll._e_pkhand Order(PokerDll._e_pkhand h_) => game_ != _e_game.SixPlusHo ? h_
                : h_ == PokerDll._e_pkhand.CX_PKHAND_FLUSH ? PokerDll._e_pkhand.CX_PKHAND_FULLHOUSE : h_ == PokerDll._e_pkhand.CX_PKHAND_FULLHOUSE ? PokerDll._e_pkhand.CX_PKHAND_FLUSH
                : h_ == PokerDll._e_pkhand.CX_PKHAND_THREECARD ? PokerDll._e_pkhand.CX_PKHAND_STRAIGHT : h_ == PokerDll._e_pkhand.CX_PKHAND_STRAIGHT ? PokerDll._e_pkhand.CX_PKHAND_THREECARD : h_;
            int kicker = 0;
            PokerDll.IXS_POKER_CARD a = a_.GetCardHi(), b = b_.GetCardHi();
            return a_.CompareHi(ref kicker, a.cCardArrange, Order(a.pkHand), b.cCardArrange, Order(b.pkHand), 5);
        }

        /// <summary>Above zero when the first cards make the better hand with the five on the board.</summary>
        private static int Compare(ushort[] a_, ushort[] b_, List<ushort> board_, _e_game game_ = _e_game.Holdem)
        {
            return CompareHands(Hand(a_, board_, game_), Hand(b_, board_, game_), game_);
        }

        /// <summary>A seat's best five, as the result and each street name it: its rank and the cards' places (hole cards, then the
        /// board); at hi-lo its low too (not enabled when it has none).</summary>
        private static List<gcs_base.P_CardHand> CardHands(PokerDll.CXPoker hand_, bool hilo_, List<int> low_)
        {
            var l = new List<gcs_base.P_CardHand> { new gcs_base.P_CardHand { is_high_card = true, is_enable = true, handResult = (_e_pkhand)hand_.GetCardHi().pkHand, CardPos = hand_.GetCardHi().cCardOrgPos.Take(5).Select(x => (byte)x).ToList() } };
            if (hilo_) l.Add(new gcs_base.P_CardHand { is_high_card = false, is_enable = low_ != null, handResult = _e_pkhand.CX_PKHAND_LOWCARD, CardPos = (low_ ?? new List<int>()).Select(x => (byte)x).ToList() });
            return l;
        }

        /// <summary>Hi-lo: the seats that hold the best low of eight or better (by its value), none when no seat has one.</summary>
        private static List<Seat> BestLow(List<Seat> seats_, Func<Seat, int> value_)
        {
            Dictionary<Seat, int> low = seats_.ToDictionary(s => s, value_);
            return seats_.Where(s => low[s] != int.MaxValue && low[s] == low.Values.Min()).ToList();
        }

        /// <summary>
        /// Omaha hi-lo's low: of two hole cards and three of the board, five of different ranks, eight or under (the ace low),
        /// whose highest cards are the lowest. Its places lowest card first, and its value (lower is better); null when none.
        /// </summary>
        private static (List<int> Pos, int Value) Low(ushort[] cards_, List<ushort> board_)
        {
            ushort[] all = cards_.Concat(board_).ToArray();
            int Rank(int i_) => all[i_] % 13 + 1;
            (List<int> Pos, int Value) best = (null, int.MaxValue);
            foreach (int[] five in Fives(cards_.Length, board_.Count, true))
            {
                List<int> low = five.OrderBy(Rank).ToList();
                int value = low.Select((p, i) => Rank(p) << (4 * i)).Sum();
                if (low.Select(Rank).Distinct().Count() == 5 && Rank(low[4]) <= 8 && value < best.Value) best = (low, value);
            }
            return best;
        }
    }
}
