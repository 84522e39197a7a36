/*
 * Defines the request and response packet bodies for the hand-history, public hand-history and
 * career-statistics screens, each built on hs_network.pk_encoder. Each constructor sets the packet
 * kind (req or res) and the packet identifier through set. ReadContent then takes fields from a
 * byte buffer in a fixed order, advancing one shared index. WriteContent appends the same fields,
 * in the same order, to an ArrayList. Every read and write step stops with false at its first
 * failure. The is_same methods compare fixed-size fields one by one and return false at the first
 * difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RALVEREL
{
	public partial class lcs_sys
	{
		public partial class P_ME_Live_Ticket_History_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// Serializes the live-ticket history response in a fixed order. The eight header
			/// values come first, then total_cnt, then ticket_list, then datas. A reader must
			/// consume them in exactly this sequence or every later field shifts.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				// err_cd is an enum and goes out through the int overload, so the receiver reads
				// it back with read_int.
				if (write_int(buffer, (int)err_cd) == false)
					return false;
				if (write_int(buffer, view_uid) == false)
					return false;
				if (write_int(buffer, live_ticket_no) == false)
					return false;
				// ft_history_ty is narrowed to one byte. In C#'s default unchecked context only
				// the low 8 bits survive, so values must stay in 0..255 to round-trip.
				if (write_byte(buffer, (byte)ft_history_ty) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;

				if (write_int(buffer, page_size) == false)
					return false;
				// db_start_idx is the only long in this header. It sits between page_size and
				// is_request_ticket_list, and any reader has to mirror that position.
				if (write_long(buffer, db_start_idx) == false)
					return false;
				if (write_bool(buffer, is_request_ticket_list) == false)
					return false;

				if (write_int(buffer, total_cnt) == false)
					return false;
				// The two lists are written back to back after total_cnt. Each goes through
				// write_list, so its encoding is whatever that helper produces for the element
				// type.
				if (write_list(buffer, ticket_list) == false)
					return false;
				if (write_list(buffer, datas) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Compares the nine header fields in declaration order and returns false at the first
			/// mismatch. The ticket_list and datas lists take no part in this comparison.
			/// </summary>
			public bool is_same(ref P_ME_Live_Ticket_History_RES rh_, bool eable_list_ = false )
			{
				// A null argument counts as different rather than throwing.
				if ( rh_ == null )
					return false;

				if ( err_cd != rh_.err_cd )
					return false;
				if ( view_uid != rh_.view_uid )
					return false;
				if ( live_ticket_no != rh_.live_ticket_no )
					return false;			
				if ( ft_history_ty != rh_.ft_history_ty)
					return false;			
				if ( s_idx != rh_.s_idx )
					return false;			
				if ( page_size != rh_.page_size)
					return false;			
				if ( db_start_idx != rh_.db_start_idx )
					return false;			
				if ( is_request_ticket_list != rh_.is_request_ticket_list)
					return false;			
				if ( total_cnt != rh_.total_cnt )
					return false;			
				
				return true;
			}
		}

		// 자신의 핸드 히스토리 메인.REQ
		public class P_Hnd_Hst_Main_REQ : hs_network.pk_encoder
		{
			public int club_no;
			public _e_gametype game_ty;
			public int s_idx;
			public int page_size;

			/// <summary>
			/// Tags the object as a request and gives it the Hnd_Hst_Main_REQ identifier. The
			/// matching response class does the same with res and Hnd_Hst_Main_RES.
			/// </summary>
			public P_Hnd_Hst_Main_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Hnd_Hst_Main_REQ);
			}

			/// <summary>
			/// Reads club_no, game_ty, s_idx and page_size in the order WriteContent emits them.
			/// game_ty is an enum but is decoded through read_int, matching the int cast used when
			/// writing.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.club_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_ty, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;

				// Final guard: fails if the index ended past the buffer end. An index equal to
				// buf_.Length, meaning the buffer was consumed exactly, still passes.
				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			/// <summary>
			/// Emits the same four values that ReadContent expects, each through write_int.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, club_no) == false)
					return false;
				if (write_int(buffer, (int)game_ty) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Equal only when all four request fields match. A null argument yields false.
			/// </summary>
			public bool is_same(ref P_Hnd_Hst_Main_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (club_no != rh_.club_no)
					return false;
				if (game_ty != rh_.game_ty)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;

				return true;
			}
		}

		// 자신의 핸드 히스토리 메인.RES
		public class P_Hnd_Hst_Main_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no; // 0이면 일반게임
			public _e_gametype game_ty;
			public int s_idx;
			public int page_size;
			public int total_cnt;
			public short time_zone_minute; // 날짜 표시 시간대 분단위(예: +09시 = 540, -09:30분 = -570.
			/// <summary>
			/// Rows of the main hand-history page. The constructor creates the list so read_list
			/// and write_list start from a non-null instance.
			/// </summary>
			public List<lcs.P_Hnd_Hst_Game> datas;

			public P_Hnd_Hst_Main_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Hnd_Hst_Main_RES);

				this.datas = new List<lcs.P_Hnd_Hst_Game>();
			}

			/// <summary>
			/// Read order is err_cd, club_no, game_ty, s_idx, page_size, total_cnt,
			/// time_zone_minute, then the datas list. This matches WriteContent and must stay in
			/// step with it.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.club_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_ty, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.total_cnt, buf_, ref idx_))
					return false;
				// time_zone_minute is a short. As a worked example, +09:00 is 9*60 = 540 and
				// -09:30 is -(9*60+30) = -570, both well inside the short range.
				if (false == read_short(ref this.time_zone_minute, buf_, ref idx_))
					return false;
				// The list comes last, so any change to earlier fields moves where the list
				// decoding begins.
				if (false == read_list(ref this.datas, buf_, ref idx_))
					return false;
				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false)
					return false;
				if (write_int(buffer, club_no) == false)
					return false;
				if (write_int(buffer, (int)game_ty) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;
				if (write_int(buffer, total_cnt) == false)
					return false;
				// The short is written between total_cnt and datas, mirroring its read position.
				if (write_short(buffer, time_zone_minute) == false)
					return false;
				if (write_list(buffer, datas) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Compares the seven scalar fields including time_zone_minute. The datas list is not
			/// part of the comparison.
			/// </summary>
			public bool is_same(ref P_Hnd_Hst_Main_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (err_cd != rh_.err_cd)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (game_ty != rh_.game_ty)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (total_cnt != rh_.total_cnt)
					return false;
				if (time_zone_minute != rh_.time_zone_minute)
					return false;

				return true;
			}
		}

		// 핸드 히스토리 상세.REQ
		public class P_Hnd_Hst_Detail_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// si_no is an enum carried on the wire as an unsigned 16-bit value. It is read with
			/// read_ushort and written after a UInt16 cast.
			/// </summary>
			public _e_si_no si_no;
			public int club_no;
			public long stage_no;
			public int game_option_no;
			public int hand_idx;
			public int s_idx;
			public int page_size;
			public long relay_gc_key;

			public P_Hnd_Hst_Detail_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Hnd_Hst_Detail_REQ);
			}

			/// <summary>
			/// Reads eight values in this order: si_no, club_no, stage_no, game_option_no,
			/// hand_idx, s_idx, page_size, relay_gc_key. stage_no and relay_gc_key go through the
			/// long readers, and the rest are ints apart from the ushort si_no.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_ushort(ref this.si_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.club_no, buf_, ref idx_))
					return false;
				if (false == read_long(ref this.stage_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_option_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.hand_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;
				if (false == read_long(ref this.relay_gc_key, buf_, ref idx_))
					return false;

				// Same end-of-buffer guard as the other readers. It rejects an index that moved
				// beyond buf_.Length.
				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				// The UInt16 cast keeps only the low 16 bits of the enum in an unchecked context,
				// so si_no values need to fit 0..65535.
				if (write_ushort(buffer, (UInt16)si_no) == false)
					return false;
				if (write_int(buffer, club_no) == false)
					return false;
				if (write_long(buffer, stage_no) == false)
					return false;
				if (write_int(buffer, game_option_no) == false)
					return false;
				if (write_int(buffer, hand_idx) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;
				if (write_long(buffer, relay_gc_key) == false)
					return false;

				return true;
			}

			/// <summary>
			/// All eight request fields must match. stage_no and relay_gc_key are compared as
			/// longs.
			/// </summary>
			public bool is_same(ref P_Hnd_Hst_Detail_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (si_no != rh_.si_no)
					return false;
				if (club_no != rh_.club_no)
					return false;
				if (stage_no != rh_.stage_no)
					return false;
				if (game_option_no != rh_.game_option_no)
					return false;
				if (hand_idx != rh_.hand_idx)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (relay_gc_key != rh_.relay_gc_key)
					return false;

				return true;
			}
		}

		// 핸드 히스토리 상세.RES
		public class P_Hnd_Hst_Detail_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public _e_si_no si_no;
			public int game_option_no;
			public int hand_idx;
			public int s_idx;
			public int page_size;
			public long relay_gc_key;
			public long stage_no; // 해당 hand idx가 어느 stage에 있는지 알려줌.

			/// <summary>
			/// stage_list is decoded with read_longs, not read_list, so it uses the long-sequence
			/// encoding rather than the generic element encoding.
			/// </summary>
			public List<long> stage_list;
			/// <summary>
			/// split_data is a nested structure that serializes itself with its own ReadContent and
			/// WriteContent rather than through a list helper.
			/// </summary>
			public lcs.P_Split split_data;
			public List<lcs.P_Hnd_Hst_Game_Data> datas;

			/// <summary>
			/// All three containers are allocated here. The nested split_data.ReadContent call in
			/// ReadContent needs an existing object to fill.
			/// </summary>
			public P_Hnd_Hst_Detail_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Hnd_Hst_Detail_RES);

				this.stage_list = new List<long>();
				this.split_data = new lcs.P_Split();
				this.datas = new List<lcs.P_Hnd_Hst_Game_Data>();
			}

			/// <summary>
			/// After the seven echoed header values comes stage_no, then stage_list, then
			/// split_data's own fields, then datas. In this response stage_no follows relay_gc_key,
			/// unlike the request where it comes third.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.si_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_option_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.hand_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;
				if (false == read_long(ref this.relay_gc_key, buf_, ref idx_))
					return false;

				if (false == read_long(ref this.stage_no, buf_, ref idx_))
					return false;
				if (false == read_longs(ref this.stage_list, buf_, ref idx_))
					return false;
				// The nested object reads from the same buffer and advances the same idx_, so its
				// fields sit inline between stage_list and datas.
				if (false == this.split_data.ReadContent(buf_, ref idx_))
					return false;
				if (false == read_list(ref this.datas, buf_, ref idx_))
					return false;

				// Applied once after the nested read and the list read, so it covers the position
				// reached by all of them.
				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false)
					return false;
				if (write_ushort(buffer, (UInt16)si_no) == false)
					return false;
				if (write_int(buffer, game_option_no) == false)
					return false;
				if (write_int(buffer, hand_idx) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;
				if (write_long(buffer, relay_gc_key) == false)
					return false;

				if (write_long(buffer, stage_no) == false)
					return false;
				if (write_longs(buffer, stage_list) == false)
					return false;
				// Writes split_data's fields inline at the point where ReadContent expects them.
				if (split_data.WriteContent(buffer) == false)
					return false;
				if (write_list(buffer, datas) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Compares the eight scalar fields, then hands eable_list_ on to split_data.is_same.
			/// stage_list and datas are not compared here.
			/// </summary>
			public bool is_same(ref P_Hnd_Hst_Detail_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (err_cd != rh_.err_cd)
					return false;
				if (si_no != rh_.si_no)
					return false;
				if (game_option_no != rh_.game_option_no)
					return false;
				if (hand_idx != rh_.hand_idx)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (relay_gc_key != rh_.relay_gc_key)
					return false;
				if (stage_no != rh_.stage_no)
					return false;

				// rh_.split_data is passed by ref as that method requires. A false result from the
				// nested comparison makes the whole comparison false.
				if (split_data.is_same(ref rh_.split_data, eable_list_) == false )
					return false;

				return true;
			}
		}

		// 공개 핸드 히스토리 메인.REQ
		public class P_Pub_Hnd_Hst_Main_REQ : hs_network.pk_encoder
		{
			public P_Pub_Hnd_Hst_Main_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Pub_Hnd_Hst_Main_REQ);
			}

			/// <summary>
			/// The body is empty, so nothing is consumed and idx_ is left unchanged.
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
			/// Returns true for every argument, including null, since there are no fields to
			/// compare.
			/// </summary>
			public bool is_same(ref P_Pub_Hnd_Hst_Main_REQ rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		// 공개 핸드 히스토리 메인.RES
		public class P_Pub_Hnd_Hst_Main_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int played_cnt;
			public int win_cnt;
			public int itm_cnt;
			/// <summary>
			/// The six rate fields are unsigned 16-bit values. They are read with read_ushort and
			/// written with write_ushort in the same order as declared.
			/// </summary>
			public UInt16 vpip_per;
			public UInt16 per_per;
			public UInt16 cbet_per;
			public UInt16 n3bet_per;
			public UInt16 wtsd_per;
			public UInt16 wssd_per;

			public P_Pub_Hnd_Hst_Main_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Pub_Hnd_Hst_Main_RES);
			}

			/// <summary>
			/// Read order is err_cd, played_cnt, win_cnt, itm_cnt, then the six ushort rates from
			/// vpip_per to wssd_per.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.played_cnt, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.win_cnt, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.itm_cnt, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.vpip_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.per_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.cbet_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.n3bet_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.wtsd_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.wssd_per, buf_, ref idx_))
					return false;

				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false)
					return false;
				if (write_int(buffer, played_cnt) == false)
					return false;
				if (write_int(buffer, win_cnt) == false)
					return false;
				if (write_int(buffer, itm_cnt) == false)
					return false;
				if (write_ushort(buffer, vpip_per) == false)
					return false;
				if (write_ushort(buffer, per_per) == false)
					return false;
				if (write_ushort(buffer, cbet_per) == false)
					return false;
				if (write_ushort(buffer, n3bet_per) == false)
					return false;
				if (write_ushort(buffer, wtsd_per) == false)
					return false;
				if (write_ushort(buffer, wssd_per) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Compares every field in declaration order. There are no lists to skip in this class.
			/// </summary>
			public bool is_same(ref P_Pub_Hnd_Hst_Main_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (err_cd != rh_.err_cd)
					return false;
				if (played_cnt != rh_.played_cnt)
					return false;
				if (win_cnt != rh_.win_cnt)
					return false;
				if (itm_cnt != rh_.itm_cnt)
					return false;
				if (vpip_per != rh_.vpip_per)
					return false;
				if (per_per != rh_.per_per)
					return false;
				if (cbet_per != rh_.cbet_per)
					return false;
				if (n3bet_per != rh_.n3bet_per)
					return false;
				if (wtsd_per != rh_.wtsd_per)
					return false;
				if (wssd_per != rh_.wssd_per)
					return false;

				return true;
			}
		}

		// 공개 핸드 리스트.REQ
		public class P_Pub_Hnd_Hst_List_REQ : hs_network.pk_encoder
		{
			public bool itm_only;
			public int s_idx;
			public int page_size;

			public P_Pub_Hnd_Hst_List_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Pub_Hnd_Hst_List_REQ);
			}

			/// <summary>
			/// itm_only is a bool read first, ahead of the two paging ints. WriteContent keeps the
			/// same order.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_bool(ref this.itm_only, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;

				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_bool(buffer, itm_only) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Equal when itm_only and both paging values match. A null argument gives false.
			/// </summary>
			public bool is_same(ref P_Pub_Hnd_Hst_List_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (itm_only != rh_.itm_only)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;

				return true;
			}
		}

		// 공개 핸드 리스트.RES
		public class P_Pub_Hnd_Hst_List_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public bool itm_only;
			public int s_idx;
			public int page_size;
			public int total_cnt;
			public List<lcs.P_Pub_Hnd_Hst_Game> datas;

			public P_Pub_Hnd_Hst_List_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Pub_Hnd_Hst_List_RES);

				this.datas = new List<lcs.P_Pub_Hnd_Hst_Game>();
			}

			/// <summary>
			/// err_cd comes first, then the echoed itm_only, s_idx and page_size, then total_cnt
			/// and the datas list.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;

				if (false == read_bool(ref this.itm_only, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.page_size, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.total_cnt, buf_, ref idx_))
					return false;
				if (false == read_list(ref this.datas, buf_, ref idx_))
					return false;

				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false)
					return false;

				if (write_bool(buffer, itm_only) == false)
					return false;
				if (write_int(buffer, s_idx) == false)
					return false;
				if (write_int(buffer, page_size) == false)
					return false;
				if (write_int(buffer, total_cnt) == false)
					return false;
				if (write_list(buffer, datas) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Compares err_cd, the echoed request fields and total_cnt. The datas list is not
			/// compared.
			/// </summary>
			public bool is_same(ref P_Pub_Hnd_Hst_List_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (err_cd != rh_.err_cd)
					return false;

				if (itm_only != rh_.itm_only)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
				if (total_cnt != rh_.total_cnt)
					return false;
				return true;
			}
		}

		// 주간 통계, 셀렉트 박스, 클럽 이루스트.REQ
		public class P_Career_Select_Box_Club_REQ : hs_network.pk_encoder
		{
			public P_Career_Select_Box_Club_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Career_Select_Box_Club_REQ);
			}

			/// <summary>
			/// There are no fields, so the index is not advanced and the read always succeeds.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				return true;
			}

			public bool is_same(ref P_Career_Select_Box_Club_REQ rh_, bool eable_list_ = false)
			{
				return true;
			}
		}

		// 주간 통계, 셀렉트 박스, 클럽 이루스트.RES
		public class P_Career_Select_Box_Club_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public List<lcs.P_Select_Box_Club> datas;

			public P_Career_Select_Box_Club_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Career_Select_Box_Club_RES);

				// The list is created up front so the reader and writer never start from a null
				// list on a newly constructed object.
				this.datas = new List<lcs.P_Select_Box_Club>();
			}

			/// <summary>
			/// Reads err_cd, then the datas list, and applies the usual end-of-buffer guard.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;
				if (false == read_list(ref this.datas, buf_, ref idx_))
					return false;
				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false)
					return false;
				if (write_list(buffer, datas) == false)
					return false;

				return true;
			}

			/// <summary>
			/// Only err_cd is compared. Two responses with different datas contents still compare
			/// equal.
			/// </summary>
			public bool is_same(ref P_Career_Select_Box_Club_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (err_cd != rh_.err_cd)
					return false;

				return true;
			}
		}

		// 주간 통계(나의 핸드 히스토리) 메인.REQ
		public class P_Career_Main_REQ : hs_network.pk_encoder
		{
			public int search_club_no;
			public _e_gametype game_ty;

			public P_Career_Main_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set(Career_Main_REQ);
			}

			/// <summary>
			/// Reads search_club_no and then game_ty, with game_ty decoded through the int reader
			/// into the enum field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.search_club_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_ty, buf_, ref idx_))
					return false;

				if (idx_ > buf_.Length)
					return false;

				return true;
			}

			/// <summary>
			/// Writes the same two values in the same order, casting game_ty to int to match
			/// read_int.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, search_club_no) == false)
					return false;
				if (write_int(buffer, (int)game_ty) == false)
					return false;

				return true;
			}

			public bool is_same(ref P_Career_Main_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
					return false;

				if (search_club_no != rh_.search_club_no)
					return false;
				if (game_ty != rh_.game_ty)
					return false;

				return true;
			}
		}

		// 주간 통계(나의 핸드 히스토리) 메인.RES
		public partial class P_Career_Main_RES : hs_network.pk_encoder
		{
			public ls._e_err_t err_cd;
			public int search_club_no;
			public _e_gametype game_ty;
			public int total_game_cnt;
			public int total_hand_cnt;
			public UInt16 win_per;
			public UInt16 vpip_per;
			public UInt16 per_per;
			public UInt16 cbet_per;
			public UInt16 n3bet_per;
			public UInt16 wtsd_per;
			public UInt16 wssd_per;

			public P_Career_Main_RES()
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set(Career_Main_RES);
			}

			/// <summary>
			/// Read order is err_cd, search_club_no, game_ty, total_game_cnt, total_hand_cnt, then
			/// seven ushort rates starting with win_per. Any writer for this packet must emit
			/// exactly this order.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(ref this.err_cd, buf_, ref idx_))
					return false;

				if (false == read_int(ref this.search_club_no, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.game_ty, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.total_game_cnt, buf_, ref idx_))
					return false;
				if (false == read_int(ref this.total_hand_cnt, buf_, ref idx_))
					return false;

				// win_per comes first among the seven unsigned 16-bit rates, ahead of the six
				// rates that P_Pub_Hnd_Hst_Main_RES also carries.
				if (false == read_ushort(ref this.win_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.vpip_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.per_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.cbet_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.n3bet_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.wtsd_per, buf_, ref idx_))
					return false;
				if (false == read_ushort(ref this.wssd_per, buf_, ref idx_))
					return false;

				// Same final guard as the other readers: an index past the buffer end fails the
				// whole read.
				if (idx_ > buf_.Length)
					return false;

				return true;
			}
		}
	}


}
