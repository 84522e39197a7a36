/*
 * Defines request and response packets for club agent features: listing an agent's members,
 * searching and editing its downline, reading its balance and paging its grant-credit records. It
 * also defines a chat-block lookup and a menu-permission check. Every class derives from
 * hs_network.pk_encoder. Each constructor marks the packet as req or res and passes its packet id
 * to set. WriteContent appends fields to an ArrayList in a fixed order, and ReadContent consumes
 * them from a byte array in that same order while advancing a shared index, so the two methods
 * must change together and stay in step with the peer that decodes them. is_same compares the
 * scalar fields one by one.
 */
namespace RALVEREL
{
public partial class lcs_club
{
	public partial class P_Club_Agent_Member_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Compares seven fields and stops at the first mismatch. String fields use C# string
		/// equality, so an empty search and a null search count as different.
		/// </summary>
		public bool is_same(ref P_Club_Agent_Member_REQ rh_, bool eable_list_ = false)
		{
			// A null rh_ is never equal, so callers don't need their own null check before
			// comparing.
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( order_field != rh_.order_field) return false;
			if( order != rh_.order) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			if( search != rh_.search) return false;
			return true;
		}
	}

	/// <summary>
	/// Response to the agent-member listing. It carries the same club, agent, order_field and
	/// paging fields as the request, plus err_cd, total_cnt, downline_user_cnt, the agent's type
	/// and nickname, and one page of rows in datas.
	/// </summary>
	public class P_Club_Agent_Member_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public long agent_user_no;
		public string order_field;
		public int s_idx;
		public int page_size;
		public int total_cnt;
		public int downline_user_cnt;
		public _e_agent agent_ty;
		public string agent_nickname;
		public System.Collections.Generic.List<lcs._s_club_agent_members> datas;
		/// <summary>
		/// Strings start as "" and the list starts empty, so a response that is written without
		/// being filled sends empty values instead of handing null to the write helpers.
		/// </summary>
		public P_Club_Agent_Member_RES()
		{
			// _pk_type sets the direction and set(Club_Agent_Member_RES) sets the id the peer uses
			// to pick this class; a response class given a REQ id would be decoded as the wrong
			// type.
			_pk_type = hs_network._e_packet_type.res;		set( Club_Agent_Member_RES);
			order_field = "";
			agent_nickname = "";
			datas = new System.Collections.Generic.List<lcs._s_club_agent_members>();
		}
		/// <summary>
		/// Reads the fields in exactly the order WriteContent writes them, advancing idx_ after
		/// each one. If any helper fails, the method returns false at once, and fields read before
		/// that point keep their new values.
		/// </summary>
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			// err_cd is read through read_int, matching the (int) cast in WriteContent, so the
			// enum takes four bytes' worth of int on the wire.
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_string( ref order_field, buf_, ref idx_)) return false;
			if( !read_int( ref s_idx, buf_, ref idx_)) return false;
			if( !read_int( ref page_size, buf_, ref idx_)) return false;
			if( !read_int( ref total_cnt, buf_, ref idx_)) return false;
			if( !read_int( ref downline_user_cnt, buf_, ref idx_)) return false;
			// agent_ty travels as a single byte. WriteContent casts it with (byte), so only enum
			// values from 0 to 255 survive the round trip.
			if( !read_byte( ref agent_ty, buf_, ref idx_)) return false;
			// agent_nickname uses the wstring helpers while order_field uses the plain string
			// helpers. Each field must use the same kind on both sides, or every byte after it is
			// misread.
			if( !read_wstring( ref agent_nickname, buf_, ref idx_)) return false;
			// The row list comes last. read_list fills datas in place through ref, using whatever
			// element encoding lcs._s_club_agent_members defines.
			if( !read_list( ref datas, buf_, ref idx_)) return false;
			// Passes when idx_ has not run past the end of the buffer, and bytes left over are
			// allowed. For example, a 100-byte buffer with idx_ at 90 returns true, while idx_ at
			// 104 returns false.
			if( buf_.Length >= idx_) return true;
			return false;
		}
		/// <summary>
		/// Writes the same sequence that ReadContent reads. Returning false at the first failed
		/// helper leaves buffer holding only a partial packet, so callers should discard the buffer
		/// on false.
		/// </summary>
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_string( buffer, order_field)) return false;
			if( !write_int( buffer, s_idx)) return false;
			if( !write_int( buffer, page_size)) return false;
			if( !write_int( buffer, total_cnt)) return false;
			if( !write_int( buffer, downline_user_cnt)) return false;
			if( !write_byte( buffer, (byte)agent_ty)) return false;
			if( !write_wstring( buffer, agent_nickname)) return false;
			if( !write_list<lcs._s_club_agent_members>( buffer, datas)) return false;
			return true;
		}

		/// <summary>
		/// datas is not part of this comparison, so two responses that differ only in their rows
		/// are reported as the same.
		/// </summary>
		public bool is_same(ref P_Club_Agent_Member_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( order_field != rh_.order_field) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			if( total_cnt != rh_.total_cnt) return false;
			if( downline_user_cnt != rh_.downline_user_cnt) return false;
			if( agent_ty != rh_.agent_ty) return false;
			if( agent_nickname != rh_.agent_nickname) return false;
			return true;
		}
	}

	/// <summary>
	/// Request for one page of an agent's downline, starting at s_idx and taking page_size rows. It
	/// is narrowed by the wide-string search field and by the is_hide_downline flag.
	/// </summary>
	public class P_Club_Agent_Downline_Search_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long agent_user_no;
		public int s_idx;
		public int page_size;
		public bool is_hide_downline;
		public string search;
		public P_Club_Agent_Downline_Search_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Agent_Downline_Search_REQ);
			search = "";
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_int( ref s_idx, buf_, ref idx_)) return false;
			if( !read_int( ref page_size, buf_, ref idx_)) return false;
			// The bool sits between page_size and search. Moving it on one side only would shift
			// every byte of search and make read_wstring fail or return garbage.
			if( !read_bool( ref is_hide_downline, buf_, ref idx_)) return false;
			if( !read_wstring( ref search, buf_, ref idx_)) return false;
			// Same end-of-buffer rule as the other readers: success as long as idx_ is at or
			// before buf_.Length.
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_int( buffer, s_idx)) return false;
			if( !write_int( buffer, page_size)) return false;
			if( !write_bool( buffer, is_hide_downline)) return false;
			if( !write_wstring( buffer, search)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Agent_Downline_Search_REQ rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			if( is_hide_downline != rh_.is_hide_downline) return false;
			if( search != rh_.search) return false;
			return true;
		}
	}

	/// <summary>
	/// Response to the downline search. It repeats the request's club, agent, paging and flag
	/// fields, then adds err_cd, downline_user_cnt and the page of rows in datas.
	/// </summary>
	public class P_Club_Agent_Downline_Search_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public long agent_user_no;
		public int s_idx;
		public int page_size;
		public bool is_hide_downline;
		public int downline_user_cnt;
		public System.Collections.Generic.List<lcs._s_club_agent_downline_members> datas;
		public P_Club_Agent_Downline_Search_RES()
		{
			_pk_type = hs_network._e_packet_type.res;		set( Club_Agent_Downline_Search_RES);
			datas = new System.Collections.Generic.List<lcs._s_club_agent_downline_members>();
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_int( ref s_idx, buf_, ref idx_)) return false;
			if( !read_int( ref page_size, buf_, ref idx_)) return false;
			if( !read_bool( ref is_hide_downline, buf_, ref idx_)) return false;
			if( !read_int( ref downline_user_cnt, buf_, ref idx_)) return false;
			// The list must stay the last field. Anything added after it has to be written after
			// write_list as well, or the reader will read list bytes as that field.
			if( !read_list( ref datas, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_int( buffer, s_idx)) return false;
			if( !write_int( buffer, page_size)) return false;
			if( !write_bool( buffer, is_hide_downline)) return false;
			if( !write_int( buffer, downline_user_cnt)) return false;
			if( !write_list<lcs._s_club_agent_downline_members>( buffer, datas)) return false;
			return true;
		}

		/// <summary>
		/// As in the other responses, the datas rows are not compared; only err_cd and the six
		/// scalar fields are.
		/// </summary>
		public bool is_same(ref P_Club_Agent_Downline_Search_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			if( is_hide_downline != rh_.is_hide_downline) return false;
			if( downline_user_cnt != rh_.downline_user_cnt) return false;
			return true;
		}
	}

	/// <summary>
	/// Request that carries one agent and the selected downline users in edit_user_list.
	/// agent_user_id is sent as a plain string in addition to the numeric agent_user_no.
	/// </summary>
	public class P_Club_Agent_Downline_Edit_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long agent_user_no;
		public string agent_user_id;
		public System.Collections.Generic.List<lcs._s_club_agent_downline_select_user> edit_user_list;
		public P_Club_Agent_Downline_Edit_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Agent_Downline_Edit_REQ);
			agent_user_id = "";
			edit_user_list = new System.Collections.Generic.List<lcs._s_club_agent_downline_select_user>();
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_string( ref agent_user_id, buf_, ref idx_)) return false;
			// edit_user_list is read after the three scalar fields. The list's length and items
			// are encoded by read_list and lcs._s_club_agent_downline_select_user.
			if( !read_list( ref edit_user_list, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_string( buffer, agent_user_id)) return false;
			if( !write_list<lcs._s_club_agent_downline_select_user>( buffer, edit_user_list)) return false;
			return true;
		}

		/// <summary>
		/// Compares only club_no, agent_user_no and agent_user_id; edit_user_list is not checked.
		/// </summary>
		public bool is_same(ref P_Club_Agent_Downline_Edit_REQ rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( agent_user_id != rh_.agent_user_id) return false;
			return true;
		}
	}

	/// <summary>
	/// Response to the downline edit. It holds only the status and the agent identifiers from the
	/// request, with no per-user results.
	/// </summary>
	public class P_Club_Agent_Downline_Edit_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public long agent_user_no;
		public string agent_user_id;
		public P_Club_Agent_Downline_Edit_RES()
		{
			_pk_type = hs_network._e_packet_type.res;		set( Club_Agent_Downline_Edit_RES);
			agent_user_id = "";
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			// agent_user_id uses the plain string helper, matching the request, so the two packets
			// share one encoding for this field.
			if( !read_string( ref agent_user_id, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_string( buffer, agent_user_id)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Agent_Downline_Edit_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( agent_user_id != rh_.agent_user_id) return false;
			return true;
		}
	}

	/// <summary>
	/// The smallest request here: just the club and the agent whose balance is asked for.
	/// </summary>
	public class P_Club_Agent_Get_Balance_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long agent_user_no;
		public P_Club_Agent_Get_Balance_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Agent_Get_Balance_REQ);
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			// club_no is an int and agent_user_no a long, so the payload is one int followed by
			// one long in this order.
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Agent_Get_Balance_REQ rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			return true;
		}
	}

	/// <summary>
	/// Response carrying err_cd, the identifiers and agent_balance as a 64-bit long.
	/// </summary>
	public class P_Club_Agent_Get_Balance_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public long agent_user_no;
		public long agent_balance;
		public P_Club_Agent_Get_Balance_RES()
		{
			_pk_type = hs_network._e_packet_type.res;		set( Club_Agent_Get_Balance_RES);
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			// agent_balance is read last. Extra bytes after it pass the final check, so a peer
			// that appends fields stays readable by this version of the reader.
			if( !read_long( ref agent_balance, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_long( buffer, agent_balance)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Agent_Get_Balance_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( agent_balance != rh_.agent_balance) return false;
			return true;
		}
	}

	/// <summary>
	/// Paged request for grant-credit records. s_idx is the starting index and page_size the number
	/// of rows asked for.
	/// </summary>
	public class P_Club_Agent_Grant_Credit_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long agent_user_no;
		public int s_idx;
		public int page_size;
		public P_Club_Agent_Grant_Credit_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Agent_Grant_Credit_REQ);
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_int( ref s_idx, buf_, ref idx_)) return false;
			if( !read_int( ref page_size, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_int( buffer, s_idx)) return false;
			if( !write_int( buffer, page_size)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Agent_Grant_Credit_REQ rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			return true;
		}
	}

	/// <summary>
	/// Response to the grant-credit request. After the paging fields and total_cnt it carries two
	/// balances, time_zone_minute and the page of records in data_list.
	/// </summary>
	public class P_Club_Agent_Grant_Credit_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public long agent_user_no;
		public int s_idx;
		public int page_size;
		public int total_cnt;
		public long club_balance;
		public long agent_balance;
		/// <summary>
		/// A signed 16-bit value, handled by read_short and write_short, so it is limited to -32768
		/// through 32767.
		/// </summary>
		public short time_zone_minute;
		public System.Collections.Generic.List<lcs._s_club_agent_grantcredit> data_list;
		public P_Club_Agent_Grant_Credit_RES()
		{
			_pk_type = hs_network._e_packet_type.res;		set( Club_Agent_Grant_Credit_RES);
			data_list = new System.Collections.Generic.List<lcs._s_club_agent_grantcredit>();
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_long( ref agent_user_no, buf_, ref idx_)) return false;
			if( !read_int( ref s_idx, buf_, ref idx_)) return false;
			if( !read_int( ref page_size, buf_, ref idx_)) return false;
			if( !read_int( ref total_cnt, buf_, ref idx_)) return false;
			// club_balance comes before agent_balance. Both are longs of the same size, so
			// swapping them on one side would not fail the read but would silently exchange the
			// two values.
			if( !read_long( ref club_balance, buf_, ref idx_)) return false;
			if( !read_long( ref agent_balance, buf_, ref idx_)) return false;
			// The short sits between the balances and the list. Changing its width on one side
			// only would misalign data_list.
			if( !read_short( ref time_zone_minute, buf_, ref idx_)) return false;
			if( !read_list( ref data_list, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_long( buffer, agent_user_no)) return false;
			if( !write_int( buffer, s_idx)) return false;
			if( !write_int( buffer, page_size)) return false;
			if( !write_int( buffer, total_cnt)) return false;
			if( !write_long( buffer, club_balance)) return false;
			if( !write_long( buffer, agent_balance)) return false;
			if( !write_short( buffer, time_zone_minute)) return false;
			if( !write_list<lcs._s_club_agent_grantcredit>( buffer, data_list)) return false;
			return true;
		}

		/// <summary>
		/// Nine scalar fields are compared; data_list is not.
		/// </summary>
		public bool is_same(ref P_Club_Agent_Grant_Credit_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( agent_user_no != rh_.agent_user_no) return false;
			if( s_idx != rh_.s_idx) return false;
			if( page_size != rh_.page_size) return false;
			if( total_cnt != rh_.total_cnt) return false;
			if( club_balance != rh_.club_balance) return false;
			if( agent_balance != rh_.agent_balance) return false;
			if( time_zone_minute != rh_.time_zone_minute) return false;
			return true;
		}
	}

	/// <summary>
	/// Request naming the caller's club in club_no and a target member by target_club_no and
	/// target_user_no, plus menu_name sent as a plain string.
	/// </summary>
	public class P_Club_Member_Detail_ChatBlock_Before_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public int target_club_no;
		public long target_user_no;
		public string menu_name;
		public P_Club_Member_Detail_ChatBlock_Before_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Member_Detail_ChatBlock_Before_REQ);
			menu_name = "";
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			// club_no and target_club_no are both ints read back to back, so swapping their order
			// on one side would exchange the values without any read error.
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_int( ref target_club_no, buf_, ref idx_)) return false;
			if( !read_long( ref target_user_no, buf_, ref idx_)) return false;
			if( !read_string( ref menu_name, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_int( buffer, target_club_no)) return false;
			if( !write_long( buffer, target_user_no)) return false;
			if( !write_string( buffer, menu_name)) return false;
			return true;
		}

		public bool is_same(ref P_Club_Member_Detail_ChatBlock_Before_REQ rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( club_no != rh_.club_no) return false;
			if( target_club_no != rh_.target_club_no) return false;
			if( target_user_no != rh_.target_user_no) return false;
			if( menu_name != rh_.menu_name) return false;
			return true;
		}
	}

	/// <summary>
	/// Response reporting whether the target member is chat-blocked, when that block ends in
	/// chat_block_expire_dt, and a time_zone_minute value sent with it.
	/// </summary>
	public class P_Club_Member_Detail_ChatBlock_Before_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;
		public int club_no;
		public int target_club_no;
		public long target_user_no;
		public string menu_name;
		public bool is_chat_block;
		public long chat_block_expire_dt;
		public short time_zone_minute;
		public P_Club_Member_Detail_ChatBlock_Before_RES()
		{
			_pk_type = hs_network._e_packet_type.res;		set( Club_Member_Detail_ChatBlock_Before_RES);
			menu_name = "";
		}
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref err_cd, buf_, ref idx_)) return false;
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_int( ref target_club_no, buf_, ref idx_)) return false;
			if( !read_long( ref target_user_no, buf_, ref idx_)) return false;
			if( !read_string( ref menu_name, buf_, ref idx_)) return false;
			if( !read_bool( ref is_chat_block, buf_, ref idx_)) return false;
			// chat_block_expire_dt is a long but goes through read_time and write_time rather than
			// the long helpers. Its byte form is whatever those helpers define, and both sides
			// must use them.
			if( !read_time( ref chat_block_expire_dt, buf_, ref idx_)) return false;
			if( !read_short( ref time_zone_minute, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, (int)err_cd)) return false;
			if( !write_int( buffer, club_no)) return false;
			if( !write_int( buffer, target_club_no)) return false;
			if( !write_long( buffer, target_user_no)) return false;
			if( !write_string( buffer, menu_name)) return false;
			if( !write_bool( buffer, is_chat_block)) return false;
			if( !write_time( buffer, chat_block_expire_dt)) return false;
			if( !write_short( buffer, time_zone_minute)) return false;
			return true;
		}

		/// <summary>
		/// Compares all eight fields, including the expiry value and time_zone_minute, since this
		/// response carries no list.
		/// </summary>
		public bool is_same(ref P_Club_Member_Detail_ChatBlock_Before_RES rh_, bool eable_list_ = false)
		{
			if( null == rh_) return false;

			if( err_cd != rh_.err_cd) return false;
			if( club_no != rh_.club_no) return false;
			if( target_club_no != rh_.target_club_no) return false;
			if( target_user_no != rh_.target_user_no) return false;
			if( menu_name != rh_.menu_name) return false;
			if( is_chat_block != rh_.is_chat_block) return false;
			if( chat_block_expire_dt != rh_.chat_block_expire_dt) return false;
			if( time_zone_minute != rh_.time_zone_minute) return false;
			return true;
		}
	}

	public partial class P_Club_Member_MenuPermission_Check_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Request holding only the club number and the menu name to check.
		/// </summary>
		public int club_no;
		public string menu_name;
		public P_Club_Member_MenuPermission_Check_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;		set( Club_Member_MenuPermission_Check_REQ);
			menu_name = "";
		}
		/// <summary>
		/// Reads club_no then menu_name with the plain string helper, applying the same
		/// end-of-buffer rule as the other readers.
		/// </summary>
		public override bool ReadContent( byte[] buf_, ref int idx_)
		{
			if( !read_int( ref club_no, buf_, ref idx_)) return false;
			if( !read_string( ref menu_name, buf_, ref idx_)) return false;
			if( buf_.Length >= idx_) return true;
			return false;
		}
		/// <summary>
		/// Writes the two fields in the order ReadContent expects; no is_same is declared for this
		/// class in this file.
		/// </summary>
		public override bool WriteContent(System.Collections.ArrayList buffer)
		{
			if( !write_int( buffer, club_no)) return false;
			if( !write_string( buffer, menu_name)) return false;
			return true;
		}
	}
}
}
