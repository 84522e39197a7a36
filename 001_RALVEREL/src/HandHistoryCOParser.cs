/*
 * Replays one hand-history log, record by record, to rebuild the hand. It produces per-seat state
 * (stacks, seat roles, per-round bets, hole cards, wins, bounties), the board and rabbit cards,
 * money per street, and the records grouped by street. ProcessParse walks history_.data_list once,
 * in order. A local current street and betting-round index are changed only by table-state
 * records, and they decide where each later bet or record is filed, so anything logged before the
 * first table-state lands under Street.None and round slot 0. Seats are keyed by index from the
 * seat sub-codes, and only stage_start_gamer_info creates a seat, so most records for a seat
 * logged before its start record are dropped. UpdatePayOut reads the filed payout records back, so
 * it has meaning only after ProcessParse, and GetPayOut reads what it summed. Clear empties the
 * per-hand state but leaves BB, GameType and the payout array as they were.
 */
using System;
using System.Collections.Generic;
using static RALVEREL.DataManager;

namespace RALVEREL
{
    public class HandHistoryCOParser
    {
        /// <summary>
        /// One pot: its amount, the winning seats, and per-seat contributions in nine slots indexed
        /// like the result of Convert_To_Seat_Sub_Code.
        /// </summary>
        public class _s_unit
        {
            public long pot;
            public List<long> win_users = new List<long>();
            public long[] contributor = new long[9];
            public _s_unit()
            {
                for (int idx_ = 0; idx_ < 9; ++idx_)
                {
                    contributor[idx_] = 0;
                }
            }
        }

        /// <summary>
        /// Total pot plus the list of individual pots; clear resets the total to zero and empties
        /// the list.
        /// </summary>
        public class _s_pot_info
        {
            public long total_pot;            
            public List<_s_unit> pots = new List<_s_unit>();
            public void clear()
            {
                total_pot = 0;
                pots.Clear();
            }
        }

        public class _s_action_unit
        {
            public long bet;
            public _e_select_flag action;
        }

        /// <summary>
        /// Running bet total, last action and the action list; clear resets last_action to
        /// CO_BTN_NONE rather than leaving the previous value.
        /// </summary>
        public class _s_action_info
        {
            public long total_bet;
            public _e_select_flag last_action;
            public List<_s_action_unit> actions = new List<_s_action_unit>();
            public void clear()
            {
                total_bet = 0;
                last_action = _e_select_flag.CO_BTN_NONE;
                actions.Clear();
            }
        }
        /// <summary>
        /// StartBounty and LastBounty are filled from stage_end_gamer_info_bounty; beShot is set by
        /// bounty_prize_info, which names the seat in subCode_2.
        /// </summary>
        public class BountyInfo {
            public long StartBounty;
            public long LastBounty;
            public bool beShot;
        }

        /// <summary>
        /// Per-seat state built while ProcessParse runs; an entry exists only for seats that had a
        /// stage_start_gamer_info record.
        /// </summary>
        public class _s_user
        {
            public long start_chips;
            public long last_chips;
            public _e_seat_type seat_type = _e_seat_type.none;
            public _e_game_log_subcode position = _e_game_log_subcode.none;            
            public bool hi_enable;
            public _e_pkhand handResultHi;
            public ushort top_card;

            public long win_money = 0;
            public bool win_yn = false;
            public SeatInfo seat_info = new SeatInfo();
            public BountyInfo bounty_info = new BountyInfo();
            public List<ushort> holeCards = new List<ushort>();
            /// <summary>
            /// Chips this seat put in per betting round: 0 preflop (and anything before the first
            /// table-state), 1 flop, 2 turn, 3 river, chosen by the round index current in
            /// ProcessParse.
            /// </summary>
            public long[] _bet_chips = new long[4];
            public List<byte> CardHiPos = new List<byte>();
            /// <summary>
            /// Starts false, not null. The seat's first win row sets it; a false stays false through
            /// later win rows, so one non-scoop win keeps the whole hand non-scoop.
            /// </summary>
            public bool? scoop_yn = false;
            public _s_user()
            {
                for (int idx_ = 0; idx_ < _bet_chips.Length; ++idx_)
                {
                    _bet_chips[idx_] = 0;
                }
            }
        }        
        /// <summary>
        /// Role a seat ends up with; sb_and_dealer is used when the small blind is posted by a seat
        /// already marked dealer.
        /// </summary>
        public enum _e_seat_type
        {
            none,
            dealer,
            sb,
            bb,
            button_blind,
            straddle,
            sb_and_dealer,
        }
        
        public bool IsFinalTable { get; private set; }
        public bool DoubleBoard { get; private set; }

        Dictionary<int, _s_user> _users;
        public _e_game GameType;        
        public long BB;
        
        public string[] BoardCards = new string[3];
        public string[] RabbitCards = new string[3];
        public Street CurRabbitStreet = Street.None;
        public int BoardCount = 0;
        public int DuplicatedBoardCardCount = 0;

        //벳 액션
        public long[] StreetMoney = new long[5];
        /// <summary>
        /// One record group per street; ProcessParse files each kept record under the street
        /// current at that moment, except win records, which always go under River.
        /// </summary>
        public Dictionary<Street, HandHistoryActGroup> ActsDict = new Dictionary<Street, HandHistoryActGroup>
        {
            { Street.None, new HandHistoryActGroup()},
            { Street.PreFlop, new HandHistoryActGroup() },
            { Street.Flop, new HandHistoryActGroup() },
            { Street.Turn, new HandHistoryActGroup() },
            { Street.River, new HandHistoryActGroup()  }
        };

        /// <summary>
        /// Per-seat payout sums, rebuilt from scratch by each UpdatePayOut call.
        /// </summary>
        long[] _payouts = new long[9];


        /// <summary>
        /// Maps seat_1..seat_9 to indices 0..8 (for example seat_3 gives 2); any other sub-code
        /// gives -1.
        /// </summary>
        public int Convert_To_Seat_Sub_Code(_e_game_log_subcode code_) {
            switch(code_) {
                case _e_game_log_subcode.seat_1:
                return 0;
                case _e_game_log_subcode.seat_2:
                return 1;
                case _e_game_log_subcode.seat_3:
                return 2;
                case _e_game_log_subcode.seat_4:
                return 3;
                case _e_game_log_subcode.seat_5:
                return 4;
                case _e_game_log_subcode.seat_6:
                return 5;
                case _e_game_log_subcode.seat_7:
                return 6;
                case _e_game_log_subcode.seat_8:
                return 7;
                case _e_game_log_subcode.seat_9:
                return 8;
            }                  

            return -1;
        }

        /// <summary>
        /// Maps the text "1".."9" to 0..8; anything else, including "0", "10" or null (a null
        /// string matches no case), gives -1.
        /// </summary>
        public int Convert_To_Seat_Sub_Code(string code_ ) {
            switch (code_) {
                case "1":
                return 0;
                case "2":
                return 1;
                case "3":
                return 2;
                case "4":
                return 3;
                case "5":
                return 4;
                case "6":
                return 5;
                case "7":
                return 6;
                case "8":
                return 7;
                case "9":
                return 8;
                            
            }

            return -1;
        }

        /// <summary>
        /// Writes the converted index even when it returns false; true only when that index already
        /// has a seat entry.
        /// </summary>
        bool TryGetSeat(_e_game_log_subcode code_, ref int seat_idx_){
            seat_idx_ = Convert_To_Seat_Sub_Code(code_);
            return _users.ContainsKey(seat_idx_);
        }
        bool TryGetSeat(string code_, ref int seat_idx_) {
            seat_idx_ = Convert_To_Seat_Sub_Code(code_);
            return _users.ContainsKey(seat_idx_);
        }
        /// <summary>
        /// Returns null when the seat has no entry, so callers must check before use.
        /// </summary>
        public _s_user GetUser(int seat_idx_) {
            if (_users.ContainsKey(seat_idx_) == false)
                return null;
            return _users[seat_idx_];
        }

        /// <summary>
        /// Resets per-hand state for reuse: seats are dropped, board and rabbit slots become empty
        /// strings, street money is zeroed, and every record group is emptied.
        /// </summary>
        public void Clear()
        {
            _users.Clear();
            BoardCount = 0;
            DuplicatedBoardCardCount = 0;
            CurRabbitStreet = Street.None;
            for(int i = 0, end = BoardCards.Length; i < end; i++)
            {
                BoardCards[i] = string.Empty;
            }

            for(int i = 0, end = RabbitCards.Length; i < end; i++)
            {
                RabbitCards[i] = string.Empty;
            }

            for(int i = 0, end = StreetMoney.Length; i < end; i++)
            {
                StreetMoney[i] = 0;
            }

            foreach (var pairInfo in ActsDict)
            {
                pairInfo.Value.Clear();
            }
            IsFinalTable = false;
            DoubleBoard = false;
        }

        void AddStreetMoney(Street curStreet, long money)
        {
            StreetMoney[(int)curStreet] += money;
        }

        /// <summary>
        /// Always returns true. Records are handled strictly in log order, so a record's effect
        /// depends on which table-state, dealer, ante and seat-start records came before it.
        /// </summary>
        public bool ProcessParse(_e_game game_ , gcs.P_Hnd_Hst_Data history_ )
        {
            GameType = game_;
            // Round slot into _bet_chips; it starts at 0 and only flop, turn and river states move
            // it, so preflop and earlier bets share slot 0.
            int tableStateIdx = 0;
            // Last ante per player, kept so ante all-in records can take back the part the ante
            // record already charged.
            long ante_ = 0;
            // Dealer index from stage_dealer_info; only seats created after it are marked dealer
            // at creation.
            int cur_dealer_idx_ = -1;
            // Hand counter from rit_hand_count_info, attached as text to each win record.
            int tourn_hand_count = 0;
            Street curStreet = Street.None;
            foreach (gcs.P_Hnd_Hst_Data._s_data data in history_.data_list)
            {
                switch(data.logCode)
                {
                    case _e_game_log_code.position_info:
                        {
                            // 1. position_info
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx)) {
                                _users[seat_idx].position = data.subCode_2;
                            }
                            break;
                        }
                    case _e_game_log_code.stage_start_gamer_info:
                        {                            
                            // 2. stage_start_gamer_info
                            int seat_idx = 0;
                            // Creates the seat only on its first start record; a repeated start
                            // record for the same seat is ignored, keeping the first stack and
                            // name. The index TryGetSeat wrote is used as the key even though the
                            // lookup failed.
                            if (TryGetSeat(data.subCode_1, ref seat_idx) == false) {
                                _users.Add(seat_idx, new _s_user());
                                _users[seat_idx].seat_info.SetRealSeatIndex(seat_idx);
                                _users[seat_idx].seat_info.SetUserInfo(new UserInfo());
                                _users[seat_idx].seat_info.SetState(16u);
                                _users[seat_idx].seat_info.GetUserInfo().SetUserNo(GlobalFunction.ToLong(data.str_3));
                                _users[seat_idx].start_chips = GlobalFunction.ToLong(data.str_2);                                
                                _users[seat_idx].seat_info.GetUserInfo().SetNickName(data.str_1);
                                // Needs the dealer record to come first; otherwise
                                // button_move_info can still mark the dealer later.
                                if(cur_dealer_idx_ != -1 && seat_idx == cur_dealer_idx_)
                                {
                                    _users[seat_idx].seat_type = _e_seat_type.dealer;
                                }
                                else
                                {
                                    _users[seat_idx].seat_type = _e_seat_type.none;
                                }
                                
                            }
                            break;
                        }
                    
                    case _e_game_log_code.avata_info:
                    {
                        int seat_idx = 0;
                        if (TryGetSeat(data.subCode_1, ref seat_idx)) {
                            _e_user_membership membership = _e_user_membership.none;
                            // Sub-codes other than the three membership values leave the
                            // membership at none.
                            switch (data.subCode_2) { 
                                case _e_game_log_subcode.user_membership_standard: 
                                    membership = _e_user_membership.standard;
                                    break;
                                case _e_game_log_subcode.user_membership_platinum:
                                    membership = _e_user_membership.platinum;
                                    break;
                                case _e_game_log_subcode.user_membership_diamond:
                                    membership = _e_user_membership.diamond;
                                    break;
                            }
                            _users[seat_idx].seat_info.GetUserInfo().SetAvatarImageName(data.str_1);
                            _users[seat_idx].seat_info.GetUserInfo().SetMemberShip(membership);
                        }
                        break;
                    }
                    
                    case _e_game_log_code.button_move_info: {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                // Overwrites whatever role the seat had.
                                _users[seat_idx].seat_type = _e_seat_type.dealer;
                            }
                            break;
                        }

                    case _e_game_log_code.stage_dealer_info:
                        {
                            // dealer 위치 KEEP
                            TryGetSeat(data.str_2, ref cur_dealer_idx_);
                            // The return value is ignored on purpose: the index is kept even
                            // though the dealer's seat may not exist yet. Text outside "1".."9"
                            // stores -1, which turns the dealer check off.
                            break;
                        }
                    case _e_game_log_code.ante_all_info:
                    case _e_game_log_code.ante_all_info_bomb_pot:
                        {
                            // Charges the ante to every seat created so far, and once per seat to
                            // the street total. Example: ante 10 with 6 seats gives each seat +10
                            // in its current round slot and the street +60. Seats created after
                            // this record are not charged.
                            ActsDict[curStreet].Add(data);
                            // 벳 머니 확인
                            ante_ = GlobalFunction.ToLong(data.str_1);
                            foreach (var user in _users)
                            {
                                user.Value._bet_chips[tableStateIdx] += ante_;
                                AddStreetMoney(curStreet, ante_);
                            }
                            break;
                        }
                    case _e_game_log_code.small_blind_info:
                    case _e_game_log_code.big_blind_info:                    
                    case _e_game_log_code.ante_allin_info:
                    case _e_game_log_code.post_blind_info:
                    case _e_game_log_code.dead_blind_info:
                    case _e_game_log_code.button_blind_info:
                    case _e_game_log_code.straddle_blind_info:
                    case _e_game_log_code.ante_allin_info_bomb_pot:
                        {
                            ActsDict[curStreet].Add(data);
                            AddStreetMoney(curStreet, GlobalFunction.ToLong(data.str_1));
                            // 벳 머니 확인
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx)) {
                                // The seat gets str_1 plus str_2, while the street total above
                                // gets only str_1.
                                long bet = GlobalFunction.ToLong(data.str_1) + GlobalFunction.ToLong(data.str_2);
                                if(_e_game_log_code.ante_allin_info == data.logCode || _e_game_log_code.ante_allin_info_bomb_pot == data.logCode )
                                {
                                    // Removes the ante already charged by the ante record.
                                    // Example: ante_ 10, str_1 100, str_2 0 gives the seat +90.
                                    bet -= ante_;
                                }
                                _users[seat_idx]._bet_chips[tableStateIdx] += bet;
                                // Only small, big, button and all-in straddle blinds change the
                                // role; post and dead blinds leave it as it was. A big blind
                                // overwrites even a dealer mark.
                                if(_e_game_log_code.small_blind_info == data.logCode)
                                {
                                    if (_users[seat_idx].seat_type == _e_seat_type.dealer)
                                    {
                                        _users[seat_idx].seat_type = _e_seat_type.sb_and_dealer;
                                    }
                                    else
                                    {
                                        _users[seat_idx].seat_type = _e_seat_type.sb;
                                    }
                                }
                                else if(_e_game_log_code.big_blind_info == data.logCode)
                                {
                                    _users[seat_idx].seat_type = _e_seat_type.bb;
                                }
                                else if (_e_game_log_code.button_blind_info == data.logCode)
                                {
                                    _users[seat_idx].seat_type = _e_seat_type.button_blind;
                                }
                                else if(_e_game_log_code.straddle_blind_info == data.logCode)
                                {
                                    // A straddle with any other sub-code adds chips but keeps the
                                    // seat's earlier role.
                                    if(data.subCode_2 == _e_game_log_subcode.straddle_allin)
                                        _users[seat_idx].seat_type = _e_seat_type.straddle;                                                                   
                                }
                            }
                            break;
                        }
                    case _e_game_log_code.splash_item_use_info:
                        {
                            ActsDict[curStreet].Add(data);
                            break;
                        }
                    // 3. bet action
                    case _e_game_log_code.bet_bet_info:
                    case _e_game_log_code.bet_call_info:
                    case _e_game_log_code.bet_raise_info:
                    case _e_game_log_code.bet_allin_raise_info:
                    case _e_game_log_code.bet_allin_info:
                    case _e_game_log_code.bet_check_info:                    
                    case _e_game_log_code.bet_fold_info:
                        {
                            // All seven action codes add str_1 to the street and the seat alike;
                            // fold also records the seat's last action.
                            ActsDict[curStreet].Add(data);
                            AddStreetMoney(curStreet, GlobalFunction.ToLong(data.str_1));
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx)) {
                                long bet = GlobalFunction.ToLong(data.str_1);
                                _users[seat_idx]._bet_chips[tableStateIdx] += bet;                                
                                if(_e_game_log_code.bet_fold_info == data.logCode)
                                {
                                    _users[seat_idx].seat_info.SetLastAction(_e_select_flag.CO_BTN_FOLD);
                                }
                            }
                            break;
                        }

                    // 4. rit req.. 수집
                    // 5. return_info
                    case _e_game_log_code.rit_request:
                    case _e_game_log_code.rit_accept:
                    case _e_game_log_code.rit_Decline:
                    case _e_game_log_code.return_info:
                    {
                        ActsDict[curStreet].Add(data);
                        // A return lowers the street total only; the seat's _bet_chips keep the
                        // full amount it put in.
                        if (data.logCode == _e_game_log_code.return_info)
                        {
                            AddStreetMoney(curStreet, -GlobalFunction.ToLong(data.str_1));
                        }
                        break;
                    }

                    case _e_game_log_code.deal_pocket_info:
                    {                        
                        int seat_idx = 0;
                        if (TryGetSeat(data.subCode_1, ref seat_idx))
                        {
                            // Brackets are stripped before the text reaches
                            // ModuleCard.ParseHHCards.
                            string parse = data.str_1;
                            parse = parse.Replace("[", "");
                            parse = parse.Replace("]", "");
                            _users[seat_idx].holeCards = ModuleCard.ParseHHCards(parse);
                            _users[seat_idx].seat_info.AddHoleCards(_users[seat_idx].holeCards);
                            _users[seat_idx].seat_info.SetHoleCardsOpen(true);
                        }                            
                        break;
                    }
                    
                    case _e_game_log_code.showdown_win_info:
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                // first_win is true only for the seat's first win row; it feeds
                                // the scoop rule below.
                                bool first_win = _users[seat_idx].win_yn == false;
                                _users[seat_idx].win_yn = true;
                                bool scoop = data.subCode_2 == _e_game_log_subcode.win_scoop;
                                    // Keeps a false from an earlier win row, so one non-scoop win makes
                                    // the seat non-scoop even if later rows say scoop.
                                    if(first_win == false && _users[seat_idx].scoop_yn.HasValue && _users[seat_idx].scoop_yn.Value == false)
                                {
                                }
                                else
                                    _users[seat_idx].scoop_yn = scoop;
                            }
                            break;
                        }
                    // table_state sub_code check
                    case _e_game_log_code.table_state_1:
                    // Both codes map the four bet sub-codes to streets; any other sub-code leaves
                    // street and round slot unchanged.
                    case _e_game_log_code.table_state_2:
                        switch (data.subCode_1)
                        {
                            case _e_game_log_subcode.table_state_bet_first:
                                
                                curStreet = Street.PreFlop;
                                break;
                            case _e_game_log_subcode.table_state_bet_second:
                                curStreet = Street.Flop;
                                tableStateIdx = 1;
                                break;
                            case _e_game_log_subcode.table_state_bet_third:
                                curStreet = Street.Turn;
                                tableStateIdx = 2;
                                break;
                            case _e_game_log_subcode.table_state_bet_last:
                                curStreet = Street.River;
                                tableStateIdx = 3;
                                break;
                        }
                        break;
                    case _e_game_log_code.table_state_2_double_board:
                        // The flag stays true for the rest of the hand, until Clear.
                        DoubleBoard = true;
                        switch (data.subCode_1)
                        {
                            case _e_game_log_subcode.table_state_bet_first:

                                curStreet = Street.PreFlop;
                                break;
                            case _e_game_log_subcode.table_state_bet_second:
                                curStreet = Street.Flop;
                                tableStateIdx = 1;
                                break;
                            case _e_game_log_subcode.table_state_bet_third:
                                curStreet = Street.Turn;
                                tableStateIdx = 2;
                                break;
                            case _e_game_log_subcode.table_state_bet_last:
                                curStreet = Street.River;
                                tableStateIdx = 3;
                                break;
                        }
                        break;

                    case _e_game_log_code.rit_showdown_show_info:
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                // win_money adds up every show and run-it-twice show record for
                                // the seat.
                                _users[seat_idx].win_money += GlobalFunction.ToLong(data.str_1);
                            }
                            break;
                        }
                    
                    // showdown_show_info
                    case _e_game_log_code.showdown_show_info_4:
                    case _e_game_log_code.showdown_show_info_5:
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {                                
                                _users[seat_idx].win_money += GlobalFunction.ToLong(data.str_1);                                
                            }
                            break;
                        }

                    case _e_game_log_code.buy_insurance:
                        {
                            // The record is filed under the current street, and only when the seat
                            // is known.
                            ActsDict[curStreet].Add(data);
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                long cost = 0 - GlobalFunction.ToLong(data.str_1);                                
                                long ins_payout = GlobalFunction.ToLong(data.str_2);
                            }
                            break;
                        }
                    case _e_game_log_code.buy_insurance_cancel:
                        {
                            ActsDict[curStreet].Add(data);
                            break;
                        }
                    case _e_game_log_code.show_card_info:
                        {
                            ActsDict[curStreet].Add(data);
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                string parse = data.str_1;
                                parse = parse.Replace("[", "");
                                parse = parse.Replace("]", "");
                                //어짜피 오픈 된것, 정보 업데이트 안좋음.
                                if(_users[seat_idx].seat_info.GetUserInfo().GetUserNo() != AccountManager.Instance.GetUserNo())
                                {
                                    _users[seat_idx].holeCards = ModuleCard.ParseHHCards(parse);
                                    _users[seat_idx].seat_info.AddHoleCards(_users[seat_idx].holeCards);
                                }
                                _users[seat_idx].seat_info.SetHoleCardsOpen(true);
                            }
                            break;
                        }
                    case _e_game_log_code.board_card_info:
                        {
                            // str_2 is the slot and must be 0–2, since BoardCards has three
                            // entries. BoardCount counts board records, and
                            // DuplicatedBoardCardCount keeps the last record's value.
                            int boardIdx = GlobalFunction.ToInt(data.str_2);
                            BoardCards[boardIdx] = data.str_1;
                            DuplicatedBoardCardCount = GlobalFunction.ToInt(data.str_3);
                            BoardCount++;
                            break;
                        }
                    case _e_game_log_code.allin_prob_info:
                    case _e_game_log_code.allin_prob_info_double_board:
                        ActsDict[curStreet].Add(data);
                        break;
                    case _e_game_log_code.win_info:                        
                    case _e_game_log_code.win_info_lo:                        
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {                                
                                // Filed under River whatever the current street is, tagged with
                                // the hand count seen so far (0 if none).
                                ActsDict[Street.River].Add(data, System.Convert.ToString(tourn_hand_count));
                            }
                        }
                        break;
                    case _e_game_log_code.stage_end_gamer_info:
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                // Seats with no end record keep last_chips 0, and that 0 is copied
                                // to their user info after the loop.
                                _users[seat_idx].last_chips = GlobalFunction.ToLong(data.str_2);
                            }
                            break;
                        }
                    case _e_game_log_code.stage_end_gamer_info_bounty:
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                _users[seat_idx].last_chips = GlobalFunction.ToLong(data.str_2);
                                _users[seat_idx].bounty_info.StartBounty = GlobalFunction.ToLong(data.str_3);
                                _users[seat_idx].bounty_info.LastBounty = GlobalFunction.ToLong(data.str_4);
                            }
                            break;
                        }
					case _e_game_log_code.bounty_prize_info:
                    {
                        int seat_idx = 0;
                        // The seat comes from subCode_2 here, not subCode_1.
                        if (TryGetSeat(data.subCode_2, ref seat_idx))
                        {
                            _users[seat_idx].bounty_info.beShot = true;
                        }
                        break;
                    }
                    case _e_game_log_code.aii_payout_info:
                        {                            
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx) == true)
                            {
                                // Filed only for known seats; UpdatePayOut later sums these
                                // records out of the groups.
                                ActsDict[curStreet].Add(data);
                            }
                        }
                        break;
                    
                    case _e_game_log_code.connect_info:
                        // Only these two connection sub-codes are filed; all other connect records
                        // are dropped.
                        if (_e_game_log_subcode.conn_turn_use_disconnect_time == data.subCode_2 ||
                            _e_game_log_subcode.conn_turn_reconnect == data.subCode_2)
                        {
                            int seat_idx = 0;
                            if (TryGetSeat(data.subCode_1, ref seat_idx))
                            {
                                ActsDict[curStreet].Add(data);
                            }
                        }
                        break;

                    case _e_game_log_code.time_bank_info:
                    case _e_game_log_code.straddle_time_bank_info:
                    {
                        int seat_idx = 0;
                        if (TryGetSeat(data.subCode_1, ref seat_idx))
                        {
                            ActsDict[curStreet].Add(data);
                        }
                            break;
                    }

                    case _e_game_log_code.tg_final_table_info:
                    {
                        IsFinalTable = true;
                        break;
                    }

                    case _e_game_log_code.stage_blind_info:
                    case _e_game_log_code.stage_blind_info_of_short_deck:
                    case _e_game_log_code.stage_blind_info_bomb_pot:
                    {
                        // The last blind-info record in the log sets BB.
                        BB = GlobalFunction.ToLong(data.str_2);
                        break;
                    }
                    case _e_game_log_code.rabbit_hunting_info:
                    {
                        // Rabbit cards always take slot 0. The board count grows only while no
                        // flop state has been seen, and stays as it is on later streets.
                        RabbitCards[0] = data.str_1;
                        CurRabbitStreet = curStreet;
                        if (curStreet == Street.None || curStreet == Street.PreFlop)
                            BoardCount++;
                        break;
                    }
                    case _e_game_log_code.rabbit_hunting_info_double_board:                    
                        // Slots 0 and 1 come from str_1 and str_3, and the count grows by two
                        // under the same rule as the single-board case.
                        RabbitCards[0] = data.str_1;
                        RabbitCards[1] = data.str_3;
                        CurRabbitStreet = curStreet;
                        if (curStreet == Street.None || curStreet == Street.PreFlop)
                            BoardCount+=2;
                        break;

                    case _e_game_log_code.rit_hand_count_info:
                    {                        
                        // Keeps the number before the first "/", so "2/3" gives 2; Int32.Parse
                        // throws on text that is not a number.
                        tourn_hand_count = Int32.Parse(data.str_1.Split("/")[0]);
                        break;
                    }
                    case _e_game_log_code.showdown_show_info_double_board:
                    {
                            int seat_idx = 0;
                        if (TryGetSeat(data.subCode_1, ref seat_idx))
                        {
                            _users[seat_idx].win_money += GlobalFunction.ToLong(data.str_1);                            
                        }
                    
                            break;
                    }
                    
                }
            }


            foreach(var data in _users)
            {
                // Runs once after all records, copying each seat's end stack into its user info.
                data.Value.seat_info.GetUserInfo().SetChip(data.Value.last_chips);
            }

            return true;
        }

        /// <summary>
        /// Zeroes the sums, then scans every record group for payout records and adds str_3 to the
        /// seat's slot. Example: two records for seat_4 with 300 and 200 give slot 3 a total of
        /// 500.
        /// </summary>
        public void UpdatePayOut()
        {
            for (int i = 0; i < _payouts.Length; ++i)
            {
                _payouts[i] = 0;
            }
            var actList = ActsDict.Values;
            foreach (var act in actList)
            {
                var records = act.All;
                var len = records.Count;
                for (int i = 0; i < len; ++i)
                {
                    var record = records[i];
                    if (record.Pk.logCode == _e_game_log_code.aii_payout_info)
                    {
                        int seatIdx = Convert_To_Seat_Sub_Code(record.Pk.subCode_1);
                        // Sub-codes that map to no seat are skipped, so the array index stays
                        // within 0–8.
                        if (-1 != seatIdx)
                        {
                            _payouts[seatIdx] += GlobalFunction.ToLong(record.Pk.str_3);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// idx_ must be 0–8; other values throw from the array access.
        /// </summary>
        public long GetPayOut(int idx_)
        {
            return _payouts[idx_];
        }
        public HandHistoryCOParser() {
            _users = new Dictionary<int, _s_user>();
        }
    }
}
