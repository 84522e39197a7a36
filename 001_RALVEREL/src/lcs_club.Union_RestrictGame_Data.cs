/*
 * Defines paired request and response packets for union club operations: listing clubs, fetching a
 * club's detail and game restrictions, setting restrictions, granting table-creation rights,
 * suspending a club, and paging union data and credit. Each class derives from pk_encoder, marks
 * itself as req or cmd, and registers its identifier in the constructor. WriteContent appends
 * fields to an ArrayList, and ReadContent pulls the same fields from a byte array while advancing
 * a shared cursor idx_ by ref. Nested payloads and list elements use that same cursor, so the
 * order of the statements is the wire layout. is_same compares scalar fields one by one and
 * returns false at the first difference.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using hs_network;
using static RALVEREL.lcs;
namespace RALVEREL
{
	public partial class lcs_club
	{
		/// <summary>
		/// Response with a result code, the requesting club number and a list of P_Select_Box_Club
		/// entries. The constructor creates the list, so datas is non-null before ReadContent runs
		/// or a caller adds entries.
		/// </summary>
		public class P_Club_Union_Club_List_All_RES : pk_encoder
		{
			/// <summary>
			/// The result code is written through the Int32 overload by casting, and read back with
			/// read_int typed as the enum. Both sides must keep that pairing.
			/// </summary>
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public List<P_Select_Box_Club> datas;

			public P_Club_Union_Club_List_All_RES () : base()
			{
				// Responses in this file take _e_packet_type.cmd and requests take req. set
				// receives the identifier constant that has the same name as the class.
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Club_List_All_RES);
				datas = new List<P_Select_Box_Club>();
			}

			/// <summary>
			/// Reads fields in the order WriteContent writes them and returns false at the first
			/// helper that fails. Fields read before the failure keep their new values, so a
			/// rejected packet can be partly filled.
			/// </summary>
			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_list<P_Select_Box_Club>(ref datas, buf_, ref idx_)) return false;
				// The final guard only checks that the cursor has not passed the end of the
				// buffer. Trailing bytes are accepted: with a 20-byte buffer and idx_ ending at
				// 12, this returns true and leaves idx_ at 12 for the caller.
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_list(buffer, datas)) return false;
				return true;
			}

			/// <summary>
			/// Equality covers only err_cd and club_no. datas is not compared, so two responses
			/// that differ only in their lists count as the same. A null rh_ always gives false.
			/// </summary>
			public bool is_same(ref P_Club_Union_Club_List_All_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Request carrying the sender's club number and the target club number, as two Int32
		/// fields in that order.
		/// </summary>
		public class P_Club_Union_Club_Detail_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 target_club_no;

			public P_Club_Union_Club_Detail_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Club_Detail_REQ);
			}

			/// <summary>
			/// Swapping these two reads without swapping the writes in WriteContent would silently
			/// exchange club_no and target_club_no on the receiving side.
			/// </summary>
			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_Detail_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Response for the detail request. It echoes both club numbers after the result code and
		/// then embeds a _s_union_club_detail_data payload.
		/// </summary>
		public class P_Club_Union_Club_Detail_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 target_club_no;
			public _s_union_club_detail_data data;

			public P_Club_Union_Club_Detail_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Club_Detail_RES);
				// data must exist before any read, because ReadContent calls data.ReadContent
				// directly with no null check. Setting data to null would throw there, and also in
				// WriteContent and is_same.
				data = new _s_union_club_detail_data();
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				// The nested payload continues from the same cursor, so its bytes begin right
				// after target_club_no. It has to report failure the same way the read helpers do.
				if (!data.ReadContent (buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!data.WriteContent (buffer))  return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_Detail_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				// This is the only is_same in this file that passes eable_list_ on, forwarding it
				// into the nested data comparison along with rh_.data by ref.
				if (!this.data.is_same(ref rh_.data, eable_list_))
					return false;

				return true;
			}
		}

		/// <summary>
		/// Request for a target club's game restrictions. It has the same two-Int32 layout as the
		/// detail request but a different identifier.
		/// </summary>
		public class P_Club_Union_Club_RestrictGame_Get_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 target_club_no;

			public P_Club_Union_Club_RestrictGame_Get_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Club_RestrictGame_Get_REQ);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_RestrictGame_Get_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Response with three Int64 default maximums followed by a list of P_Club_RestrictGame
		/// entries. The list is created in the constructor.
		/// </summary>
		public class P_Club_Union_Club_RestrictGame_Get_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 target_club_no;
			public Int64 ring_default_max;
			public Int64 mtt_default_max;
			public Int64 sng_default_max;
			public List<P_Club_RestrictGame> datas;

			public P_Club_Union_Club_RestrictGame_Get_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Club_RestrictGame_Get_RES);
				datas = new List<P_Club_RestrictGame>();
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				// The three maximums are 64-bit values handled by read_long and write_long, in
				// ring, mtt, sng order. Reordering them on one side only would swap the values
				// without any error.
				if (!read_long(ref ring_default_max, buf_, ref idx_)) return false;
				if (!read_long(ref mtt_default_max, buf_, ref idx_)) return false;
				if (!read_long(ref sng_default_max, buf_, ref idx_)) return false;
				// The list comes last, after all fixed-width fields, so the final length guard
				// covers whatever the list read consumed.
				if (!read_list<P_Club_RestrictGame>(ref datas, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_long(buffer, ring_default_max)) return false;
				if (!write_long(buffer, mtt_default_max)) return false;
				if (!write_long(buffer, sng_default_max)) return false;
				if (!write_list(buffer, datas)) return false;
				return true;
			}

			/// <summary>
			/// Compares the result code, both club numbers and the three maximums. The restriction
			/// list is not part of the comparison.
			/// </summary>
			public bool is_same(ref P_Club_Union_Club_RestrictGame_Get_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				if (this.ring_default_max != rh_.ring_default_max)
					return false;
				if (this.mtt_default_max != rh_.mtt_default_max)
					return false;
				if (this.sng_default_max != rh_.sng_default_max)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Request that sets restrictions. union_no sits between club_no and target_club_no, so
		/// this layout differs from the get request even though both start with club_no. The
		/// restriction list follows.
		/// </summary>
		public class P_Club_Union_Club_RestrictGame_Set_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 union_no;
			public Int32 target_club_no;
			public List<P_Club_RestrictGame> datas;

			public P_Club_Union_Club_RestrictGame_Set_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Club_RestrictGame_Set_REQ);
				// The list is created here so callers can fill datas before sending without a null
				// check.
				datas = new List<P_Club_RestrictGame>();
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref union_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (!read_list<P_Club_RestrictGame>(ref datas, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, union_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_list(buffer, datas)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_RestrictGame_Set_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.union_no != rh_.union_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Response to the set request: result code and both club numbers, with no list.
		/// </summary>
		public class P_Club_Union_Club_RestrictGame_Set_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 target_club_no;

			public P_Club_Union_Club_RestrictGame_Set_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Club_RestrictGame_Set_RES);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_RestrictGame_Set_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Request carrying a bool permission flag for the target club, encoded with read_bool and
		/// write_bool after the two club numbers.
		/// </summary>
		public class P_Club_Union_Auth_CreateTable_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 target_club_no;
			public bool can_create_union_game;

			public P_Club_Union_Auth_CreateTable_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Auth_CreateTable_REQ);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (!read_bool(ref can_create_union_game, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_bool(buffer, can_create_union_game)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Auth_CreateTable_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				if (this.can_create_union_game != rh_.can_create_union_game)
					return false;

				return true;
			}
		}

		public class P_Club_Union_Auth_CreateTable_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 target_club_no;
			/// <summary>
			/// The response stores the same flag as a byte and encodes it with read_byte and
			/// write_byte, while the request uses bool helpers. Changing the type on one side
			/// changes which helper encodes it there.
			/// </summary>
			public byte can_create_union_game;

			public P_Club_Union_Auth_CreateTable_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Auth_CreateTable_RES);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (!read_byte(ref can_create_union_game, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_byte(buffer, can_create_union_game)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Auth_CreateTable_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				// Compares the byte value directly, so any two different nonzero values count as
				// unequal.
				if (this.can_create_union_game != rh_.can_create_union_game)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Request carrying suspend_yn for the target club after the two club numbers.
		/// </summary>
		public class P_Club_Union_Club_Suspend_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 target_club_no;
			public bool suspend_yn;

			public P_Club_Union_Club_Suspend_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Club_Suspend_REQ);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (!read_bool(ref suspend_yn, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_bool(buffer, suspend_yn)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_Suspend_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				if (this.suspend_yn != rh_.suspend_yn)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Response that echoes suspend_yn after the result code and both club numbers. Its layout
		/// is the request's layout with err_cd in front.
		/// </summary>
		public class P_Club_Union_Club_Suspend_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 target_club_no;
			public bool suspend_yn;

			public P_Club_Union_Club_Suspend_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Club_Suspend_RES);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref target_club_no, buf_, ref idx_)) return false;
				if (!read_bool(ref suspend_yn, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, target_club_no)) return false;
				if (!write_bool(buffer, suspend_yn)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Club_Suspend_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.target_club_no != rh_.target_club_no)
					return false;
				if (this.suspend_yn != rh_.suspend_yn)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Paged query with a start index and page size, two string date bounds and a club number
		/// to search for.
		/// </summary>
		public class P_Club_Union_Data_REQ : pk_encoder
		{
			public Int32 club_no;
			public Int32 s_idx;
			public Int32 page_size;
			public String from_date;
			public String to_date;
			public Int32 search_club_no;

			public P_Club_Union_Data_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Data_REQ);
				// Both strings start non-null, so a packet sent without dates still passes string
				// objects to write_string. is_same can also compare them without special cases.
				from_date = "";
				to_date = "";
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref s_idx, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref page_size, buf_, ref idx_)) return false;
				// Strings have variable length, so where search_club_no sits in the buffer depends
				// on how long the two dates are. It must stay after them on both sides.
				if (!read_string(ref from_date, buf_, ref idx_)) return false;
				if (!read_string(ref to_date, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref search_club_no, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, s_idx)) return false;
				if (!write_int(buffer, page_size)) return false;
				if (!write_string(buffer, from_date)) return false;
				if (!write_string(buffer, to_date)) return false;
				if (!write_int(buffer, search_club_no)) return false;
				return true;
			}

			public bool is_same(ref P_Club_Union_Data_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.s_idx != rh_.s_idx)
					return false;
				if (this.page_size != rh_.page_size)
					return false;
				// String inequality in C# compares contents ordinally, so two separately built
				// strings with the same characters count as equal here.
				if (this.from_date != rh_.from_date)
					return false;
				if (this.to_date != rh_.to_date)
					return false;
				if (this.search_club_no != rh_.search_club_no)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Response that repeats every request field in the same order after the result code, then
		/// adds total_cnt and a list of P_Union_Data rows.
		/// </summary>
		public class P_Club_Union_Data_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 s_idx;
			public Int32 page_size;
			public String from_date;
			public String to_date;
			public Int32 search_club_no;
			public Int32 total_cnt;
			public List<P_Union_Data> datas;

			public P_Club_Union_Data_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Data_RES);
				// The same non-null initialisation as the request, so a response built locally can
				// be written or compared before its dates are set.
				from_date = "";
				to_date = "";
				datas = new List<P_Union_Data>();
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref s_idx, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref page_size, buf_, ref idx_)) return false;
				if (!read_string(ref from_date, buf_, ref idx_)) return false;
				if (!read_string(ref to_date, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref search_club_no, buf_, ref idx_)) return false;
				// total_cnt is read as a separate field before the list. The code does not tie its
				// value to the number of entries read into datas.
				if (!read_int<Int32>(ref total_cnt, buf_, ref idx_)) return false;
				if (!read_list<P_Union_Data>(ref datas, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, (Int32)err_cd)) return false;
				if (!write_int(buffer, club_no)) return false;
				if (!write_int(buffer, s_idx)) return false;
				if (!write_int(buffer, page_size)) return false;
				if (!write_string(buffer, from_date)) return false;
				if (!write_string(buffer, to_date)) return false;
				if (!write_int(buffer, search_club_no)) return false;
				if (!write_int(buffer, total_cnt)) return false;
				if (!write_list(buffer, datas)) return false;
				return true;
			}

			/// <summary>
			/// Compares the result code, the echoed paging and date fields, search_club_no and
			/// total_cnt. The rows in datas are not compared.
			/// </summary>
			public bool is_same(ref P_Club_Union_Data_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.err_cd != rh_.err_cd)
					return false;
				if (this.club_no != rh_.club_no)
					return false;
				if (this.s_idx != rh_.s_idx)
					return false;
				if (this.page_size != rh_.page_size)
					return false;
				if (this.from_date != rh_.from_date)
					return false;
				if (this.to_date != rh_.to_date)
					return false;
				if (this.search_club_no != rh_.search_club_no)
					return false;
				if (this.total_cnt != rh_.total_cnt)
					return false;

				return true;
			}
		}

		/// <summary>
		/// Paged credit query. A byte named order sits between club_no and the two paging fields.
		/// </summary>
		public class P_Club_Union_Credit_Main_REQ : pk_encoder
		{
			public Int32 club_no;
			public byte order;
			public Int32 s_idx;
			public Int32 page_size;

			public P_Club_Union_Credit_Main_REQ () : base()
			{
				_pk_type = _e_packet_type.req;
				set(Club_Union_Credit_Main_REQ);
			}

			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				// order is encoded with the byte helpers between two Int32 fields. Moving or
				// retyping it on one side shifts where s_idx and page_size are read from.
				if (!read_byte(ref order, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref s_idx, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref page_size, buf_, ref idx_)) return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent (ArrayList buffer)
			{
				if (!write_int(buffer, club_no)) return false;
				if (!write_byte(buffer, order)) return false;
				if (!write_int(buffer, s_idx)) return false;
				if (!write_int(buffer, page_size)) return false;
				return true;
			}

			/// <summary>
			/// All four request fields take part in the comparison.
			/// </summary>
			public bool is_same(ref P_Club_Union_Credit_Main_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null)
					return false;

				if (this.club_no != rh_.club_no)
					return false;
				if (this.order != rh_.order)
					return false;
				if (this.s_idx != rh_.s_idx)
					return false;
				if (this.page_size != rh_.page_size)
					return false;

				return true;
			}
		}

		public partial class P_Club_Union_Credit_Main_RES : pk_encoder
		{
			/// <summary>
			/// Response fields in wire order: result code, club number, the echoed s_idx and
			/// page_size, total_cnt, two Int64 balances, then the member list.
			/// </summary>
			public ls._e_err_t err_cd;
			public Int32 club_no;
			public Int32 s_idx;
			public Int32 page_size;
			public Int32 total_cnt;
			public Int64 club_balance;
			public Int64 total_club_balance;
			public List<P_Union_Credit_Mebmer> datas;

			public P_Club_Union_Credit_Main_RES () : base()
			{
				_pk_type = _e_packet_type.cmd;
				set(Club_Union_Credit_Main_RES);
				// The list is created before reading, and list elements use the type name
				// P_Union_Credit_Mebmer as declared.
				datas = new List<P_Union_Credit_Mebmer>();
			}

			/// <summary>
			/// Reads five Int32-width values, two longs and the list. As elsewhere, it stops with
			/// false at the first failing helper and keeps the values already read.
			/// </summary>
			public override bool ReadContent (System.Byte[] buf_, ref int idx_)
			{
				if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref club_no, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref s_idx, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref page_size, buf_, ref idx_)) return false;
				if (!read_int<Int32>(ref total_cnt, buf_, ref idx_)) return false;
				// club_balance and total_club_balance are read in that order with read_long.
				// Swapping them on either side would exchange the two balances without any error.
				if (!read_long(ref club_balance, buf_, ref idx_)) return false;
				if (!read_long(ref total_club_balance, buf_, ref idx_)) return false;
				if (!read_list<P_Union_Credit_Mebmer>(ref datas, buf_, ref idx_)) return false;
				// The same end check as the other packets: true whenever the cursor has not passed
				// the end of buf_, even if unread bytes remain.
				if (buf_.Length >= idx_)
					return true;
				return false;
			}
		}
	}
}
