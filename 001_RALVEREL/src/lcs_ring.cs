/*
 * Defines the request, response, command and info packets for one message group, all declared
 * through Macro.PTYPE_DECLARE with first argument 92. Each nested class takes one id constant from
 * the top of the class and derives from pk_encoder. ReadContent decodes its fields from a byte
 * array, advancing a shared index passed by ref, and stops at the first field that fails.
 * WriteContent appends the same fields to an ArrayList in the same order, so any field added or
 * moved has to change both methods identically. is_same compares the scalar fields with a second
 * packet of the same class.
 */
using System.Collections.Generic;
using System.Collections;
using hs_network;

namespace RALVEREL
{
	/// <summary>
	/// Holds no instance state of its own: it only groups the packet id constants with the nested
	/// packet classes, which refer to those constants by simple name when they register their id.
	/// </summary>
	public class lcs_ring
	{
		/// <summary>
		/// Every id passes 92 as the first argument and a distinct second number. The second
		/// numbers come in blocks (1001, 1101–1105, 1111–1115, 1201–1207, 1211–1212, 1221–1223,
		/// 1231–1235), so each Start REQ/RES sits next to its Change INFO and End REQ/RES. These
		/// are static but not readonly, so reassigning one changes the id that packets constructed
		/// afterwards pass to set.
		/// </summary>
		public static uint Game_Option_List_INFO = Macro.PTYPE_DECLARE(92, 1001);
		public static uint RingGame_Table_Info_Start_REQ = Macro.PTYPE_DECLARE(92, 1101);
		public static uint RingGame_Table_Info_Start_RES = Macro.PTYPE_DECLARE(92, 1102);
		public static uint RingGame_Table_Change_INFO = Macro.PTYPE_DECLARE(92, 1103);
		public static uint RingGame_Table_Info_End_REQ = Macro.PTYPE_DECLARE(92, 1104);
		public static uint RingGame_Table_Info_End_RES = Macro.PTYPE_DECLARE(92, 1105);
		public static uint RingGame_Table_detail_Info_Start_REQ = Macro.PTYPE_DECLARE(92, 1111);
		public static uint RingGame_Table_detail_Info_Start_RES = Macro.PTYPE_DECLARE(92, 1112);
		public static uint RingGame_Table_detail_Change_INFO = Macro.PTYPE_DECLARE(92, 1113);
		public static uint RingGame_Table_detail_Info_End_REQ = Macro.PTYPE_DECLARE(92, 1114);
		public static uint RingGame_Table_detail_Info_End_RES = Macro.PTYPE_DECLARE(92, 1115);
		/// <summary>
		/// The group block differs from the table blocks: it adds two cmd ids (Update and Info_End)
		/// alongside the End REQ/RES pair.
		/// </summary>
		public static uint RingGame_Group_Info_Start_REQ = Macro.PTYPE_DECLARE(92, 1201);
		public static uint RingGame_Group_Info_Start_RES = Macro.PTYPE_DECLARE(92, 1202);
		public static uint RingGame_Group_Update_CMD = Macro.PTYPE_DECLARE(92, 1203);
		public static uint RingGame_Group_Change_INFO = Macro.PTYPE_DECLARE(92, 1204);
		public static uint RingGame_Group_Info_End_CMD = Macro.PTYPE_DECLARE(92, 1205);
		public static uint RingGame_Group_Info_End_REQ = Macro.PTYPE_DECLARE(92, 1206);
		public static uint RingGame_Group_Info_End_RES = Macro.PTYPE_DECLARE(92, 1207);
		public static uint RingGame_GS_Info_REQ = Macro.PTYPE_DECLARE(92, 1211);
		public static uint RingGame_GS_Info_RES = Macro.PTYPE_DECLARE(92, 1212);
		public static uint RingGame_Create_REQ = Macro.PTYPE_DECLARE(92, 1221);
		public static uint RingGame_Create_RES = Macro.PTYPE_DECLARE(92, 1222);
		public static uint RingGame_Create_INFO = Macro.PTYPE_DECLARE(92, 1223);
		public static uint RingGame_Event_History_REQ = Macro.PTYPE_DECLARE(92, 1231);
		public static uint RingGame_Event_History_RES = Macro.PTYPE_DECLARE(92, 1232);
		public static uint RingGame_Event_History_Change_INFO = Macro.PTYPE_DECLARE(92, 1233);
		public static uint RingGame_Event_History_End_REQ = Macro.PTYPE_DECLARE(92, 1234);
		public static uint RingGame_Event_History_End_RES = Macro.PTYPE_DECLARE(92, 1235);

		/// <summary>
		/// Carries a single list of game options and is built as pk_struct rather than as req or
		/// res.
		/// </summary>
		public class P_Game_Option_List_INFO : pk_encoder
		{
			public List<lcs.P_Ring_Game_Option> gameOptionList;

			public P_Game_Option_List_INFO()
			{
				// Each constructor first sets the packet kind and then passes its id constant to
				// set, so an instance is tagged as soon as it is built.
				_pk_type = _e_packet_type.pk_struct;
				set(Game_Option_List_INFO);
				// The list is created here because ReadContent hands it to read_list by ref and
				// WriteContent passes it to write_list; a packet that is never filled still
				// supplies a list with zero elements.
				this.gameOptionList = new List<lcs.P_Ring_Game_Option>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_list(ref this.gameOptionList, buf_, ref idx_) ) return false;
				// The trailing check passes when the index has not moved past the end of the
				// buffer. With a 20-byte buffer and idx_ at 14 after the reads, 20 >= 14 holds and
				// the result is true, and the 6 remaining bytes are left unread. The same check
				// closes every ReadContent in this class that reads fields.
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_list(buffer, this.gameOptionList) ) return false;
				return true;
			}

			/// <summary>
			/// Checks only for null. The option list is not compared, so any two non-null instances
			/// report a match.
			/// </summary>
			public bool is_same(ref lcs_ring.P_Game_Option_List_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				return true;
			}
		}

		/// <summary>
		/// Request that opens the table listing. Its six fields go on the wire in declaration
		/// order: two paging-style ints follow the si_no value, and three one-byte filter values
		/// come last.
		/// </summary>
		public class P_RingGame_Table_Info_Start_REQ : pk_encoder
		{
			/// <summary>
			/// An enum that travels as a ushort: read_ushort fills it by ref, and WriteContent
			/// casts it back to ushort.
			/// </summary>
			public _e_si_no si_no;
			public int s_idx;
			public int page_size;
			public byte filter_hide;
			/// <summary>
			/// An enum that travels as a single byte: read_byte fills it, and WriteContent casts it
			/// to byte.
			/// </summary>
			public _e_filter_NMR_RoomSize flt_room;
			public byte filter_ofc;

			public P_RingGame_Table_Info_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Table_Info_Start_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Each read that succeeds has already stored its field. If the page_size read
				// fails, the method returns false with si_no and s_idx updated while filter_hide,
				// flt_room and filter_ofc keep their old values, so the caller should discard a
				// packet whose ReadContent failed.
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.s_idx, buf_, ref idx_) ) return false;
				if( !read_int(ref this.page_size, buf_, ref idx_) ) return false;
				if( !read_byte(ref this.filter_hide, buf_, ref idx_) ) return false;
				if( !read_byte(ref this.flt_room, buf_, ref idx_) ) return false;
				if( !read_byte(ref this.filter_ofc, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				// The order here has to mirror ReadContent exactly. Swapping the two int writes,
				// for example, would make the receiver read s_idx into page_size.
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				if( !write_int(buffer, this.s_idx) ) return false;
				if( !write_int(buffer, this.page_size) ) return false;
				if( !write_byte(buffer, this.filter_hide) ) return false;
				if( !write_byte(buffer, (byte)this.flt_room) ) return false;
				if( !write_byte(buffer, this.filter_ofc) ) return false;
				return true;
			}

			/// <summary>
			/// Compares all six fields in wire order and returns false at the first field that
			/// differs.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Table_Info_Start_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.s_idx != rh_.s_idx ) return false;
				if( this.page_size != rh_.page_size ) return false;
				if( this.filter_hide != rh_.filter_hide ) return false;
				if( this.flt_room != rh_.flt_room ) return false;
				if( this.filter_ofc != rh_.filter_ofc ) return false;
				return true;
			}
		}

		/// <summary>
		/// Response carrying only an error code. The code is an ls._e_err_t enum, read and written
		/// as an int.
		/// </summary>
		public class P_RingGame_Table_Info_Start_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Table_Info_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Table_Info_Start_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// read_int fills the enum field by ref. Any int on the wire is accepted, even one
				// that matches no named member.
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_Info_Start_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}

		/// <summary>
		/// Info packet carrying two ints followed by a list of table view entries. It is built as
		/// pk_struct, like the other Change_INFO classes.
		/// </summary>
		public class P_RingGame_Table_Change_INFO : pk_encoder
		{
			public int s_idx;
			public int total_cnt;
			public List<lcs._s_table_view_data> add_list;

			public P_RingGame_Table_Change_INFO()
			{
				_pk_type = _e_packet_type.pk_struct;
				set(RingGame_Table_Change_INFO);
				this.add_list = new List<lcs._s_table_view_data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.s_idx, buf_, ref idx_) ) return false;
				if( !read_int(ref this.total_cnt, buf_, ref idx_) ) return false;
				// The list is read last, so its encoded length decides where the final length
				// check finds the index.
				if( !read_list(ref this.add_list, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, this.s_idx) ) return false;
				if( !write_int(buffer, this.total_cnt) ) return false;
				if( !write_list(buffer, this.add_list) ) return false;
				return true;
			}

			/// <summary>
			/// Compares s_idx and total_cnt only; two packets with different add_list contents but
			/// equal counters report a match.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Table_Change_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.s_idx != rh_.s_idx ) return false;
				if( this.total_cnt != rh_.total_cnt ) return false;
				return true;
			}
		}

		/// <summary>
		/// Its one field is a single byte that carries no other data. ReadContent still needs that
		/// byte to be read successfully before the trailing check runs.
		/// </summary>
		public class P_RingGame_Table_Info_End_REQ : pk_encoder
		{
			public byte nothing;

			public P_RingGame_Table_Info_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Table_Info_End_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_byte(ref this.nothing, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				// Writes the one byte so that the encoded packet matches what ReadContent expects
				// to consume.
				if( !write_byte(buffer, this.nothing) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_Info_End_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.nothing != rh_.nothing ) return false;
				return true;
			}
		}

		/// <summary>
		/// Closing response that carries only an err_cd, encoded as an int like the other
		/// responses.
		/// </summary>
		public class P_RingGame_Table_Info_End_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Table_Info_End_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Table_Info_End_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_Info_End_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}

		/// <summary>
		/// Opens the detail view for one table, identified by a single int.
		/// </summary>
		public class P_RingGame_Table_detail_Info_Start_REQ : pk_encoder
		{
			public int table_no;

			public P_RingGame_Table_detail_Info_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Table_detail_Info_Start_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.table_no, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, this.table_no) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_detail_Info_Start_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.table_no != rh_.table_no ) return false;
				return true;
			}
		}

		/// <summary>
		/// Response that uses the name errorCode instead of err_cd but encodes it the same way, as
		/// an int, and then echoes table_no.
		/// </summary>
		public class P_RingGame_Table_detail_Info_Start_RES : pk_encoder
		{
			public ls._e_err_t errorCode;
			public int table_no;

			public P_RingGame_Table_detail_Info_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Table_detail_Info_Start_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads the error code before table_no; WriteContent keeps the same order.
				if( !read_int(ref this.errorCode, buf_, ref idx_) ) return false;
				if( !read_int(ref this.table_no, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.errorCode) ) return false;
				if( !write_int(buffer, this.table_no) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_detail_Info_Start_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.errorCode != rh_.errorCode ) return false;
				if( this.table_no != rh_.table_no ) return false;
				return true;
			}
		}

		/// <summary>
		/// Detail change packet: a table number followed by a list of per-user view entries for
		/// that table.
		/// </summary>
		public class P_RingGame_Table_detail_Change_INFO : pk_encoder
		{
			public int table_no;
			public List<lcs._s_table_view_user_data> list;

			public P_RingGame_Table_detail_Change_INFO()
			{
				_pk_type = _e_packet_type.pk_struct;
				set(RingGame_Table_detail_Change_INFO);
				this.list = new List<lcs._s_table_view_user_data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.table_no, buf_, ref idx_) ) return false;
				// The list comes after table_no, so a failed table_no read returns before the list
				// is touched.
				if( !read_list(ref this.list, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, this.table_no) ) return false;
				if( !write_list(buffer, this.list) ) return false;
				return true;
			}

			/// <summary>
			/// Compares table_no only; the user list is not examined.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Table_detail_Change_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.table_no != rh_.table_no ) return false;
				return true;
			}
		}

		/// <summary>
		/// Closing request for the detail view. Like the table End_REQ, it carries one otherwise
		/// unused byte.
		/// </summary>
		public class P_RingGame_Table_detail_Info_End_REQ : pk_encoder
		{
			public byte nothing;

			public P_RingGame_Table_detail_Info_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Table_detail_Info_End_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_byte(ref this.nothing, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_byte(buffer, this.nothing) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_detail_Info_End_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.nothing != rh_.nothing ) return false;
				return true;
			}
		}

		/// <summary>
		/// Closing response for the detail view, carrying an int-encoded err_cd.
		/// </summary>
		public class P_RingGame_Table_detail_Info_End_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Table_detail_Info_End_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Table_detail_Info_End_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Table_detail_Info_End_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}

		/// <summary>
		/// Opens the group listing. Its only field is si_no, sent as a ushort.
		/// </summary>
		public class P_RingGame_Group_Info_Start_REQ : pk_encoder
		{
			public _e_si_no si_no;

			public P_RingGame_Group_Info_Start_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Group_Info_Start_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Group_Info_Start_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.si_no != rh_.si_no ) return false;
				return true;
			}
		}

		/// <summary>
		/// Unlike Table_Info_Start_RES, this response carries its first batch of group entries in
		/// add_list, after err_cd and si_no.
		/// </summary>
		public class P_RingGame_Group_Info_Start_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public _e_si_no si_no;
			public List<lcs._s_p_group_view_data> add_list;

			public P_RingGame_Group_Info_Start_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Group_Info_Start_RES);
				this.add_list = new List<lcs._s_p_group_view_data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				// read_list runs only after both scalars have been read; a failure in either one
				// returns before the list is filled.
				if( !read_list(ref this.add_list, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				if( !write_list(buffer, this.add_list) ) return false;
				return true;
			}

			/// <summary>
			/// Compares err_cd and si_no; the group list is not compared.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Group_Info_Start_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.si_no != rh_.si_no ) return false;
				return true;
			}
		}

		/// <summary>
		/// Command with no fields. Built as cmd, it needs nothing beyond its packet id.
		/// </summary>
		public class P_RingGame_Group_Update_CMD : pk_encoder
		{
			public P_RingGame_Group_Update_CMD()
			{
				_pk_type = _e_packet_type.cmd;
				set(RingGame_Group_Update_CMD);
			}

			/// <summary>
			/// Returns true without reading anything or moving idx_, so any bytes after this point
			/// are left for the caller.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return true;
			}

			/// <summary>
			/// Has no fields and does not look at rh_, so it reports a match for any argument.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Group_Update_CMD rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		/// <summary>
		/// Carries only a list of group view entries, the same element type as in
		/// Group_Info_Start_RES.
		/// </summary>
		public class P_RingGame_Group_Change_INFO : pk_encoder
		{
			public List<lcs._s_p_group_view_data> add_list;

			public P_RingGame_Group_Change_INFO()
			{
				_pk_type = _e_packet_type.pk_struct;
				set(RingGame_Group_Change_INFO);
				this.add_list = new List<lcs._s_p_group_view_data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_list(ref this.add_list, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_list(buffer, this.add_list) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Group_Change_INFO rh_, bool eable_list_ = false)
			{
				// Checks only for null; the list contents do not affect the result.
				if( rh_ == null ) return false;
				return true;
			}
		}

		/// <summary>
		/// Fieldless closing command for the group flow. Both coding methods succeed without
		/// touching the buffer or the index.
		/// </summary>
		public class P_RingGame_Group_Info_End_CMD : pk_encoder
		{
			public P_RingGame_Group_Info_End_CMD()
			{
				_pk_type = _e_packet_type.cmd;
				set(RingGame_Group_Info_End_CMD);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return true;
			}

			/// <summary>
			/// Returns true for any argument, since there is nothing to compare.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Group_Info_End_CMD rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		/// <summary>
		/// Group closing request carrying one byte, like the other End_REQ classes that have a
		/// field.
		/// </summary>
		public class P_RingGame_Group_Info_End_REQ : pk_encoder
		{
			public byte nothing;

			public P_RingGame_Group_Info_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Group_Info_End_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_byte(ref this.nothing, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_byte(buffer, this.nothing) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Group_Info_End_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.nothing != rh_.nothing ) return false;
				return true;
			}
		}

		/// <summary>
		/// Group closing response carrying an int-encoded err_cd.
		/// </summary>
		public class P_RingGame_Group_Info_End_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Group_Info_End_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Group_Info_End_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Group_Info_End_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}

		/// <summary>
		/// Request carrying si_no as a ushort followed by an int option number.
		/// </summary>
		public class P_RingGame_GS_Info_REQ : pk_encoder
		{
			public _e_si_no si_no;
			public int gameOptinNo;

			public P_RingGame_GS_Info_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_GS_Info_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.gameOptinNo, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				if( !write_int(buffer, this.gameOptinNo) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_GS_Info_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.gameOptinNo != rh_.gameOptinNo ) return false;
				return true;
			}
		}

		/// <summary>
		/// Response that echoes the option number and adds an ip string and an int port after
		/// err_cd.
		/// </summary>
		public class P_RingGame_GS_Info_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int gameOptinNo;
			public string ip;
			public int port;

			public P_RingGame_GS_Info_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_GS_Info_RES);
				// ip starts as an empty string so a new packet has a non-null value for is_same
				// and write_string.
				this.ip = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( !read_int(ref this.gameOptinNo, buf_, ref idx_) ) return false;
				// ip uses read_string, while the create request's title uses read_wstring. The
				// sender has to use write_string here, as WriteContent does, or the receiver will
				// misread the string and every field after it.
				if( !read_string(ref this.ip, buf_, ref idx_) ) return false;
				if( !read_int(ref this.port, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				if( !write_int(buffer, this.gameOptinNo) ) return false;
				if( !write_string(buffer, this.ip) ) return false;
				if( !write_int(buffer, this.port) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_GS_Info_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.gameOptinNo != rh_.gameOptinNo ) return false;
				// C# string == compares by value, so two packets with equal ip text match even
				// when they hold different string instances.
				if( this.ip != rh_.ip ) return false;
				if( this.port != rh_.port ) return false;
				return true;
			}
		}

		/// <summary>
		/// Create request: si_no, a wide-string title, then six ints, all in declaration order.
		/// </summary>
		public class P_RingGame_Create_REQ : pk_encoder
		{
			public _e_si_no si_no;
			public string title;
			public int sb;
			public int ante;
			public int paticipation;
			public int actionTime;
			public int match_mins;
			public int min_play_mins;

			public P_RingGame_Create_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Create_REQ);
				// title defaults to an empty string, so a packet sent without setting it still has
				// a string to write.
				this.title = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				// The title is the only wide string in this class. Because it has variable length,
				// the position of every later int depends on how many bytes read_wstring consumes.
				if( !read_wstring(ref this.title, buf_, ref idx_) ) return false;
				if( !read_int(ref this.sb, buf_, ref idx_) ) return false;
				if( !read_int(ref this.ante, buf_, ref idx_) ) return false;
				if( !read_int(ref this.paticipation, buf_, ref idx_) ) return false;
				if( !read_int(ref this.actionTime, buf_, ref idx_) ) return false;
				if( !read_int(ref this.match_mins, buf_, ref idx_) ) return false;
				if( !read_int(ref this.min_play_mins, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				// Writes the title with write_wstring to match the read_wstring in ReadContent.
				if( !write_wstring(buffer, this.title) ) return false;
				if( !write_int(buffer, this.sb) ) return false;
				if( !write_int(buffer, this.ante) ) return false;
				if( !write_int(buffer, this.paticipation) ) return false;
				if( !write_int(buffer, this.actionTime) ) return false;
				if( !write_int(buffer, this.match_mins) ) return false;
				if( !write_int(buffer, this.min_play_mins) ) return false;
				return true;
			}

			/// <summary>
			/// Compares all eight fields; title is compared by value.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Create_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.title != rh_.title ) return false;
				if( this.sb != rh_.sb ) return false;
				if( this.ante != rh_.ante ) return false;
				if( this.paticipation != rh_.paticipation ) return false;
				if( this.actionTime != rh_.actionTime ) return false;
				if( this.match_mins != rh_.match_mins ) return false;
				if( this.min_play_mins != rh_.min_play_mins ) return false;
				return true;
			}
		}

		/// <summary>
		/// Create response carrying only err_cd.
		/// </summary>
		public class P_RingGame_Create_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Create_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Create_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Create_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}

		/// <summary>
		/// Info packet (pk_struct) sent with err_cd, si_no, two int identifiers and a seat count.
		/// </summary>
		public class P_RingGame_Create_INFO : pk_encoder
		{
			public ls._e_err_t err_cd;
			public _e_si_no si_no;
			public int gs_no;
			public int table_no;
			/// <summary>
			/// A signed byte, so the wire can carry values from -128 to 127. It is read and written
			/// with the sbyte helpers, not read_byte.
			/// </summary>
			public sbyte max_seat;

			public P_RingGame_Create_INFO()
			{
				_pk_type = _e_packet_type.pk_struct;
				set(RingGame_Create_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.gs_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.table_no, buf_, ref idx_) ) return false;
				// max_seat is the last field, so a buffer cut short by one byte fails here rather
				// than at the trailing check.
				if( !read_sbyte(ref this.max_seat, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				if( !write_int(buffer, this.gs_no) ) return false;
				if( !write_int(buffer, this.table_no) ) return false;
				if( !write_sbyte(buffer, this.max_seat) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Create_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.gs_no != rh_.gs_no ) return false;
				if( this.table_no != rh_.table_no ) return false;
				if( this.max_seat != rh_.max_seat ) return false;
				return true;
			}
		}

		/// <summary>
		/// History request carrying three ints: event_no, blind_option_no and s_idx, in that order.
		/// </summary>
		public class P_RingGame_Event_History_REQ : pk_encoder
		{
			public int event_no;
			public int blind_option_no;
			public int s_idx;

			public P_RingGame_Event_History_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Event_History_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.event_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.blind_option_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.s_idx, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, this.event_no) ) return false;
				if( !write_int(buffer, this.blind_option_no) ) return false;
				if( !write_int(buffer, this.s_idx) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Event_History_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.event_no != rh_.event_no ) return false;
				if( this.blind_option_no != rh_.blind_option_no ) return false;
				if( this.s_idx != rh_.s_idx ) return false;
				return true;
			}
		}

		/// <summary>
		/// History response. e_time is a long, and sb, bb and ante are unsigned.
		/// </summary>
		public class P_RingGame_Event_History_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int event_no;
			public int blind_option_no;
			public long e_time;
			public _e_si_no si_no;
			/// <summary>
			/// These three are uint, unlike the int sb and ante in P_RingGame_Create_REQ, so they
			/// hold 0 to 4294967295 and are read and written with the uint helpers.
			/// </summary>
			public uint sb;
			public uint bb;
			public uint ante;
			public int total_hands;

			public P_RingGame_Event_History_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Event_History_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( !read_int(ref this.event_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.blind_option_no, buf_, ref idx_) ) return false;
				// The long is read between two ints, so both sides have to keep read_long and
				// write_long in this exact position.
				if( !read_long(ref this.e_time, buf_, ref idx_) ) return false;
				if( !read_ushort(ref this.si_no, buf_, ref idx_) ) return false;
				if( !read_uint(ref this.sb, buf_, ref idx_) ) return false;
				if( !read_uint(ref this.bb, buf_, ref idx_) ) return false;
				if( !read_uint(ref this.ante, buf_, ref idx_) ) return false;
				if( !read_int(ref this.total_hands, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				if( !write_int(buffer, this.event_no) ) return false;
				if( !write_int(buffer, this.blind_option_no) ) return false;
				if( !write_long(buffer, this.e_time) ) return false;
				if( !write_ushort(buffer, (ushort)this.si_no) ) return false;
				if( !write_uint(buffer, this.sb) ) return false;
				if( !write_uint(buffer, this.bb) ) return false;
				if( !write_uint(buffer, this.ante) ) return false;
				if( !write_int(buffer, this.total_hands) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Event_History_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.event_no != rh_.event_no ) return false;
				if( this.blind_option_no != rh_.blind_option_no ) return false;
				if( this.e_time != rh_.e_time ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.sb != rh_.sb ) return false;
				if( this.bb != rh_.bb ) return false;
				if( this.ante != rh_.ante ) return false;
				if( this.total_hands != rh_.total_hands ) return false;
				return true;
			}
		}

		/// <summary>
		/// Paged history info: four ints, two user lists, a rank and a single nested user record.
		/// </summary>
		public class P_RingGame_Event_History_Change_INFO : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int event_no;
			public int s_idx;
			public int total_cnt;
			public List<lcs.P_Ring_Event_History_User> top3;
			public List<lcs.P_Ring_Event_History_User> users;
			public int mine_rank;
			public lcs.P_Ring_Event_History_User mine;

			public P_RingGame_Event_History_Change_INFO()
			{
				_pk_type = _e_packet_type.pk_struct;
				set(RingGame_Event_History_Change_INFO);
				this.top3 = new List<lcs.P_Ring_Event_History_User>();
				this.users = new List<lcs.P_Ring_Event_History_User>();
				// mine is created here because ReadContent, WriteContent and is_same call its
				// methods directly. Leaving it null would throw NullReferenceException in any of
				// them.
				this.mine = new lcs.P_Ring_Event_History_User();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( !read_int(ref this.event_no, buf_, ref idx_) ) return false;
				if( !read_int(ref this.s_idx, buf_, ref idx_) ) return false;
				if( !read_int(ref this.total_cnt, buf_, ref idx_) ) return false;
				if( !read_list(ref this.top3, buf_, ref idx_) ) return false;
				if( !read_list(ref this.users, buf_, ref idx_) ) return false;
				if( !read_int(ref this.mine_rank, buf_, ref idx_) ) return false;
				// The nested record is decoded inline by its own ReadContent, continuing from the
				// same idx_ with no id or header of its own. If it fails, this packet fails too.
				if( !this.mine.ReadContent(buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				if( !write_int(buffer, this.event_no) ) return false;
				if( !write_int(buffer, this.s_idx) ) return false;
				if( !write_int(buffer, this.total_cnt) ) return false;
				if( !write_list(buffer, this.top3) ) return false;
				if( !write_list(buffer, this.users) ) return false;
				if( !write_int(buffer, this.mine_rank) ) return false;
				// Writes the nested record's content directly into the same buffer, mirroring how
				// ReadContent reads it.
				if( !this.mine.WriteContent(buffer) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Event_History_Change_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.event_no != rh_.event_no ) return false;
				if( this.s_idx != rh_.s_idx ) return false;
				if( this.total_cnt != rh_.total_cnt ) return false;
				if( this.mine_rank != rh_.mine_rank ) return false;
				// Passes eable_list_ on to the nested record's is_same. The top3 and users lists
				// are not compared here.
				if( !this.mine.is_same(ref rh_.mine, eable_list_) ) return false;
				return true;
			}
		}

		/// <summary>
		/// Unlike the other End_REQ classes it has no byte field, so its content is empty and
		/// ReadContent and WriteContent neither read nor write anything.
		/// </summary>
		public class P_RingGame_Event_History_End_REQ : pk_encoder
		{
			public P_RingGame_Event_History_End_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(RingGame_Event_History_End_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return true;
			}

			/// <summary>
			/// Returns true for any argument, because the packet has no fields.
			/// </summary>
			public bool is_same(ref lcs_ring.P_RingGame_Event_History_End_REQ rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		/// <summary>
		/// Closing response for the history flow, carrying an int-encoded err_cd.
		/// </summary>
		public class P_RingGame_Event_History_End_RES : pk_encoder
		{
			public ls._e_err_t err_cd;

			public P_RingGame_Event_History_End_RES()
			{
				_pk_type = _e_packet_type.res;
				set(RingGame_Event_History_End_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// As in every response, the error code is the first field read, so a failed read
				// here leaves the packet with no decoded fields.
				if( !read_int(ref this.err_cd, buf_, ref idx_) ) return false;
				if( buf_.Length >= idx_ ) return true;
				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer, (int)this.err_cd) ) return false;
				return true;
			}

			public bool is_same(ref lcs_ring.P_RingGame_Event_History_End_RES rh_, bool eable_list_ = false)
			{
				if( rh_ == null ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}
	}
}
