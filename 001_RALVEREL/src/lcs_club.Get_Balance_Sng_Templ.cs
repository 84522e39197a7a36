/*
 * Defines network packets that are turned into bytes and back: requests, responses and one-way
 * notices for club time zones, club balances, lounge joins, membership changes, test chip
 * purchases, SNG games and templates, and union main-screen entry, each built on pk_encoder. Each
 * constructor shown sets the packet kind to req, res or cmd and registers the packet identifier
 * with set. Types with a list, a nested structure or strings create them there, so a read always
 * has a target object. ReadContent decodes fields from a byte buffer in a fixed order through a
 * shared index, and WriteContent appends the same fields in the same order to an ArrayList, so the
 * two must always change together. is_same compares fields one at a time and returns false at the
 * first difference.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using RALVEREL;

namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_Admin_Gift_Membership_Log_RES : pk_encoder
		{
			/// <summary>
			/// Reads err_cd, club_no, the search text as a wide string, s_idx, page_size,
			/// total_cnt, time_zone_minute and then the datas list, each starting where idx_
			/// currently points, so idx_ ends just past the last field. The first read that fails
			/// returns false, and every field after it keeps its earlier value.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_wstring(ref search,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref s_idx,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref page_size,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref total_cnt,buf_,ref idx_) )
					return false;
				if( !read_short<short>(ref time_zone_minute,buf_,ref idx_) )
					return false;
				if( !read_list(ref datas,buf_,ref idx_) )
					return false;

				// The read succeeds only if the index has not gone past the end of the buffer.
				// With a 20-byte buffer, an idx_ of 20 passes and 21 fails. Bytes left over after
				// idx_ are not rejected.
				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			/// <summary>
			/// Emits the fields in the same order ReadContent consumes them. err_cd is cast to int
			/// because the reader gets it back with read_int into the enum type.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_wstring(buffer,search) )
					return false;
				if( !write_int(buffer,s_idx) )
					return false;
				if( !write_int(buffer,page_size) )
					return false;
				if( !write_int(buffer,total_cnt) )
					return false;
				if( !write_short(buffer,time_zone_minute) )
					return false;
				if( !write_list(buffer,datas) )
					return false;

				return true;
			}
			/// <summary>
			/// Compares only the seven scalar fields. The datas list is not compared and
			/// eable_list_ is not used, so two responses with equal header fields but different
			/// rows count as the same. The search strings are compared by value.
			/// </summary>
			public bool is_same(ref P_Club_Admin_Gift_Membership_Log_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( search != rh_.search ) return false;
				if( s_idx != rh_.s_idx ) return false;
				if( page_size != rh_.page_size ) return false;
				if( total_cnt != rh_.total_cnt ) return false;
				if( time_zone_minute != rh_.time_zone_minute ) return false;

				return true;
			}
		}
		public class P_Club_Admin_Time_Zone_Edit_REQ : pk_encoder
		{
			public int club_no;
			/// <summary>
			/// A 16-bit signed value, so it can hold -32768 to 32767. A value such as 540 or -300
			/// fits, and it is written and read as a short.
			/// </summary>
			public short time_zone_minute;

			/// <summary>
			/// Marks the packet as a request and registers the Club_Admin_Time_Zone_Edit_REQ
			/// identifier. The body holds only club_no followed by time_zone_minute.
			/// </summary>
			public P_Club_Admin_Time_Zone_Edit_REQ() {_pk_type=_e_packet_type.req;set(Club_Admin_Time_Zone_Edit_REQ);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_short<short>(ref time_zone_minute,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			/// <summary>
			/// Writes club_no before time_zone_minute, which matches the read order. Swapping the
			/// two would make the other side decode the int and the short from the wrong offsets.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_short(buffer,time_zone_minute) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Admin_Time_Zone_Edit_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( time_zone_minute != rh_.time_zone_minute ) return false;

				return true;
			}
		}
		/// <summary>
		/// The response puts err_cd in front of the same club_no and time_zone_minute pair the
		/// request carries, and it uses the same short encoding for the minutes.
		/// </summary>
		public class P_Club_Admin_Time_Zone_Edit_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public short time_zone_minute;

			public P_Club_Admin_Time_Zone_Edit_RES() {_pk_type=_e_packet_type.res;set(Club_Admin_Time_Zone_Edit_RES);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_short<short>(ref time_zone_minute,buf_,ref idx_) )
					return false;

				// The same end check as the other readers: it passes when idx_ is less than or
				// equal to buf_.Length.
				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_short(buffer,time_zone_minute) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Admin_Time_Zone_Edit_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( time_zone_minute != rh_.time_zone_minute ) return false;

				return true;
			}
		}
		// 클럽 정보 클럽 머니 잔액 조회
		public class P_Club_Get_Balance_REQ : pk_encoder
		{
			/// <summary>
			/// A 64-bit key placed first in the request body, read and written with the long
			/// helpers.
			/// </summary>
			public long relay_gc_key;		
			/// <summary>
			/// The club numbers to query, encoded as a sequence of ints through write_ints and
			/// read_ints.
			/// </summary>
			public List<int> club_no_list;

			public P_Club_Get_Balance_REQ()
			{
				_pk_type=_e_packet_type.req;set(Club_Get_Balance_REQ);
				// The list is created here so that read_ints has a list to fill and write_ints has
				// one to write, even before any club number is added.
				club_no_list = new List<int>();
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				// relay_gc_key must come before club_no_list, because the reader does not know
				// where the list starts until the long has been consumed.
				if( !read_long(ref relay_gc_key,buf_,ref idx_) )
					return false;
				if( !read_ints<int>(ref club_no_list,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_long(buffer,relay_gc_key) )
					return false;
				if( !write_ints<int>(buffer,club_no_list) )
					return false;

				return true;
			}
			/// <summary>
			/// Only relay_gc_key is compared; club_no_list and eable_list_ take no part, so
			/// requests for different clubs with the same key count as equal.
			/// </summary>
			public bool is_same(ref P_Club_Get_Balance_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( relay_gc_key != rh_.relay_gc_key ) return false;

				return true;
			}
		}
		public class P_Club_Get_Balance_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public long relay_gc_key;		
			/// <summary>
			/// One lcs.P_Club_Balance entry per row, decoded with read_list after err_cd and
			/// relay_gc_key.
			/// </summary>
			public List<lcs.P_Club_Balance> datas;

			public P_Club_Get_Balance_RES()
			{
				_pk_type=_e_packet_type.res;
				set(Club_Get_Balance_RES);
				// The list exists from the start, so read_list and write_list never receive a null
				// target on a new response.
				datas = new List<lcs.P_Club_Balance>();
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_long(ref relay_gc_key,buf_,ref idx_) )
					return false;
				if( !read_list(ref datas,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_long(buffer,relay_gc_key) )
					return false;
				if( !write_list(buffer,datas) )
					return false;

				return true;
			}
			/// <summary>
			/// Compares err_cd and relay_gc_key only. The datas rows are left out, and eable_list_
			/// is ignored.
			/// </summary>
			public bool is_same(ref P_Club_Get_Balance_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( relay_gc_key != rh_.relay_gc_key ) return false;

				return true;
			}
		}
		public class P_Club_Lounge_Join_INFO : pk_encoder
		{
			public bool is_join;
			public int club_no;

			/// <summary>
			/// Tagged as cmd, unlike the req and res types around it.
			/// </summary>
			public P_Club_Lounge_Join_INFO() {_pk_type=_e_packet_type.cmd;set(Club_Lounge_Join_INFO);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				// The flag is read before club_no, and WriteContent writes it first in the same
				// way.
				if( !read_bool(ref is_join,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_bool(buffer,is_join) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Lounge_Join_INFO rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( is_join != rh_.is_join ) return false;
				if( club_no != rh_.club_no ) return false;

				return true;
			}
		}
		// 클럽 정보 클럽 멤버쉽 변경 에 대한 정보 전송
		public class P_Club_Membership_Update_INFO : pk_encoder
		{
			public int club_no;
			/// <summary>
			/// A single byte on the wire, so the level ranges from 0 to 255.
			/// </summary>
			public byte membership_level;
			/// <summary>
			/// Carried as a long through read_time and write_time instead of the plain long
			/// helpers, so both sides must use the time helpers for this field.
			/// </summary>
			public long membership_expire_time;

			public P_Club_Membership_Update_INFO() {_pk_type=_e_packet_type.cmd;set(Club_Membership_Update_INFO);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_byte<byte>(ref membership_level,buf_,ref idx_) )
					return false;
				// Read last, after club_no and the level byte, in the same order WriteContent
				// writes them.
				if( !read_time(ref membership_expire_time,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_byte(buffer,membership_level) )
					return false;
				if( !write_time(buffer,membership_expire_time) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Membership_Update_INFO rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( membership_level != rh_.membership_level ) return false;
				if( membership_expire_time != rh_.membership_expire_time ) return false;

				return true;
			}
		}
		// 클럽 정보 클럽 머니 구매 ( TEST_BUY_CHIP )
		public class P_Club_Test_Buy_Chip_REQ : pk_encoder
		{
			public int club_no;
			/// <summary>
			/// A 64-bit amount written with write_long, so values above the int range such as
			/// 5000000000 are kept as they are.
			/// </summary>
			public long buy_chips;

			public P_Club_Test_Buy_Chip_REQ() {_pk_type=_e_packet_type.req;set(Club_Test_Buy_Chip_REQ);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_long(ref buy_chips,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_long(buffer,buy_chips) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Test_Buy_Chip_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( buy_chips != rh_.buy_chips ) return false;

				return true;
			}
		}
		public class P_Club_Test_Buy_Chip_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;

			/// <summary>
			/// The response echoes club_no after err_cd, but not buy_chips.
			/// </summary>
			public P_Club_Test_Buy_Chip_RES() {_pk_type=_e_packet_type.res;set(Club_Test_Buy_Chip_RES);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Test_Buy_Chip_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;

				return true;
			}
		}
		// 클럽 게임 SNG 테이블 생성 (옵션은 직접)
		public class P_Club_Sng_Create_Game_REQ : pk_encoder
		{
			/// <summary>
			/// The whole request body is this one option structure. No club number or other field
			/// is written beside it.
			/// </summary>
			public lcs._s_club_sng_option data;

			public P_Club_Sng_Create_Game_REQ() 
			{
				_pk_type=_e_packet_type.req;
				set(Club_Sng_Create_Game_REQ);
				// Created here because ReadContent, WriteContent and is_same all call methods on
				// data directly.
				data = new lcs._s_club_sng_option();
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				// Hands the buffer and the shared index to the nested structure, which advances
				// idx_ past its own fields before the end check runs.
				if( !data.ReadContent(buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !data.WriteContent(buffer) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Sng_Create_Game_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				// The only place in this type that uses eable_list_: it is passed down to the
				// option's own comparison.
				if( !data.is_same(ref rh_.data,eable_list_) ) return false;

				return true;
			}
		}
		public class P_Club_Sng_Create_Game_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;

			public P_Club_Sng_Create_Game_RES() {_pk_type=_e_packet_type.res;set(Club_Sng_Create_Game_RES);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Sng_Create_Game_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;

				return true;
			}
		}
		// 클럽 게임 SNG 템플릿 테이블 생성
		public class P_Club_Sng_Templ_Create_Game_REQ : pk_encoder
		{
			public int club_no;
			/// <summary>
			/// An enum sent as an unsigned 16-bit value, so its numeric values have to fit in 0 to
			/// 65535 to survive the (ushort) cast in WriteContent.
			/// </summary>
			public _e_si_no si_no;
			public int template_no;

			public P_Club_Sng_Templ_Create_Game_REQ() {_pk_type=_e_packet_type.req;set(Club_Sng_Templ_Create_Game_REQ);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				// read_ushort<_e_si_no> turns the two-byte value straight back into the enum type,
				// which pairs with the (ushort) cast on the write side.
				if( !read_ushort<_e_si_no>(ref si_no,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref template_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			/// <summary>
			/// The order is club_no, then si_no, then template_no. The response type repeats this
			/// order after its err_cd.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_ushort(buffer,(ushort)si_no) )
					return false;
				if( !write_int(buffer,template_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Sng_Templ_Create_Game_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( si_no != rh_.si_no ) return false;
				if( template_no != rh_.template_no ) return false;

				return true;
			}
		}
		public class P_Club_Sng_Templ_Create_Game_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public _e_si_no si_no;
			public int template_no;

			public P_Club_Sng_Templ_Create_Game_RES() {_pk_type=_e_packet_type.res;set(Club_Sng_Templ_Create_Game_RES);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_ushort<_e_si_no>(ref si_no,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref template_no,buf_,ref idx_) )
					return false;

				// Passes when idx_ has not gone past buf_.Length, as in the other readers.
				if( buf_.Length >= idx_ ) return true;
				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_ushort(buffer,(ushort)si_no) )
					return false;
				if( !write_int(buffer,template_no) )
					return false;

				return true;
			}
			/// <summary>
			/// Compares all four fields, including the enum si_no by its value.
			/// </summary>
			public bool is_same(ref P_Club_Sng_Templ_Create_Game_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( si_no != rh_.si_no ) return false;
				if( template_no != rh_.template_no ) return false;

				return true;
			}
		}
		// 클럽 게임 SNG 템플릿 상세 정보
		public class P_Club_Sng_Templ_Detail_REQ : pk_encoder
		{
			/// <summary>
			/// This request names a template by club_no and template_no alone; si_no appears only
			/// in the response.
			/// </summary>
			public int club_no;
			public int template_no;

			public P_Club_Sng_Templ_Detail_REQ() {_pk_type=_e_packet_type.req;set(Club_Sng_Templ_Detail_REQ);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref template_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_int(buffer,template_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Sng_Templ_Detail_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( template_no != rh_.template_no ) return false;

				return true;
			}
		}
		public class P_Club_Sng_Templ_Detail_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public int template_no;
			/// <summary>
			/// The nested template structure, created in the constructor so that its ReadContent
			/// and is_same can be called on a new instance.
			/// </summary>
			public lcs._s_club_sng_templ temp;
			public _e_si_no si_no;

			public P_Club_Sng_Templ_Detail_RES() 
			{
				_pk_type=_e_packet_type.res;
				set(Club_Sng_Templ_Detail_RES);
				temp = new lcs._s_club_sng_templ();
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref template_no,buf_,ref idx_) )
					return false;
				// The template is decoded between template_no and si_no, so si_no is the last
				// field in the body. Moving either field changes the byte layout that the sender
				// must follow.
				if( !temp.ReadContent(buf_,ref idx_) )
					return false;
				if( !read_ushort<_e_si_no>(ref si_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_int(buffer,template_no) )
					return false;
				// Mirrors the read side: the template's own WriteContent runs before si_no is
				// appended.
				if( !temp.WriteContent(buffer) )
					return false;
				if( !write_ushort(buffer,(ushort)si_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Sng_Templ_Detail_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( template_no != rh_.template_no ) return false;
				// Uses the template's comparison and passes eable_list_ on, then compares si_no.
				if( !temp.is_same(ref rh_.temp,eable_list_) ) return false;
				if( si_no != rh_.si_no ) return false;

				return true;
			}
		}
		// 클럽 게임 SNG 템플릿 저장 및 개설
		public class P_Club_Sng_Templ_Save_REQ : pk_encoder
		{
			public int club_no;
			public _e_si_no si_no;
			/// <summary>
			/// A bool sent between si_no and the template. The response echoes it after si_no.
			/// </summary>
			public bool is_create;
			public lcs._s_club_sng_templ temp;

			public P_Club_Sng_Templ_Save_REQ() 
			{
				_pk_type=_e_packet_type.req;
				set(Club_Sng_Templ_Save_REQ);
				temp = new lcs._s_club_sng_templ();
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_ushort<_e_si_no>(ref si_no,buf_,ref idx_) )
					return false;
				if( !read_bool(ref is_create,buf_,ref idx_) )
					return false;
				// The template is the last item read, so its own reader decides how far idx_ moves
				// before the end check.
				if( !temp.ReadContent(buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_ushort(buffer,(ushort)si_no) )
					return false;
				if( !write_bool(buffer,is_create) )
					return false;
				if( !temp.WriteContent(buffer) )
					return false;

				return true;
			}
			/// <summary>
			/// Compares club_no, si_no and is_create, then the template through its is_same, and
			/// forwards eable_list_.
			/// </summary>
			public bool is_same(ref P_Club_Sng_Templ_Save_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;
				if( si_no != rh_.si_no ) return false;
				if( is_create != rh_.is_create ) return false;
				if( !temp.is_same(ref rh_.temp,eable_list_) ) return false;

				return true;
			}
		}
		/// <summary>
		/// The response holds only the status and the echoed club_no, si_no and is_create values,
		/// with no template data.
		/// </summary>
		public class P_Club_Sng_Templ_Save_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public _e_si_no si_no;
			public bool is_create;

			public P_Club_Sng_Templ_Save_RES() {_pk_type=_e_packet_type.res;set(Club_Sng_Templ_Save_RES);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_ushort<_e_si_no>(ref si_no,buf_,ref idx_) )
					return false;
				if( !read_bool(ref is_create,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,(int)err_cd) )
					return false;
				if( !write_int(buffer,club_no) )
					return false;
				if( !write_ushort(buffer,(ushort)si_no) )
					return false;
				// is_create is the last field written, which matches its place as the last field
				// read.
				if( !write_bool(buffer,is_create) )
					return false;
				return true;
			}
			public bool is_same(ref P_Club_Sng_Templ_Save_RES rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( si_no != rh_.si_no ) return false;
				if( is_create != rh_.is_create ) return false;

				return true;
			}
		}
		// 연합 클럽 메인 접속
		public class P_Club_Union_Main_Before_REQ : pk_encoder
		{
			/// <summary>
			/// The only field in the request body, written as a single int.
			/// </summary>
			public int club_no;

			public P_Club_Union_Main_Before_REQ() {_pk_type=_e_packet_type.req;set(Club_Union_Main_Before_REQ);}
			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;

				if( buf_.Length >= idx_ ) return true;

				return false;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if( !write_int(buffer,club_no) )
					return false;

				return true;
			}
			public bool is_same(ref P_Club_Union_Main_Before_REQ rh_,bool eable_list_=false)
			{
				if( rh_ == null ) return false;

				if( club_no != rh_.club_no ) return false;

				return true;
			}
		}
		public partial class P_Club_Union_Main_Before_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			/// <summary>
			/// A single byte read right after club_no, so it holds 0 to 255.
			/// </summary>
			public byte state;
			public string union_name;
			public string uinon_id;
			public string master_user_id;
			public string master_nickname;

			public P_Club_Union_Main_Before_RES() 
			{
				_pk_type=_e_packet_type.res;
				set(Club_Union_Main_Before_RES);
				// The four strings start as empty strings rather than null, so an instance that
				// has not been read yet still holds string values.
				union_name = "";
				uinon_id = "";
				master_user_id = "";
				master_nickname = "";
			}

			public override bool ReadContent(byte[] buf_,ref int idx_)
			{
				if( !read_int<ls._e_err_t>(ref err_cd,buf_,ref idx_) )
					return false;
				if( !read_int<int>(ref club_no,buf_,ref idx_) )
					return false;
				if( !read_byte<byte>(ref state,buf_,ref idx_) )
					return false;
				// union_name and master_nickname are read with read_wstring, while uinon_id and
				// master_user_id use read_string. Each field must be written with the matching
				// helper, or the following fields will be decoded from the wrong positions.
				if( !read_wstring(ref union_name,buf_,ref idx_) )
					return false;
				if( !read_string(ref uinon_id,buf_,ref idx_) )
					return false;
				if( !read_string(ref master_user_id,buf_,ref idx_) )
					return false;
				if( !read_wstring(ref master_nickname,buf_,ref idx_) )
					return false;

				// Accepts the packet once every field has been read without idx_ going past the
				// buffer length.
				if( buf_.Length >= idx_ ) return true;

				return false;
			}
		}
	}
} // namespace RALVEREL
