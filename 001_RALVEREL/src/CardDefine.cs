/*
 * Encodes playing cards as numbers and maps suits, ranks, games and card styles to codes, words
 * and image file names. A card value is suit * 13 + rank for the 52 open cards, and 53 stands for
 * a face-down card. GetCardValue builds a value, and GetCardSuit and GetCardNumber take it apart.
 * Front image names combine a style picked from the settings' card style index, a category, and
 * the suit and rank letters.
 */
using System.ComponentModel;
using UnityEngine;

namespace RALVEREL
{
    public static class CardDefine
    {
        /// <summary>
        /// The placeholders are the style number, the category number, the suit letter and the rank
        /// letter; Style.WhiteFour, Category.Basic, Dia and _J give "T2_C1_DJ".
        /// </summary>
        public const string CardFileFormat = "T{0}_C{1}_{2}{3}";	// T1_C1_CJ.png
        public const string CardHHFileFormat = "T{0}_HH_{1}{2}";    // T1_HH_CJ.png
        private const string CardFileFormat_Squeeze = "board_card_{0}_{1}";	// board_card_C_J.png

        public const ushort _CardSuitCount = 4;
        public const ushort _CardNumberCount = 13;
        public const ushort _CommunityCardCount = 5;

        /// <summary>
        /// HighCard starts at 0 and each later hand has the next higher value; None is -1.
        /// </summary>
        public enum Hands
        {
            None = -1,
            HighCard,
            OnePair,
            TwoPair,
            ThreeOfaKind,
            Straight,
            Flush,
            FullHouse,
            FourOfaKind,
            StraightFlush,
            RoyalStraightFlush
        }

        public enum ColorType
        {
            Normal,
            Grey,
        }

        public enum Face
        {
            Front,
            Back
        }

        /// <summary>
        /// Only reachable as a static call such as CardDefine.ToString(n), because written as
        /// n.ToString() the enum's own instance ToString is chosen over an extension. Unlike
        /// GetNumberString, it returns an empty string for Back and None.
        /// </summary>
        public static string ToString(this Number number)
        {
            switch (number)
            {
                case CardDefine.Number._A:
                    return "A";
                case CardDefine.Number._K:
                    return "K";
                case CardDefine.Number._Q:
                    return "Q";
                case CardDefine.Number._J:
                    return "J";
                case CardDefine.Number._10:
                    return "T";
                case CardDefine.Number._9:
                    return "9";
                case CardDefine.Number._8:
                    return "8";
                case CardDefine.Number._7:
                    return "7";
                case CardDefine.Number._6:
                    return "6";
                case CardDefine.Number._5:
                    return "5";
                case CardDefine.Number._4:
                    return "4";
                case CardDefine.Number._3:
                    return "3";
                case CardDefine.Number._2:
                    return "2";
            }

            return string.Empty;
        }

        /// <summary>
        /// Example: value 38 gives 38 % 52 / 13 = 2, which is Heart; value 53 is a face-down card
        /// and returns Suit.Back.
        /// </summary>
        public static Suit GetCardSuit(ushort cardValue_) { if (53 == cardValue_) { return Suit.Back; } return (Suit)(cardValue_ % 52 / 13); }
        /// <summary>
        /// Example: value 38 gives 38 % 13 = 12, which is _K, so the pair round-trips through
        /// GetCardValue.
        /// </summary>
        public static Number GetCardNumber(ushort cardValue_) { if (53 == cardValue_) { return Number.Back; } return (Number)(cardValue_ % 13); }

        /// <summary>
        /// True for 0 to 51, the face-up cards; 53 and any other value give false.
        /// </summary>
        public static bool is_open_card(ushort cardValue_) { if (0 <= cardValue_ && cardValue_ < 52) { return true; } return false; }

        public static ushort GetCardValue(Suit suit_, Number number_)
        {
            if (Suit.Back == suit_ || Number.Back == number_)
            {
                return 53;
            }

            // Inverse of GetCardSuit and GetCardNumber: Heart and _K give 2 * 13 + 12 = 38. If
            // either part is Back, the result is 53.
            return (ushort)((int)suit_ * 13 + (int)number_);
        }

        /// <summary>
        /// Returns the hole card count for each listed game, grouping the HL variants with their
        /// plain versions; any other game gives 0.
        /// </summary>
        public static byte GetHoleCardCount(_e_game game_)
        {
            switch (game_)
            {
                case _e_game.Holdem:
                case _e_game.SixPlusHo:
                    return 2;
                case _e_game.Omaha4:
                case _e_game.Omaha4HL:
                    return 4;
                case _e_game.Omaha5:
                case _e_game.Omaha5HL:
                    return 5;
                case _e_game.Omaha6:
                case _e_game.Omaha6HL:
                    return 6;
            }
            ;
            return 0;
        }

        // Number String
        public static string GetNumberString(Number number_)
        {
            // Uses the same letters as the file names, with T for ten; Back gives "back", and None
            // or any unlisted value gives "N".
            switch (number_)
            {
                case Number._A:
                    return "A";
                case Number._2:
                    return "2";
                case Number._3:
                    return "3";
                case Number._4:
                    return "4";
                case Number._5:
                    return "5";
                case Number._6:
                    return "6";
                case Number._7:
                    return "7";
                case Number._8:
                    return "8";
                case Number._9:
                    return "9";
                case Number._10:
                    return "T";
                case Number._J:
                    return "J";
                case Number._Q:
                    return "Q";
                case Number._K:
                    return "K";
                case Number.Back:
                    return "back";
            }

            return "N";
        }

        public static string GetSuitString(Suit suit_)
        {
            // Returns the single-letter suit code used in file names; Back, None or any other
            // value gives "N".
            switch (suit_)
            {
                case Suit.Clover:
                    return "C";
                case Suit.Dia:
                    return "D";
                case Suit.Heart:
                    return "H";
                case Suit.Spade:
                    return "S";
            }

            return "N";
        }

        // 카드 버전
        public enum Variation
        {
            Max = 4,
            Variation_0 = 1,
            Variation_1,
            Variation_2,
        }

        public enum Number
        {
            /// <summary>
            /// Ranks run from _A at 0 to _K at 12, matching the remainder cardValue % 13 in
            /// GetCardNumber; Back is 13.
            /// </summary>
            _A,
            _2,
            _3,
            _4,
            _5,
            _6,
            _7,
            _8,
            _9,
            _10,
            _J,
            _Q,
            _K,
            Back,
            [Description("Not Completed")]
            None = -1,
        }

        public enum Suit
        {
            /// <summary>
            /// Clover to Spade are 0 to 3, the quotient in GetCardSuit and the multiplier in
            /// GetCardValue.
            /// </summary>
            Clover,
            Dia,
            Heart,
            Spade,
            Back,
            None = -1,
        }

        /// <summary>
        /// Games for which IsSixCard is true use the SmallNumber image category; all other games
        /// use Basic.
        /// </summary>
        public static Category ToCategory(this _e_game game)
        {
            if (game.IsSixCard())
                return Category.SmallNumber;

            return Category.Basic;
        }

        public static string GetCardHHBackImageFileName()
        {
            return "HH_Back";
        }

        public static string GetCardBackImageFileName()
        {
            return "back";
        }

        /// <summary>
        /// Fills CardHHFileFormat with the style number, suit letter and rank letter; for example,
        /// Style.Basic, Spade and _A give "T1_HH_SA".
        /// </summary>
        public static string GetCardHHFrontImageFileName(Suit suit_, Number number_, Style style)
        {
            return string.Format(CardHHFileFormat, (int)style, GetSuitString(suit_), GetNumberString(number_));
        }

        // 스퀴즈 전용
        public static string GetBoardCardSqueezeFileName(Suit suit_, Number number_, Category category)
        {
            // Returns the same name as the regular front image for the current card style, not a
            // name built from CardFileFormat_Squeeze.
            return GetCardFrontImageFileName(suit_, number_, category);
        }

        public static string GetCardFrontImageFileName(Suit suit_, Number number_, Category category)
        {
            // Reads the card style index from the shared system settings on each call and turns it
            // into a Style for this suit, so a settings change shows up in the next name built.
            return GetCardFrontImageFileName(suit_, number_, GetCardStyle(LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx(), suit_), category);
        }

        // 카드 Class가 작아지는 스몰카드용
        // 카드 이미지 이름 규칙은 [Basic/핸드포함파일 공통]
        public static string GetCardFrontImageFileName(Suit suit_, Number number_, Style style, Category category)
        {
            // Style and category go in as their enum numbers, so Style.DarkFour with
            // Category.SmallNumber becomes a name starting with T3_C2.
            return string.Format(CardFileFormat, (int)style, (int)category, GetSuitString(suit_), GetNumberString(number_));
        }

        public static string GetCardSqueezeImageFileName(Suit suit_, Number number_)
        {
            // Example: Heart and _10 give "board_card_H_T".
            return string.Format(CardFileFormat_Squeeze, GetSuitString(suit_), GetNumberString(number_));
        }

		/// <summary>
		/// Returns the lower-case suit word; None or any other value falls back to the enum member
		/// name.
		/// </summary>
		public static string GetConvertSuitName(Suit suit_)
		{
			switch (suit_)
			{
				case Suit.Clover:
					return "clover";
				case Suit.Dia:
					return "diamond";
				case Suit.Heart:
					return "heart";
				case Suit.Spade:
					return "spade";
				case Suit.Back:
					return "back";
				default:
					return suit_.ToString();
			}
		}

		/// <summary>
		/// Index 0 and any unknown index give Basic. Index 1 gives WhiteFour for Clover and Dia,
		/// and Basic for Heart, Spade and any other suit. Index 2 gives DarkFour for every suit.
		/// </summary>
		public static Style GetCardStyle(int styleIdx, Suit suit_)
        {
			switch (styleIdx)
			{
				case 0:
					return Style.Basic;
				case 1:
					switch (suit_)
					{
						case Suit.Clover:
						case Suit.Dia:
							return Style.WhiteFour;
						case Suit.Heart:
						case Suit.Spade:
							return Style.Basic;
					}

					return Style.Basic;
				case 2:
					return Style.DarkFour;
				default:
					return Style.Basic;
			}
        }

        /// <summary>
        /// Returns the lower-case rank word; None or any other value falls back to the enum member
        /// name.
        /// </summary>
        public static string GetConvertNumber(Number number_)
        {
            switch (number_)
            {
                case Number._A:
                    return "ace";
                case Number._2:
                    return "two";
                case Number._3:
                    return "three";
                case Number._4:
                    return "four";
                case Number._5:
                    return "five";
                case Number._6:
                    return "six";
                case Number._7:
                    return "seven";
                case Number._8:
                    return "eight";
                case Number._9:
                    return "nine";
                case Number._10:
                    return "ten";
                case Number._J:
                    return "jack";
                case Number._Q:
                    return "queen";
                case Number._K:
                    return "king";
                case Number.Back:
                    return "back";
                default:
                    return number_.ToString();
            }
        }

        public enum Style
        {
            Basic = 1,
            WhiteFour = 2,
            DarkFour = 3,
        }

        public enum Category
        {
            Basic = 1,
            SmallNumber = 2,
        }

        public static Color ColorGreyScale = GlobalFunction.GetColor("#646464", "#000000FF");
    }
}
