/*
 * Defines the request, response and notice packets for a club member's detail screen: menu
 * permissions, role changes, alias and note edits, game-access restrictions, forced removal and an
 * agent list query. Each class derives from hs_network.pk_encoder, and its constructor tags the
 * instance as req, res or info and passes its packet id to set. WriteContent appends the fields to
 * an ArrayList in a fixed order. ReadContent reads them back from a byte array in that same order,
 * advancing an index the caller shares across the reads. is_same compares two instances field by
 * field and stops at the first mismatch. Because reader and writer share no layout description,
 * any change to one method's field order or types must be made to the other as well.
 */
using UnityEngine;
using System.Collections.Generic;
using RALVEREL;
using System.Collections;

namespace RALVEREL
{
public partial class lcs_club
{
	public partial class P_Club_Member_Detail_MenuPermission_Get_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// Writes err_cd as an int, then club_no, member_user_no and the permission list. The first
		/// write that fails returns false, and the fields after it are not attempted.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			// The list goes last, so a reader has to consume the three scalar fields before it can
			// reach the list.
			if(false == write_list<lcs.P_Menu_Permission>( buffer, datas ))		return false;
			return true;
		}

		/// <summary>
		/// Returns false for a null rh_ or at the first differing header field. The datas list
		/// takes no part in the comparison, so two responses with equal headers and different
		/// permission lists compare equal. rh_ is passed by ref but is only read.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Detail_MenuPermission_Get_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>메뉴권한>설정 요청 (P_Club_Member_Detail_MenuPermission_Set_REQ_ID)
	public class P_Club_Member_Detail_MenuPermission_Set_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long member_user_no;   // 회원번호
		public List<lcs.P_Menu_Permission> datas;

		/// <summary>
		/// datas starts as an empty list, so a freshly built request writes an empty list rather
		/// than handing null to write_list.
		/// </summary>
		public P_Club_Member_Detail_MenuPermission_Set_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_Detail_MenuPermission_Set_REQ );
			datas = new List<lcs.P_Menu_Permission>();
		}

		/// <summary>
		/// Reads club_no, member_user_no and the list, mirroring WriteContent's order. idx_ is a
		/// cursor shared with the caller and each read moves it forward, so on return it points
		/// just past this packet's content.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			if(false == read_list<lcs.P_Menu_Permission>( ref datas, buf_, ref idx_))		return false;
			// Final bounds check: the cursor must not have run past the buffer. With a 20-byte
			// buf_, idx_ ending at 20 passes and idx_ ending at 24 fails. Leftover bytes (idx_
			// below the length) are accepted.
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			if(false == write_list<lcs.P_Menu_Permission>( buffer, datas ))		return false;
			return true;
		}
		/// <summary>
		/// Checks null, club_no and member_user_no only. The permission list is not compared.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Detail_MenuPermission_Set_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>메뉴권한>설정_응답 (P_Club_Member_Detail_MenuPermission_Set_RES_ID)
	public class P_Club_Member_Detail_MenuPermission_Set_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// Read through read_int&lt;ls._e_err_t&gt; and written with an (int) cast, so the enum
		/// travels as its integer value and both sides must number it the same way.
		/// </summary>
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public long member_user_no;   // 회원번호

		public P_Club_Member_Detail_MenuPermission_Set_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_Detail_MenuPermission_Set_RES );
		}

		/// <summary>
		/// Reads the same three fields, in the same order, that WriteContent writes. This response
		/// has no list.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			return true;
		}
		/// <summary>
		/// Compares err_cd first, then club_no and member_user_no, and returns false at the first
		/// difference.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>회원사권한변경_회원의 회원사권한을 변경합니다 (P_Club_Member_Role_Edit_REQ_ID)
	public class P_Club_Member_Role_Edit_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long member_user_no;   // 회원번호
		/// <summary>
		/// role travels as a plain string, not the wide string used for alias and note further
		/// down.
		/// </summary>
		public string role;

		public P_Club_Member_Role_Edit_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_Role_Edit_REQ );
			// Set to "" so that writing a new request never passes a null string to write_string.
			role = "";
		}

		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			// The read is given a limit of 50 for role, but write_string takes no limit, so the
			// sender has to keep role within what the reader accepts.
			if(false == read_string( ref role, buf_, ref idx_, 50 ))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			if(false == write_string( buffer, role))		return false;
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_Role_Edit_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			// C# string inequality compares contents, not references. Two separately decoded
			// "admin" strings count as the same.
			if( role != rh_.role )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>회원사권한변경_응답 (P_Club_Member_Role_Edit_RES_ID)
	public class P_Club_Member_Role_Edit_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public long member_user_no;   // 회원번호
		public string role;
		public bool is_del_agent;     // 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가

		public P_Club_Member_Role_Edit_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_Role_Edit_RES );
			role = "";
		}

		/// <summary>
		/// Field order is err_cd, club_no, member_user_no, role, is_del_agent. The bool comes last,
		/// after the variable-length role string.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			if(false == read_string( ref role, buf_, ref idx_, 50 ))		return false;
			if(false == read_bool( ref is_del_agent, buf_, ref idx_))		return false;		// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			if(false == write_string( buffer, role))		return false;
			if(false == write_bool( buffer, is_del_agent))		return false;		// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			return true;
		}
		/// <summary>
		/// Compares all five fields, including is_del_agent. Two responses that differ only in that
		/// flag are not the same.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Role_Edit_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			if( role != rh_.role )		return false;
			// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			if( is_del_agent != rh_.is_del_agent)		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>회원사권한변경_INFO (P_Club_Member_Role_Change_INFO_ID)
	public class P_Club_Member_Role_Change_INFO : hs_network.pk_encoder
	{
		public int club_no;
		public long member_user_no;    // 회원번호
		public string role;
		public bool is_del_agent;     // 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가

		/// <summary>
		/// Marked info rather than res. The payload matches P_Club_Member_Role_Edit_RES without
		/// err_cd: club_no, member_user_no, role, is_del_agent.
		/// </summary>
		public P_Club_Member_Role_Change_INFO()
		{
			_pk_type = hs_network._e_packet_type.info;
			set( lcs_club.Club_Member_Role_Change_INFO );
			role = "";
		}

		/// <summary>
		/// Same order as WriteContent. The role string sits between the long and the bool, so the
		/// bool can only be read correctly if the string is consumed exactly.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;		// 회원번호
			if(false == read_string( ref role, buf_, ref idx_, 50 ))		return false;
			if(false == read_bool( ref is_del_agent, buf_, ref idx_))		return false;		// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;		// 회원번호
			if(false == write_string( buffer, role))		return false;
			if(false == write_bool( buffer, is_del_agent))		return false;		// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_Role_Change_INFO rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			// 회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			if( role != rh_.role )		return false;
			// 대리점 삭제 여부: 회원사권한변경으로 인해 회원의 대리점이 삭제돼었는가
			if( is_del_agent != rh_.is_del_agent)		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>닉네임,메모 입력하기 요청 (P_Club_Member_Alias_Note_Edit_REQ_ID)
	public class P_Club_Member_Alias_Note_Edit_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long member_user_no;    // 회원번호
		/// <summary>
		/// member_club_no is a second club number, distinct from club_no. On the wire it sits
		/// between member_user_no and alias.
		/// </summary>
		public int member_club_no;
		public string alias;
		public string note;

		public P_Club_Member_Alias_Note_Edit_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_Alias_Note_Edit_REQ );
			// Both strings start as "" so that write_wstring never receives null for a new
			// request.
			alias = "";
			note = "";
		}

		/// <summary>
		/// alias and note are read with read_wstring and limits of 20 and 140. The writer uses
		/// write_wstring, and the two sides must keep the wide-string pair, because swapping in
		/// read_string would misplace every field after alias.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;		// 회원번호
			if(false == read_int( ref member_club_no, buf_, ref idx_))		return false;
			if(false == read_wstring( ref alias, buf_, ref idx_, 20 ))		return false;
			if(false == read_wstring( ref note, buf_, ref idx_, 140 ))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;		// 회원번호
			if(false == write_int( buffer, member_club_no))		return false;
			if(false == write_wstring( buffer, alias))		return false;
			if(false == write_wstring( buffer, note))		return false;
			return true;
		}
		/// <summary>
		/// Compares every field, including both strings. A different note alone is enough to return
		/// false.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Alias_Note_Edit_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			// 회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			if( member_club_no != rh_.member_club_no )		return false;
			if( alias != rh_.alias )		return false;
			if( note != rh_.note )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>닉네임,메모 입력하기 응답 (P_Club_Member_Alias_Note_Edit_RES_ID)
	public class P_Club_Member_Alias_Note_Edit_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// After err_cd, the response repeats the request's fields in the same order: club_no,
		/// member_user_no, member_club_no, alias, note.
		/// </summary>
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public long member_user_no;    // 회원번호
		public int member_club_no;
		public string alias;
		public string note;

		public P_Club_Member_Alias_Note_Edit_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_Alias_Note_Edit_RES );
			alias = "";
			note = "";
		}

		/// <summary>
		/// Mirrors WriteContent, including the 20 and 140 limits used on the request side.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;		// 회원번호
			if(false == read_int( ref member_club_no, buf_, ref idx_))		return false;
			if(false == read_wstring( ref alias, buf_, ref idx_, 20 ))		return false;
			if(false == read_wstring( ref note, buf_, ref idx_, 140 ))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;		// 회원번호
			if(false == write_int( buffer, member_club_no))		return false;
			if(false == write_wstring( buffer, alias))		return false;
			if(false == write_wstring( buffer, note))		return false;
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_Alias_Note_Edit_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			if( member_club_no != rh_.member_club_no )		return false;
			if( alias != rh_.alias )		return false;
			if( note != rh_.note )		return false;
			return true;
		}
	}

	//전송_회원관리>회원상세>금지레서>단일 조회 요청 (P_Club_Member_AccessGame_Get_REQ_ID)
	public class P_Club_Member_AccessGame_Get_REQ : hs_network.pk_encoder
	{
		public int club_no;
		/// <summary>
		/// The subject of the query is target_user_no together with target_club_no, not
		/// member_user_no as in the packets above.
		/// </summary>
		public long target_user_no;   // 회원번호
		public int target_club_no;

		public P_Club_Member_AccessGame_Get_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_AccessGame_Get_REQ );
		}

		/// <summary>
		/// Order is club_no, target_user_no as a long, then target_club_no.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref target_user_no, buf_, ref idx_))		return false;
			if(false == read_int( ref target_club_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, target_user_no))		return false;
			if(false == write_int( buffer, target_club_no))		return false;
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_AccessGame_Get_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( target_user_no != rh_.target_user_no )		return false;
			if( target_club_no != rh_.target_club_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>금지레서>단일 조회_응답 (P_Club_Member_AccessGame_Get_RES_ID)
	public class P_Club_Member_AccessGame_Get_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The response carries no target_user_no, so a caller pairing it with its request can only
		/// match on club_no and target_club_no.
		/// </summary>
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public int target_club_no;
		/// <summary>
		/// ring_default_max, mtt_default_max and sng_default_max are three longs sent back to back.
		/// Reordering any of them in one method alone would go unnoticed and silently put values in
		/// the wrong fields.
		/// </summary>
		public long ring_default_max;
		public long mtt_default_max;
		public long sng_default_max;
		public List<lcs.P_Club_RestrictGame> datas; //금지레서 목록
		public P_Club_Member_AccessGame_Get_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_AccessGame_Get_RES );
			// datas starts empty, so writing a response with no restrictions sends an empty list
			// instead of null.
			datas = new List<lcs.P_Club_RestrictGame>();
		}

		/// <summary>
		/// Order is err_cd, club_no, target_club_no, the three longs, then the restriction list.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_int( ref target_club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref ring_default_max, buf_, ref idx_))		return false;
			if(false == read_long( ref mtt_default_max, buf_, ref idx_))		return false;
			if(false == read_long( ref sng_default_max, buf_, ref idx_))		return false;
			if(false == read_list<lcs.P_Club_RestrictGame>( ref datas, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_int( buffer, target_club_no))		return false;
			if(false == write_long( buffer, ring_default_max))		return false;
			if(false == write_long( buffer, mtt_default_max))		return false;
			if(false == write_long( buffer, sng_default_max))		return false;
			if(false == write_list<lcs.P_Club_RestrictGame>( buffer, datas ))		return false;
			return true;
		}
		/// <summary>
		/// Compares err_cd, the club numbers and the three maxima. The restriction list is not
		/// compared.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_AccessGame_Get_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			if( target_club_no != rh_.target_club_no )		return false;
			if( ring_default_max != rh_.ring_default_max )		return false;
			if( mtt_default_max != rh_.mtt_default_max )		return false;
			if( sng_default_max != rh_.sng_default_max )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>금지레서>설정_회원에게 금지 레서를 설정합니다 (P_Club_Member_AccessGame_Set_REQ_ID)
	public class P_Club_Member_AccessGame_Set_REQ : hs_network.pk_encoder
	{
		public int club_no;
		/// <summary>
		/// union_no is the second field on the wire, between club_no and target_user_no. The
		/// matching get request has no such field.
		/// </summary>
		public int union_no;
		public long target_user_no;   // 회원번호
		public int target_club_no;
		public List<lcs.P_Club_RestrictGame> datas;

		public P_Club_Member_AccessGame_Set_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_AccessGame_Set_REQ );
			datas = new List<lcs.P_Club_RestrictGame>();
		}

		/// <summary>
		/// Order is club_no, union_no, target_user_no, target_club_no, then the list. WriteContent
		/// must keep the same sequence.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_int( ref union_no, buf_, ref idx_))		return false;		//연맹번호
			if(false == read_long( ref target_user_no, buf_, ref idx_))		return false;
			if(false == read_int( ref target_club_no, buf_, ref idx_))		return false;
			if(false == read_list<lcs.P_Club_RestrictGame>( ref datas, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_int( buffer, union_no))		return false;
			if(false == write_long( buffer, target_user_no))		return false;
			if(false == write_int( buffer, target_club_no))		return false;
			if(false == write_list<lcs.P_Club_RestrictGame>( buffer, datas ))		return false;
			return true;
		}
		/// <summary>
		/// Compares the four scalar fields. The datas list is left out.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_AccessGame_Set_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			if( union_no != rh_.union_no )		return false;		//연맹번호
			if( target_user_no != rh_.target_user_no )		return false;
			if( target_club_no != rh_.target_club_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>금지레서>설정_응답 (P_Club_Member_AccessGame_Set_RES_ID)
	public class P_Club_Member_AccessGame_Set_RES : hs_network.pk_encoder
	{
		/// <summary>
		/// The response echoes target_user_no, which the get response does not.
		/// </summary>
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public long target_user_no;   // 회원번호
		public int target_club_no;

		public P_Club_Member_AccessGame_Set_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_AccessGame_Set_RES );
		}

		/// <summary>
		/// Reads err_cd, club_no, target_user_no, target_club_no in the order WriteContent writes
		/// them.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref target_user_no, buf_, ref idx_))		return false;
			if(false == read_int( ref target_club_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, target_user_no))		return false;
			if(false == write_int( buffer, target_club_no))		return false;
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_AccessGame_Set_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( target_user_no != rh_.target_user_no )		return false;
			if( target_club_no != rh_.target_club_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>회원강제탈퇴_회원을 강제로 탈퇴처리한다 (P_Club_Member_Del_REQ_ID)
	public class P_Club_Member_Del_REQ : hs_network.pk_encoder
	{
		public int club_no;
		public long member_user_no;   // 회원번호

		public P_Club_Member_Del_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_Del_REQ );
		}

		/// <summary>
		/// Two fields only: club_no as an int, then member_user_no as a long.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			return true;
		}
		/// <summary>
		/// Returns true when rh_ is non-null and both ids match.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Del_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>회원강제탈퇴_응답 (P_Club_Member_Del_RES_ID)
	public class P_Club_Member_Del_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;    // 결과값
		public int club_no;
		public long member_user_no;   // 회원번호

		public P_Club_Member_Del_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_Del_RES );
		}

		/// <summary>
		/// Same layout as the request, with err_cd in front.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int<ls._e_err_t>( ref err_cd, buf_, ref idx_))		return false;
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_long( ref member_user_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, (int)err_cd ))		return false;
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_long( buffer, member_user_no))		return false;
			return true;
		}
		public bool is_same( ref lcs_club.P_Club_Member_Del_RES rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( err_cd != rh_.err_cd )		return false;
			if( club_no != rh_.club_no )		return false;
			//회원번호
			if( member_user_no != rh_.member_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원삭제처리_INFO (P_Club_Member_Del_INFO_ID)
	public class P_Club_Member_Del_INFO : hs_network.pk_encoder
	{
		/// <summary>
		/// The only field is club_no. No member number is carried.
		/// </summary>
		public int club_no;

		public P_Club_Member_Del_INFO()
		{
			_pk_type = hs_network._e_packet_type.info;
			set( lcs_club.Club_Member_Del_INFO );
		}

		/// <summary>
		/// With a single int to read, the bounds check after it fails only if that read moved idx_
		/// past the buffer.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			return true;
		}
		/// <summary>
		/// Equality reduces to a null check and club_no.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Del_INFO rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>대리점목록(대리점설정)_대리점 기본정보 조회를 요청합니다 (P_Club_Member_Agent_List_REQ_ID)
	public class P_Club_Member_Agent_List_REQ : hs_network.pk_encoder
	{
		/// <summary>
		/// Besides club_no, the request carries two int fields, s_idx and page_size, a search
		/// string and target_user_no.
		/// </summary>
		public int club_no;
		public int s_idx;
		public int page_size;
		public string search;
		public long target_user_no;

		public P_Club_Member_Agent_List_REQ()
		{
			_pk_type = hs_network._e_packet_type.req;
			set( lcs_club.Club_Member_Agent_List_REQ );
			// search starts as "" so that write_string gets a non-null value for a new request.
			search = "";
		}

		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if(false == read_int( ref club_no, buf_, ref idx_))		return false;
			if(false == read_int( ref s_idx, buf_, ref idx_))		return false;
			if(false == read_int( ref page_size, buf_, ref idx_))		return false;
			// search is read with a limit argument of 0, where role uses 50. target_user_no
			// follows the string, so it can only be read from the right offset if the string's
			// length is decoded exactly.
			if(false == read_string( ref search, buf_, ref idx_, 0 ))		return false;
			if(false == read_long( ref target_user_no, buf_, ref idx_))		return false;
			if( buf_.Length >= idx_){		return true; }
			return false;
		}
		public override bool WriteContent(ArrayList buffer)
		{
			if(false == write_int( buffer, club_no))		return false;
			if(false == write_int( buffer, s_idx))		return false;
			if(false == write_int( buffer, page_size))		return false;
			if(false == write_string( buffer, search))		return false;
			if(false == write_long( buffer, target_user_no))		return false;
			return true;
		}
		/// <summary>
		/// Compares all five fields, so requests that differ only in s_idx or page_size are not the
		/// same.
		/// </summary>
		public bool is_same( ref lcs_club.P_Club_Member_Agent_List_REQ rh_, bool eable_list_ = false )
		{
			if ( rh_ == null )			return false;
			if( club_no != rh_.club_no )		return false;
			if( s_idx != rh_.s_idx )		return false;
			if( page_size != rh_.page_size )		return false;
			if( search != rh_.search )		return false;
			if( target_user_no != rh_.target_user_no )		return false;
			return true;
		}
	}
	
	//전송_회원관리>회원상세>대리점목록(대리점설정)_대리점 기본정보 조회_응답 (P_Club_Member_Agent_List_RES_ID)
	public partial class P_Club_Member_Agent_List_RES : hs_network.pk_encoder
	{
		public ls._e_err_t err_cd;    // 결과값 [0:성공/1:실패]
		public int club_no;
		public int s_idx;
		public int page_size;
		/// <summary>
		/// total_cnt is an int of its own, separate from the s_idx and page_size fields.
		/// </summary>
		public int total_cnt;
		/// <summary>
		/// Holds lcs._s_club_member_agent entries.
		/// </summary>
		public List<lcs._s_club_member_agent> data_list;

		/// <summary>
		/// Marks the packet as a response and gives it an empty data_list, so code adding entries
		/// never meets a null list.
		/// </summary>
		public P_Club_Member_Agent_List_RES()
		{
			_pk_type = hs_network._e_packet_type.res;
			set( lcs_club.Club_Member_Agent_List_RES );
			data_list = new List<lcs._s_club_member_agent>();
		}
	}
}
}
