/*
 * Represents one playing card as a rank and suit pair, with Back/Back as the face-down default. A
 * card can be built from enum values, from a packed ushort decoded by CardDefine, or from two
 * characters such as "Ah". The same Set overloads also let an existing instance be reused. Image
 * file names and text keys are derived from the pair, and the face-down card maps to a back image
 * or to null. Equality and the ordering operators look at rank only, while Equals(number, suit)
 * and IsBack check both fields.
 */
namespace RALVEREL
{
	public class Card
	{
        /// <summary>
        /// Both fields start at Back, so a card built from a string that fails the length check
        /// stays face down.
        /// </summary>
        private CardDefine.Number _number = CardDefine.Number.Back;
        private CardDefine.Suit _suit = CardDefine.Suit.Back;
        
        public CardDefine.Number GetNumber() 
        { 
            return _number; 
        } 
        public CardDefine.Suit GetSuit() 
        { 
            return _suit; 
        }

        /// <summary>
        /// Checks rank and suit together, unlike Equals(Card) and the == operator, which compare
        /// rank alone.
        /// </summary>
        public bool Equals(CardDefine.Number number, CardDefine.Suit suit)
        {
            return (_number == number && _suit == suit);
        }

        /// <summary>
        /// True only when both fields are Back. A card with just one Back field counts as face up
        /// here and in the image-name methods.
        /// </summary>
        public bool IsBack()
        {
            if (_number != CardDefine.Number.Back || _suit != CardDefine.Suit.Back)
                return false;
            return true;
        }

        /// <summary>
        /// Packs suit and rank into one number through CardDefine. Set(ushort) reads such a number
        /// back through CardDefine's number and suit decoders.
        /// </summary>
        public ushort GetValue() 
        { 
            return CardDefine.GetCardValue(_suit, _number); 
        }

		public Card(CardDefine.Number number_, CardDefine.Suit suit_)
		{
			Set(number_, suit_);
		}

		public Card(string cardString_)
		{
			Set(cardString_);
		}
		public Card(ushort cardNo_)
		{
			Set(cardNo_);
		}

		public void Clear()
		{
			_number = CardDefine.Number.Back;
			_suit = CardDefine.Suit.Back;
		}

        public void Set(CardDefine.Number number_, CardDefine.Suit suit_)
        {
			_number = number_;
			_suit = suit_;
        }

		public void Set(ushort cardNo_)
		{
			_number = CardDefine.GetCardNumber(cardNo_);
			_suit = CardDefine.GetCardSuit(cardNo_);
		}

        /// <summary>
        /// Only None makes a card invalid, so the default Back/Back card passes this check.
        /// </summary>
        public bool IsVaild()
        {
            if (_number == CardDefine.Number.None || _suit == CardDefine.Suit.None)
                return false;
            return true;
        }

        /// <summary>
        /// Reads the first character as rank and the second as suit, ignoring case for letters. 'T'
        /// stands for ten, so "Td" gives _10 and Dia. Characters after the second are ignored.
        /// </summary>
        public void Set(string cardString_)
        {
			// A null string or one shorter than two characters returns at once and leaves the card
			// unchanged.
			if (cardString_ == null || cardString_.Length == 0 || cardString_.Length < 2)
            {
                return;
			}


			// An unrecognized rank character leaves _number as it was, but the suit is still
			// parsed. On a fresh card, "Xh" therefore yields a Back rank with a Heart suit.
			if (cardString_[0] == 'A' || cardString_[0] == 'a')
			{
				_number = CardDefine.Number._A;
			}
			else if (cardString_[0] == 'K' || cardString_[0] == 'k')
			{
				_number = CardDefine.Number._K;
			}
			else if (cardString_[0] == 'Q' || cardString_[0] == 'q')
			{
				_number = CardDefine.Number._Q;
			}
			else if (cardString_[0] == 'J' || cardString_[0] == 'j')
			{
				_number = CardDefine.Number._J;
			}
			else if (cardString_[0] == 'T' || cardString_[0] == 't')
			{
				_number = CardDefine.Number._10;
			}
			else if (cardString_[0] == '9')
			{
				_number = CardDefine.Number._9;
			}
			else if (cardString_[0] == '8')
			{
				_number = CardDefine.Number._8;
			}
			else if (cardString_[0] == '7')
			{
				_number = CardDefine.Number._7;
			}
			else if (cardString_[0] == '6')
			{
				_number = CardDefine.Number._6;
			}
			else if (cardString_[0] == '5')
			{
				_number = CardDefine.Number._5;
			}
			else if (cardString_[0] == '4')
			{
				_number = CardDefine.Number._4;
			}
			else if (cardString_[0] == '3')
			{
				_number = CardDefine.Number._3;
			}
			else if (cardString_[0] == '2')
			{
				_number = CardDefine.Number._2;
			}

			// An unrecognized suit character likewise leaves _suit untouched.
			if (cardString_[1] == 'S' || cardString_[1] == 's')
			{
                _suit = CardDefine.Suit.Spade;
			}
			else if (cardString_[1] == 'D' || cardString_[1] == 'd')
			{
                _suit = CardDefine.Suit.Dia;
			}
			else if (cardString_[1] == 'H' || cardString_[1] == 'h')
			{
                _suit = CardDefine.Suit.Heart;
			}
			else if (cardString_[1] == 'C' || cardString_[1] == 'c')
			{
                _suit = CardDefine.Suit.Clover;
			}
        }

        /// <summary>
        /// Picks the style from the card style index in the SystemManager settings combined with
        /// this card's suit, then delegates to the overload below.
        /// </summary>
        public string ToHHImageFileName()
		{
			return ToHHImageFileName(CardDefine.GetCardStyle(LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx(), _suit));
		}
		/// <summary>
		/// Only the Back/Back card gets the back image. Any other pair, including one with a None
		/// field, goes to the front image lookup.
		/// </summary>
		public string ToHHImageFileName(CardDefine.Style style)
        {
			// BACK PICTURE
			if (_number == CardDefine.Number.Back && _suit == CardDefine.Suit.Back)
			{
				return CardDefine.GetCardHHBackImageFileName();
			}

			return CardDefine.GetCardHHFrontImageFileName(_suit, _number, style);
		}
		/// <summary>
		/// Uses the same style lookup as ToHHImageFileName, with a category choosing which image
		/// set to name.
		/// </summary>
		public string ToImageFileName(CardDefine.Category category)
		{
			return ToImageFileName(CardDefine.GetCardStyle(LazySingleton<SystemManager>.Instance.Setting.GetCardStyleIdx(), _suit), category);
		}

		public string ToImageFileName(CardDefine.Style style, CardDefine.Category category)
		{
			// BACK PICTURE
			if (_number == CardDefine.Number.Back && _suit == CardDefine.Suit.Back)
			{
				return CardDefine.GetCardBackImageFileName();
			}

			return CardDefine.GetCardFrontImageFileName(_suit, _number, style, category);
        }

		/// <summary>
		/// Compares ranks only, so the ace of spades equals the ace of hearts.
		/// </summary>
		public static bool operator ==(Card a_, Card b_)
		{
			if (a_._number == b_._number)
				return true;
			return false;
		}
		public static bool operator !=(Card a_, Card b_)
		{
			if (a_._number != b_._number)
				return true;
			return false;
		}

		public bool Equals(Card other_)
		{
			return _number == other_._number;
		}

		public override bool Equals(object obj_)
		{
			if (obj_ == null)
			{
				return false;
			}

			return obj_ is Card && Equals((Card)obj_);
		}

		public override int GetHashCode()
		{
			return 0;
		}

		/// <summary>
		/// Ordering follows the underlying values of CardDefine.Number and ignores suit. Two cards
		/// of equal rank but different suits are neither less nor greater than each other.
		/// </summary>
		public static bool operator <(Card a_, Card b_)
		{
			if (a_._number < b_._number)
				return true;
			return false;
		}
		public static bool operator >(Card a_, Card b_)
		{
			if (a_._number > b_._number)
				return true;
			return false;
		}
		public static bool operator <=(Card a_, Card b_)
		{
			if (a_._number <= b_._number)
				return true;
			return false;
		}
		public static bool operator >=(Card a_, Card b_)
		{
			if (a_._number >= b_._number)
				return true;
			return false;
		}

		/// <summary>
		/// Appends a lowercase suit letter to CardDefine's rank text, so a diamond adds "d". Back
		/// and None suits add nothing.
		/// </summary>
		public override string ToString()
		{
			string stringTemp = CardDefine.ToString(_number);
			if (_suit == CardDefine.Suit.Spade)
				stringTemp += "s";
			else if (_suit == CardDefine.Suit.Dia)
				stringTemp += "d";
			else if (_suit == CardDefine.Suit.Heart)
				stringTemp += "h";
			else if (_suit == CardDefine.Suit.Clover)
				stringTemp += "c";

			return stringTemp;
		}

		/// <summary>
		/// Returns null for the face-down card and otherwise a ggi_Show key naming the suit. A suit
		/// outside the four known ones yields an empty string.
		/// </summary>
		public string ToHHString_Multitable_Suit(bool hand_history_yn_ = false)
		{
			string stringTemp = "";

			if (_number == CardDefine.Number.Back && _suit == CardDefine.Suit.Back)
				return null;

			if (_suit == CardDefine.Suit.Spade)
				stringTemp = "ggi_ShowSpade";
			else if (_suit == CardDefine.Suit.Dia)
				stringTemp = "ggi_ShowDiamond";
			else if (_suit == CardDefine.Suit.Heart)
				stringTemp = "ggi_ShowHeart";
			else if (_suit == CardDefine.Suit.Clover)
				stringTemp = "ggi_ShowClover";

			return stringTemp;
		}

		/// <summary>
		/// Follows the same pattern for rank: null when face down, ggi_Show plus the rank label for
		/// A through 2, and an empty string for any other rank, such as None.
		/// </summary>
		public string ToHHString_Multitable_Number(bool hand_history_yn_ = false)
		{
			string stringTemp = "";

			if (_number == CardDefine.Number.Back && _suit == CardDefine.Suit.Back)
				return null;

			if (_number == CardDefine.Number._A)
			{
				stringTemp += "ggi_ShowA";
			}
			else if (_number == CardDefine.Number._K)
			{
				stringTemp += "ggi_ShowK";
			}
			else if (_number == CardDefine.Number._Q)
			{
				stringTemp += "ggi_ShowQ";
			}
			else if (_number == CardDefine.Number._J)
			{
				stringTemp += "ggi_ShowJ";
			}
			else if (_number == CardDefine.Number._10)
			{
				stringTemp += "ggi_Show10";
			}
			else if (_number == CardDefine.Number._9)
			{
				stringTemp += "ggi_Show9";
			}
			else if (_number == CardDefine.Number._8)
			{
				stringTemp += "ggi_Show8";
			}
			else if (_number == CardDefine.Number._7)
			{
				stringTemp += "ggi_Show7";
			}
			else if (_number == CardDefine.Number._6)
			{
				stringTemp += "ggi_Show6";
			}
			else if (_number == CardDefine.Number._5)
			{
				stringTemp += "ggi_Show5";
			}
			else if (_number == CardDefine.Number._4)
			{
				stringTemp += "ggi_Show4";
			}
			else if (_number == CardDefine.Number._3)
			{
				stringTemp += "ggi_Show3";
			}
			else if (_number == CardDefine.Number._2)
			{
				stringTemp += "ggi_Show2";
			}

			return stringTemp;
		}
    }
}
