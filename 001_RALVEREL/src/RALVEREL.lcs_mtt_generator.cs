/*
 * Defines the byte-level messages for multi-table tournament traffic: a latest-blinds response,
 * tournament entry request/response/command, prize start request/response, a prize change notice,
 * prize end request/response, and tournament creation request/response. Each class derives from
 * hs_network.pk_encoder. Where a constructor is shown, it tags the instance with a packet kind and
 * a message id. ReadContent pulls fields from a byte array through a shared index, and
 * WriteContent appends the same fields to an ArrayList in the same order, so the two must match
 * field by field. is_same compares two instances field by field and stops at the first difference.
 */
namespace RALVEREL
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	
	public partial class lcs_mtt
	{
		/// <summary> [S-3038][P-3634] 가장 최신 토너먼트의 블라인드 구조, 릴레이 토너먼트 진행에 필요한 정보들 요청 RES </summary>
		public partial class P_Tour_Blinds_Latest_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// Reads err_cd, then si_no, then data_list. Each helper advances idx_ by reference, so
			/// every read starts where the previous one stopped. The first helper that returns
			/// false ends the method with false; fields before it keep the values just read, and
			/// fields after it are not touched.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_ushort(out this.si_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_list(out this.data_list, buf_, ref idx_) == false ) return false;
			
				// Accepts only when the index has not run past the buffer. For example, a 10-byte
				// buffer with idx_ ending at 10 gives 10 >= 10 and returns true. An idx_ of 12
				// would give false even though every read reported success.
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Appends the same three fields in read order. err_cd is cast to int and si_no to
			/// ushort, which matches read_int and read_ushort on the read side. Changing either
			/// width or order on one side only would shift every later field in the stream.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
				if( hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no) == false ) return false;
				if( hs_network.pk_encoder.write_list(buffer, this.data_list) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Treats a null rh_ as not equal. Only err_cd and si_no are compared, so two responses
			/// that differ only in data_list compare as the same.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_Tour_Blinds_Latest_RES rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.si_no != rh_.si_no ) return false;
				return true;
			}
		}

		/// <summary> [S-3032]  멀티 테이블 토너먼트의 등록을 요청한다. REQ </summary>
		public class P_MTT_Tour_Enter_REQ : hs_network.pk_encoder
		{
			public int club_no;
			public int tour_no;
			public int relay_table_no;
			public bool relay_in_game;
		
			/// <summary>
			/// Casts the req value of _e_pk_type to _e_packet_type for _pk_type, then calls set
			/// with this message's id. A new instance is therefore tagged before any field is
			/// filled.
			/// </summary>
			public P_MTT_Tour_Enter_REQ()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.req);
				set(lcs_mtt.MTT_Tour_Enter_REQ);
			}
		
			/// <summary>
			/// Reads the four request fields in declaration order. The response class below echoes
			/// the same four fields in the same order right after its error code.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.club_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.relay_table_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.relay_in_game, buf_, ref idx_) == false ) return false;
			
				// Same end check as the other readers: idx_ may equal buf_.Length but must not
				// exceed it.
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes club_no, tour_no, relay_table_no, then relay_in_game, mirroring ReadContent.
			/// If relay_table_no were dropped here but still read there, relay_in_game would be
			/// read from the bytes of the next field.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, this.club_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.relay_table_no) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.relay_in_game) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Every field of this request takes part, so a true result means all four values
			/// match.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Tour_Enter_REQ rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.club_no != rh_.club_no ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.relay_table_no != rh_.relay_table_no ) return false;
				if( this.relay_in_game != rh_.relay_in_game ) return false;
				return true;
			}
		}

		/// <summary> [S-3032]  멀티 테이블 토너먼트의 등록을 요청한다. RES </summary>
		public class P_MTT_Tour_Enter_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public int tour_no;
			public int relay_table_no;
			public bool relay_in_game;
			public _e_si_no si_no;
			public int gs_no;
			public int max_seat;
			public bool is_final_table;
			public System.String brand;
			public tour._e_bounty bounty_ty;
		
			/// <summary>
			/// Starts brand as an empty string, so an instance whose brand is never assigned is
			/// written with a string value rather than a null reference.
			/// </summary>
			public P_MTT_Tour_Enter_RES()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.res);
				set(lcs_mtt.MTT_Tour_Enter_RES);
				brand = "";
			}
		
			/// <summary>
			/// Reads err_cd first, then the four fields echoed from the entry request, then the
			/// seating details: si_no, gs_no, max_seat and is_final_table. brand and bounty_ty
			/// follow last. A failure at any step returns false right away.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.club_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.relay_table_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.relay_in_game, buf_, ref idx_) == false ) return false;
				// si_no is an enum carried as a ushort on the wire; WriteContent casts it back to
				// ushort to keep the width the same.
				if( hs_network.pk_encoder.read_ushort(out this.si_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.gs_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.max_seat, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.is_final_table, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_wstring(out this.brand, buf_, ref idx_) == false ) return false;
				// bounty_ty travels as a single byte, and the writer casts it to byte to match.
				if( hs_network.pk_encoder.read_byte(out this.bounty_ty, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Mirrors ReadContent step for step, including the enum casts: err_cd to int, si_no to
			/// ushort, bounty_ty to byte.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.club_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.relay_table_no) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.relay_in_game) == false ) return false;
				if( hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.gs_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.max_seat) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.is_final_table) == false ) return false;
				if( hs_network.pk_encoder.write_wstring(buffer, this.brand) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.bounty_ty) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Compares all eleven fields. brand uses the string != operator, which compares by
			/// value, so two separately read but equal strings still match.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Tour_Enter_RES rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.club_no != rh_.club_no ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.relay_table_no != rh_.relay_table_no ) return false;
				if( this.relay_in_game != rh_.relay_in_game ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.gs_no != rh_.gs_no ) return false;
				if( this.max_seat != rh_.max_seat ) return false;
				if( this.is_final_table != rh_.is_final_table ) return false;
				if( this.brand != rh_.brand ) return false;
				if( this.bounty_ty != rh_.bounty_ty ) return false;
				return true;
			}
		}

		/// <summary> [S-3033] 멀티 테이블 토너먼트의 입장에 대한 결과를 전달한다. CMD </summary>
		public class P_MTT_Tour_Enter_CMD : hs_network.pk_encoder
		{
			public tour._e_tour_type tour_type;
			public int tour_no;
			public int table_no;
			public int max_seat;
			public _e_si_no si_no;
			public int gs_no;
			public bool is_club;
			/// <summary> 대기중 테이블 입장 알림인지 여부  </summary>
			public bool is_baro_enter;
			/// <summary> 진행중에 토너먼트 신청 여부 </summary>
			public bool is_register_in_playing;
			/// <summary> 토너먼트 이름 </summary>
			public System.String tour_name;
			/// <summary> 바이인 타입 </summary>
			public tour._e_bounty bounty_ty;
		
			/// <summary>
			/// Tags the instance as a cmd packet with its message id and starts tour_name as an
			/// empty string, so it is never written as a null reference by default.
			/// </summary>
			public P_MTT_Tour_Enter_CMD()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.cmd);
				set(lcs_mtt.MTT_Tour_Enter_CMD);
				tour_name = "";
			}
		
			/// <summary>
			/// Begins with tour_type as a byte and ends with bounty_ty as a byte. Between them come
			/// the ints, the ushort si_no, three bools and the tour_name string, and the writer
			/// must keep exactly this sequence.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_byte(out this.tour_type, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.table_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.max_seat, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_ushort(out this.si_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.gs_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.is_club, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.is_baro_enter, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.is_register_in_playing, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_wstring(out this.tour_name, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_byte(out this.bounty_ty, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes the fields in the same order ReadContent consumes them. tour_type and
			/// bounty_ty are cast to byte and si_no to ushort, matching the read widths.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.tour_type) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.table_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.max_seat) == false ) return false;
				if( hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.gs_no) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.is_club) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.is_baro_enter) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.is_register_in_playing) == false ) return false;
				if( hs_network.pk_encoder.write_wstring(buffer, this.tour_name) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.bounty_ty) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Compares every field, with tour_name by string value. Any single difference,
			/// including is_baro_enter or is_register_in_playing, makes the result false.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Tour_Enter_CMD rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.tour_type != rh_.tour_type ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.table_no != rh_.table_no ) return false;
				if( this.max_seat != rh_.max_seat ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.gs_no != rh_.gs_no ) return false;
				if( this.is_club != rh_.is_club ) return false;
				if( this.is_baro_enter != rh_.is_baro_enter ) return false;
				if( this.is_register_in_playing != rh_.is_register_in_playing ) return false;
				if( this.tour_name != rh_.tour_name ) return false;
				if( this.bounty_ty != rh_.bounty_ty ) return false;
				return true;
			}
		}

		/// <summary> [S-3016]  토너먼트 시상식 시작을 요청한다. REQ </summary>
		public class P_MTT_Prize_Start_REQ : hs_network.pk_encoder
		{
			public int tour_no;
			public int club_no;
			public long relay_gc_key;
			public bool ended_tour_view;
			public int view_uid;
		
			/// <summary>
			/// Tags the instance as a req packet with the prize start message id. This class holds
			/// no strings or lists, so no further setup is needed.
			/// </summary>
			public P_MTT_Prize_Start_REQ()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.req);
				set(lcs_mtt.MTT_Prize_Start_REQ);
			}
		
			/// <summary>
			/// Reads two ints, then the long relay_gc_key, then a bool and view_uid. Because
			/// relay_gc_key is read with read_long, the writer must use write_long for it in the
			/// same position.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.club_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.relay_gc_key, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.ended_tour_view, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.view_uid, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Appends the five fields in read order with matching helper types.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.club_no) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.relay_gc_key) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.ended_tour_view) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.view_uid) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// All five fields must match for true; a null rh_ gives false.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Prize_Start_REQ rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.club_no != rh_.club_no ) return false;
				if( this.relay_gc_key != rh_.relay_gc_key ) return false;
				if( this.ended_tour_view != rh_.ended_tour_view ) return false;
				if( this.view_uid != rh_.view_uid ) return false;
				return true;
			}
		}

		/// <summary> [S-3016] 토너먼트 시상식 시작을 요청한다. RES </summary>
		public class P_MTT_Prize_Start_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int tour_no;
			public int club_no;
			public tour._e_award_type award_ty;
			public tour._e_auto_payout_type payout_type;
			public long relay_gc_key;
			public int view_uid;
			/// <summary> 최대 리엔트리 가능 횟수 </summary>
			public byte re_entry_cnt;
			/// <summary> 바이인 타입 </summary>
			public tour._e_bounty bounty_ty;
		
			/// <summary>
			/// Tags the instance as a res packet and sets the prize start response id. No
			/// reference-type fields need initial values here.
			/// </summary>
			public P_MTT_Prize_Start_RES()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.res);
				set(lcs_mtt.MTT_Prize_Start_RES);
			}
		
			/// <summary>
			/// Reads the error code, echoed identifiers, award and payout settings, relay_gc_key,
			/// view_uid, re_entry_cnt and bounty_ty in fixed order. The widths vary from field to
			/// field, so each read helper must match its writer exactly.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.club_no, buf_, ref idx_) == false ) return false;
				// award_ty is read as a byte, but payout_type on the next line is read as an int.
				// The two enums therefore occupy different widths even though both are enum
				// values.
				if( hs_network.pk_encoder.read_byte(out this.award_ty, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.payout_type, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.relay_gc_key, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.view_uid, buf_, ref idx_) == false ) return false;
				// re_entry_cnt is a plain byte field, so WriteContent passes it without a cast.
				// The enum fields around it need casts.
				if( hs_network.pk_encoder.read_byte(out this.re_entry_cnt, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_byte(out this.bounty_ty, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes in the same order as ReadContent, casting award_ty and bounty_ty to byte and
			/// err_cd and payout_type to int to match the read side.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.club_no) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.award_ty) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, (int)this.payout_type) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.relay_gc_key) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.view_uid) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, this.re_entry_cnt) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.bounty_ty) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Compares all nine fields, with enums compared by value.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Prize_Start_RES rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.club_no != rh_.club_no ) return false;
				if( this.award_ty != rh_.award_ty ) return false;
				if( this.payout_type != rh_.payout_type ) return false;
				if( this.relay_gc_key != rh_.relay_gc_key ) return false;
				if( this.view_uid != rh_.view_uid ) return false;
				if( this.re_entry_cnt != rh_.re_entry_cnt ) return false;
				if( this.bounty_ty != rh_.bounty_ty ) return false;
				return true;
			}
		}

		/// <summary> [S-3017] 시상식 데이터 바뀔 때마다 정보를 전달한다. INFO </summary>
		public class P_MTT_Prize_Change_INFO : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int tour_no;
			public int club_no;
			public tour._e_award_type award_ty;
			public long total_prize_amount;
			public long total_bounty_amount;
			public System.String total_prize_name;
			public _e_currency_symbol total_prize_curr_symbol;
			public bool total_prize_is_same_all;
			/// <summary> 멀티상금 리스트 </summary>
			public System.Collections.Generic.List<lcs_base.P_MTT_Multi_Pirze> multi_prize_list;
			/// <summary> 일반, 칩, PC 상금화폐 </summary>
			public _e_currency first_prize_ty;
			public long relay_gc_key;
			/// <summary> 경품꾸러미 정보 </summary>
			public System.Collections.Generic.List<lcs.P_Target_Tour_Info> target_tour_info;
			public System.Collections.Generic.List<lcs._s_prize_info> datas;
		
			/// <summary>
			/// Starts total_prize_name as an empty string and the three lists as new empty lists. A
			/// fresh instance can therefore be written or filled without null checks on those
			/// members.
			/// </summary>
			public P_MTT_Prize_Change_INFO()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.info);
				set(lcs_mtt.MTT_Prize_Change_INFO);
				total_prize_name = "";
				multi_prize_list = new System.Collections.Generic.List<lcs_base.P_MTT_Multi_Pirze>();
				target_tour_info = new System.Collections.Generic.List<lcs.P_Target_Tour_Info>();
				datas = new System.Collections.Generic.List<lcs._s_prize_info>();
			}
		
			/// <summary>
			/// Interleaves scalars and three lists: multi_prize_list sits between
			/// total_prize_is_same_all and first_prize_ty, and target_tour_info and datas come last
			/// after relay_gc_key. The list helpers advance idx_ like the scalar ones, so a list
			/// read that stops short shifts every later field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.tour_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.club_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_byte(out this.award_ty, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.total_prize_amount, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.total_bounty_amount, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_wstring(out this.total_prize_name, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_byte(out this.total_prize_curr_symbol, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_bool(out this.total_prize_is_same_all, buf_, ref idx_) == false ) return false;
				// This read replaces the list created in the constructor with the one produced by
				// read_list.
				if( hs_network.pk_encoder.read_list(out this.multi_prize_list, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_byte(out this.first_prize_ty, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.relay_gc_key, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_list(out this.target_tour_info, buf_, ref idx_) == false ) return false;
				// datas is the final field. Once it is read, the end check below decides the
				// result.
				if( hs_network.pk_encoder.read_list(out this.datas, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes the fourteen fields in read order. The three lists go through write_list at
			/// the same positions where ReadContent calls read_list.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.tour_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.club_no) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.award_ty) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.total_prize_amount) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.total_bounty_amount) == false ) return false;
				if( hs_network.pk_encoder.write_wstring(buffer, this.total_prize_name) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.total_prize_curr_symbol) == false ) return false;
				if( hs_network.pk_encoder.write_bool(buffer, this.total_prize_is_same_all) == false ) return false;
				if( hs_network.pk_encoder.write_list(buffer, this.multi_prize_list) == false ) return false;
				if( hs_network.pk_encoder.write_byte(buffer, (byte)this.first_prize_ty) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.relay_gc_key) == false ) return false;
				if( hs_network.pk_encoder.write_list(buffer, this.target_tour_info) == false ) return false;
				if( hs_network.pk_encoder.write_list(buffer, this.datas) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Compares the eleven scalar and string fields only. multi_prize_list,
			/// target_tour_info and datas are not examined, so two notices that differ only in
			/// their lists compare as the same.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Prize_Change_INFO rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.tour_no != rh_.tour_no ) return false;
				if( this.club_no != rh_.club_no ) return false;
				if( this.award_ty != rh_.award_ty ) return false;
				if( this.total_prize_amount != rh_.total_prize_amount ) return false;
				if( this.total_bounty_amount != rh_.total_bounty_amount ) return false;
				if( this.total_prize_name != rh_.total_prize_name ) return false;
				if( this.total_prize_curr_symbol != rh_.total_prize_curr_symbol ) return false;
				if( this.total_prize_is_same_all != rh_.total_prize_is_same_all ) return false;
				if( this.first_prize_ty != rh_.first_prize_ty ) return false;
				if( this.relay_gc_key != rh_.relay_gc_key ) return false;
				return true;
			}
		}

		/// <summary> [S-3018]  토너먼트 시상식 종료를 요청한다. REQ </summary>
		public class P_MTT_Prize_End_REQ : hs_network.pk_encoder
		{
			public long relay_gc_key;
			public int view_uid;
		
			/// <summary>
			/// Tags the instance as a req packet with the prize end message id.
			/// </summary>
			public P_MTT_Prize_End_REQ()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.req);
				set(lcs_mtt.MTT_Prize_End_REQ);
			}
		
			/// <summary>
			/// Reads relay_gc_key as a long, then view_uid as an int. The response class repeats
			/// both after its error code.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_long(out this.relay_gc_key, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.view_uid, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes relay_gc_key then view_uid, matching the read order and widths.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_long(buffer, this.relay_gc_key) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.view_uid) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// True only when both relay_gc_key and view_uid match.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Prize_End_REQ rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.relay_gc_key != rh_.relay_gc_key ) return false;
				if( this.view_uid != rh_.view_uid ) return false;
				return true;
			}
		}

		/// <summary> [S-3018] 토너먼트 시상식 종료를 요청한다. RES </summary>
		public class P_MTT_Prize_End_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public long relay_gc_key;
			public int view_uid;
		
			/// <summary>
			/// Tags the instance as a res packet with the prize end response id.
			/// </summary>
			public P_MTT_Prize_End_RES()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.res);
				set(lcs_mtt.MTT_Prize_End_RES);
			}
		
			/// <summary>
			/// Reads err_cd first, then relay_gc_key and view_uid in the same order the prize end
			/// request uses. The caller can therefore tell which request a response belongs to.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.relay_gc_key, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.view_uid, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Casts err_cd to int before writing, then writes the long and the int as they were
			/// read.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.relay_gc_key) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.view_uid) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// All three fields must match; a null rh_ returns false.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Prize_End_RES rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				if( this.relay_gc_key != rh_.relay_gc_key ) return false;
				if( this.view_uid != rh_.view_uid ) return false;
				return true;
			}
		}

		/// <summary> [S-3006]  스케줄 재시작에 의한 토너먼트를 생성을 요청한다. REQ </summary>
		public class P_MTT_Tour_Create_REQ : hs_network.pk_encoder
		{
			public System.String name;
			public long sv_time;
			public _e_si_no si_no;
			public int buyin;
			public int fee;
			public int start_chips;
			public int max_registration;
			public int participation;
		
			/// <summary>
			/// Tags the instance as a req packet with the creation message id. It starts name as an
			/// empty string so an unset name is not written as a null reference.
			/// </summary>
			public P_MTT_Tour_Create_REQ()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.req);
				set(lcs_mtt.MTT_Tour_Create_REQ);
				name = "";
			}
		
			/// <summary>
			/// Reads name as a wide string first, then sv_time as a long, si_no as a ushort, and
			/// five ints: buyin, fee, start_chips, max_registration and participation.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_wstring(out this.name, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_long(out this.sv_time, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_ushort(out this.si_no, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.buyin, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.fee, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.start_chips, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.max_registration, buf_, ref idx_) == false ) return false;
				if( hs_network.pk_encoder.read_int(out this.participation, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Writes in read order, with si_no cast to ushort to match read_ushort.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_wstring(buffer, this.name) == false ) return false;
				if( hs_network.pk_encoder.write_long(buffer, this.sv_time) == false ) return false;
				if( hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.buyin) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.fee) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.start_chips) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.max_registration) == false ) return false;
				if( hs_network.pk_encoder.write_int(buffer, this.participation) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Compares all eight fields, with name by string value.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Tour_Create_REQ rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.name != rh_.name ) return false;
				if( this.sv_time != rh_.sv_time ) return false;
				if( this.si_no != rh_.si_no ) return false;
				if( this.buyin != rh_.buyin ) return false;
				if( this.fee != rh_.fee ) return false;
				if( this.start_chips != rh_.start_chips ) return false;
				if( this.max_registration != rh_.max_registration ) return false;
				if( this.participation != rh_.participation ) return false;
				return true;
			}
		}

		/// <summary> [S-3006] 스케줄 재시작에 의한 토너먼트를 생성을 요청한다. RES </summary>
		public class P_MTT_Tour_Create_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
		
			/// <summary>
			/// Tags the instance as a res packet with the creation response id; the only payload is
			/// the error code.
			/// </summary>
			public P_MTT_Tour_Create_RES()
			{
				_pk_type = (hs_network._e_packet_type)(hs_network._e_pk_type.res);
				set(lcs_mtt.MTT_Tour_Create_RES);
			}
		
			/// <summary>
			/// Reads just err_cd. With one field, the only failures are this read returning false
			/// or idx_ ending past the buffer.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if( hs_network.pk_encoder.read_int(out this.err_cd, buf_, ref idx_) == false ) return false;
			
				if( buf_.Length >= idx_ ) return true;
			
				return false;
			}
		
			/// <summary>
			/// Casts err_cd to int before writing, matching read_int on the read side.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if( hs_network.pk_encoder.write_int(buffer, (int)this.err_cd) == false ) return false;
			
				return true;
			}
		
			/// <summary>
			/// Two responses are the same exactly when their error codes are equal; a null rh_
			/// gives false.
			/// </summary>
			public bool is_same(ref lcs_mtt.P_MTT_Tour_Create_RES rh_, bool eable_list_ = false)
			{
				if( (rh_ == null) ) return false;
				if( this.err_cd != rh_.err_cd ) return false;
				return true;
			}
		}
	}
}
