/*
 * Defines the request, response and info packets for creating a club union, joining one,
 * cancelling either, listing union member clubs and starting a table, all as subclasses of
 * hs_network.pk_encoder. Each constructor marks the packet as a request, a response or an info
 * packet and passes its lcs_club identifier to set. ReadContent reads the fields from buf_ in a
 * fixed order, moving idx_ forward. It succeeds only when the last field ends exactly at the end
 * of the buffer. WriteContent appends the same fields in the same order, and is_same compares
 * instances field by field, so a field added to one of these methods must be added to the others
 * in the same position.
 */
using uint64 = System.UInt64;
using uint32 = System.UInt32;
using uint16 = System.UInt16;
using uint8 = System.Byte;
using int64 = System.Int64;
using int32 = System.Int32;
using int16 = System.Int16;
using int8 = System.SByte;
using System.Collections;
using System.Collections.Generic;
using hs_network;

 
namespace RALVEREL
{
	public partial class lcs_club { 

		// 클럽창설 가입 요청(현재 유저가 속한 클럽) 
		public partial class P_Club_Union_Main_Before_RES : hs_network.pk_encoder {
			
			/// <summary>
			/// Serializes the response in this order: err_cd as a 32-bit int, club_no, state as a
			/// single byte, union_name as a wide string, uinon_id and master_user_id as narrow
			/// strings, then master_nickname as a wide string. The name comes before the id here,
			/// while P_Club_Union_Join_Before_RES writes the id first, so each packet's order has
			/// to be kept on its own. The method returns false at the first write that fails and
			/// does not remove the fields already appended.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				// The enum result code is cast to int32, so the wire carries its integer value.
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_byte(buffer, state) ) return false;
				if ( false == write_wstring(buffer, union_name) ) return false;
				if ( false == write_string(buffer, uinon_id) ) return false;
				if ( false == write_string(buffer, master_user_id) ) return false;
				if ( false == write_wstring(buffer, master_nickname) ) return false;
				return true;
			} 
			
			/// <summary>
			/// A null argument compares unequal. Otherwise all seven serialized fields must match;
			/// string fields use C# string inequality, which compares by value, so two distinct but
			/// equal strings count as the same.
			/// </summary>
			public bool is_same( ref P_Club_Union_Main_Before_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.state	!= rh_.state ) return false;
				if( this.union_name	!= rh_.union_name ) return false;
				if( this.uinon_id	!= rh_.uinon_id ) return false;
				if( this.master_user_id	!= rh_.master_user_id ) return false;
				if( this.master_nickname	!= rh_.master_nickname ) return false;
				return true;
			}
			
		}

		// 클럽창설 및 가입 stetus request.
		public class P_Club_Union_Main_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호

			/// <summary>
			/// Tags the packet as a request and registers Club_Union_Main_REQ as its identifier
			/// through set.
			/// </summary>
			public P_Club_Union_Main_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Main_REQ );
			}
			
			/// <summary>
			/// The packet body is only club_no. A read failure returns false at once, with idx_
			/// wherever read_int left it.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				// Requiring idx_ to equal the buffer length rejects both short buffers and buffers
				// with bytes left over. A body carrying one extra byte after club_no fails here
				// even though club_no itself was read.
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// A null argument gives false; otherwise the result depends only on club_no.
			/// </summary>
			public bool is_same( ref P_Club_Union_Main_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				return true;
			}
			
		}

		// 클럽창설 및 가입 stetus response.
		public class P_Club_Union_Main_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;	// 결과코드
			public int	club_no;		// 신청자의 클럽번호 
			/// <summary>
			/// union_no is the third int on the wire, after err_cd and club_no.
			/// </summary>
			public int	union_no;		// 클럽창설 번호 (0이면 신청서 없음.)
			public string	union_name;		// 클럽창설명
			public string	union_id;		// 클럽창설 운영클럽 ID
			public int	club_cnt;		// 클럽창설 클럽갯수
			public int	member_cnt;		// 클럽창설 유저 인원 수
			public int	game_cnt;		// 클럽창설 게임 수
			public bool	is_union_master_club;		// 클럽창설 창설클럽 여부 
			public bool	is_applicant_noti;		// 클럽창설 신청자 확인 유무
			/// <summary>
			/// Carried as a 16-bit short, so the offset has to fit between -32768 and 32767
			/// minutes.
			/// </summary>
			public short	time_zone_minute;		// 클럽창설의 클럽 타임존
			
			
			/// <summary>
			/// Starts the two string fields as empty strings, so a response that never sets them
			/// still passes non-null values to the string writers.
			/// </summary>
			public P_Club_Union_Main_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Main_RES );
				
				union_name = "";
				union_id = "";
				
			}
			
			/// <summary>
			/// Reads err_cd, club_no and union_no as ints, union_name as a wide string, union_id as
			/// a narrow string, the three counts as ints, the two flags as bools, and
			/// time_zone_minute as a short. This must mirror WriteContent below field for field, or
			/// every field after the first mismatch is decoded from the wrong bytes.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				// read_int is given the enum field by reference, which pairs with the int32 cast
				// in WriteContent.
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref union_no, buf_, ref idx_ ) ) return false;
				if ( false == read_wstring( ref union_name, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref union_id, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_cnt, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref member_cnt, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref game_cnt, buf_, ref idx_ ) ) return false;
				if ( false == read_bool( ref is_union_master_club, buf_, ref idx_ ) ) return false;
				if ( false == read_bool( ref is_applicant_noti, buf_, ref idx_ ) ) return false;
				if ( false == read_short( ref time_zone_minute, buf_, ref idx_ ) ) return false;
				// Accepts the packet only when all eleven fields consume the buffer exactly.
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Writes the same eleven fields in the order ReadContent reads them, stopping at the
			/// first failed write.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_int(buffer, union_no) ) return false;
				if ( false == write_wstring(buffer, union_name) ) return false;
				if ( false == write_string(buffer, union_id) ) return false;
				if ( false == write_int(buffer, club_cnt) ) return false;
				if ( false == write_int(buffer, member_cnt) ) return false;
				if ( false == write_int(buffer, game_cnt) ) return false;
				if ( false == write_bool(buffer, is_union_master_club) ) return false;
				if ( false == write_bool(buffer, is_applicant_noti) ) return false;
				if ( false == write_short(buffer, time_zone_minute) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares all eleven fields in wire order and returns false at the first difference
			/// or when rh_ is null.
			/// </summary>
			public bool is_same( ref P_Club_Union_Main_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.union_no	!= rh_.union_no ) return false;
				if( this.union_name	!= rh_.union_name ) return false;
				if( this.union_id	!= rh_.union_id ) return false;
				if( this.club_cnt	!= rh_.club_cnt ) return false;
				if( this.member_cnt	!= rh_.member_cnt ) return false;
				if( this.game_cnt	!= rh_.game_cnt ) return false;
				if( this.is_union_master_club	!= rh_.is_union_master_club ) return false;
				if( this.is_applicant_noti	!= rh_.is_applicant_noti ) return false;
				if( this.time_zone_minute	!= rh_.time_zone_minute ) return false;
				return true;
			}
			
		}

		// 클럽창설 요청
		public class P_Club_Union_Create_REQ : hs_network.pk_encoder {
			public int	club_no;	// 현재유저의 클럽번호	신청자의 클럽번호
			public string	uinon_name;		// 클럽창설명	클럽창설명

			/// <summary>
			/// Marks a creation request and starts uinon_name empty so it is non-null before being
			/// written.
			/// </summary>
			public P_Club_Union_Create_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Create_REQ );
				
				uinon_name = "";
				
			}
			
			/// <summary>
			/// Body is club_no followed by the union name as a wide string, with no trailing bytes
			/// allowed.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_wstring( ref uinon_name, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			/// <summary>
			/// Writes club_no then the wide-string name, the order ReadContent expects.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_wstring(buffer, uinon_name) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Equal only when both club_no and uinon_name match by value.
			/// </summary>
			public bool is_same( ref P_Club_Union_Create_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.uinon_name	!= rh_.uinon_name ) return false;
				return true;
			}
			
		}

		// 클럽창설 요청
		public class P_Club_Union_Create_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드  결과코드
			public int	club_no;	// 현재유저의 클럽번호	
			public string	uinon_name;		// 클럽창설명	
			
			/// <summary>
			/// Response constructor: packet type res with identifier Club_Union_Create_RES, and
			/// uinon_name preset to an empty string.
			/// </summary>
			public P_Club_Union_Create_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Create_RES );
				
				uinon_name = "";
				
			}
			
			/// <summary>
			/// Reads the result code, the club number and the wide-string name, then requires the
			/// buffer to be fully consumed.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_wstring( ref uinon_name, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Writes err_cd cast to int32, then club_no and uinon_name, matching the read order.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_wstring(buffer, uinon_name) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares the result code, the club number and the name, in wire order.
			/// </summary>
			public bool is_same( ref P_Club_Union_Create_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.uinon_name	!= rh_.uinon_name ) return false;
				return true;
			}
			
		}

		// 클럽창설 신청서 취소요청
		public class P_Club_Union_Create_Cancel_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호

			/// <summary>
			/// Cancel request: packet type req, identifier Club_Union_Create_Cancel_REQ, with only
			/// club_no as payload.
			/// </summary>
			public P_Club_Union_Create_Cancel_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Create_Cancel_REQ );
				
			}
			
			/// <summary>
			/// Succeeds only when the buffer holds exactly the one club_no field.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				return true;
			} 
			
			public bool is_same( ref P_Club_Union_Create_Cancel_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				return true;
			}
			
		}

		// 클럽창설 신청서 취소응답
		public class P_Club_Union_Create_Cancel_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드
			public int	club_no;	// 신청자의 클럽번호

			/// <summary>
			/// Cancel response: packet type res, carrying the result code and the club number.
			/// </summary>
			public P_Club_Union_Create_Cancel_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Create_Cancel_RES );
				
			}
			
			/// <summary>
			/// Reads err_cd then club_no, and rejects any bytes that remain.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Writes err_cd as int32 followed by club_no.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				return true;
			} 
			
			public bool is_same( ref P_Club_Union_Create_Cancel_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				return true;
			}
			
		}

		// 클럽창설 관련 정보 요청
		public class P_Club_Union_INFO : hs_network.pk_encoder {
			public int	club_no;	// 현재유저의 클럽번호
			/// <summary>
			/// Enum field that travels as an int, read with read_int and written through an int32
			/// cast.
			/// </summary>
			public _e_union_info_type	type;	// 창설에 대한 페이지 구분

			/// <summary>
			/// Marked as an info packet rather than a request or a response.
			/// </summary>
			public P_Club_Union_INFO() {
				_pk_type = hs_network._e_packet_type.info; 
				set( lcs_club.Club_Union_INFO );
				
			}
			
			/// <summary>
			/// Reads club_no then type; trailing bytes make the read fail.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref type, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				// The enum is cast to int32 so it is written with the same int writer as club_no.
				if ( false == write_int(buffer, (int32)type) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Equal when both the club number and the page type match.
			/// </summary>
			public bool is_same( ref P_Club_Union_INFO rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.type	!= rh_.type ) return false;
				return true;
			}
			
		}

		// 클럽창설 가입 클럽 검색 전 정보 요청 
		public class P_Club_Union_Join_Before_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호
			public string uinon_id;		// 클럽창설 운영클럽 ID

			/// <summary>
			/// Pre-join lookup request; uinon_id starts empty so it is non-null when written.
			/// </summary>
			public P_Club_Union_Join_Before_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Join_Before_REQ );
				
				uinon_id = "";
			}
			
			/// <summary>
			/// Body is club_no followed by uinon_id as a narrow string.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref uinon_id, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_string(buffer, uinon_id) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares club_no and the narrow-string id by value.
			/// </summary>
			public bool is_same( ref P_Club_Union_Join_Before_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.uinon_id	!= rh_.uinon_id ) return false;
				return true;
			}
			
		}
		    
		// 클럽창설 클럽확인을 위한 정보 요청, 가입전에 오너 닉네임 확인용
		public class P_Club_Union_Join_Before_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드
			public int	club_no;	// 신청자의 클럽번호
			public int	union_no;	// 클럽창설에 대한 입출력서 번호 
			public string uinon_id;		// 클럽창설 운영클럽 ID
			public string union_name;	// 클럽창설 클럽명
			public string union_master_user_id;	// 클럽창설 클럽장 대표 ID
			public string union_master_nickname;	// 클럽창설 클럽장 닉네임 

			/// <summary>
			/// Presets all four string fields to empty strings so a response built without them
			/// still writes non-null values.
			/// </summary>
			public P_Club_Union_Join_Before_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Join_Before_RES );
				
				uinon_id = "";
				union_name = "";
				union_master_user_id = "";
				union_master_nickname = "";
			}
			
			/// <summary>
			/// Order here is err_cd, club_no, union_no, uinon_id (narrow), union_name (wide),
			/// union_master_user_id (narrow), union_master_nickname (wide). The ids are narrow
			/// strings and the names are wide strings, and swapping a reader between the two
			/// misreads the rest of the body.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref union_no, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref uinon_id, buf_, ref idx_ ) ) return false;
				if ( false == read_wstring( ref union_name, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref union_master_user_id, buf_, ref idx_ ) ) return false;
				if ( false == read_wstring( ref union_master_nickname, buf_, ref idx_ ) ) return false;
				// Accepts only when the seven fields end exactly at the buffer's end.
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Mirrors ReadContent, including the narrow and wide choice for each string.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_int(buffer, union_no) ) return false;
				if ( false == write_string(buffer, uinon_id) ) return false;
				if ( false == write_wstring(buffer, union_name) ) return false;
				if ( false == write_string(buffer, union_master_user_id) ) return false;
				if ( false == write_wstring(buffer, union_master_nickname) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Checks all seven fields in wire order; a null argument gives false.
			/// </summary>
			public bool is_same( ref P_Club_Union_Join_Before_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.union_no	!= rh_.union_no ) return false;
				if( this.uinon_id	!= rh_.uinon_id ) return false;
				if( this.union_name	!= rh_.union_name ) return false;
				if( this.union_master_user_id	!= rh_.union_master_user_id ) return false;
				if( this.union_master_nickname	!= rh_.union_master_nickname ) return false;
				return true;
			}
			
		}

		// 클럽창설 가입 요청 
		public class P_Club_Union_Join_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호
			public int	uinon_no;	// 클럽창설에 대한 입출력서 번호 

			/// <summary>
			/// Join request carrying the applicant's club number and the union number, both as
			/// ints.
			/// </summary>
			public P_Club_Union_Join_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Join_REQ );
				
			}
			
			/// <summary>
			/// Reads club_no then uinon_no and rejects extra bytes.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref uinon_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_int(buffer, uinon_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Equal when both numbers match.
			/// </summary>
			public bool is_same( ref P_Club_Union_Join_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.uinon_no	!= rh_.uinon_no ) return false;
				return true;
			}
			
		}
		    
		// 클럽창설 가입 요청 
		public class P_Club_Union_Join_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드
			public int	club_no;	// 신청자의 클럽번호
			public int	union_no;	// 클럽창설에 대한 입출력서 번호 

			/// <summary>
			/// Join response: packet type res with identifier Club_Union_Join_RES.
			/// </summary>
			public P_Club_Union_Join_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Join_RES );
				
			}
			
			/// <summary>
			/// Reads err_cd, club_no and union_no as three ints, with nothing allowed after them.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref union_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Writes the result code as int32, then the two numbers in the order ReadContent reads
			/// them.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_int(buffer, union_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares the three fields in wire order.
			/// </summary>
			public bool is_same( ref P_Club_Union_Join_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.union_no	!= rh_.union_no ) return false;
				return true;
			}
			
		}

		// 클럽창설 가입 취소  
		public class P_Club_Union_Join_Cancel_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호

			/// <summary>
			/// Join-cancel request whose only payload is club_no.
			/// </summary>
			public P_Club_Union_Join_Cancel_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Join_Cancel_REQ );
				
			}
			
			/// <summary>
			/// Succeeds only when the buffer is exactly the one int field.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				return true;
			} 
			
			public bool is_same( ref P_Club_Union_Join_Cancel_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				return true;
			}
			
		}
		    
		// 클럽창설 가입 취소  
		public class P_Club_Union_Join_Cancel_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드
			public int	club_no;	// 신청자의 클럽번호

			/// <summary>
			/// Join-cancel response: packet type res, carrying the result code and the club number.
			/// </summary>
			public P_Club_Union_Join_Cancel_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Join_Cancel_RES );
				
			}
			
			/// <summary>
			/// Reads err_cd then club_no and rejects trailing data.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Equal when both the result code and club_no match.
			/// </summary>
			public bool is_same( ref P_Club_Union_Join_Cancel_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				return true;
			}
			
		}

		// 클럽창설 클럽 리스트 요청 
		public class P_Club_Union_Member_List_REQ : hs_network.pk_encoder {
			public int	club_no;	// 신청자의 클럽번호
			public string search_role;
			public string order_field;
			/// <summary>
			/// Sent as a single byte.
			/// </summary>
			public byte order;
			/// <summary>
			/// s_idx and page_size are plain ints; this class does not check them for sign or
			/// range.
			/// </summary>
			public int s_idx;
			public int page_size;
			public string search;
			public int search_club_no;

			/// <summary>
			/// Presets the three string fields to empty strings so each has a value when written.
			/// </summary>
			public P_Club_Union_Member_List_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_Union_Member_List_REQ );
				
				search_role = "";
				order_field = "";
				search = "";
			}
			
			/// <summary>
			/// Order on the wire: club_no, search_role and order_field as narrow strings, order as
			/// a byte, s_idx, page_size, search as a wide string, and search_club_no last.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref search_role, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref order_field, buf_, ref idx_ ) ) return false;
				if ( false == read_byte( ref order, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref s_idx, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref page_size, buf_, ref idx_ ) ) return false;
				// search is a wide string, unlike the two narrow strings read before it.
				if ( false == read_wstring( ref search, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref search_club_no, buf_, ref idx_ ) ) return false;
				// The read fails if anything follows search_club_no.
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			/// <summary>
			/// Writes the eight fields in the same order and with the same string widths as
			/// ReadContent.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_string(buffer, search_role) ) return false;
				if ( false == write_string(buffer, order_field) ) return false;
				if ( false == write_byte(buffer, order) ) return false;
				if ( false == write_int(buffer, s_idx) ) return false;
				if ( false == write_int(buffer, page_size) ) return false;
				if ( false == write_wstring(buffer, search) ) return false;
				if ( false == write_int(buffer, search_club_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares all eight request fields in wire order, stopping at the first difference.
			/// </summary>
			public bool is_same( ref P_Club_Union_Member_List_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.search_role	!= rh_.search_role ) return false;
				if( this.order_field	!= rh_.order_field ) return false;
				if( this.order	!= rh_.order ) return false;
				if( this.s_idx	!= rh_.s_idx ) return false;
				if( this.page_size	!= rh_.page_size ) return false;
				if( this.search	!= rh_.search ) return false;
				if( this.search_club_no	!= rh_.search_club_no ) return false;
				return true;
			}
			
		}
		    
		// 클럽창설 클럽 리스트 요청 
		public class P_Club_Union_Member_List_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;    // 결과코드
			public int union_no;
			public int	club_no;	// 클럽번호
			public string order_field;
			public int s_idx;
			public int page_size;
			public int total_cnt;
			public List<lcs.P_Union_Member> datas;

			/// <summary>
			/// datas starts as an empty list and order_field as an empty string, so a response with
			/// no members still has a list to write.
			/// </summary>
			public P_Club_Union_Member_List_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_Union_Member_List_RES );
				
				order_field = "";
				datas = new List<lcs.P_Union_Member>();
			}
			
			/// <summary>
			/// Reads seven scalar and string fields, then the member list, which has to come last.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref union_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_string( ref order_field, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref s_idx, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref page_size, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref total_cnt, buf_, ref idx_ ) ) return false;
				// datas is passed by reference, so read_list can fill it or replace it with the
				// decoded P_Union_Member items. A failure here rejects the whole packet.
				if ( false == read_list( ref datas, buf_, ref idx_ ) ) return false;
				// The member list has to end exactly at the end of the buffer.
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			
			/// <summary>
			/// Writes the scalar fields, then datas through write_list, in the order ReadContent
			/// reads them.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, (int32)err_cd) ) return false;
				if ( false == write_int(buffer, union_no) ) return false;
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_string(buffer, order_field) ) return false;
				if ( false == write_int(buffer, s_idx) ) return false;
				if ( false == write_int(buffer, page_size) ) return false;
				if ( false == write_int(buffer, total_cnt) ) return false;
				if ( false == write_list(buffer, datas) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Compares the seven scalar and string fields but not datas, so two responses that
			/// differ only in their member lists compare as equal.
			/// </summary>
			public bool is_same( ref P_Club_Union_Member_List_RES rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.err_cd		!= rh_.err_cd ) return false;
				if( this.union_no	!= rh_.union_no ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.order_field	!= rh_.order_field ) return false;
				if( this.s_idx	!= rh_.s_idx ) return false;
				if( this.page_size	!= rh_.page_size ) return false;
				if( this.total_cnt	!= rh_.total_cnt ) return false;
				return true;
			}
			
		}

		// RG 게임 참여 요청 - 1. 멀티게임 방 입장 요청
		public class P_Club_RG_Detail_Start_REQ : hs_network.pk_encoder {
			public int	club_no;	// 현재유저의 클럽번호
			public int	table_no;	// 테이블 번호

			/// <summary>
			/// Table entry request: packet type req, carrying the club number and the table number.
			/// </summary>
			public P_Club_RG_Detail_Start_REQ() {
				_pk_type = hs_network._e_packet_type.req; 
				set( lcs_club.Club_RG_Detail_Start_REQ );
				
			}
			
			/// <summary>
			/// Reads club_no then table_no, and any remaining byte makes it fail.
			/// </summary>
			override public bool ReadContent( byte[] buf_, ref int idx_ ) 
			{ 
				if ( false == read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if ( false == read_int( ref table_no, buf_, ref idx_ ) ) return false;
				if ( idx_ == buf_.Length ) return true;
				return false;
			}
			/// <summary>
			/// Writes club_no before table_no, the same order ReadContent uses.
			/// </summary>
			override public bool WriteContent( ArrayList buffer )
			{
				if ( false == write_int(buffer, club_no) ) return false;
				if ( false == write_int(buffer, table_no) ) return false;
				return true;
			} 
			
			/// <summary>
			/// Equal when both the club and the table numbers match.
			/// </summary>
			public bool is_same( ref P_Club_RG_Detail_Start_REQ rh_, bool eable_list_ = false ) {
				if ( null == rh_ ) return false;
				if( this.club_no	!= rh_.club_no ) return false;
				if( this.table_no	!= rh_.table_no ) return false;
				return true;
			}
			
		}
		    
		// RG 게임 참여 요청 - 2. 참여 응답
		public partial class P_Club_RG_Detail_Start_RES : hs_network.pk_encoder {
			public ls._e_err_t    err_cd;	// 결과코드
			public int	club_no;		// 현재유저의 클럽번호
			public int	table_no;		// 테이블 번호
			public bool	private_yn;		// 비밀번호 유무

			/// <summary>
			/// Sets packet type res and the Club_RG_Detail_Start_RES identifier; this class has no
			/// string fields to preset.
			/// </summary>
			public P_Club_RG_Detail_Start_RES() {
				_pk_type = hs_network._e_packet_type.res; 
				set( lcs_club.Club_RG_Detail_Start_RES );
				
			}
		}
	}
}
