/*
 * Evaluates a hand of card codes and compares two evaluated hands, where each code encodes suit as
 * (card % 52) / 13 and number as card % 13, with 0 as the ace. PokerHand copies the cards, then
 * GetRankHi fills a suit-by-number grid, tallies suits and numbers, and writes the cards forming
 * the best made hand into m_rHi. PokerHand then appends the remaining cards as kickers. The
 * resulting cCardArrange order and pkHand feed CompareHi, which ranks by hand category and then
 * card by card. Each CXPoker holds one hand's state, so PokerHand must run before get_poker_hand
 * or CompareHi read it.
 */
using System;

namespace PokerDll
{
    /// <summary>
    /// One cell of the suit-by-number grid: fCard is 1 when that card is in the hand, OrgPos is its
    /// index in the input array and OrgCard is its original code.
    /// </summary>
    class IXS_ARRAY_CARD
    {
        public byte fCard = 0;
        public byte OrgPos = 0;
        public ushort OrgCard = 0;

        public void clear()
        {
            fCard = 0;
            OrgPos = 0;
            OrgCard = 0;
        }
    }

    /// <summary>
    /// Result of one evaluation: cCard holds the input copy, cCardArrange the cards in ranking
    /// order (made hand first, then kickers), cCardOrgPos the input index of each arranged card,
    /// and cTop the first arranged card.
    /// </summary>
    public class IXS_POKER_CARD
    {
        public _e_pkhand pkHand = new _e_pkhand();
        public ushort[] cCard = new ushort[_e_card.MAX_HAND_CARD_COUNT];
        public ushort[] cCardOrgPos = new ushort[_e_card.MAX_HAND_CARD_COUNT];
        public ushort[] cCardArrange = new ushort[_e_card.MAX_HAND_CARD_COUNT];
        public ushort[] cCombNum = new ushort[_e_card.MAX_HAND_CARD_COUNT];
        public ushort cTop = 0;

        public void clear()
        {
            pkHand = _e_pkhand.CX_PKHAND_NONE;
            cTop = 0;
            Array.Clear(cCard, 0, _e_card.MAX_HAND_CARD_COUNT);
            Array.Clear(cCardOrgPos, 0, _e_card.MAX_HAND_CARD_COUNT);
            Array.Clear(cCardArrange, 0, _e_card.MAX_HAND_CARD_COUNT);
            Array.Clear(cCombNum, 0, _e_card.MAX_HAND_CARD_COUNT);
        }
    }

    public class CXPoker
    {
        /// <summary>
        /// Number of cards in the current hand; it is 0 after construction or clear, and GetRankHi
        /// reads only this many cards.
        /// </summary>
        private int m_nCount = 0;
        /// <summary>
        /// Indexed [suit, number] and rebuilt from scratch on each GetRankHi call.
        /// </summary>
        private IXS_ARRAY_CARD[,] m_rCard = new IXS_ARRAY_CARD[_e_card.CARD_SUIT_COUNT, _e_card.CARD_ONE_SUIT_CARD_CNT];
        private IXS_POKER_CARD m_rHi = new IXS_POKER_CARD();

        //--------------------------------------------------------------
        // public member function
        //--------------------------------------------------------------
        public CXPoker() 
        {
            for (int nSuit = 0; nSuit < _e_card.CARD_SUIT_COUNT; nSuit++)
            {
                for (int nIdx = 0; nIdx < _e_card.CARD_ONE_SUIT_CARD_CNT; nIdx++)
                {
                    // Each cell is allocated here because the array starts out holding null
                    // references, and clear_rCard and GetRankHi call members on every cell.
                    m_rCard[nSuit, nIdx] = new IXS_ARRAY_CARD();
                }
            }

            clear(); 
        }
        ~CXPoker() { }

        public void clear()
        {
            m_nCount = 0;
            m_rHi.clear();
            clear_rCard();
        }

        public bool get_poker_hand(ref _e_pkhand o_pkHand_, ref _e_card_number o_top_card_num_)
        {
            // A count of 0 means PokerHand has not accepted a hand since the last clear, so there
            // is nothing to report.
            if (0 >= GetCount())
                return false;

            o_pkHand_ = GetCardHi().pkHand;
            o_top_card_num_ = GetCardTopHi_Number();

            return true;
        }
        //--------------------------------------------------------------

        private void clear_rCard()
        {
            for (int nSuit = 0; nSuit < _e_card.CARD_SUIT_COUNT; nSuit++)
            {
                for (int nIdx = 0; nIdx < _e_card.CARD_ONE_SUIT_CARD_CNT; nIdx++)
                {
                    m_rCard[nSuit, nIdx].clear();
                }
            }
        }

        public IXS_POKER_CARD GetCardHi()
        {
            return m_rHi;
        }

        public int GetCount()
        {
            return m_nCount;
        }

        private ushort GetCardTopHi()
        {
            return m_rHi.cTop;
        }

        public _e_card_number GetCardTopHi_Number()
        {
            _e_card_number card_num_ = _e_card_number.CARD_NUM_A;
            // Example: cTop 38 gives 38 % 13 = 12, the king; any ace gives 0, which is reported as
            // CARD_NUM_A_TOP instead so the ace reads as high.
            card_num_ = (_e_card_number)(GetCardTopHi() % _e_card.CARD_ONE_SUIT_CARD_CNT);

            if (card_num_ != _e_card_number.CARD_NUM_A)
                return card_num_;

            return _e_card_number.CARD_NUM_A_TOP;
        }

        /// <summary>
        /// Finds the best made hand among the first m_nCount cards, sets m_rHi.pkHand and writes
        /// its cards, highest first, into cCardArrange and cCardOrgPos. It returns how many cards
        /// it wrote: 5 for straights, flushes, full houses and straight flushes, 4 for four card
        /// and two pair, 3 for three card, 2 for one pair and 0 when nothing is made. In that last
        /// case pkHand keeps the value set by PokerHand's clear.
        /// </summary>
        private int GetRankHi(ushort[] pCard)
        {
            int i = 0;
            int n;
            int nCardSuit;
            int nCardNum;
            int[] nSuitCnt = new int[_e_card.CARD_SUIT_COUNT];
            int[] nCardNumCnt = new int[_e_card.CARD_ONE_SUIT_CARD_CNT];
            // Number index 9 is the ten, since 0 is the ace and 1 is the two.
            const int NUM_TEN = 9;

            Array.Clear(nSuitCnt, 0, _e_card.CARD_SUIT_COUNT);
            Array.Clear(nCardNumCnt, 0, _e_card.CARD_ONE_SUIT_CARD_CNT);

            // Clearing the grid first keeps flags from a previous hand from leaking into this one.
            clear_rCard();
            for (n = 0; n < m_nCount; n++)
            {
                nCardSuit = _e_card.CX_CARD_SUIT(pCard[n]);
                // Codes from 52 up wrap around: 52 counts as suit 0, number 0.
                nCardNum = pCard[n] % _e_card.CARD_ONE_SUIT_CARD_CNT;
                nSuitCnt[nCardSuit]++;

                /// @brief < 카드숫자 갯수
                nCardNumCnt[nCardNum]++;
                // If a code repeats, the counts rise twice but the cell keeps only the later
                // position.
                m_rCard[nCardSuit, nCardNum].fCard = 1;

                // 카드 저장 위치는 0~6
                m_rCard[nCardSuit, nCardNum].OrgPos = (byte)n;
                m_rCard[nCardSuit, nCardNum].OrgCard = pCard[n];
            }


            int[] pairCnt = { 0, 0 }; // 원페어, 투페어
            int[] threeCnt = { 0 }; // 트리플
            int[] fourCnt = { 0 }; // 포카드
            // Seven cards hold at most three pairs and two triples, which these sizes cover.
            int[] pairList = new int[4];
            int[] threeList = new int[2];
            int[] fourList = new int[2];


            // 2 = one pair
            // 3 = three card
            // 4 = four card
            for (n = 13; n > 0; n--)
            {
                // n runs from 13 down to 1, so n % 13 visits the ace (0) first and then king down
                // to two, leaving each list ordered high to low with the ace highest.
                nCardNum = n % _e_card.CARD_ONE_SUIT_CARD_CNT;
                if (2 == nCardNumCnt[nCardNum])
                {
                    pairList[pairCnt[0]] = nCardNum;
                    pairCnt[0]++;
                }
                else if (3 == nCardNumCnt[nCardNum])
                {
                    threeList[threeCnt[0]] = nCardNum;
                    threeCnt[0]++;
                }
                else if (4 == nCardNumCnt[nCardNum])
                {
                    fourList[fourCnt[0]] = nCardNum;
                    fourCnt[0]++;
                }
            }

            // View Card
            for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
            {
                // The suit index starts at 13 / 4 = 3 (spade) and counts down to clover. With at
                // most seven cards only one suit can reach five, so the break below stops after
                // that suit whether or not a straight flush was found.
                if (5 <= nSuitCnt[nCardSuit])
                {
                    // 1.RoyalFlush
                    // 2.StraightFlush
                    for (nCardNum = NUM_TEN; 0 <= nCardNum; --nCardNum)
                    {
                        // The window starting at 9 wraps (13 % 13 = 0) to form ten through ace;
                        // the window at 0 is ace through five.
                        if (0 < m_rCard[nCardSuit, (nCardNum + 4) % 13].fCard &&
                            0 < m_rCard[nCardSuit, nCardNum + 3].fCard &&
                            0 < m_rCard[nCardSuit, nCardNum + 2].fCard &&
                            0 < m_rCard[nCardSuit, nCardNum + 1].fCard &&
                            0 < m_rCard[nCardSuit, nCardNum].fCard)
                        {
                            if (NUM_TEN == nCardNum)
                                m_rHi.pkHand = _e_pkhand.CX_PKHAND_ROYALFLUSH;
                            else
                                m_rHi.pkHand = _e_pkhand.CX_PKHAND_STRAIGHTFLUSH;

                            // Cards are copied from the top of the window down: a royal flush
                            // gives A, K, Q, J, 10, while the wheel gives 5, 4, 3, 2, A, so its
                            // cTop is the five.
                            for (n = (nCardNum + 4); nCardNum <= n; n--)
                            {
                                m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, n % 13].OrgPos;
                                m_rHi.cCardArrange[i] = m_rCard[nCardSuit, n % 13].OrgCard;
                                i++;
                            }
                            return i;
                        }
                    }
                    break;
                }
            }

            // 3.FourCard
            if (0 < fourCnt[0])
            {
                // Four card is checked before flush, so a plain flush found above falls through to
                // here first.
                m_rHi.pkHand = _e_pkhand.CX_PKHAND_FOURCARD;
                nCardNum = fourList[0];
                // No fCard test is needed because four of a kind means every suit holds that
                // number.
                for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                {
                    m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                    m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                    i++;
                }
                return i;
            }
            // 4.FullHouse (2장 이상 중복 조합 가능)
            else if ((0 < threeCnt[0] && 0 < pairCnt[0]) || 2 <= threeCnt[0])
            {
                // Two triples also make a full house: the higher triple supplies three cards and
                // the lower one supplies two.
                m_rHi.pkHand = _e_pkhand.CX_PKHAND_FULLHOUSE;
                nCardNum = threeList[0];

                //3장
                for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                {
                    if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                    {
                        m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                        m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                        i++;
                    }
                }

                // 2장 추가
                if (2 <= threeCnt[0])
                {
                    nCardNum = threeList[1];
                    int _2cardcheck = 0;

                    for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                    {
                        if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                        {
                            m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                            m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                            i++;
                            _2cardcheck++;
                            // Only two cards of the second triple are taken; its third card is
                            // left for the kicker pass in PokerHand.
                            if (2 <= _2cardcheck)
                                break;
                        }
                    }
                }
                // < 1장 추가
                else
                {
                    // With one triple and several pairs, the highest pair is used.
                    nCardNum = pairList[0];
                    for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                    {
                        if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                        {
                            m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                            m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                            i++;
                        }
                    }
                }
                return i;
            }
            else
            {
                // 5.Flush
                for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                {
                    // Only a suit with five or more cards can enter, and the inner loop returns on
                    // the fifth card, so a flush always returns from here.
                    if (5 <= nSuitCnt[nCardSuit])
                    {
                        m_rHi.pkHand = _e_pkhand.CX_PKHAND_FLUSH;
                        // Starting at 13 makes the ace (13 % 13 = 0) come first, then king down to
                        // two, keeping the five highest cards of the suit.
                        for (nCardNum = _e_card.CARD_ONE_SUIT_CARD_CNT; 0 < nCardNum; nCardNum--)
                        {
                            if (0 < m_rCard[nCardSuit, nCardNum % 13].fCard)
                            {
                                m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum % 13].OrgPos;
                                m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum % 13].OrgCard;
                                i++;
                                if (5 == i)
                                    return i;
                            }
                        }
                    }
                }

                // 6.Straight
                if (5 <= m_nCount)
                {
                    // Same windows as the straight flush check, but tested against number counts
                    // across all suits.
                    for (nCardNum = NUM_TEN; 0 <= nCardNum; nCardNum--)
                    {
                        if (0 < nCardNumCnt[(nCardNum + 4) % 13] &&
                            0 < nCardNumCnt[nCardNum + 3] &&
                            0 < nCardNumCnt[nCardNum + 2] &&
                            0 < nCardNumCnt[nCardNum + 1] &&
                            0 < nCardNumCnt[nCardNum])
                        {
                            m_rHi.pkHand = _e_pkhand.CX_PKHAND_STRAIGHT;
                            for (n = nCardNum + 4; nCardNum <= n; n--)
                            {
                                // For each number, the first suit found wins, searched in the
                                // order spade, heart, diamond, clover, so exactly one card per
                                // rank is written.
                                for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                                {
                                    if (0 < m_rCard[nCardSuit, n % 13].fCard)
                                    {
                                        m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, n % 13].OrgPos;
                                        m_rHi.cCardArrange[i] = m_rCard[nCardSuit, n % 13].OrgCard;
                                        i++;
                                        break;
                                    }
                                }
                            }
                            return i;
                        }
                    }
                }

                // 7.ThreeCard
                if (0 < threeCnt[0])
                {
                    // Only one triple can reach here, since two would have made a full house.
                    m_rHi.pkHand = _e_pkhand.CX_PKHAND_THREECARD;
                    nCardNum = threeList[0];
                    for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                    {
                        if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                        {
                            m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                            m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                            i++;
                        }
                    }
                    return i;
                }
                // 8.TwoPaire
                else if (2 <= pairCnt[0])
                {
                    // The two highest pairs are used; with three pairs, the lowest pair's cards
                    // are left for the kicker pass.
                    m_rHi.pkHand = _e_pkhand.CX_PKHAND_TWOPAIR;
                    for (int cnt = 0; cnt < 2; cnt++)
                    {
                        nCardNum = pairList[cnt];
                        for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                        {
                            if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                            {
                                m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                                m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                                i++;
                            }
                        }
                    }
                    return i;
                }
                // 9.OnePair
                else if (1 == pairCnt[0])
                {
                    m_rHi.pkHand = _e_pkhand.CX_PKHAND_ONEPAIR;
                    nCardNum = pairList[0];
                    for (nCardSuit = _e_card.CARD_ONE_SUIT_CARD_CNT / 4; nCardSuit >= 0; nCardSuit--)
                    {
                        if (0 < m_rCard[nCardSuit, nCardNum].fCard)
                        {
                            m_rHi.cCardOrgPos[i] = m_rCard[nCardSuit, nCardNum].OrgPos;
                            m_rHi.cCardArrange[i] = m_rCard[nCardSuit, nCardNum].OrgCard;
                            i++;
                        }
                    }
                    return i;
                }
            }
            // High card: nothing is written, so every card is placed by PokerHand's kicker pass.
            return i;
        }

        /// <summary>
        /// Evaluates card_cnt_ codes from card_ary_ into m_rHi and returns false, leaving the
        /// previous state untouched, when the count is out of range.
        /// </summary>
        public bool PokerHand(ushort[] card_ary_, int card_cnt_)
        {
            // The lower bound is 0 + 1 = 1 and the upper bound excludes 8, so counts 1 through 7
            // are accepted.
            if (card_cnt_ < _e_card.CARD_SUIT_CLOVER + _e_card.CARD_SUIT_DIAMOND || card_cnt_ >= _e_card.MAX_HAND_CARD_COUNT) return false;
            int i, j, RankI;
            // Marks input positions that are already placed in the arranged order.
            byte[] cFlag = new byte[_e_card.MAX_HAND_CARD_COUNT];
            Array.Clear(cFlag, 0, _e_card.MAX_HAND_CARD_COUNT);
            m_rHi.clear();
            // m_nCount must be set before GetRankHi, which loops over exactly this many cards.
            m_nCount = card_cnt_;

            /// @brief < Copy
            for (i = 0; i < card_cnt_; i++)
            {
                m_rHi.cCard[i] = card_ary_[i];
            }

            RankI = GetRankHi(card_ary_);

            // Every card chosen by GetRankHi is flagged so the kicker pass skips it.
            for (i = 0; i < RankI; i++)
            {
                cFlag[m_rHi.cCardOrgPos[i]] = 1;
            }

            /// @note 1 phase : 원본 7장 순서를 유지하면서 Arrange
            for (j = RankI; j < card_cnt_; j++)
            {
                ushort temp1, temp2;
                temp2 = 0;
                // The fallback index is only a default; an unplaced card always remains while j <
                // card_cnt_, so the scan below overwrites it.
                temp1 = (ushort)(card_cnt_ - 1);
                for (i = 0; i < card_cnt_; i++)
                {
                    if (0 == cFlag[i])
                    {
                        // An unplaced ace is taken at once, so aces rank above every other kicker.
                        if (0 == (byte)(card_ary_[i] % _e_card.CARD_ONE_SUIT_CARD_CNT))
                        {
                            temp1 = (ushort)i;
                            break;
                        }
                        else if (temp2 < (byte)(card_ary_[i] % _e_card.CARD_ONE_SUIT_CARD_CNT))
                        {
                            // The strict comparison keeps the earliest input position among equal
                            // numbers, so ties follow the original order.
                            temp2 = (ushort)(card_ary_[i] % _e_card.CARD_ONE_SUIT_CARD_CNT);
                            temp1 = (ushort)i;
                        }
                    }
                }
                cFlag[temp1] = 1;
                // Example: for input K, 3, A, 7 with no made hand, the kicker order is A, K, 7, 3.
                m_rHi.cCardOrgPos[RankI] = temp1;
                m_rHi.cCardArrange[RankI] = card_ary_[temp1];
                RankI++;
            }
            // cTop is the first card of the made hand, or the highest kicker when nothing is made.
            m_rHi.cTop = m_rHi.cCardArrange[0];

            return true;
        }

        /// <summary>
        /// Returns true only when this hand beats poker_; a tie or a loss returns false.
        /// o_kicker_card_pos_ receives the input index, in this hand, of the first card that
        /// decided the comparison, or -1 when the category decided it or nothing differed.
        /// </summary>
        public bool CompareHi(ref int o_kicker_card_pos_, CXPoker poker_, int nCount)
        {
            o_kicker_card_pos_ = -1;
            int kicker_arrange_pos_ = 0;

            int n = CompareHi(ref kicker_arrange_pos_, GetCardHi().cCardArrange, GetCardHi().pkHand, poker_.GetCardHi().cCardArrange, poker_.GetCardHi().pkHand, nCount);

            // The arranged index is translated through cCardOrgPos back to the card's position in
            // the array originally passed to PokerHand.
            if (0 <= kicker_arrange_pos_ && nCount > kicker_arrange_pos_)
            {
                o_kicker_card_pos_ = GetCardHi().cCardOrgPos[kicker_arrange_pos_];
            }

            // 승무패
            if (0 >= n) return false;

            return true;
        }

        /// <summary>
        /// Returns a positive value when hand 1 wins, negative when hand 2 wins and 0 on a tie,
        /// judged first by the numeric order of the _e_pkhand values.
        /// </summary>
        public int CompareHi(ref int o_kicker_ArrangeCardPos_, ushort[] pCard1, _e_pkhand dwResult1, ushort[] pCard2, _e_pkhand dwResult2, int nCount)
        {
            int x;
            int temp1;
            int temp2;

            int dwCompare = (int)dwResult1 - (int)dwResult2;
            o_kicker_ArrangeCardPos_ = -1;

            if (0 == dwCompare)
            {
                // Cards are compared only when both hands have the same category, position by
                // position in arranged order, and the first difference decides.
                for (x = 0; x < nCount; x++)
                {
                    temp1 = pCard1[x] % 13;
                    temp2 = pCard2[x] % 13;

                    // Number 0 (ace) becomes 13, above the king's 12. Cleared slots past the dealt
                    // cards also hold 0, so they are read as aces here.
                    if (0 == temp1)
                        temp1 = 13;
                    if (0 == temp2)
                        temp2 = 13;

                    // Example: one pair A, A, K against A, A, Q differs at x = 2, where 12 - 11 =
                    // 1, and the kicker position is 2.
                    dwCompare = temp1 - temp2;

                    if (0 != dwCompare)
                    {
                        o_kicker_ArrangeCardPos_ = x;
                        break;
                    }
                }
            }

            // The result carries the size of the gap, not just its sign, so callers should test
            // only whether it is above, below or equal to 0.
            return dwCompare;
        }
    }
}
