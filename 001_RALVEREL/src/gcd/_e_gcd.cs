/*
 * Table option, chat, straddle and time bank codes. Every enum here starts with none at zero.
 */
namespace RALVEREL.gcd
{
	public enum _e_user_option : int
	{
		none = 0,
		WaitForBB = 1,
		sitout_next_turn = 2,
		StandUp_NextHand = 3,
		first_straddler = 4,
	}

	public enum _e_chat : byte
	{
		none = 0,
		emoji = 1,
		chat_bubble = 2,
	}

	public enum _e_straddle_bubble : byte
	{
		none  = 0,
		straddle  = 1,
		no_look_allin  = 2,
	}

	public enum _e_time_bank_state : byte
	{
		none = 0,
		reserve = 1,
		start = 2,
	}
}
