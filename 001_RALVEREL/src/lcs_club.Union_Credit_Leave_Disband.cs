/*
 * Defines the request, response and notice packets for club-union credit operations and template
 * listing, each a pk_encoder subclass. Constructors set the packet direction and the packet id and
 * start list and string fields non-null. ReadContent pulls fields from a byte array through one
 * shared index, and WriteContent appends the same fields, in the same order, to an ArrayList. Both
 * chain their steps with &&, so the first failing step stops the rest and returns false. Each
 * is_same compares scalar fields only: no list field and no eable_list_ flag is read by any of
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using RALVEREL.club;
using RALVEREL.ls;
using hs_network;

namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_Union_Credit_Main_RES : pk_encoder
		{
			/// <summary>
			/// Appends the error code (cast to int), club number, s_idx, page size, total count,
			/// the two 64-bit balances and finally the member list. Because of the &amp;&amp;
			/// chain, a failed write leaves the buffer holding only the fields written before it.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no) && write_int(buffer, this.s_idx) && write_int(buffer, this.page_size) && write_int(buffer, this.total_cnt) && write_long(buffer, this.club_balance) && write_long(buffer, this.total_club_balance) && write_list<lcs.P_Union_Credit_Mebmer>(buffer, this.datas);
			}

			/// <summary>
			/// Checks fields in write order and stops at the first mismatch; a null argument gives
			/// false. The member list takes no part, so two responses that differ only in datas
			/// compare equal.
			/// </summary>
			public bool is_same(ref P_Club_Union_Credit_Main_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else if (this.s_idx != rh_.s_idx)
				{
					result = false;
				}
				else if (this.page_size != rh_.page_size)
				{
					result = false;
				}
				else if (this.total_cnt != rh_.total_cnt)
				{
					result = false;
				}
				else if (this.club_balance != rh_.club_balance)
				{
					result = false;
				}
				else
				{
					result = this.total_club_balance == rh_.total_club_balance;
				}
				return result;
			}
		}

		public class P_Club_Union_Credit_Check_REQ : pk_encoder
		{
			/// <summary>
			/// Starts club_list empty, so a freshly built request writes an empty list rather than
			/// passing a null field to write_ints.
			/// </summary>
			public P_Club_Union_Credit_Check_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Credit_Check_REQ);
				this.club_list = new List<int>();
			}

			/// <summary>
			/// Reads club_no, then the int list, from the shared index. The final test fails only
			/// when idx_ ends beyond buf_.Length. For a 20-byte buffer, ending at 20 or at 16
			/// passes, so trailing bytes are tolerated, while ending at 24 returns false.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_ints<int>(ref this.club_list, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				// Must keep the same field order as ReadContent; swapping the two writes here
				// alone would make the reader take list data as club_no.
				return write_int(buffer, this.club_no) && write_ints<int>(buffer, this.club_list);
			}

			/// <summary>
			/// Compares club_no only, so requests naming different club lists still match.
			/// </summary>
			public bool is_same(ref P_Club_Union_Credit_Check_REQ rh_, bool eable_list_ = false)
			{
				return rh_ != null && this.club_no == rh_.club_no;
			}

			public int club_no;

			public List<int> club_list;
		}

		public class P_Club_Union_Credit_Check_RES : pk_encoder
		{
			/// <summary>
			/// Starts datas empty so that a response built for writing always has a list to pass to
			/// write_list.
			/// </summary>
			public P_Club_Union_Credit_Check_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Credit_Check_RES);
				this.datas = new List<lcs.P_Union_Credit_Mebmer>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads the error code as an int into the enum, then club number, a 64-bit balance
				// and the member list. Reads already done stay in place when a later one fails, so
				// a packet can be left partly filled after a false return.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && read_long(ref this.club_balance, buf_, ref idx_) && read_list<lcs.P_Union_Credit_Mebmer>(ref this.datas, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no) && write_long(buffer, this.club_balance) && write_list<lcs.P_Union_Credit_Mebmer>(buffer, this.datas);
			}

			/// <summary>
			/// Compares error code, club number and balance in that order; datas is not compared.
			/// </summary>
			public bool is_same(ref P_Club_Union_Credit_Check_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					result = this.club_balance == rh_.club_balance;
				}
				return result;
			}

			/// <summary>
			/// Sent on the wire as a four-byte int through the enum cast in WriteContent.
			/// </summary>
			public _e_err_t err_cd;

			public int club_no;

			public long club_balance;

			public List<lcs.P_Union_Credit_Mebmer> datas;
		}

		public class P_Club_Union_Send_Out_REQ : pk_encoder
		{
			public P_Club_Union_Send_Out_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Send_Out_REQ);
				this.club_list = new List<int>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Same leading layout as the credit check request, with a 64-bit chip amount after
				// the list. All reads advance one index, so the amount must stay after the list on
				// both sides; moving it on one side only shifts every later byte.
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_ints<int>(ref this.club_list, buf_, ref idx_) && read_long(ref this.club_chip, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_ints<int>(buffer, this.club_list) && write_long(buffer, this.club_chip);
			}

			/// <summary>
			/// Compares club_no and club_chip; club_list is left out.
			/// </summary>
			public bool is_same(ref P_Club_Union_Send_Out_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					result = this.club_chip == rh_.club_chip;
				}
				return result;
			}

			public int club_no;

			public List<int> club_list;

			public long club_chip;
		}

		public class P_Club_Union_Send_Out_RES : pk_encoder
		{
			public P_Club_Union_Send_Out_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Send_Out_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Response carries only the error code and the club number.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no);
			}

			public bool is_same(ref P_Club_Union_Send_Out_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else
				{
					result = this.club_no == rh_.club_no;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;
		}

		public class P_Club_Union_Claim_Back_REQ : pk_encoder
		{
			public P_Club_Union_Claim_Back_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Claim_Back_REQ);
				this.club_list = new List<int>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_ints<int>(ref this.club_list, buf_, ref idx_) && read_long(ref this.club_chip, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_ints<int>(buffer, this.club_list) && write_long(buffer, this.club_chip);
			}

			/// <summary>
			/// Same rule as the send-out request: club_no and club_chip decide, the list does not.
			/// </summary>
			public bool is_same(ref P_Club_Union_Claim_Back_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					result = this.club_chip == rh_.club_chip;
				}
				return result;
			}

			public int club_no;

			public List<int> club_list;

			public long club_chip;
		}

		public class P_Club_Union_Claim_Back_RES : pk_encoder
		{
			public P_Club_Union_Claim_Back_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Claim_Back_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads error code then club number; the layout is identical to the send-out
				// response.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no);
			}

			public bool is_same(ref P_Club_Union_Claim_Back_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else
				{
					result = this.club_no == rh_.club_no;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;
		}

		public class P_Club_Union_Grant_Credit_INFO : pk_encoder
		{
			/// <summary>
			/// Marked as an info packet rather than a request or response, and it carries no error
			/// code.
			/// </summary>
			public P_Club_Union_Grant_Credit_INFO()
			{
				this._pk_type = _e_packet_type.info;
				this.@set(Club_Union_Grant_Credit_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The type enum travels as one byte, so its values must fit in 0 to 255;
				// WriteContent casts it back to byte in the same position.
				return read_byte<RALVEREL.club.club_send_out_claimback>(ref this.type, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_byte(buffer, (byte)this.type) && write_int(buffer, this.club_no);
			}

			public bool is_same(ref P_Club_Union_Grant_Credit_INFO rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.type != rh_.type)
				{
					result = false;
				}
				else
				{
					result = this.club_no == rh_.club_no;
				}
				return result;
			}

			/// <summary>
			/// One-byte enum read through read_byte, sent before club_no.
			/// </summary>
			public RALVEREL.club.club_send_out_claimback type;

			public int club_no;
		}

		public class P_Club_Union_Trade_Record_REQ : pk_encoder
		{
			public P_Club_Union_Trade_Record_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Trade_Record_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads club number, two times through read_time, the trade filter and the order
				// as single bytes, then s_idx, page size and search_club_no. The times use
				// read_time rather than read_long, so their wire form is whatever that helper
				// uses.
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_time(ref this.start_time, buf_, ref idx_) && read_time(ref this.end_time, buf_, ref idx_) && read_byte<_e_filter_trade>(ref this.trade_ty, buf_, ref idx_) && read_byte<byte>(ref this.order, buf_, ref idx_) && read_int<int>(ref this.s_idx, buf_, ref idx_) && read_int<int>(ref this.page_size, buf_, ref idx_) && read_int<int>(ref this.search_club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				// Mirrors ReadContent step for step; trade_ty is narrowed to a byte by the cast.
				return write_int(buffer, this.club_no) && write_time(buffer, this.start_time) && write_time(buffer, this.end_time) && write_byte(buffer, (byte)this.trade_ty) && write_byte(buffer, this.order) && write_int(buffer, this.s_idx) && write_int(buffer, this.page_size) && write_int(buffer, this.search_club_no);
			}

			public bool is_same(ref P_Club_Union_Trade_Record_REQ rh_, bool eable_list_ = false)
			{
				// Compares every field, with the first false operand short-circuiting the rest.
				return rh_ != null && this.club_no == rh_.club_no && this.start_time == rh_.start_time && this.end_time == rh_.end_time && this.trade_ty == rh_.trade_ty && this.order == rh_.order && this.s_idx == rh_.s_idx && this.page_size == rh_.page_size && this.search_club_no == rh_.search_club_no;
			}

			public int club_no;

			/// <summary>
			/// Held as a long but encoded with read_time and write_time, so a change of type here
			/// must match those helpers.
			/// </summary>
			public long start_time;

			public long end_time;

			public _e_filter_trade trade_ty;

			/// <summary>
			/// Sent as a raw byte with no cast.
			/// </summary>
			public byte order;

			public int s_idx;

			public int page_size;

			public int search_club_no;
		}

		public class P_Club_Union_Trade_Record_RES : pk_encoder
		{
			public P_Club_Union_Trade_Record_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Trade_Record_RES);
				this.datas = new List<lcs.P_Union_Trade_Data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Repeats the request's query fields in the same order, then adds total count, a
				// 64-bit balance and a 16-bit time_zone_minute before the trade list. A change to
				// the request layout does not carry over here; both must be edited.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && read_time(ref this.start_time, buf_, ref idx_) && read_time(ref this.end_time, buf_, ref idx_) && read_byte<_e_filter_trade>(ref this.trade_ty, buf_, ref idx_) && read_byte<byte>(ref this.order, buf_, ref idx_) && read_int<int>(ref this.s_idx, buf_, ref idx_) && read_int<int>(ref this.page_size, buf_, ref idx_) && read_int<int>(ref this.total_cnt, buf_, ref idx_) && read_long(ref this.club_balance, buf_, ref idx_) && read_short<short>(ref this.time_zone_minute, buf_, ref idx_) && read_list<lcs.P_Union_Trade_Data>(ref this.datas, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no) && write_time(buffer, this.start_time) && write_time(buffer, this.end_time) && write_byte(buffer, (byte)this.trade_ty) && write_byte(buffer, this.order) && write_int(buffer, this.s_idx) && write_int(buffer, this.page_size) && write_int(buffer, this.total_cnt) && write_long(buffer, this.club_balance) && write_short(buffer, this.time_zone_minute) && write_list<lcs.P_Union_Trade_Data>(buffer, this.datas);
			}

			/// <summary>
			/// Checks all scalar fields in write order, ending with time_zone_minute; the datas
			/// list is not compared.
			/// </summary>
			public bool is_same(ref P_Club_Union_Trade_Record_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else if (this.start_time != rh_.start_time)
				{
					result = false;
				}
				else if (this.end_time != rh_.end_time)
				{
					result = false;
				}
				else if (this.trade_ty != rh_.trade_ty)
				{
					result = false;
				}
				else if (this.order != rh_.order)
				{
					result = false;
				}
				else if (this.s_idx != rh_.s_idx)
				{
					result = false;
				}
				else if (this.page_size != rh_.page_size)
				{
					result = false;
				}
				else if (this.total_cnt != rh_.total_cnt)
				{
					result = false;
				}
				else if (this.club_balance != rh_.club_balance)
				{
					result = false;
				}
				else
				{
					result = this.time_zone_minute == rh_.time_zone_minute;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;

			public long start_time;

			public long end_time;

			public _e_filter_trade trade_ty;

			public byte order;

			public int s_idx;

			public int page_size;

			public int total_cnt;

			public long club_balance;

			/// <summary>
			/// A 16-bit value read with read_short, positioned between club_balance and the list.
			/// </summary>
			public short time_zone_minute;

			public List<lcs.P_Union_Trade_Data> datas;
		}

		public class P_Club_Union_Remove_Club_REQ : pk_encoder
		{
			public P_Club_Union_Remove_Club_REQ()
			{
				// Starts target_club_id as an empty string so a new request always has a string to
				// hand to write_string.
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Remove_Club_REQ);
				this.target_club_id = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads two ints and then the target id string; the string read is variable length
				// and comes last.
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_int<int>(ref this.target_club_no, buf_, ref idx_) && read_string(ref this.target_club_id, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_int(buffer, this.target_club_no) && write_string(buffer, this.target_club_id);
			}

			public bool is_same(ref P_Club_Union_Remove_Club_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else if (this.target_club_no != rh_.target_club_no)
				{
					result = false;
				}
				else
				{
					// The double negation is plain string equality, so it is ordinal and
					// case-sensitive. Two nulls are equal, while null against "" is not.
					result = !(this.target_club_id != rh_.target_club_id);
				}
				return result;
			}

			public int club_no;

			public int target_club_no;

			public string target_club_id;
		}

		public class P_Club_Union_Remove_Club_RES : pk_encoder
		{
			public P_Club_Union_Remove_Club_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Remove_Club_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Echoes both club numbers after the error code, in the same order as the request.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && read_int<int>(ref this.target_club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no) && write_int(buffer, this.target_club_no);
			}

			public bool is_same(ref P_Club_Union_Remove_Club_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					result = this.target_club_no == rh_.target_club_no;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;

			public int target_club_no;
		}

		public class P_Club_Union_Leave_Union_REQ : pk_encoder
		{
			public P_Club_Union_Leave_Union_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Leave_Union_REQ);
				// Starts union_id as an empty string for the same reason as target_club_id in the
				// remove request.
				this.union_id = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads club_no, then the union_id string.
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_string(ref this.union_id, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_string(buffer, this.union_id);
			}

			public bool is_same(ref P_Club_Union_Leave_Union_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					// Ordinal string equality on union_id after club_no matches.
					result = !(this.union_id != rh_.union_id);
				}
				return result;
			}

			public int club_no;

			public string union_id;
		}

		public class P_Club_Union_Leave_Union_RES : pk_encoder
		{
			public P_Club_Union_Leave_Union_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Leave_Union_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no);
			}

			public bool is_same(ref P_Club_Union_Leave_Union_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else
				{
					result = this.club_no == rh_.club_no;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;
		}

		public class P_Club_Union_Disband_REQ : pk_encoder
		{
			public P_Club_Union_Disband_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_Union_Disband_REQ);
				this.union_id = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_string(ref this.union_id, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_string(buffer, this.union_id);
			}

			public bool is_same(ref P_Club_Union_Disband_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else
				{
					// Same string rule as the leave request: ordinal and case-sensitive, with null
					// and "" counted as different.
					result = !(this.union_id != rh_.union_id);
				}
				return result;
			}

			public int club_no;

			public string union_id;
		}

		public class P_Club_Union_Disband_RES : pk_encoder
		{
			public P_Club_Union_Disband_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_Union_Disband_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads error code then club number, the same layout as the leave-union response.
				return read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_) && read_int<int>(ref this.club_no, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, (int)this.err_cd) && write_int(buffer, this.club_no);
			}

			public bool is_same(ref P_Club_Union_Disband_RES rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.err_cd != rh_.err_cd)
				{
					result = false;
				}
				else
				{
					result = this.club_no == rh_.club_no;
				}
				return result;
			}

			public _e_err_t err_cd;

			public int club_no;
		}

		public class P_Club_TLB_Template_List_REQ : pk_encoder
		{
			public P_Club_TLB_Template_List_REQ()
			{
				this._pk_type = _e_packet_type.req;
				this.@set(Club_TLB_Template_List_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads club_no, start_tmp_no and page_size in order; all three are four-byte
				// ints.
				return read_int<int>(ref this.club_no, buf_, ref idx_) && read_int<int>(ref this.start_tmp_no, buf_, ref idx_) && read_int<int>(ref this.page_size, buf_, ref idx_) && buf_.Length >= idx_;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return write_int(buffer, this.club_no) && write_int(buffer, this.start_tmp_no) && write_int(buffer, this.page_size);
			}

			/// <summary>
			/// Compares all three fields, stopping at the first mismatch.
			/// </summary>
			public bool is_same(ref P_Club_TLB_Template_List_REQ rh_, bool eable_list_ = false)
			{
				bool result;
				if (rh_ == null)
				{
					result = false;
				}
				else if (this.club_no != rh_.club_no)
				{
					result = false;
				}
				else if (this.start_tmp_no != rh_.start_tmp_no)
				{
					result = false;
				}
				else
				{
					result = this.page_size == rh_.page_size;
				}
				return result;
			}

			public int club_no;

			public int start_tmp_no;

			public int page_size;
		}

		public partial class P_Club_TLB_Template_List_RES : pk_encoder
		{
			/// <summary>
			/// Starts datas empty; err_cd, club_no, start_tmp_no, page_size and total_cnt keep
			/// their default zero until filled.
			/// </summary>
			public P_Club_TLB_Template_List_RES()
			{
				this._pk_type = _e_packet_type.res;
				this.@set(Club_TLB_Template_List_RES);
				this.datas = new List<lcs.P_Club_TLB_Template_List_Data>();
			}

			public _e_err_t err_cd;

			public int club_no;

			public int start_tmp_no;

			public int page_size;

			public int total_cnt;

			/// <summary>
			/// Template entries for this response, created in the constructor so the field is never
			/// null on a new instance.
			/// </summary>
			public List<lcs.P_Club_TLB_Template_List_Data> datas;
		}
	}
}
