// Stand-in for the game servers' seat services: the auto top-up a player sets in the table settings (atu_use, atu_set1, atu_set2),
// and a straddle table (--seats-table): the first player after the big blind may straddle, and every second hand is a bomb pot;
// a VPIP table (--vpip-table) seats only players whose recorded VPIP is at least its restriction.
using System;
using System.Collections.Generic;
using System.Linq;
using hs_network;
using RALVEREL;
using RALVEREL.gs;

namespace Server
{
    public partial class GameServer
    {
        private const int BombPotEvery = 2;        // hands
        private const byte BombPotAnteBB = 2;      // each player's ante in a bomb pot, in big blinds
        private const int StraddleWaitSeconds = 10;
        private const ushort VpipTableBps = 2000;   // 20%
        private const byte VpipTableHands = 10;

        /// <summary>Tables (table_no) with straddles and bomb pots on.</summary>
        private readonly HashSet<int> _straddleTables = new HashSet<int>();
        /// <summary>The seat asked to straddle (Blind_CMD), while it decides.</summary>
        private readonly Dictionary<Table, Seat> _straddleAsk = new Dictionary<Table, Seat>();

        private void RegisterSeats()
        {
            On(gcs_co.Blind_REQ, BlindReq);
            Club house;
            if (_state.Config.SeatsTable && _state.Clubs.TryGetValue(_state.HouseClubNo, out house))
                _straddleTables.Add(_state.NewTable(house, "NLH 1/2 Straddle", 101, 6, 100, 200, 4000, 20000).TableNo);
            if (_state.Config.VpipTable && _state.Clubs.TryGetValue(_state.HouseClubNo, out house))
            {
                TableConf v = _state.NewTable(house, "NLH 1/2 VPIP", 101, 6, 100, 200, 4000, 20000);
                v.VpipBps = VpipTableBps;
                v.VpipHands = VpipTableHands;
            }
        }

        /// <summary>A VPIP table refuses a player whose recorded VPIP (none recorded: 0%) is under its restriction.</summary>
        private bool UnderVpip(GsClient c_, Table t_)
        {
            PlayerStats st = Stats(c_.Account.UserNo);
            return t_.Conf.VpipBps > 0 && Bps(st.Vpip, st.Hands) < t_.Conf.VpipBps;
        }

        /// <summary>The table's straddle and bomb pot options as the club data tells them.</summary>
        private gcs_play.P_Club_Data_INFO SeatsClubData(TableConf conf_, gcs_play.P_Club_Data_INFO d_)
        {
            if (!_straddleTables.Contains(conf_.TableNo)) return d_;
            d_.straddle_yn = true;
            d_.bomb_pot_ty = _e_bomb_pot.normal;
            d_.bomb_pot_ante_multiple_of_bb = BombPotAnteBB;
            d_.bomb_pot_invoke_ty_hand = true;
            d_.bomb_pot_invoke_value = BombPotEvery;
            return d_;
        }

        /// <summary>A straddle table deals to three: a second house player joins a player and the first house player.</summary>
        private void SeatHouse(Table t_)
        {
            if (!_straddleTables.Contains(t_.Conf.TableNo) || t_.Seats.Count(x => x != null && x.Chips > 0) != 2 || t_.Seats.Count(x => x != null && x.IsHouse) != 1) return;
            int free = Enumerable.Range(0, t_.Seats.Length).FirstOrDefault(i => t_.Seats[i] == null);
            if (t_.Seats[free] != null) return;
            Seat house = new Seat { Idx = free, Name = "House 2", Chips = t_.Conf.BuyinMax };
            t_.Seats[free] = house;
            Broadcast(t_, x => SeatInfo(house, true));
        }

        /// <summary>Every BombPotEvery-th hand of a straddle table is a bomb pot: no blinds, each player puts in the ante and the
        /// flop comes at once (the antes count as the pre-flop round).</summary>
        private bool BombPotAntes(Table t_)
        {
            if (!_straddleTables.Contains(t_.Conf.TableNo) || t_.StageNo % BombPotEvery != 0) return false;
            List<Seat> all = InHand(t_);
            foreach (Seat s in all)
            {
                Put(s, BombPotAnteBB * t_.Conf.BB);
                s.Bet = 0;
                s.Acted = true;
                if (s.Chips == 0) s.AllIn = true;
            }
            Broadcast(t_, c => new gcs_co.P_Ante_INFO
            {
                is_bomb_pot_active_hand = true,
                seatDataList = all.Select(s => new gcs.P_AnteSeatData { seatIdx = (sbyte)s.Idx, userChip = s.Chips, postedAnteChip = s.Committed }).ToList(),
            });
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + " hand " + t_.StageNo + ": bomb pot");
            return true;
        }

        /// <summary>On a straddle table with three or more in the hand, the first player after the big blind who set the straddle
        /// option (Change_User_Option first_straddler) is asked to straddle (two big blinds) before the turns start.</summary>
        private bool StraddleAsked(Table t_)
        {
            if (!_straddleTables.Contains(t_.Conf.TableNo) || InHand(t_).Count < 3) return false;
            int utg = NextSeat(t_, t_.BbSeat, s => s.InHand && !s.AllIn);
            Seat s_ = utg < 0 ? null : t_.Seats[utg];
            if (s_ == null || s_.Client == null || !s_.Straddle || s_.Chips <= 2 * t_.Conf.BB) return false;
            _straddleAsk[t_] = s_;
            t_.Turn = -1;
            Send(s_.Client, new gcs_co.P_Blind_CMD
            {
                userChip = s_.Chips,
                rBlind = new gcs.P_Blind { btnFlags = (uint)(_e_select_flag.CO_BTN_POST_STRADDLE | _e_select_flag.CO_BTN_DONOT_POST_STRADDLE), raiseChip = 2 * t_.Conf.BB },
                round_no = (int)t_.StageNo,
                time_bank_remain_time = s_.TimeBankUsed ? (byte)0 : (byte)TimeBankSeconds,
            });
            Broadcast(t_, c => new gcs_play.P_Time_INFO { rTTD = new gcs.P_Turn_Time_Data { timeTy = _e_time.straddle_raise_wait_time, timer = Timer(StraddleWaitSeconds), seatIdx = (sbyte)utg, seat_list = new List<sbyte>() } });
            // no answer in time: no straddle
            Schedule(t_, StraddleWaitSeconds * 1000 + TimeOutGraceMs, tt => Straddled(tt, s_, false));
            return true;
        }

        private void BlindReq(GsClient c_, PacketObject po_)
        {
            var req = new gcs_co.P_Blind_REQ();
            if (!Read(req, po_)) return;
            Table t = c_.Table;
            Seat s = MySeat(c_);
            Seat asked;
            bool ok = s != null && _straddleAsk.TryGetValue(t, out asked) && asked == s && req.round_no == (int)t.StageNo;
            Send(c_, new gcs_co.P_Blind_RES { err_cd = ok ? _e_err_t.no_error : _e_err_t.common_invalid_parameter }, req.request_uid);
            if (ok) Straddled(t, s, (req.rBlind.btnFlags & (uint)_e_select_flag.CO_BTN_POST_STRADDLE) != 0);
        }

        /// <summary>A player's straddle choice (first_straddler) shows on its seat at each player's table (Change_User_Option_Data_INFO).</summary>
        private void StraddleShown(Table t_, Seat s_)
        {
            Broadcast(t_, c => new gcs_play.P_Change_User_Option_Data_INFO
            {
                seat = (sbyte)s_.Idx,
                optionDataList = new List<gcs_play.P_Change_User_Option_Data_INFO.OptionData> { new gcs_play.P_Change_User_Option_Data_INFO.OptionData { changeTy = RALVEREL.gcd._e_user_option.first_straddler, flag = s_.Straddle } },
            });
        }

        /// <summary>The asked seat straddles (puts in two big blinds, the others act first and it acts last) or not (its turn as usual).</summary>
        private void Straddled(Table t_, Seat s_, bool post_)
        {
            Seat asked;
            if (!_straddleAsk.TryGetValue(t_, out asked) || asked != s_ || !t_.HandRunning) return;
            _straddleAsk.Remove(t_);
            if (!post_) { GiveTurn(t_, s_.Idx); return; }
            Put(s_, 2 * t_.Conf.BB - s_.Bet);
            t_.TopStakes = Math.Max(t_.TopStakes, s_.Bet);
            long pot = t_.Seats.Where(x => x != null).Sum(x => x.Committed);
            Broadcast(t_, c => new gcs_co.P_Blind_INFO { seatIdx = (sbyte)s_.Idx, userChip = s_.Chips, curTotalPot = pot, rBlind = new gcs.P_Blind { btnFlags = (uint)_e_select_flag.CO_BTN_POST_STRADDLE, raiseChip = s_.Bet } });
            Broadcast(t_, c => new gcs_play.P_Straddle_Bubble_INFO { seat = (sbyte)s_.Idx, bubble_ty = RALVEREL.gcd._e_straddle_bubble.straddle, value_1 = s_.Bet });
            Console.WriteLine("[gs] table " + t_.Conf.TableNo + " hand " + t_.StageNo + ": " + s_.Name + " straddles " + s_.Bet);
            GiveTurn(t_, NextSeat(t_, s_.Idx, x => x.InHand && !x.Folded && !x.AllIn));
        }

        /// <summary>Between hands: a seat whose stack fell under its auto top-up mark (atu_set1 big blinds) is topped up to
        /// atu_set2 big blinds from the club balance, no higher than the table's maximum buy-in.</summary>
        private void AutoTopUp(Table t_)
        {
            Club club;
            if (t_.Conf.TourNo != 0 || !_state.Clubs.TryGetValue(t_.Conf.ClubNo, out club)) return;
            foreach (Seat s in t_.Seats.Where(x => x != null && x.Account != null && club.Members.ContainsKey(x.Account.UserNo)))
            {
                var o = Newtonsoft.Json.Linq.JObject.Parse(string.IsNullOrEmpty(s.Account.Profile.SettingJson) ? "{}" : s.Account.Profile.SettingJson);
                if ((int?)o["atu_use"] != 1 || s.Chips >= ((long?)o["atu_set1"] ?? 0) * t_.Conf.BB) continue;
                long want = Math.Min(Math.Min(((long?)o["atu_set2"] ?? 0) * t_.Conf.BB, t_.Conf.BuyinMax) - s.Chips, club.Members[s.Account.UserNo]);
                if (want <= 0) continue;
                club.Members[s.Account.UserNo] -= want;
                s.Chips += want;
                Console.WriteLine("[gs] table " + t_.Conf.TableNo + ": " + s.Name + " auto top-up +" + want);
                Broadcast(t_, x => new gcs_play.P_Buyin_INFO { err_cd = _e_err_t.no_error, buyinTy = _e_buyin_t.top_up_res, seatIdx = (sbyte)s.Idx, userChip = s.Chips, changeChip = want });
                BuyinExtras(t_, s.Account.UserNo, want);
            }
        }
    }
}
