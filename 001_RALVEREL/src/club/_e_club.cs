/*
 * Byte-backed club enums in which none is always zero.
 */
namespace RALVEREL.club
{
	public enum _e_chip_request : byte
	{
		none = 0,
		club_chip = 1,
		credit = 2,
	}

	public enum _e_trade : byte
	{
		none = 0,
		send_out = 1,
		claim_back = 2,
	}

	public enum _e_approve : byte
	{
		none = 0,
		approve = 1,
		reject = 2,
	}

	/// <summary>
	/// Approve and reject keep their _e_approve values, and all adds 3.
	/// </summary>
	public enum _e_filter_approve : byte
	{
		none = 0,
		approve = 1,
		reject = 2,
		all = 3,
	}

	public enum _e_filter_trade : byte
	{
		none = 0,
		send_out = 1,
		claim_back = 2,
		all = 3,
	}

	/// <summary>
	/// The agent variants are 10 above their plain counterparts: 11 and 12 against 1 and 2.
	/// </summary>
	public enum club_send_out_claimback : byte
	{
		none = 0,
		send_out = 1,
		claim_back = 2,
		send_out_agent = 11,
		claim_back_agent = 12,
	}
    
	public enum _e_ring_create : int
	{
		/// <summary>
		/// Equal to int.MaxValue, the largest value the int base type can hold.
		/// </summary>
		ratholing_time_unlimited = 2147483647,
	}

}
