namespace PokerDll
{
    public class _e_card
    {
        /// @brief < 한 덱의 카드 수
        public const int CARD_DECK_TOTAL = 52;
        /// <summary>
        /// Cards are encoded as suit * 13 + number, so 0..12 are clovers and 39..51 are spades.
        /// </summary>
        public const int CARD_ONE_SUIT_CARD_CNT = 13;

        /// @brief < 문양 갯수
        public const int CARD_SUIT_COUNT = 4;

        /// @brief < 문양 0(클로버)
        public const int CARD_SUIT_CLOVER = 0;

        /// @brief < 문양 1(다이아몬드)
        public const int CARD_SUIT_DIAMOND = 1;

        /// @brief < 문양 2(하트)
        public const int CARD_SUIT_HEART = 2;

        /// @brief < 문양 3(스페이드)
        public const int CARD_SUIT_SPADE = 3;

        /// <summary>
        /// The special faces take 52 to 54, just past the deck, so they never collide with a real
        /// card.
        /// </summary>
        public const int CARD_BLANK = CARD_DECK_TOTAL;
        public const int CARD_BACK = CARD_DECK_TOTAL + 1;
        public const int CARD_JOKER = CARD_DECK_TOTAL + 2;

        public const int MAX_HAND_CARD_COUNT = 8;

        public static int CX_CARD_SUIT(int card)  // 카드 문양
        {
            return (card % CARD_DECK_TOTAL) / CARD_ONE_SUIT_CARD_CNT;
        }
    }
}
