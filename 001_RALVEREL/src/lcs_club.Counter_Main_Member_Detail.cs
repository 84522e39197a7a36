/*
 * Defines request and response message pairs nested in lcs_club. Each pair derives from pk_encoder
 * and turns its public fields into a byte stream and back. Constructors mark each message as an
 * info packet and bind it to its own type constant through set. WriteContent appends fields to an
 * ArrayList in a fixed order, and ReadContent reads the same fields from a byte array in that
 * order while advancing the shared index idx_. Each read and write stops and returns false at the
 * first field that fails. is_same compares two messages field by field and passes eable_list_ on
 * to nested structures where a message has them.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs;
using static RALVEREL.lcs_base;
using RALVEREL.ls;

namespace RALVEREL
{
	public partial class lcs_club
	{
		// 멤버 인증 리스트 아이콘 업데이트
		/// <summary>
		/// 멤버 인증 리스트 아이콘 업데이트
		/// </summary>
		public partial class P_Club_Autho_List_Update_Icon_REQ: pk_encoder
		{
			/// <summary>
			/// Reads tour_no and then club_no from buf_ at idx_, which each read_int advances. The
			/// order must match WriteContent, or every field after a swapped pair lands in the
			/// wrong variable.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref tour_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				// After the last field, success also requires that idx_ has not run past the end
				// of the buffer. A buffer exactly as long as the message leaves idx_ equal to
				// Length, which passes.
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Appends the same two ints in the order ReadContent expects. If the first write_int
			/// reports failure, the method returns false and club_no is never written.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, tour_no ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				return true ;
			}

			/// <summary>
			/// Returns true only when rh_ is non-null and both tour_no and club_no match. A null
			/// rh_ gives false instead of an exception.
			/// </summary>
			public bool is_same( ref P_Club_Autho_List_Update_Icon_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( tour_no != rh_.tour_no ) return false;
				if( club_no != rh_.club_no ) return false;
				return true ;
			}

		}
		
		/// <summary>
		/// 멤버 인증 리스트 아이콘 업데이트
		/// </summary>
		public class P_Club_Autho_List_Update_Icon_RES: pk_encoder
		{
			/// <summary>
			/// err_cd comes first on the wire in every response declared here. It is read with
			/// read_int and written after a cast to int, so the enum's underlying integer values
			/// are what travel.
			/// </summary>
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					tour_no								= 0;			// 투어(교환신청 순번)
			public int					club_no								= 0;			// 클럽 번호
			/// <summary>
			/// autho_list_yn is the last field and is carried as a bool after the three ints.
			/// </summary>
			public bool					autho_list_yn						= false;		// 인증 리스트 업데이트 여부

			/// <summary>
			/// Sets the packet kind to info and binds this response to its RES type constant
			/// through set. This happens before any field is serialized.
			/// </summary>
			public P_Club_Autho_List_Update_Icon_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Autho_List_Update_Icon_RES );
			}

			/// <summary>
			/// Reads three ints and then a bool. On a short buffer, reading stops at the first
			/// failed field, and every field after it keeps the value it already had.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref tour_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_bool( ref autho_list_yn, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the four fields in the same order ReadContent reads them. err_cd is cast to
			/// int so that it matches the read_int on the receiving side.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, tour_no ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_bool( buffer, autho_list_yn ) ) return false;
				return true ;
			}

			/// <summary>
			/// Compares all four fields in declaration order and returns at the first difference.
			/// For example, two responses with equal numbers but different autho_list_yn values
			/// fail only at the last check.
			/// </summary>
			public bool is_same( ref P_Club_Autho_List_Update_Icon_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( tour_no != rh_.tour_no ) return false;
				if( club_no != rh_.club_no ) return false;
				if( autho_list_yn != rh_.autho_list_yn ) return false;
				return true ;
			}

		}
		
		/// <summary>
		/// B-IN 취소
		/// </summary>
		public class P_Club_Autho_Buyin_Cancel_REQ: pk_encoder
		{
			public int					tour_no								= 0;			// 투어 번호
			public int					club_no								= 0;			// 클럽번호
			public int					union_no							= 0;			// 연합번호

			/// <summary>
			/// Binds this request to its own REQ type constant. The matching response uses a
			/// different constant.
			/// </summary>
			public P_Club_Autho_Buyin_Cancel_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Autho_Buyin_Cancel_REQ );
			}

			/// <summary>
			/// Reads three ints in the order tour_no, club_no, union_no. Moving union_no here
			/// without changing WriteContent would swap values between fields.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref tour_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref union_no, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Mirrors ReadContent field for field. Any reordering here must be repeated there.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, tour_no ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_int( buffer, union_no ) ) return false;
				return true ;
			}

			/// <summary>
			/// All three numbers must match, and a null rh_ returns false before any field is
			/// touched.
			/// </summary>
			public bool is_same( ref P_Club_Autho_Buyin_Cancel_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( tour_no != rh_.tour_no ) return false;
				if( club_no != rh_.club_no ) return false;
				if( union_no != rh_.union_no ) return false;
				return true ;
			}

		}

		/// <summary>
		/// B-IN 직원 취소 조회
		/// </summary>
		public class P_Club_Autho_Buyin_Cancel_RES: pk_encoder
		{
			/// <summary>
			/// The response echoes tour_no and club_no but carries no union_no. A caller matching a
			/// response to its request can therefore only use the first two numbers.
			/// </summary>
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					tour_no								= 0;			// 투어 번호
			public int					club_no								= 0;			// 클럽번호

			public P_Club_Autho_Buyin_Cancel_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Autho_Buyin_Cancel_RES );
			}

			/// <summary>
			/// Reads err_cd, tour_no and club_no as three ints, then checks that idx_ stayed within
			/// the buffer.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref tour_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the same three ints in read order, with err_cd cast to int.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, tour_no ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				return true ;
			}

			/// <summary>
			/// Compares the error code and both numbers, and stops at the first mismatch.
			/// </summary>
			public bool is_same( ref P_Club_Autho_Buyin_Cancel_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( tour_no != rh_.tour_no ) return false;
				if( club_no != rh_.club_no ) return false;
				return true ;
			}

		}

		/// <summary>
		/// 메인 페이지 조회
		/// </summary>
		public class P_Club_Counter_Main_REQ: pk_encoder
		{
			public int					club_no								= 0;			// 클럽 번호
			public bool					is_cashier_tap						= false;		// 출납 여부
			public string				search_role							= "";			// 검색할 내용(직책명[표준] : 역할)
			public string				order_field							= "";			// 요청시에 보내준 order의 문자열 필드 명
			public byte					order								= 0;			// 정렬 방향(ASC,DESC)
			public int					s_idx								= 0;			// 시작 인덱스
			public int					page_size							= 0;			// 페이지 사이즈
			public string				search								= "";			// 검색할 내용
			public bool					is_request_of_club_counter			= false;

			/// <summary>
			/// Resets the three string fields to empty after their initializers already did, so a
			/// new request starts with non-null strings.
			/// </summary>
			public P_Club_Counter_Main_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Counter_Main_REQ );
				search_role = "";
				order_field = "";
				search = "";
			}

			/// <summary>
			/// Reads nine fields. search_role and order_field use read_string, but search uses
			/// read_wstring. Each must keep its matching writer in WriteContent, or every byte
			/// after the mismatch is misread.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_bool( ref is_cashier_tap, buf_, ref idx_ ) ) return false;
				if( !read_string( ref search_role, buf_, ref idx_ ) ) return false;
				if( !read_string( ref order_field, buf_, ref idx_ ) ) return false;
				// order travels as a single byte, so only values 0 to 255 can be carried.
				if( !read_byte( ref order, buf_, ref idx_ ) ) return false;
				if( !read_int( ref s_idx, buf_, ref idx_ ) ) return false;
				if( !read_int( ref page_size, buf_, ref idx_ ) ) return false;
				// search is the only wide-string field, and it sits between page_size and the
				// trailing flag.
				if( !read_wstring( ref search, buf_, ref idx_ ) ) return false;
				if( !read_bool( ref is_request_of_club_counter, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the nine fields in the same order as ReadContent, using write_wstring only
			/// for search.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_bool( buffer, is_cashier_tap ) ) return false;
				if( !write_string( buffer, search_role ) ) return false;
				if( !write_string( buffer, order_field ) ) return false;
				if( !write_byte( buffer, order ) ) return false;
				if( !write_int( buffer, s_idx ) ) return false;
				if( !write_int( buffer, page_size ) ) return false;
				if( !write_wstring( buffer, search ) ) return false;
				if( !write_bool( buffer, is_request_of_club_counter ) ) return false;
				return true ;
			}

			/// <summary>
			/// The string fields are compared with !=, which compares contents in C#. Two
			/// separately built strings with the same text therefore still count as the same.
			/// </summary>
			public bool is_same( ref P_Club_Counter_Main_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( club_no != rh_.club_no ) return false;
				if( is_cashier_tap != rh_.is_cashier_tap ) return false;
				if( search_role != rh_.search_role ) return false;
				if( order_field != rh_.order_field ) return false;
				if( order != rh_.order ) return false;
				if( s_idx != rh_.s_idx ) return false;
				if( page_size != rh_.page_size ) return false;
				if( search != rh_.search ) return false;
				if( is_request_of_club_counter != rh_.is_request_of_club_counter ) return false;
				return true ;
			}

		}
		/// <summary>
		/// 메인 페이지 조회
		/// </summary>
		public class P_Club_Counter_Main_RES: pk_encoder
		{
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					club_no								= 0;			// 클럽 번호
			public string				orderfield							= "";			// 정렬 필드
			public int					s_idx								= 0;			// 시작 인덱스
			public int					page_size							= 0;			// 페이지 사이즈
			public int					total_cnt							= 0;			// 전체 카운트
			public _s_club_counter		counter_data						= new _s_club_counter();// 출납계 정보
			public List<_s_club_member>	data_list							= new List<_s_club_member>();// 출납계 멤버 리스트
			public bool					is_request_of_club_counter			= false;

			/// <summary>
			/// Replaces the initializer values of orderfield, counter_data and data_list with fresh
			/// ones, so each response starts with its own empty list and counter data.
			/// </summary>
			public P_Club_Counter_Main_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Counter_Main_RES );
				orderfield = "";
				counter_data = new _s_club_counter();
				data_list = new List<_s_club_member>();
			}

			/// <summary>
			/// Reads the header ints and orderfield, then passes the same buf_ and idx_ to
			/// counter_data and read_list. Each nested read continues where the one before it
			/// ended.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_string( ref orderfield, buf_, ref idx_ ) ) return false;
				if( !read_int( ref s_idx, buf_, ref idx_ ) ) return false;
				if( !read_int( ref page_size, buf_, ref idx_ ) ) return false;
				if( !read_int( ref total_cnt, buf_, ref idx_ ) ) return false;
				// If counter_data fails to read, neither data_list nor the trailing flag is read,
				// and ReadContent returns false.
				if( !counter_data.ReadContent( buf_, ref idx_ ) ) return false;
				if( !read_list( ref data_list, buf_, ref idx_ ) ) return false;
				if( !read_bool( ref is_request_of_club_counter, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes in the exact order ReadContent reads: header ints and string, counter data,
			/// the member list, then the flag.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_string( buffer, orderfield ) ) return false;
				if( !write_int( buffer, s_idx ) ) return false;
				if( !write_int( buffer, page_size ) ) return false;
				if( !write_int( buffer, total_cnt ) ) return false;
				// counter_data writes itself into the same buffer, between total_cnt and the list.
				if( !counter_data.WriteContent( buffer ) ) return false;
				if( !write_list( buffer, data_list ) ) return false;
				if( !write_bool( buffer, is_request_of_club_counter ) ) return false;
				return true ;
			}

			/// <summary>
			/// Passes eable_list_ on to counter_data.is_same, and passes rh_.counter_data by ref.
			/// </summary>
			public bool is_same( ref P_Club_Counter_Main_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( orderfield != rh_.orderfield ) return false;
				if( s_idx != rh_.s_idx ) return false;
				if( page_size != rh_.page_size ) return false;
				if( total_cnt != rh_.total_cnt ) return false;
				if( !counter_data.is_same( ref rh_.counter_data, eable_list_ ) ) return false;
				if( is_request_of_club_counter != rh_.is_request_of_club_counter ) return false;
				return true ;
			}

		}
		/// <summary>
		/// 출납계 관리자 멤버 상세 정보 조회
		/// </summary>
		public class P_Club_Member_Detail_REQ: pk_encoder
		{
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public int					member_club_no						= 0;			// 클럽 멤버 클럽 번호

			/// <summary>
			/// Binds this request to the member detail REQ constant.
			/// </summary>
			public P_Club_Member_Detail_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_REQ );
			}

			/// <summary>
			/// member_user_no is read as a long between two ints. The user number is 64-bit, while
			/// both club numbers are 32-bit.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref member_club_no, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the int, long, int sequence that ReadContent expects. Changing either type on
			/// one side only shifts every later byte.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_int( buffer, member_club_no ) ) return false;
				return true ;
			}

			/// <summary>
			/// All three identifiers must match for the requests to count as the same.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( member_club_no != rh_.member_club_no ) return false;
				return true ;
			}

		}
		
		/// <summary>
		/// 출납계 관리자 멤버 상세 정보 조회
		/// </summary>
		public class P_Club_Member_Detail_RES: pk_encoder
		{
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public int					member_club_no						= 0;			// 클럽 멤버 클럽 번호
			public _s_club_profile		data								= new _s_club_profile();// 멤버 정보

			/// <summary>
			/// Replaces data with a fresh profile so that each response starts with its own empty
			/// structure.
			/// </summary>
			public P_Club_Member_Detail_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_RES );
				data = new _s_club_profile();
			}

			/// <summary>
			/// Reads the four header fields, then lets data read the profile from the same buffer
			/// starting at the current idx_.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref member_club_no, buf_, ref idx_ ) ) return false;
				// A failure inside the profile read makes the whole message fail, and the bounds
				// check is skipped.
				if( !data.ReadContent( buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// The profile is written last, directly after member_club_no, which matches the read
			/// order.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_int( buffer, member_club_no ) ) return false;
				if( !data.WriteContent( buffer ) ) return false;
				return true ;
			}

			/// <summary>
			/// Passes eable_list_ to data.is_same, so the caller's choice applies to the nested
			/// profile comparison.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( member_club_no != rh_.member_club_no ) return false;
				if( !data.is_same( ref rh_.data, eable_list_ ) ) return false;
				return true ;
			}

		}
		
		/// <summary>
		/// 출납계 관리자 멤버 상세 통계 조회
		/// </summary>
		public class P_Club_Member_Detail_Statistics_REQ: pk_encoder
		{
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public int					member_club_no						= 0;			// 클럽 멤버 클럽 번호
			public _e_club_stat_period	period								= 0;			// 조회 기간
			public string				from_date							= "";			// 조회 시작일(yyyyMMdd)
			public string				to_date								= "";			// 조회 종료일(yyyyMMdd)

			/// <summary>
			/// Resets from_date and to_date to empty so a new request carries empty date strings,
			/// not null.
			/// </summary>
			public P_Club_Member_Detail_Statistics_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_Statistics_REQ );
				from_date = "";
				to_date = "";
			}

			/// <summary>
			/// period is read with read_byte straight into its enum field, and the two date strings
			/// follow it.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref member_club_no, buf_, ref idx_ ) ) return false;
				if( !read_byte( ref period, buf_, ref idx_ ) ) return false;
				if( !read_string( ref from_date, buf_, ref idx_ ) ) return false;
				if( !read_string( ref to_date, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_int( buffer, member_club_no ) ) return false;
				// period is cast to byte for writing, so only enum values from 0 to 255 survive
				// the round trip.
				if( !write_byte( buffer, (byte)period ) ) return false;
				if( !write_string( buffer, from_date ) ) return false;
				if( !write_string( buffer, to_date ) ) return false;
				return true ;
			}

			/// <summary>
			/// The two date strings are compared by content after the numeric fields and period.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_Statistics_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( member_club_no != rh_.member_club_no ) return false;
				if( period != rh_.period ) return false;
				if( from_date != rh_.from_date ) return false;
				if( to_date != rh_.to_date ) return false;
				return true ;
			}

		}
		/// <summary>
		/// 출납계 관리자 멤버 상세 통계 조회
		/// </summary>
		public class P_Club_Member_Detail_Statistics_RES: pk_encoder
		{
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public _e_club_stat_period	period								= 0;			// 조회 기간
			public string				from_date							= "";			// 조회 시작일(yyyyMMdd)
			public string				to_date								= "";			// 조회 종료일(yyyyMMdd)
			public _s_club_statistics	statistics							= new _s_club_statistics();// 클럽 통계

			/// <summary>
			/// Resets both date strings and replaces statistics with a fresh instance.
			/// </summary>
			public P_Club_Member_Detail_Statistics_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_Statistics_RES );
				from_date = "";
				to_date = "";
				statistics = new _s_club_statistics();
			}

			/// <summary>
			/// Unlike the request, the response carries no member_club_no, so its field order runs
			/// straight from member_user_no to period.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_byte( ref period, buf_, ref idx_ ) ) return false;
				if( !read_string( ref from_date, buf_, ref idx_ ) ) return false;
				if( !read_string( ref to_date, buf_, ref idx_ ) ) return false;
				// statistics reads itself from the same buffer after to_date, continuing at idx_.
				if( !statistics.ReadContent( buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the header fields with period as one byte, then lets statistics append
			/// itself.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_byte( buffer, (byte)period ) ) return false;
				if( !write_string( buffer, from_date ) ) return false;
				if( !write_string( buffer, to_date ) ) return false;
				if( !statistics.WriteContent( buffer ) ) return false;
				return true ;
			}

			/// <summary>
			/// Passes eable_list_ on to statistics.is_same after the header fields match.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_Statistics_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( period != rh_.period ) return false;
				if( from_date != rh_.from_date ) return false;
				if( to_date != rh_.to_date ) return false;
				if( !statistics.is_same( ref rh_.statistics, eable_list_ ) ) return false;
				return true ;
			}

		}
		
		/// <summary>
		/// 출납계 관리자 멤버 상세 멤버쉽 정보 전송
		/// </summary>
		public class P_Club_Member_Detail_Send_Membership_REQ: pk_encoder
		{
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public int					member_club_no						= 0;			// 클럽 멤버 클럽 번호
			public byte					grade								= 0;			// 멤버쉽 등급(0:클럽, 1:iB)
			public int					day									= 0;			// 지급 일수

			/// <summary>
			/// Binds this request to the membership send REQ constant.
			/// </summary>
			public P_Club_Member_Detail_Send_Membership_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_Send_Membership_REQ );
			}

			/// <summary>
			/// grade is read as one byte and day as an int, after the three identifiers.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref member_club_no, buf_, ref idx_ ) ) return false;
				if( !read_byte( ref grade, buf_, ref idx_ ) ) return false;
				if( !read_int( ref day, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the five fields in read order. grade needs no cast because it is already a
			/// byte.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_int( buffer, member_club_no ) ) return false;
				if( !write_byte( buffer, grade ) ) return false;
				if( !write_int( buffer, day ) ) return false;
				return true ;
			}

			/// <summary>
			/// Two requests match only when the identifiers, grade and day are all equal.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_Send_Membership_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( member_club_no != rh_.member_club_no ) return false;
				if( grade != rh_.grade ) return false;
				if( day != rh_.day ) return false;
				return true ;
			}

		}
		/// <summary>
		/// 출납계 관리자 멤버 상세 멤버쉽 정보 전송
		/// </summary>
		public class P_Club_Member_Detail_Send_Membership_RES: pk_encoder
		{
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			public int					member_club_no						= 0;			// 클럽 멤버 클럽 번호
			public byte					grade								= 0;			// 멤버쉽 등급(0:클럽, 1:iB)
			public int					day									= 0;			// 지급 일수
			public long					diamond_cnt							= 0;			// 지급한 다이아
			/// <summary>
			/// member_grade is an enum carried in one byte, read with read_byte and written after a
			/// cast.
			/// </summary>
			public _e_user_membership	member_grade						= 0;			// 멤버쉽 등급

			/// <summary>
			/// Binds this response to the membership send RES constant.
			/// </summary>
			public P_Club_Member_Detail_Send_Membership_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_Send_Membership_RES );
			}

			/// <summary>
			/// Reads the echoed request fields after err_cd, then diamond_cnt as a long and
			/// member_grade as a byte.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				if( !read_int( ref member_club_no, buf_, ref idx_ ) ) return false;
				if( !read_byte( ref grade, buf_, ref idx_ ) ) return false;
				if( !read_int( ref day, buf_, ref idx_ ) ) return false;
				if( !read_long( ref diamond_cnt, buf_, ref idx_ ) ) return false;
				if( !read_byte( ref member_grade, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the eight fields in the order ReadContent reads them, with casts for err_cd
			/// and member_grade.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, (int)err_cd ) ) return false;
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				if( !write_int( buffer, member_club_no ) ) return false;
				if( !write_byte( buffer, grade ) ) return false;
				if( !write_int( buffer, day ) ) return false;
				if( !write_long( buffer, diamond_cnt ) ) return false;
				if( !write_byte( buffer, (byte)member_grade ) ) return false;
				return true ;
			}

			/// <summary>
			/// Compares all eight fields. For example, responses that differ only in diamond_cnt
			/// fail at the second-to-last check.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_Send_Membership_RES rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( err_cd != rh_.err_cd ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				if( member_club_no != rh_.member_club_no ) return false;
				if( grade != rh_.grade ) return false;
				if( day != rh_.day ) return false;
				if( diamond_cnt != rh_.diamond_cnt ) return false;
				if( member_grade != rh_.member_grade ) return false;
				return true ;
			}

		}
		/// <summary>
		/// 출납계 관리자 멤버 상세 메뉴 권한 정보 가져오기 REQ
		/// </summary>
		public class P_Club_Member_Detail_MenuPermission_Get_REQ: pk_encoder
		{
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호

			/// <summary>
			/// Binds this request to the menu permission get REQ constant.
			/// </summary>
			public P_Club_Member_Detail_MenuPermission_Get_REQ()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_MenuPermission_Get_REQ );
			}

			/// <summary>
			/// Reads only club_no and member_user_no. Unlike the other detail requests, there is no
			/// member_club_no.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				return buf_.Length >= idx_;
			}

			/// <summary>
			/// Writes the same int and long that ReadContent expects.
			/// </summary>
			public override bool WriteContent( ArrayList buffer )
			{
				if( !write_int( buffer, club_no ) ) return false;
				if( !write_long( buffer, member_user_no ) ) return false;
				return true ;
			}

			/// <summary>
			/// Both identifiers must match, and a null rh_ returns false.
			/// </summary>
			public bool is_same( ref P_Club_Member_Detail_MenuPermission_Get_REQ rh_, bool eable_list_ = false )
			{
				if( rh_ == null ) return false;
				if( club_no != rh_.club_no ) return false;
				if( member_user_no != rh_.member_user_no ) return false;
				return true ;
			}

		}

		/// <summary>
		/// 출납계 관리자 멤버 상세 메뉴 권한 정보 가져오기 RES
		/// </summary>
		public partial class P_Club_Member_Detail_MenuPermission_Get_RES: pk_encoder
		{
			public _e_err_t				err_cd								= 0;			// 에러 코드
			public int					club_no								= 0;			// 클럽 번호
			public long					member_user_no						= 0;			// 클럽 멤버 유저 번호
			/// <summary>
			/// datas holds the returned menu permission entries, filled by read_list.
			/// </summary>
			public List<P_Menu_Permission>	datas 							= new List<P_Menu_Permission>();

			/// <summary>
			/// Replaces datas with a fresh list so that each response starts empty.
			/// </summary>
			public P_Club_Member_Detail_MenuPermission_Get_RES()
			{
				_pk_type = _e_packet_type.info;
				set( Club_Member_Detail_MenuPermission_Get_RES );
				datas = new List<P_Menu_Permission>();
			}

			/// <summary>
			/// Reads err_cd, club_no and member_user_no, then fills datas from the same buffer at
			/// the current idx_.
			/// </summary>
			public override bool ReadContent( byte[] buf_, ref int idx_ )
			{
				if( !read_int( ref err_cd, buf_, ref idx_ ) ) return false;
				if( !read_int( ref club_no, buf_, ref idx_ ) ) return false;
				if( !read_long( ref member_user_no, buf_, ref idx_ ) ) return false;
				// A failure while reading the list makes ReadContent return false before the
				// bounds check.
				if (!read_list(ref datas, buf_, ref idx_)) return false;
				return buf_.Length >= idx_;
			}

		}
	}
}
