/*
 * Holds the client's view of one table seat: its occupant, a bit-flag state word, the betting
 * amounts for the current hand, hole and result cards, win probabilities per board, and an action
 * timer. Callers fill it through plain setters as game data arrives. They query it through
 * predicates built on the state flags, such as IsEmpty, IsInPlay and IsFoldState. Clear resets the
 * data of one hand but keeps the occupant, the seat indices and the state, and it goes through
 * SetTimer so the timer reset is also reported. SetTimer is the one setter with a side effect: in
 * a multi-process run, on the player's own seat, it sends the timer change through
 * MultiProcessHelper.
 */
using System;
using System.Collections.Generic;
using gcd = RALVEREL.gcd;

namespace RALVEREL
{
    public class SeatInfo
    {
        // UserInfo
        private UserInfo _userInfo = null;

        // inside gc key
        private long _gcKey = -1;

        // 서버에서 내려온 Seat Index
        private int _realSeatIndex = -1;
        // 자리 비워진 상태에서 유저 입장 시 체크 관련
        private int _displaySeatIndex = -1;

        // 각 좌석별 State
        private UInt32 _state = 0;

        // 내 자리인지
        private bool _isMySeat = false;

        /// <summary>
        /// Starts as null and Clear sets it back to null, so callers of GetCurBetChips must handle
        /// null. SetCurBetChips stores the caller's list reference, not a copy.
        /// </summary>
        private List<Int64> _cur_bet_chips = null;
        private List<Card> _holeCards = new List<Card>();
        private long _dead_chip = 0;
        private List<Card> _resultCards = new List<Card>();
        /// <summary>
        /// Unlike _resultCards, this list has no size cap and no duplicate check in AddResultHand.
        /// </summary>
        private List<_e_pkhand> _listResultHand = new List<_e_pkhand>();

        public _e_run_icon_t RunIcon = _e_run_icon_t.normal;
        private long _totalBettings = 0;     // 현재 총 베팅 금액
        private long _postedAnte = 0;         // 포스팅 된 앤티
        private _e_select_flag _last_action = 0;

        /// <summary>
        /// A null timer means no timer: GetTimerTotalSecs then returns 0 and GetTimerShowNotice
        /// returns false.
        /// </summary>
        private gcs_base._s_timer _timer = null;
        private _e_time _timer_type = _e_time.none;

        // 자리비움 만료 시간
        private DateTime _timeSitoutExpire = DateTime.MinValue;

        // 홀카드 오픈인지
        private bool _is_hole_cards_open = false;

        /// <summary>
        /// Public fields that Clear does not reset, so they outlive a hand.
        /// </summary>
        public ushort _vpip_bps = 0;
        public bool _sitout_next_bb = false;

        private bool _isStraddle = false;

        /// <summary>
        /// One entry per board, indexed by boardIdx in SetWinProb; an index outside 0 to 2 throws
        /// IndexOutOfRangeException. Clear empties each entry but keeps the array.
        /// </summary>
        private PlayerWinProb[] _winProbs = { new PlayerWinProb(), new PlayerWinProb(), new PlayerWinProb() };

        private Int64 _bountyPrize = 0;
        private Int64 _bountyPrizeGain = 0;

        public UserInfo GetUserInfo()
        {
            return _userInfo;
        }

        public void SetUserInfo(UserInfo userInfo_)
        {
            this._userInfo = userInfo_;
        }

        public long GetGCKey()
        {
            return this._gcKey;
        }
        public void SetGCKey(long gcKey_)
        {
            this._gcKey = gcKey_;
        }

        public int GetRealSeatIndex()
        {
            return _realSeatIndex;
        }
        public void SetRealSeatIndex(int seatIndex_)
        {
            _realSeatIndex = seatIndex_;
        }

        public int GetDisplaySeatIndex()
        {
            return _displaySeatIndex;
        }

        public void SetDisplaySeatIndex(int seatIndex_)
        {
            _displaySeatIndex = seatIndex_;
        }

        public bool IsInPlay()
        {
            // Tests only the SD_SITPLAY bit; other state bits do not matter here.
            if (!GetState(_e_seat_state_t.SD_SITPLAY))
                return false;

            return true;
        }

        public List<Int64> GetCurBetChips()
        {
            return _cur_bet_chips;
        }
        public void SetCurBetChips(List<Int64> chips_)
        {
            _cur_bet_chips = chips_;
        }
        public long GetDeadChip()
        {
            return _dead_chip;
        }
        public void SetDeadChip(long chip)
        {
            _dead_chip = chip;
        }
        public Int64 GetTotalBetting()
        {
            return _totalBettings;
        }
        public void SetTotalBetting(Int64 chips_)
        {
            _totalBettings = chips_;
        }
        public Int64 GetPostedAnte()
        {
            return _postedAnte;
        }
        public void SetPostedAnte(Int64 ante_)
        {
            _postedAnte = ante_;
        }
        public Int64 GetBountyPrize()
        {
            return _bountyPrize;
        }
        public void SetBountyPrize(Int64 bountyPrize)
        {
            _bountyPrize = bountyPrize;
        }
        public Int64 GetBountyPrizeGain()
        {
            return _bountyPrizeGain;
        }
        public void SetBountyPrizeGain(Int64 bountyPrizeGain)
        {
            _bountyPrizeGain = bountyPrizeGain;
        }

        public bool IsMySeat()
        {
            return _isMySeat;
        }

        public void SetMySeat(bool mySeat_)
        {
            _isMySeat = mySeat_;
        }

        public _e_time GetTimerType()
        {
            return _timer_type;
        }

        /// <summary>
        /// Unlike GetTimerTotalSecs, this passes _timer on without a null check and casts the
        /// result to ushort.
        /// </summary>
        public ushort GetTimerRemainSecs()
        {
            return (ushort)GlobalTimeManager.GetSVRemainSecsByTimer(_timer);
        }
        public ushort GetTimerTotalSecs()
        {
            return _timer == null ? (ushort)0 : _timer.total_secs;
        }

        /// <summary>
        /// True only when the stored timer's remain_secs equals its total_secs: 30 and 30 gives
        /// true, 30 and 29 gives false.
        /// </summary>
        public bool GetTimerShowNotice()
        {
            return _timer != null && _timer.total_secs == _timer.remain_secs;
        }

        public void SetTimer(_e_time type_, gcs_base._s_timer timer_ = null)
        {
            // The new type and timer are stored before any checks, so local state is updated even
            // when nothing is sent.
            var prev_type = this._timer_type;
            this._timer_type = type_;
            this._timer = timer_;

            // 타이머 동시에 돌아가는 경우에도 활성화 되지 않기 위해, IsMySeat 체크를 한다.
            if (App.IsMultiProcess() && this.IsMySeat())
            {
                // Nothing is sent when both the old and the new type are among none,
                // startWaitTime, showdownWaitTime and endWaitTime. For example, none to
                // startWaitTime is skipped, but a change to or from any other type is sent,
                // including a change back to none.
                bool skip = false;
                if (prev_type == _e_time.none && _timer_type == _e_time.none)
                {
                    skip = true;
                }
                else if (prev_type == _e_time.none
                        || _e_time.startWaitTime == prev_type
                        || _e_time.showdownWaitTime == prev_type
                        || _e_time.endWaitTime == prev_type)
                {
                    if (_timer_type == _e_time.none
                        || _e_time.startWaitTime == _timer_type
                        || _e_time.showdownWaitTime == _timer_type
                        || _e_time.endWaitTime == _timer_type)
                    {
                        skip = true;
                    }
                }

                if (skip)
                    return;

                // The packet carries the type as a byte and zeros when the timer is null. It is
                // sent under App.GcKey, not this seat's _gcKey.
                local_sys.P_Set_Select_Time pkt = new local_sys.P_Set_Select_Time();
                pkt.type = (byte)_timer_type;
                pkt.total_secs = this._timer == null ? (ushort)0 : this._timer.total_secs;
                pkt.remain_secs = this._timer == null ? (ushort)0 : this._timer.remain_secs;
                pkt.sv_time_end = this._timer == null ? 0 : this._timer.sv_time_end;
                MultiProcessHelper.WriteAndSend(App.GcKey, pkt, false);
            }
        }

        public gcs_base._s_timer GetTimer()
        {
            return _timer;
        }

        public DateTime GetSitoutExpireTime()
        {
            return _timeSitoutExpire;
        }

        public void SetSitoutExpireTime(DateTime timeSitoutExpire_)
        {
            this._timeSitoutExpire = timeSitoutExpire_;
        }

        public List<_e_pkhand> GetResultHand()
        {
            return _listResultHand;
        }

        public void Clear()
        {
            // Clears only per-hand data; the user, keys, indices, state, dead chip, sitout expiry,
            // straddle and bounty values are kept.
            _cur_bet_chips = null;
            _totalBettings = 0;
            _postedAnte = 0;
            _last_action = _e_select_flag.CO_BTN_NONE;
            // Goes through SetTimer, so on the player's own seat in a multi-process run, clearing
            // a non-wait timer also sends a packet.
            SetTimer(_e_time.none);

            _holeCards.Clear();
            _resultCards.Clear();
            _listResultHand.Clear();
            this._is_hole_cards_open = false;
            foreach (PlayerWinProb playerWinProb in _winProbs)
                playerWinProb.Clear();
        }

        public UInt32 GetState()
        {
            return _state;
        }

        public bool GetState(_e_seat_state_t state_)
        {
            // Every bit of state_ must be set. With _state 0b0101, a mask of 0b0100 gives true and
            // a mask of 0b0110 gives false.
            if ((_state & (UInt32)state_) != (UInt32)state_)
                return false;

            return true;
        }

        public void SetState(UInt32 state_)
        {
            _state = state_;
        }

        public void AddState(_e_seat_state_t state_)
        {
            _state |= (UInt32)state_;
        }

        public void RemoveState(_e_seat_state_t state_)
        {
            // Clears only the bits in state_ and leaves the others as they are.
            _state &= ~(UInt32)state_;
        }

        /// <summary>
        /// 좌석 상태 변경시 호출
        /// </summary>
        /// <param name="prev_state_"></param>
        public void OnSeatStateChange(_e_seat_state_t prev_state_)
        {
        }

        public _e_select_flag GetLastAction()
        {
            return _last_action;
        }

        public bool CheckLastAction(_e_select_flag state_)
        {
            // An any-bit test, unlike GetState: a last action of 0b0011 checked against 0b0110
            // gives true.
            if ((_last_action & state_) == 0)
                return false;

            return true;
        }

        public void SetLastAction(_e_select_flag flag_)
        {
            _last_action = flag_;
        }

        public bool IsEmpty()
        {
            // A seat that has a user but no state bits also counts as empty.
            if (this._userInfo == null)
                return true;

            if (_state == 0)
                return true;

            return false;
        }

        public bool IsReserve()
        {
            if (GetState(_e_seat_state_t.SD_SITReserve))
                return true;

            return false;
        }

        public bool IsSitout()
        {
            if (GetState(_e_seat_state_t.SD_SITOUT))
                return true;

            return false;
        }

        public bool IsFoldState()
        {
            // The exact inverse of IsInPlay, so empty and sitting-out seats also count as folded.
            if (!GetState(_e_seat_state_t.SD_SITPLAY))
                return true;

            return false;
        }

        public void ShowBuyInPopup()
        {
        }

        public List<Card> GetHoleCards()
        {
            return _holeCards;
        }
        public void SetHoleCardsOpen(bool set_) { _is_hole_cards_open = set_; }
        public bool IsHoleCardsOpen() { return _is_hole_cards_open; }
        public void SetStraddle(bool isOn)
        {
            this._isStraddle = isOn;
        }
        public bool IsStraddle
        {
            get
            {
                return this._isStraddle;
            }
        }

        public bool IsParticipateResult()
        {
            // A seat without hole cards never takes part in the result.
            if (GetHoleCardCount() == 0)
                return false;

            // The last action is compared by equality here, not by the bit test in
            // CheckLastAction.
            if (IsHoleCardsOpen() && _e_select_flag.CO_BTN_FOLD != GetLastAction())
                return true;

            return false;
        }

        public PlayerWinProb[] GetWinProbs()
        {
            return this._winProbs;
        }

        public void SetWinProb(int boardIdx, bool isValidWinProb_, uint winProb10k_, EEquityType _type_ = EEquityType.None)
        {
            this._winProbs[boardIdx].Set(isValidWinProb_, winProb10k_, _type_);
        }

        public int GetHoleCardCount()
        {
            return _holeCards.Count;
        }

        public void AddHoleCards(List<ushort> cards_)
        {
            // Replaces any earlier hole cards rather than appending to them.
            this._holeCards.Clear();
            foreach (ushort cardValue in cards_)
            {
                // Each ushort is decoded into a number and a suit by CardDefine.
                CardDefine.Number number = CardDefine.GetCardNumber(cardValue);
                CardDefine.Suit suit = CardDefine.GetCardSuit(cardValue);

                _holeCards.Add(new Card(number, suit));
            }
        }

        public void AddReusltCards(ushort cardValue_)
        {
            CardDefine.Number number = CardDefine.GetCardNumber(cardValue_);
            CardDefine.Suit suit = CardDefine.GetCardSuit(cardValue_);

            // Delegates to AddResultCards, so the five-card cap and the duplicate rule apply here
            // too.
            AddResultCards(number, suit);
        }

        /// <summary>
        /// 결과족보
        /// </summary>
        /// <param name="cardNumber_"></param>
        /// <param name="cardSuit_"></param>
        public void AddResultCards(CardDefine.Number cardNumber_, CardDefine.Suit cardSuit_)
        {
            // 덱 초과
            if (this._resultCards.Count >= 5)
                return;

            // 중복 방지
            for (int i = 0; i < this._resultCards.Count; i++)
            {
                // A card counts as a duplicate only when both its number and its suit match.
                if (this._resultCards[i].GetNumber() == cardNumber_ &&
                    this._resultCards[i].GetSuit() == cardSuit_)
                {
                    return;
                }
            }

            // Reached only with fewer than five cards and no equal card; adding the same card
            // twice leaves a count of 1.
            _resultCards.Add(new Card(cardNumber_, cardSuit_));
        }

        /// <summary>
        /// 결과 족보
        /// </summary>
        /// <param name="resultHand_"></param>
        public void AddResultHand(_e_pkhand resultHand_)
        {
            _listResultHand.Add(resultHand_);
        }

        public IInGameChipDispData GetDisplayData()
        {
            // Finds the table through the TableInfoManager singleton using this seat's _gcKey.
            var info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
            if (info == null)
                return InGameChipBBDispData.Empty;
            if (_userInfo == null)
                return InGameChipBBDispData.Empty;

            // Combines the tournament flag, the club number and the big blind from the table with
            // the user's current chips.
            return new InGameChipBBDispData(
                info.IsTour(),
                info.GetClubNo(),
                info.GetBigBlind(),
                this._userInfo.GetChip());
        }
    }
}
