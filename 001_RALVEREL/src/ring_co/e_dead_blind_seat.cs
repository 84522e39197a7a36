/*
 * Byte codes telling why a seat carries a dead blind, with none at zero.
 */
namespace RALVEREL.ring_co
{
	public enum e_dead_blind_seat : byte
	{
		none = 0,
		DeadBlindSeat_Leave = 1,
		DeadBlindSeat_Sitout = 2,
	}
}
