/*
 * Defines the numeric packet-type identifiers for tournament messages, plus the packet classes for
 * the paged tournament-list exchange and for registration. Every identifier comes from
 * PTYPE_DECLARE with the same first argument, and every REQ sits one number below its matching
 * RES. Each packet class derives from pk_encoder. Its constructor marks the packet kind and binds
 * it to one identifier. WriteContent appends fields to an ArrayList in a fixed order, and
 * ReadContent consumes them from a byte array in that same order through a shared ref cursor, so
 * the two orders must stay identical. Most classes also offer is_same for field-by-field
 * comparison.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using RALVEREL;
using RALVEREL.ls;
using static RALVEREL.Macro;

namespace RALVEREL
{
public partial class lcs_mtt
{
	/// <summary>
	/// The list group runs from 1001 to 1005 in this order: a start request/response pair, an
	/// update message with no request, and an end request/response pair. The Start, Update and End
	/// classes below are bound to these values.
	/// </summary>
	public static uint MTT_Lists_Start_REQ = PTYPE_DECLARE(91, 1001);
	public static uint MTT_Lists_Start_RES = PTYPE_DECLARE(91, 1002);
	public static uint MTT_Lists_Update_INFO = PTYPE_DECLARE(91, 1003);
	public static uint MTT_Lists_End_REQ = PTYPE_DECLARE(91, 1004);
	public static uint MTT_Lists_End_RES = PTYPE_DECLARE(91, 1005);

	//참가등록
	public static uint MTT_Registration_REQ = PTYPE_DECLARE(91, 1021);
	/// <summary>
	/// The registration identifiers fill 1021 to 1029 as four REQ/RES pairs. MTT_Registration_INFO
	/// at 1029 is a lone message with no request partner.
	/// </summary>
	public static uint MTT_Registration_RES = PTYPE_DECLARE(91, 1022);
	public static uint MTT_Registration_Cancel_REQ = PTYPE_DECLARE(91, 1023);
	public static uint MTT_Registration_Cancel_RES = PTYPE_DECLARE(91, 1024);
	public static uint MTT_Registration_Before_REQ = PTYPE_DECLARE(91, 1025);
	public static uint MTT_Registration_Before_RES = PTYPE_DECLARE(91, 1026);
	public static uint MTT_Autho_Buyin_Registration_REQ = PTYPE_DECLARE(91, 1027);
	public static uint MTT_Autho_Buyin_Registration_RES = PTYPE_DECLARE(91, 1028);
	public static uint MTT_Registration_INFO = PTYPE_DECLARE(91, 1029);
	//^참가등록

	//토너먼트정보
	public static uint MTT_Detail_Info_Start_REQ = PTYPE_DECLARE(91, 1031);
	/// <summary>
	/// This group uses the same five-slot layout as the State, Players, Tables and Prize groups:
	/// Start REQ/RES, a Change INFO, then End REQ/RES. Each group starts at a base ending in 1,
	/// here 1031 to 1035.
	/// </summary>
	public static uint MTT_Detail_Info_Start_RES = PTYPE_DECLARE(91, 1032);
	public static uint MTT_Detail_Change_INFO = PTYPE_DECLARE(91, 1033);
	public static uint MTT_Detail_Info_End_REQ = PTYPE_DECLARE(91, 1034);
	public static uint MTT_Detail_Info_End_RES = PTYPE_DECLARE(91, 1035);
	//^토너먼트정보

	//상태값
	public static uint MTT_State_Start_REQ = PTYPE_DECLARE(91, 1041);
	public static uint MTT_State_Start_RES = PTYPE_DECLARE(91, 1042);
	public static uint MTT_State_Change_INFO = PTYPE_DECLARE(91, 1043);
	public static uint MTT_State_End_REQ = PTYPE_DECLARE(91, 1044);
	public static uint MTT_State_End_RES = PTYPE_DECLARE(91, 1045);
	//^상태값

	//참자유저
	public static uint MTT_Players_Start_REQ = PTYPE_DECLARE(91, 1051);
	public static uint MTT_Players_Start_RES = PTYPE_DECLARE(91, 1052);
	public static uint MTT_Players_Change_INFO = PTYPE_DECLARE(91, 1053);
	public static uint MTT_Players_End_REQ = PTYPE_DECLARE(91, 1054);
	public static uint MTT_Players_End_RES = PTYPE_DECLARE(91, 1055);
	//^참자유저

	//토너먼트 테이블
	public static uint MTT_Tables_Start_REQ = PTYPE_DECLARE(91, 1061);
	public static uint MTT_Tables_Start_RES = PTYPE_DECLARE(91, 1062);
	public static uint MTT_Tables_Change_INFO = PTYPE_DECLARE(91, 1063);
	public static uint MTT_Tables_End_REQ = PTYPE_DECLARE(91, 1064);
	public static uint MTT_Tables_End_RES = PTYPE_DECLARE(91, 1065);
	//토너먼트 테이블

	//토너먼트 블라인드
	public static uint Tour_Blinds_Info_REQ = PTYPE_DECLARE(91, 1071);
	/// <summary>
	/// The blinds group breaks that layout: it has three plain REQ/RES pairs from 1071 to 1076,
	/// with no Change INFO and no End messages.
	/// </summary>
	public static uint Tour_Blinds_Info_RES = PTYPE_DECLARE(91, 1072);

	public static uint Tour_Blinds_Detail_Info_REQ = PTYPE_DECLARE(91, 1073);
	public static uint Tour_Blinds_Detail_Info_RES = PTYPE_DECLARE(91, 1074);

	public static uint Tour_Blinds_Latest_REQ = PTYPE_DECLARE(91, 1075);
	public static uint Tour_Blinds_Latest_RES = PTYPE_DECLARE(91, 1076);
	//^토너먼트 블라인드

	//토너먼트 상금
	public static uint MTT_Prize_Start_REQ = PTYPE_DECLARE(91, 1091);
	public static uint MTT_Prize_Start_RES = PTYPE_DECLARE(91, 1092);
	public static uint MTT_Prize_Change_INFO = PTYPE_DECLARE(91, 1093);
	public static uint MTT_Prize_End_REQ = PTYPE_DECLARE(91, 1094);
	public static uint MTT_Prize_End_RES = PTYPE_DECLARE(91, 1095);
	//^토너먼트 상금

	//토너먼트 참여
	public static uint MTT_Tour_Enter_REQ = PTYPE_DECLARE(91, 1101);
	public static uint MTT_Tour_Enter_RES = PTYPE_DECLARE(91, 1102);
	/// <summary>
	/// CMD is a third message kind beside REQ/RES/INFO and takes the next number after the pair.
	/// </summary>
	public static uint MTT_Tour_Enter_CMD = PTYPE_DECLARE(91, 1103);
	//^토너먼트 참여

	//토너먼트 종료 테이블
	public static uint MTT_Tables_Detail_REQ = PTYPE_DECLARE(91, 1111);
	public static uint MTT_Tables_Detail_RES = PTYPE_DECLARE(91, 1112);
	/// <summary>
	/// This group keeps the five-slot layout from 1111 to 1115, although its opening pair is named
	/// Detail rather than Start.
	/// </summary>
	public static uint MTT_Tables_Detail_Change_INFO = PTYPE_DECLARE(91, 1113);
	public static uint MTT_Tables_Detail_End_REQ = PTYPE_DECLARE(91, 1114);
	public static uint MTT_Tables_Detail_End_RES = PTYPE_DECLARE(91, 1115);
	//^토너먼트 종료 테이블

	//토너먼트 종료유저
	public static uint MTT_Tour_Bust_Out_INFO = PTYPE_DECLARE(91, 1191);
	//^토너먼트 종료유저

	//토너먼트 생성
	public static uint MTT_Tour_Create_REQ = PTYPE_DECLARE(91, 1201);
	public static uint MTT_Tour_Create_RES = PTYPE_DECLARE(91, 1202);
	//^토너먼트 생성

	//종료된 토너먼트

	//최근 종료된 리스트
	public static uint Tour_Auto_Payout_Latest_REQ = PTYPE_DECLARE(91, 2101);
	/// <summary>
	/// The identifiers for ended tournaments jump to the 2100 range. The numbers 2103 and 2104 are
	/// left unassigned between these pairs.
	/// </summary>
	public static uint Tour_Auto_Payout_Latest_RES = PTYPE_DECLARE(91, 2102);
	//^최근 종료된 리스트
	//종료된 토너먼트 상세페이지
	public static uint Tour_Auto_Payout_Detail_REQ = PTYPE_DECLARE(91, 2105);
	public static uint Tour_Auto_Payout_Detail_RES = PTYPE_DECLARE(91, 2106);
	//^종료된 토너먼트 상세페이지

	//종료된 토너먼트 상금표
	public static uint Tour_Auto_Payout_Detail_Step2_REQ = PTYPE_DECLARE(91, 2107);
	public static uint Tour_Auto_Payout_Detail_Step2_RES = PTYPE_DECLARE(91, 2108);
	//^종료된 토너먼트 상금표

	//토너먼트 종료 신청
	public static uint Tour_Apply_INFO = PTYPE_DECLARE(91, 2111);
	//^토너먼트 종료신청

	//토너먼트 강제 종료 신청
	public static uint Tour_Stop_INFO = PTYPE_DECLARE(91, 2112);
	//^토너먼트 강제 종료 신청

	//결과 순위 보기
	public static uint Result_Rank_INFO_REQ = PTYPE_DECLARE(91, 2121);
	public static uint Result_Rank_INFO_RES = PTYPE_DECLARE(91, 2122);
	public static uint Result_Rank_REQ = PTYPE_DECLARE(91, 2123);
	public static uint Result_Rank_RES = PTYPE_DECLARE(91, 2124);
	//^결과 순위 보기

	//아마존 바우처	
	public static uint Live_Tour_Redeem_Amazon_REQ = PTYPE_DECLARE(91, 2149);
	public static uint Live_Tour_Redeem_Amazon_RES = PTYPE_DECLARE(91, 2150);
	//^아마존 바우처	

	//원포 충전	
	public static uint Live_Tour_Redeem_Luxonpay_REQ = PTYPE_DECLARE(91, 2151);
	public static uint Live_Tour_Redeem_Luxonpay_RES = PTYPE_DECLARE(91, 2152);
	/// <summary>
	/// This INFO follows the redeem pair without a request partner of its own.
	/// </summary>
	public static uint Live_Tour_Luxonpay_Autho_INFO = PTYPE_DECLARE(91, 2153);
	//^원포 충전	

	// 투어등록
	public static uint Live_Tour_Register_REQ = PTYPE_DECLARE(91, 2155);
	public static uint Live_Tour_Register_RES = PTYPE_DECLARE(91, 2156);

	// 투어취소
	public static uint Live_Tour_Cancel_REQ = PTYPE_DECLARE(91, 2157);
	public static uint Live_Tour_Cancel_RES = PTYPE_DECLARE(91, 2158);

	// GGP로 등록
	public static uint Live_Tour_Register_RALVEREL_REQ = PTYPE_DECLARE(91, 2159);
	public static uint Live_Tour_Register_RALVEREL_RES = PTYPE_DECLARE(91, 2160);

	// 마이티켓
	public static uint My_Ticket_List_REQ = PTYPE_DECLARE(91, 2161);
	public static uint My_Ticket_List_RES = PTYPE_DECLARE(91, 2162);

	//토너먼트 리스트 입장(하루치)
	public static uint Live_Tour_List_Start_REQ = PTYPE_DECLARE(91, 2183);
	public static uint Live_Tour_List_Start_RES = PTYPE_DECLARE(91, 2184);
	public static uint Live_Tour_List_Update_INFO = PTYPE_DECLARE(91, 2185);
	/// <summary>
	/// This list group closes with a single End INFO instead of the End REQ/RES pair that the other
	/// list groups use.
	/// </summary>
	public static uint Live_Tour_List_End_INFO = PTYPE_DECLARE(91, 2186);
	//^토너먼트 리스트

	//라이브 플레이 토너먼트 디테일 정보 (홈화면 타원에서)
	public static uint Live_Tour_List_Detail_REQ = PTYPE_DECLARE(91, 2187);
	public static uint Live_Tour_List_Detail_RES = PTYPE_DECLARE(91, 2188);
	//^라이브 플레이 토너먼트 디테일 정보 (홈화면 타원에서)

	//바이인칩 수량 체크 
	public static uint Live_Tour_Redeem_Before_REQ = PTYPE_DECLARE(91, 2189);
	public static uint Live_Tour_Redeem_Before_RES = PTYPE_DECLARE(91, 2190);
	//^바이인칩 수량 체크

	//라이브예약(위성대회) 리스트1
	public static uint Satellite_Upcoming_List_Start_REQ = PTYPE_DECLARE(91, 2191);
	public static uint Satellite_Upcoming_List_Start_RES = PTYPE_DECLARE(91, 2192);
	public static uint Satellite_Upcoming_List_Update_INFO = PTYPE_DECLARE(91, 2193);
	public static uint Satellite_Upcoming_List_End_REQ = PTYPE_DECLARE(91, 2194);
	public static uint Satellite_Upcoming_List_End_RES = PTYPE_DECLARE(91, 2195);
	//^라이브예약(위성대회) 리스트1

	//종료된 토너 먼트
	public static uint Ended_Tour_Load_REQ = PTYPE_DECLARE(91, 3001);
	/// <summary>
	/// This is the highest pair in the table, at 3001 and 3002.
	/// </summary>
	public static uint Ended_Tour_Load_RES = PTYPE_DECLARE(91, 3002);

	//참가 투어 리스트 슬라이싱
	public class P_MTT_Lists_Start_REQ : pk_encoder
	{
		/// <summary>
		/// s_idx and page_size describe the requested page. The same two fields appear again, in
		/// the same leading position after err_cd, in the RES and Update_INFO layouts.
		/// </summary>
		public int s_idx;
		public int page_size;
		/// <summary>
		/// This enum goes on the wire as a single byte through a (byte) cast. Only values from 0 to
		/// 255 survive the round trip.
		/// </summary>
		public tour._e_satellite_stage satl_stage;
		public bool is_reg_view_list;
		public int view_uid;
		public bool is_my_tournaments;
		/// <summary>
		/// The constructor allocates this nested block, so ReadContent and WriteContent can
		/// delegate to it without a null check.
		/// </summary>
		public lcs_base.P_Gps_info gps;

		public P_MTT_Lists_Start_REQ()
		{
			// The packet kind and set(...) together tie this instance to MTT_Lists_Start_REQ. Each
			// class below repeats this pairing with its own constant.
			_pk_type = _e_packet_type.req;
			set(MTT_Lists_Start_REQ);

			gps = new lcs_base.P_Gps_info();
		}
		/// <summary>
		/// Fields are read in the order s_idx, page_size, satl_stage, is_reg_view_list, view_uid,
		/// is_my_tournaments, gps. The first failed read returns false, leaving the earlier fields
		/// filled and idx_ advanced past them.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref s_idx, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref page_size, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref satl_stage, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_reg_view_list, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref view_uid, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_my_tournaments, buf_, ref idx_))
			{
				return false;
			}
			// gps parses its own fields from the same buffer at the current cursor. That is why it
			// sits last here and in WriteContent.
			if (false == gps.ReadContent(buf_, ref idx_))
			{
				return false;
			}

			// The closing check accepts a cursor at or before the end of the buffer. For a 30-byte
			// buffer, a cursor that stops at 26 returns true and leaves 4 trailing bytes unread. A
			// cursor at 31 returns false.
			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		/// <summary>
		/// Appends fields in exactly the ReadContent order. Reordering or inserting a field here
		/// without the same change in ReadContent misaligns every field after it.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, s_idx))
			{
				return false;
			}
			if (false == write_int(buffer, page_size))
			{
				return false;
			}
			// This cast to byte is the write side of read_byte into the enum.
			if (false == write_byte(buffer, (byte)satl_stage))
			{
				return false;
			}
			if (false == write_bool(buffer, is_reg_view_list))
			{
				return false;
			}
			if (false == write_int(buffer, view_uid))
			{
				return false;
			}
			if (false == write_bool(buffer, is_my_tournaments))
			{
				return false;
			}
			if (false == gps.WriteContent(buffer))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false on the first differing field, in declaration order. The nested gps
		/// comparison receives eable_list_ unchanged. The ref parameter is only read.
		/// </summary>
		public bool is_same(ref P_MTT_Lists_Start_REQ rh_, bool eable_list_ = false)
		{
			// ReferenceEquals detects a null argument without going through any overloaded
			// equality operator.
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (s_idx != rh_.s_idx) { return false; }
			if (page_size != rh_.page_size) { return false; }
			if (satl_stage != rh_.satl_stage) { return false; }
			if (is_reg_view_list != rh_.is_reg_view_list) { return false; }
			if (view_uid != rh_.view_uid) { return false; }
			if (is_my_tournaments != rh_.is_my_tournaments) { return false; }
			if (!gps.is_same(ref rh_.gps, eable_list_)) { return false; }
			return true;
		}
	}

	public class P_MTT_Lists_Start_RES : pk_encoder
	{
		/// <summary>
		/// The error code crosses the wire as an int. read_int fills the enum directly, and
		/// WriteContent casts it with (int).
		/// </summary>
		public _e_err_t err_cd;
		public int s_idx;
		public int page_size;
		public tour._e_satellite_stage satl_stage;
		public bool is_reg_view_list;
		public int total_cnt;
		public bool is_view_none;
		/// <summary>
		/// This filter stage is also a single byte, so its enum values must fit 0 to 255.
		/// </summary>
		public tour._e_filter_satellite_stage ft_satl_stage;
		public int view_uid;
		public bool is_my_tournaments;

		public P_MTT_Lists_Start_RES()
		{
			_pk_type = _e_packet_type.res;
			set(MTT_Lists_Start_RES);
		}
		/// <summary>
		/// The layout starts with err_cd and then repeats the request's paging and stage fields.
		/// total_cnt, is_view_none and ft_satl_stage come between is_reg_view_list and view_uid.
		/// There is no gps block.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref err_cd, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref s_idx, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref page_size, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref satl_stage, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_reg_view_list, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref total_cnt, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_view_none, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref ft_satl_stage, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref view_uid, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_my_tournaments, buf_, ref idx_))
			{
				return false;
			}

			// Same end check as the request: a cursor at or before the buffer length passes, so
			// trailing bytes are tolerated.
			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		/// <summary>
		/// Writes the ten fields in the ReadContent order, starting with the cast error code.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, (int)err_cd))
			{
				return false;
			}
			if (false == write_int(buffer, s_idx))
			{
				return false;
			}
			if (false == write_int(buffer, page_size))
			{
				return false;
			}
			if (false == write_byte(buffer, (byte)satl_stage))
			{
				return false;
			}
			if (false == write_bool(buffer, is_reg_view_list))
			{
				return false;
			}
			if (false == write_int(buffer, total_cnt))
			{
				return false;
			}
			if (false == write_bool(buffer, is_view_none))
			{
				return false;
			}
			if (false == write_byte(buffer, (byte)ft_satl_stage))
			{
				return false;
			}
			if (false == write_int(buffer, view_uid))
			{
				return false;
			}
			if (false == write_bool(buffer, is_my_tournaments))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Compares all ten fields one by one, stopping at the first mismatch.
		/// </summary>
		public bool is_same(ref P_MTT_Lists_Start_RES rh_, bool eable_list_ = false)
		{
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (err_cd != rh_.err_cd) { return false; }
			if (s_idx != rh_.s_idx) { return false; }
			if (page_size != rh_.page_size) { return false; }
			if (satl_stage != rh_.satl_stage) { return false; }
			if (is_reg_view_list != rh_.is_reg_view_list) { return false; }
			if (total_cnt != rh_.total_cnt) { return false; }
			if (is_view_none != rh_.is_view_none) { return false; }
			if (ft_satl_stage != rh_.ft_satl_stage) { return false; }
			if (view_uid != rh_.view_uid) { return false; }
			if (is_my_tournaments != rh_.is_my_tournaments) { return false; }

			return true;
		}
	}

	public class P_MTT_Lists_Update_INFO : pk_encoder
	{
		public _e_err_t err_cd;
		public int s_idx;
		public int page_size;
		/// <summary>
		/// brand is a wide string placed right after page_size, so every field after it shifts by
		/// however many bytes the string takes.
		/// </summary>
		public string brand;
		public tour._e_satellite_stage satl_stage;
		public bool is_reg_view_list;
		public int total_cnt;
		public bool is_view_none;
		public tour._e_filter_satellite_stage ft_satl_stage;
		public bool is_my_tournaments;
		public int view_uid;
		/// <summary>
		/// The entries of one update travel as a list after all the fixed fields.
		/// </summary>
		public List<lcs._s_open_tour_info> datas;

		public P_MTT_Lists_Update_INFO()
		{
			_pk_type = _e_packet_type.info;
			set(MTT_Lists_Update_INFO);

			// brand and datas start non-null, so a freshly built packet can be written, and
			// read_list has a list to receive into.
			brand = "";
			this.datas = new List<lcs._s_open_tour_info>();
		}

		/// <summary>
		/// The layout follows the Lists_Start_RES layout with brand inserted, but is_my_tournaments
		/// comes before view_uid here, which is the opposite of the RES. Code copied from one class
		/// to the other must keep this swap.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref err_cd, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref s_idx, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref page_size, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_wstring(ref brand, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref satl_stage, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_reg_view_list, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref total_cnt, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_view_none, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref ft_satl_stage, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_my_tournaments, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref view_uid, buf_, ref idx_))
			{
				return false;
			}
			// datas is read last, after every fixed-size and string field, with read_list filling
			// it from the current cursor.
			if (false == read_list(ref datas, buf_, ref idx_))
			{
				return false;
			}

			// The same end check applies, so a list that leaves the cursor at or before the buffer
			// end is accepted.
			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		/// <summary>
		/// Mirrors ReadContent field for field, including the is_my_tournaments-before-view_uid
		/// order and the list written last.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, (int)err_cd))
			{
				return false;
			}
			if (false == write_int(buffer, s_idx))
			{
				return false;
			}
			if (false == write_int(buffer, page_size))
			{
				return false;
			}
			if (false == write_wstring(buffer, brand))
			{
				return false;
			}
			if (false == write_byte(buffer, (byte)satl_stage))
			{
				return false;
			}
			if (false == write_bool(buffer, is_reg_view_list))
			{
				return false;
			}
			if (false == write_int(buffer, total_cnt))
			{
				return false;
			}
			if (false == write_bool(buffer, is_view_none))
			{
				return false;
			}
			if (false == write_byte(buffer, (byte)ft_satl_stage))
			{
				return false;
			}
			if (false == write_bool(buffer, is_my_tournaments))
			{
				return false;
			}
			if (false == write_int(buffer, view_uid))
			{
				return false;
			}
			if (false == write_list(buffer, datas))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Compares the eleven scalar fields from err_cd to view_uid, including brand by string
		/// content.
		/// </summary>
		public bool is_same(ref P_MTT_Lists_Update_INFO rh_, bool eable_list_ = false)
		{
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (err_cd != rh_.err_cd) { return false; }
			if (s_idx != rh_.s_idx) { return false; }
			if (page_size != rh_.page_size) { return false; }
			if (brand != rh_.brand) { return false; }
			if (satl_stage != rh_.satl_stage) { return false; }
			if (is_reg_view_list != rh_.is_reg_view_list) { return false; }
			if (total_cnt != rh_.total_cnt) { return false; }
			if (is_view_none != rh_.is_view_none) { return false; }
			if (ft_satl_stage != rh_.ft_satl_stage) { return false; }
			if (is_my_tournaments != rh_.is_my_tournaments) { return false; }

			if (view_uid != rh_.view_uid) { return false; }

			return true;
		}
	}

	public class P_MTT_Lists_End_REQ : pk_encoder
	{
		/// <summary>
		/// view_uid is the only payload of the end request.
		/// </summary>
		public int view_uid;

		public P_MTT_Lists_End_REQ()
		{
			_pk_type = _e_packet_type.req;
			set(MTT_Lists_End_REQ);
		}

		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref view_uid, buf_, ref idx_))
			{
				return false;
			}

			// With a single int field, any cursor at or before the end passes, so extra trailing
			// bytes do not fail the read.
			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, view_uid))
			{
				return false;
			}

			return true;
		}
		public bool is_same(ref P_MTT_Lists_End_REQ rh_, bool eable_list_ = false)
		{
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (view_uid != rh_.view_uid) { return false; }
			return true;
		}
	};

	public class P_MTT_Lists_End_RES : pk_encoder
	{
		/// <summary>
		/// The end response carries the error code followed by the view_uid it refers to.
		/// </summary>
		public _e_err_t err_cd;
		public int view_uid;

		public P_MTT_Lists_End_RES()
		{
			_pk_type = _e_packet_type.res;
			set(MTT_Lists_End_RES);
		}

		/// <summary>
		/// Reads err_cd and then view_uid. WriteContent must emit them in the same two-step order.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref err_cd, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref view_uid, buf_, ref idx_))
			{
				return false;
			}

			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, (int)err_cd))
			{
				return false;
			}
			if (false == write_int(buffer, view_uid))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Both fields must match for the packets to count as the same.
		/// </summary>
		public bool is_same(ref P_MTT_Lists_End_RES rh_, bool eable_list_ = false)
		{
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (err_cd != rh_.err_cd) { return false; }
			if (view_uid != rh_.view_uid) { return false; }

			return true;
		}
	};

	public class P_MTT_Registration_REQ : pk_encoder
	{
		/// <summary>
		/// club_no and tour_no come first and together pick the tournament being registered for.
		/// </summary>
		public int club_no;
		public int tour_no;
		public int buyin_cnt;
		public bool re_entry_yn;                //바이인 여부 
		/// <summary>
		/// relay_gc_index is carried as a plain int between re_entry_yn and the gps block. The
		/// response layout has a field of the same name.
		/// </summary>
		public int relay_gc_index;
		public lcs_base.P_Gps_info gps;

		public P_MTT_Registration_REQ()
		{
			_pk_type = _e_packet_type.req;
			set(MTT_Registration_REQ);

			gps = new lcs_base.P_Gps_info();
		}
		/// <summary>
		/// Fields are read in the order club_no, tour_no, buyin_cnt, re_entry_yn, relay_gc_index,
		/// then the nested gps block, which the constructor allocated.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref club_no, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref tour_no, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref buyin_cnt, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref re_entry_yn, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref relay_gc_index, buf_, ref idx_))
			{
				return false;
			}
			if (false == gps.ReadContent(buf_, ref idx_))
			{
				return false;
			}

			// Accepts the packet only if the cursor did not run past the buffer. Leftover bytes
			// are ignored.
			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		/// <summary>
		/// Writes the same six parts in the same order. gps appends its own fields at the end.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, club_no))
			{
				return false;
			}
			if (false == write_int(buffer, tour_no))
			{
				return false;
			}
			if (false == write_int(buffer, buyin_cnt))
			{
				return false;
			}
			if (false == write_bool(buffer, re_entry_yn))
			{
				return false;
			}
			if (false == write_int(buffer, relay_gc_index))
			{
				return false;
			}
			if (false == gps.WriteContent(buffer))
			{
				return false;
			}

			return true;
		}
		/// <summary>
		/// Compares the five scalar fields, then passes eable_list_ through to the gps comparison.
		/// </summary>
		public bool is_same(ref P_MTT_Registration_REQ rh_, bool eable_list_ = false)
		{
			if (object.ReferenceEquals(null, rh_)) { return false; }
			if (club_no != rh_.club_no) { return false; }
			if (tour_no != rh_.tour_no) { return false; }
			if (buyin_cnt != rh_.buyin_cnt) { return false; }
			if (re_entry_yn != rh_.re_entry_yn) { return false; }
			if (relay_gc_index != rh_.relay_gc_index) { return false; }
			if (!gps.is_same(ref rh_.gps, eable_list_)) { return false; }
			return true;
		}
	}
	public partial class P_MTT_Registration_RES : pk_encoder
	{
		public _e_err_t err_cd;
		public int club_no;
		public int tour_no;
		public bool is_autho_buyin;
		/// <summary>
		/// entry_no travels as one byte, so it holds values from 0 to 255.
		/// </summary>
		public byte entry_no;
		public int buyin_cnt;
		/// <summary>
		/// change_balance and balance are 64-bit fields written with write_long, next to each
		/// other, in that order.
		/// </summary>
		public long change_balance;
		public long balance;
		public string tour_name;
		/// <summary>
		/// start_time is a long but goes through read_time and write_time rather than the long
		/// helpers. Its encoding is whatever those helpers define.
		/// </summary>
		public long start_time;
		public bool is_baro_enter;
		public int relay_gc_index;
		/// <summary>
		/// si_no goes on the wire as an unsigned 16-bit value.
		/// </summary>
		public _e_si_no si_no;

		public P_MTT_Registration_RES()
		{
			_pk_type = _e_packet_type.res;
			set(MTT_Registration_RES);

			// tour_name starts non-null, so a response built without setting it still has a string
			// for write_wstring.
			tour_name = "";

		}

		/// <summary>
		/// Thirteen fields are read in order: err_cd, club_no, tour_no, is_autho_buyin, entry_no,
		/// buyin_cnt, the two balances, tour_name, start_time, is_baro_enter, relay_gc_index,
		/// si_no. Any failed read stops at that field and returns false.
		/// </summary>
		public override bool ReadContent(byte[] buf_, ref int idx_)
		{
			if (false == read_int(ref err_cd, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref club_no, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref tour_no, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_autho_buyin, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_byte(ref entry_no, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref buyin_cnt, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_long(ref change_balance, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_long(ref balance, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_wstring(ref tour_name, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_time(ref start_time, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_bool(ref is_baro_enter, buf_, ref idx_))
			{
				return false;
			}
			if (false == read_int(ref relay_gc_index, buf_, ref idx_))
			{
				return false;
			}
			// read_ushort fills the enum directly. WriteContent casts it back with (ushort), so
			// only values from 0 to 65535 round-trip.
			if (false == read_ushort(ref si_no, buf_, ref idx_))
			{
				return false;
			}

			if (idx_ <= buf_.Length) { return true; }
			return false;
		}

		/// <summary>
		/// Writes the thirteen fields in the ReadContent order, casting err_cd to int and si_no to
		/// ushort.
		/// </summary>
		public override bool WriteContent(ArrayList buffer)
		{
			if (false == write_int(buffer, (int)err_cd))
			{
				return false;
			}
			if (false == write_int(buffer, club_no))
			{
				return false;
			}
			if (false == write_int(buffer, tour_no))
			{
				return false;
			}
			if (false == write_bool(buffer, is_autho_buyin))
			{
				return false;
			}
			if (false == write_byte(buffer, entry_no))
			{
				return false;
			}
			if (false == write_int(buffer, buyin_cnt))
			{
				return false;
			}
			if (false == write_long(buffer, change_balance))
			{
				return false;
			}
			if (false == write_long(buffer, balance))
			{
				return false;
			}
			if (false == write_wstring(buffer, tour_name))
			{
				return false;
			}
			if (false == write_time(buffer, start_time))
			{
				return false;
			}
			if (false == write_bool(buffer, is_baro_enter))
			{
				return false;
			}
			if (false == write_int(buffer, relay_gc_index))
			{
				return false;
			}
			if (false == write_ushort(buffer, (ushort)si_no))
			{
				return false;
			}

			// The method reaches true only after every field has been appended. The ArrayList then
			// holds the complete body in reading order.
			return true;
		}
	}
}; // lcs_mtt
}
