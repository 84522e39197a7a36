/*
 * Card ranks and poker hand categories held as integer enums.
 */
using System;

namespace PokerDll
{
	public enum _e_card_number : Int32
	{
		CARD_NUM_A = 0,
		CARD_NUM_2 = (CARD_NUM_A + 1),
		CARD_NUM_3 = (CARD_NUM_2 + 1),
		CARD_NUM_4 = (CARD_NUM_3 + 1),
		CARD_NUM_5 = (CARD_NUM_4 + 1),
		CARD_NUM_6 = (CARD_NUM_5 + 1),
		CARD_NUM_7 = (CARD_NUM_6 + 1),
		CARD_NUM_8 = (CARD_NUM_7 + 1),
		CARD_NUM_9 = (CARD_NUM_8 + 1),
		CARD_NUM_10 = (CARD_NUM_9 + 1),
		CARD_NUM_J = (CARD_NUM_10 + 1),
		CARD_NUM_Q = (CARD_NUM_J + 1),
		CARD_NUM_K = (CARD_NUM_Q + 1),
		/// <summary>
		/// Ranks run from ace at 0 up to king at 12, so this second ace entry takes 13 and ranks
		/// above the king.
		/// </summary>
		CARD_NUM_A_TOP = (CARD_NUM_K + 1)
	}

	public enum _e_pkhand : UInt32
	{
		/// <summary>
		/// Each hand is a single bit, from one pair at 8 up to royal flush at 2048. A stronger hand
		/// in standard poker order always has a larger value, and the values can also be combined
		/// in one UInt32 mask. Bits 0 to 2 have no name.
		/// </summary>
		CX_PKHAND_ROYALFLUSH = (1 << 11),
		CX_PKHAND_STRAIGHTFLUSH = (1 << 10),
		CX_PKHAND_FOURCARD = (1 << 9),
		CX_PKHAND_FULLHOUSE = (1 << 8),
		CX_PKHAND_FLUSH = (1 << 7),
		CX_PKHAND_STRAIGHT = (1 << 6),
		CX_PKHAND_THREECARD = (1 << 5),
		CX_PKHAND_TWOPAIR = (1 << 4),
		CX_PKHAND_ONEPAIR = (1 << 3),
		CX_PKHAND_NONE = 0,
	}
}
