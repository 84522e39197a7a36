/*
 * Defines the binary packets that tournament nodes, the master and clients exchange about
 * tournament state, blind levels, breaks, players, prizes, rebuys, add-ons, rewards, final tables
 * and bounties. Each packet ID is a static uint built by Macro.PTYPE_DECLARE from group 31 and a
 * per-packet number. Each packet class passes its ID to set() in its constructor and sets _pk_type
 * to mark itself as a plain struct, a request or a response. WriteContent appends fields to an
 * ArrayList in a fixed order, and ReadContent reads them back from a byte array in that same order
 * while advancing a shared index, stopping at the first failed read. No field carries a tag, so
 * both methods of a class must list the same fields with the same encodings in the same order, and
 * is_same compares two instances field by field, leaving some lists out.
 */
using System;
using System.Collections.Generic;
using System.Collections;

// =======================================
// 매치메이킹 마스터-노드 서버간 관련
// =======================================
namespace RALVEREL	
{
	/// <summary>
	/// Acts only as a container: it holds the packet-ID fields and nests every packet class, so
	/// callers reach them as gcs_tco.TGM_... and gcs_tco.P_TGM_... rather than through an instance.
	/// </summary>
	public class gcs_tco
	{
		//-----------------------------------------------------
		// Tournament Gcs Mtp(Match making Tournament Master)
		//-----------------------------------------------------
		#region TGM(Tournament Gcs Mtp) Packet Type Def
		public static uint TGM_State_Info				= Macro.PTYPE_DECLARE(31, 1001);						// 상태
		
		/// <summary>
		/// The notification IDs 1011 to 1016 form one numeric run. Every ID in this class passes 31
		/// as the first argument, so the second number alone tells packets apart, and two entries
		/// given the same second number would receive identical arguments.
		/// </summary>
		public static uint TGM_GameStart_NOTI			= Macro.PTYPE_DECLARE(31, 1011);						// 시작 알림
		public static uint TGM_Notice_NOTI				= Macro.PTYPE_DECLARE(31, 1012);						// 토너먼트 알림
		public static uint TGM_Level_NOTI				= Macro.PTYPE_DECLARE(31, 1013);						// 블라인드 레벨 알림
		public static uint TGM_BreakTime_NOTI			= Macro.PTYPE_DECLARE(31, 1014);						// 브레이크 타임
		public static uint TGM_Tour_Level_INFO			= Macro.PTYPE_DECLARE(31, 1015);						// 블라인드 레벨 알림
		/// <summary>
		/// Carries no trailing note. It is the ID that P_TGM_LR_INFO passes to set(), and that
		/// class carries the same state-and-end-time pair that also appears inside
		/// P_TGM_Tour_Data_Info.
		/// </summary>
		public static uint TGM_LR_INFO					= Macro.PTYPE_DECLARE(31, 1016);
	
		/// <summary>
		/// The player, tour data, prize and stack IDs step by ten (1021, 1031, 1041, 1051). Each
		/// one is bound to the packet class of the same name below.
		/// </summary>
		public static uint TGM_Player_Info				= Macro.PTYPE_DECLARE(31, 1021);						// 플레이어
		public static uint TGM_Tour_Data_Info			= Macro.PTYPE_DECLARE(31, 1031);						// 대회 상태
		public static uint TGM_Prize_INFO				= Macro.PTYPE_DECLARE(31, 1041);						// 상금표기 (SHV)
		public static uint TGM_Stack_INFO				= Macro.PTYPE_DECLARE(31, 1051);						// 게임 Stack

		/// <summary>
		/// The rebuy IDs form a check-then-act group. The classes for 1304 and 1305 set _pk_type to
		/// req and res, which makes them a request/response pair, while the classes for 1301 and
		/// 1306 are plain struct packets.
		/// </summary>
		public static uint TGM_Rebuy_CMD				= Macro.PTYPE_DECLARE(31, 1301);						// Rebuy 동작가능여부
		public static uint TGM_Rebuy_REQ				= Macro.PTYPE_DECLARE(31, 1304);						// Rebuy 동작가능여부 체크 요청
		public static uint TGM_Rebuy_RES				= Macro.PTYPE_DECLARE(31, 1305);						// Rebuy 동작가능여부 체크 요청 결과		
		public static uint TGM_Rebuy_INFO				= Macro.PTYPE_DECLARE(31, 1306);						// Rebuy 성공
		
		/// <summary>
		/// The add-on group follows the rebuy pattern but holds two request/response pairs:
		/// 1312/1313 carry the availability check and 1314/1315 carry the add-on itself. The
		/// classes for 1311 and 1316 are plain struct packets.
		/// </summary>
		public static uint TGM_Addon_CMD				= Macro.PTYPE_DECLARE(31, 1311);						// Addon 이용가능여부
		public static uint TGM_AddonCheck_REQ			= Macro.PTYPE_DECLARE(31, 1312);						// Addon 동작가능여부 체크 요청
		public static uint TGM_AddonCheck_RES			= Macro.PTYPE_DECLARE(31, 1313);						// Addon 동작가능여부 체크 요청 결과			
		public static uint TGM_Addon_REQ				= Macro.PTYPE_DECLARE(31, 1314);						// Addon 동작가능여부 체크 요청
		public static uint TGM_Addon_RES				= Macro.PTYPE_DECLARE(31, 1315);						// Addon 동작가능여부 체크 요청 결과
		public static uint TGM_Addon_INFO				= Macro.PTYPE_DECLARE(31, 1316);						// Addon 성공

		/// <summary>
		/// The field order here does not follow the numeric order: 1094 is declared right after
		/// 1091, and 1092 and 1093 come after it. Code that walks these fields should therefore not
		/// assume they are sorted by number.
		/// </summary>
		public static uint TGM_Reward_NOTI				= Macro.PTYPE_DECLARE(31, 1091);						// reward
		/// <summary>
		/// P_TGM_Reward_NOTI_SPLIT carries only the split data and the knock-out list. The same two
		/// items also form the last two parts of P_TGM_Reward_NOTI, in the same order.
		/// </summary>
		public static uint TGM_Reward_NOTI_SPLIT        = Macro.PTYPE_DECLARE(31, 1094);
		public static uint TGM_Rank_INFO				= Macro.PTYPE_DECLARE(31, 1092);						// rank
		public static uint TGM_CURRENT_INFO				= Macro.PTYPE_DECLARE(31, 1093);                      // etcinfo

		/// <summary>
		/// Bound to P_TGM_Enter_Final_Table_INFO, whose first byte is an Event_t value that tells
		/// table entry apart from stage start.
		/// </summary>
		public static uint TGM_Enter_Final_Table_INFO	= Macro.PTYPE_DECLARE(31, 1101);                      // enter_final_table
		
		public static uint TGM_Realtime_Result_Final_CMD = Macro.PTYPE_DECLARE(31, 1201);

		/// <summary>
		/// 1211 and 1221 belong to the two bounty packets. Neither packet's is_same compares any
		/// field, so only a null check separates equal from unequal for them.
		/// </summary>
		public static uint TGM_Bounty_INFO				= Macro.PTYPE_DECLARE(31, 1211);

		public static uint TGM_Bounty_Result_INFO		= Macro.PTYPE_DECLARE(31, 1221);

		#endregion

		#region TGM Packet
		// ------------------------
		// [1001] 상태 
		// 노드가 마스터에게 준다.
		// ------------------------
		public class P_TGM_State_Info : hs_network.pk_encoder
		{
			/// <summary>
			/// Defaults to none, so a packet that is written before state is assigned sends the
			/// value of tour._e_state.none.
			/// </summary>
			public tour._e_state state = tour._e_state.none;

			/// <summary>
			/// Marks the packet as a plain struct rather than a request or response, and binds it
			/// to TGM_State_Info. Every packet class in this file repeats this two-step setup in
			/// its constructor.
			/// </summary>
			public P_TGM_State_Info() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_State_Info); }

			/// <summary>
			/// Reads one byte at idx_ into state and advances idx_ past it. idx_ is passed by ref
			/// so that an outer decoder can go on with whatever follows in the same buffer.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref state, buf_, ref idx_) == false) return false;

				// After all reads, the packet is rejected if idx_ has moved beyond the end of
				// buf_. An index exactly equal to the length, where every byte was used, still
				// passes. For example, with a 5-byte buffer an index of 5 passes and an index of 6
				// fails. Every ReadContent in this file ends with this check.
				if (buf_.Length < idx_) return false;

				return true;
			}

			/// <summary>
			/// The cast narrows state to one byte on the wire. This must stay paired with the
			/// read_byte call in ReadContent, or the two sides would disagree on the field's width.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)state) == false) return false;

				return true;
			}

			/// <summary>
			/// Returns true only when rh_ is non-null and holds the same state. The ref parameter
			/// and the eable_list_ flag follow the signature that every is_same in this file
			/// shares.
			/// </summary>
			public bool is_same(ref P_TGM_State_Info rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (state != rh_.state) return false;

				return true;
			}
		}

		// -------------------------
		// [1011] 시작 알림
		// 마스터가 노드에게 자동생성TO 수동생성SNG에 준다.
		// -------------------------
		public class P_TGM_GameStart_NOTI : hs_network.pk_encoder
		{
			/// <summary>
			/// A flag plus two timestamps that are sent in this order: isStart, time_start,
			/// time_reg_start.
			/// </summary>
			public bool isStart = false;
			/// <summary>
			/// Both timestamps go through read_time and write_time rather than read_long and
			/// write_long, so their wire form is whatever those helpers define. Sender and receiver
			/// must use the same pair.
			/// </summary>
			public long time_start;
			public long time_reg_start;

			public P_TGM_GameStart_NOTI() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_GameStart_NOTI); }

			/// <summary>
			/// Reads the flag and then the two timestamps. If any read fails, the method returns
			/// false at once and does not try the remaining fields.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_bool(ref isStart, buf_, ref idx_) == false) return false;

				if (read_time(ref time_start, buf_, ref idx_) == false) return false;

				if (read_time(ref time_reg_start, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;

			}

			/// <summary>
			/// Writes in the same order that ReadContent reads. Swapping the two time fields would
			/// not fail, because both use the same helper, but it would silently exchange their
			/// values at the receiver.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_bool(buffer, isStart) == false) return false;

				if (write_time(buffer, time_start) == false) return false;

				if (write_time(buffer, time_reg_start) == false) return false;

				return true;
			}

			/// <summary>
			/// Equal only when the flag and both timestamps all match.
			/// </summary>
			public bool is_same(ref P_TGM_GameStart_NOTI rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (isStart != rh_.isStart) return false;
				if (time_start != rh_.time_start) return false;
				if (time_reg_start != rh_.time_reg_start) return false;

				return true;
			}
		}

		// -------------------------
		// [1012] 토너먼트 알림
		// 마스터가 노드에게 자동생성TO 수동생성SNG에 준다.
		// -------------------------
		public class P_TGM_Notice_NOTI : hs_network.pk_encoder
		{
			/// <summary>
			/// Sent first, as an int, ahead of the notice code.
			/// </summary>
			public int tournament_id = 0;
			/// <summary>
			/// Unlike most enums in this file, which go through read_byte and write_byte, code
			/// travels through the signed-byte helpers. It still takes a single byte, but it is
			/// cast to sbyte on write.
			/// </summary>
			public tour.e_notice_type code = tour.e_notice_type.none;
			/// <summary>
			/// param1 and param2 are two generic 64-bit values and str1 is a generic string that go
			/// along with code. This class gives them no fixed meaning; it only carries them.
			/// </summary>
			public long param1 = 0;
			public long param2 = 0;
			public string str1;

			/// <summary>
			/// str1 starts as the empty string, so a packet written before str1 is assigned still
			/// passes a string to write_wstring.
			/// </summary>
			public P_TGM_Notice_NOTI() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Notice_NOTI); str1 = ""; }

			/// <summary>
			/// Wire order: tournament_id, code, param1, param2, str1. The string is last and goes
			/// through the wide-string helper, which must match write_wstring on the other side.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref tournament_id, buf_, ref idx_) == false) return false;

				if (read_sbyte(ref code, buf_, ref idx_) == false) return false;

				if (read_long(ref param1, buf_, ref idx_) == false) return false;

				if (read_long(ref param2, buf_, ref idx_) == false) return false;

				if (read_wstring(ref str1, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, tournament_id) == false) return false;

				if (write_sbyte(buffer, (sbyte)code) == false) return false;

				if (write_long(buffer, param1) == false) return false;

				if (write_long(buffer, param2) == false) return false;

				if (write_wstring(buffer, str1) == false) return false;

				return true;
			}

			/// <summary>
			/// The string comparison uses C# string inequality, which compares content rather than
			/// references. Two packets with equal text in str1 therefore count as the same.
			/// </summary>
			public bool is_same(ref P_TGM_Notice_NOTI rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (tournament_id != rh_.tournament_id) return false;
				if (code != rh_.code) return false;
				if (param1 != rh_.param1) return false;
				if (param2 != rh_.param2) return false;
				if (str1 != rh_.str1) return false;

				return true;
			}
		}

		// -------------------------
		// [1013] 블라인드 레벨 알림
		// 마스터가 노드에게 자동생성TO 수동생성SNG에 준다.
		// -------------------------
		public class P_TGM_Level_NOTI : hs_network.pk_encoder
		{
			/// <summary>
			/// The first four fields describe the current level, the next four describe the
			/// following level in the same shape (level number, small blind, big blind, ante), and
			/// two timing fields close the packet.
			/// </summary>
			public int curLevel;
			public long curSB;
			public long curBB;
			public long curAnte;

			public int nextLevel;
			public long nextSB;
			public long nextBB;
			public long nextAnte;
			/// <summary>
			/// stopTime is an int read with read_int, and curSVEnd is a long read with read_long.
			/// They do not use read_time, unlike the time fields in P_TGM_Tour_Level_INFO.
			/// </summary>
			public int stopTime;
			public long curSVEnd;

			public P_TGM_Level_NOTI() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Level_NOTI); }

			/// <summary>
			/// Reads ten fields in the order they are declared. Inserting a field anywhere requires
			/// the same insertion in WriteContent and in the peer's code, or every later field
			/// would be misread.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref curLevel, buf_, ref idx_) == false) return false;
				if (read_long(ref curSB, buf_, ref idx_) == false) return false;
				if (read_long(ref curBB, buf_, ref idx_) == false) return false;
				if (read_long(ref curAnte, buf_, ref idx_) == false) return false;

				if (read_int(ref nextLevel, buf_, ref idx_) == false) return false;
				if (read_long(ref nextSB, buf_, ref idx_) == false) return false;
				if (read_long(ref nextBB, buf_, ref idx_) == false) return false;
				if (read_long(ref nextAnte, buf_, ref idx_) == false) return false;

				if (read_int(ref stopTime, buf_, ref idx_) == false) return false;
				if(read_long(ref curSVEnd, buf_,ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			/// <summary>
			/// Mirrors ReadContent field for field, ending with stopTime and curSVEnd.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, curLevel) == false) return false;
				if (write_long(buffer, curSB) == false) return false;
				if (write_long(buffer, curBB) == false) return false;
				if (write_long(buffer, curAnte) == false) return false;

				if (write_int(buffer, nextLevel) == false) return false;
				if (write_long(buffer, nextSB) == false) return false;
				if (write_long(buffer, nextBB) == false) return false;
				if (write_long(buffer, nextAnte) == false) return false;

				if (write_int(buffer, stopTime) == false) return false;
				if (write_long(buffer, curSVEnd) == false) return false;
				return true;
			}

			/// <summary>
			/// Compares all ten fields, both levels and both timing values.
			/// </summary>
			public bool is_same(ref P_TGM_Level_NOTI rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (curLevel != rh_.curLevel) return false;
				if (curSB != rh_.curSB) return false;
				if (curBB != rh_.curBB) return false;
				if (curAnte != rh_.curAnte) return false;

				if (nextLevel != rh_.nextLevel) return false;
				if (nextSB != rh_.nextSB) return false;
				if (nextBB != rh_.nextBB) return false;
				if (nextAnte != rh_.nextAnte) return false;

				if (stopTime != rh_.stopTime) return false;
				if (curSVEnd != rh_.curSVEnd) return false;

				return true;
			}
		}

		// -------------------------
		// [1014] 브레이크 타임
		// 마스터가 노드에게 자동생성TO 수동생성SNG에 준다.
		// -------------------------
		public class P_TGM_BreakTime_NOTI : hs_network.pk_encoder
		{
			/// <summary>
			/// Wraps one gcs_base._s_timer and passes every operation on to it. The constructor
			/// never calls set(), so this type has no packet ID of its own and is only serialized
			/// inside P_TGM_BreakTime_NOTI.
			/// </summary>
			public class _s_break_time_info : hs_network.pk_encoder
			{
				public gcs_base._s_timer timer;

				public _s_break_time_info()
				{
					_pk_type = hs_network._e_packet_type.pk_struct;
					// The timer is created here because ReadContent, WriteContent and is_same call
					// methods on it directly. A null timer would make those calls throw
					// NullReferenceException.
					timer = new gcs_base._s_timer();
				}

				public override bool ReadContent(byte[] buf_, ref int idx_)
				{
					// The whole content is the timer's own encoding; this wrapper adds no bytes
					// before or after it.
					if (timer.ReadContent(buf_, ref idx_) == false) return false;

					if (buf_.Length < idx_) return false;

					return true;
				}

				public override bool WriteContent(ArrayList buffer)
				{
					if (timer.WriteContent(buffer) == false) return false;

					return true;
				}

				/// <summary>
				/// Passes eable_list_ down to timer.is_same, so the caller's flag reaches the
				/// nested comparison.
				/// </summary>
				public bool is_same(ref _s_break_time_info rh_, bool eable_list_ = false)
				{
					if (rh_ == null) return false;
					if (timer.is_same(ref rh_.timer, eable_list_) == false) return false;

					return true;
				}
			}

			/// <summary>
			/// Assigned in the constructor. Setting it to null later would make reading, writing
			/// and comparing throw.
			/// </summary>
			public _s_break_time_info info;


			public P_TGM_BreakTime_NOTI() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_BreakTime_NOTI); info = new _s_break_time_info(); }

			/// <summary>
			/// The outer packet adds nothing around the nested info, so its bytes are exactly those
			/// of the timer. The bounds check therefore runs twice, once inside and once here.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (info.ReadContent(buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (info.WriteContent(buffer) == false) return false;

				return true;
			}

			/// <summary>
			/// Equal when rh_ is non-null and the nested info, and through it the timer, compares
			/// equal.
			/// </summary>
			public bool is_same(ref P_TGM_BreakTime_NOTI rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;

				if (info.is_same(ref rh_.info, eable_list_) == false) return false;

				return true;
			}
		}

		/// <summary>
		/// Has no header comment. It carries the current level, the break-time state and the next
		/// level in one struct packet. Its blind fields overlap P_TGM_Level_NOTI, but it adds the
		/// break-time pair and encodes its time fields through read_time and write_time.
		/// </summary>
		public class P_TGM_Tour_Level_INFO : hs_network.pk_encoder
		{
			public int curr_level;
			/// <summary>
			/// The break flag is sent right before break_time_sv_time. The pair travels together
			/// and is compared together in is_same.
			/// </summary>
			public bool curr_break_time_in_yn;
			public long break_time_sv_time;
			public long curr_sb;
			public long curr_bb;
			public long curr_ante;
			/// <summary>
			/// The stop time is an int sent with read_int/write_int, while the end time that
			/// follows uses the time helpers.
			/// </summary>
			public int curr_blind_stop_time;
			public long curr_blind_end_time;
			public int next_level;
			public long next_sb;
			public long next_bb;
			public long next_ante;

			public P_TGM_Tour_Level_INFO()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Tour_Level_INFO);
			}

			/// <summary>
			/// read packet.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Wire order is the declared field order, twelve fields in all. Three of them use
				// the time helpers (break_time_sv_time, curr_blind_end_time) or the bool helper
				// (curr_break_time_in_yn) instead of the int and long helpers.
				if (read_int(ref curr_level, buf_, ref idx_) == false) return false;
				if (read_bool(ref curr_break_time_in_yn, buf_, ref idx_) == false) return false;
				if (read_time(ref break_time_sv_time, buf_, ref idx_) == false) return false;
				if (read_long(ref curr_sb, buf_, ref idx_) == false) return false;
				if (read_long(ref curr_bb, buf_, ref idx_) == false) return false;
				if (read_long(ref curr_ante, buf_, ref idx_) == false) return false;
				if (read_int(ref curr_blind_stop_time, buf_, ref idx_) == false) return false;
				if (read_time(ref curr_blind_end_time, buf_, ref idx_) == false) return false;
				if (read_int(ref next_level, buf_, ref idx_) == false) return false;
				if (read_long(ref next_sb, buf_, ref idx_) == false) return false;
				if (read_long(ref next_bb, buf_, ref idx_) == false) return false;
				if (read_long(ref next_ante, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			/// <summary>
			/// write packet.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				// Writes the same twelve fields in the same order and with the same helper types
				// as ReadContent.
				if (write_int(buffer, curr_level) == false) return false;
				if (write_bool(buffer, curr_break_time_in_yn) == false) return false;
				if (write_time(buffer, break_time_sv_time) == false) return false;
				if (write_long(buffer, curr_sb) == false) return false;
				if (write_long(buffer, curr_bb) == false) return false;
				if (write_long(buffer, curr_ante) == false) return false;
				if (write_int(buffer, curr_blind_stop_time) == false) return false;
				if (write_time(buffer, curr_blind_end_time) == false) return false;
				if (write_int(buffer, next_level) == false) return false;
				if (write_long(buffer, next_sb) == false) return false;
				if (write_long(buffer, next_bb) == false) return false;
				if (write_long(buffer, next_ante) == false) return false;
				
				return true;
			}

			/// <summary>
			/// Is same.
			/// </summary>
			public bool is_same(ref P_TGM_Tour_Level_INFO rh_, bool eable_list_ = false)
			{
				// Uses braced blocks, but the logic matches the one-line checks elsewhere: the
				// first difference returns false, and all twelve fields must match.
				if (null == rh_)
				{
					return false;
				}

				if (curr_level != rh_.curr_level)
				{
					return false;
				}
				if (curr_break_time_in_yn != rh_.curr_break_time_in_yn)
				{
					return false;
				}
				if (break_time_sv_time != rh_.break_time_sv_time)
				{
					return false;
				}
				if (curr_sb != rh_.curr_sb)
				{
					return false;
				}
				if (curr_bb != rh_.curr_bb)
				{
					return false;
				}
				if (curr_ante != rh_.curr_ante)
				{
					return false;
				}
				if (curr_blind_stop_time != rh_.curr_blind_stop_time)
				{
					return false;
				}
				if (curr_blind_end_time != rh_.curr_blind_end_time)
				{
					return false;
				}
				if (next_level != rh_.next_level)
				{
					return false;
				}
				if (next_sb != rh_.next_sb)
				{
					return false;
				}
				if (next_bb != rh_.next_bb)
				{
					return false;
				}
				if (next_ante != rh_.next_ante)
				{
					return false;
				}
				
				return true;
			}
		}

		public class P_TGM_LR_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// 상태.
			/// </summary>
			public tour._e_lr_state lr_state;
			/// <summary>
			/// The end time travels through read_time/write_time, and the state byte is sent before
			/// it.
			/// </summary>
			public long lr_end_time;

			public P_TGM_LR_INFO()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_LR_INFO);
			}

			/// <summary>
			/// read packet.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reads the state as a single byte and then the end time. Nothing else is read.
				if (read_byte(ref lr_state, buf_, ref idx_) == false) return false;
				if (read_time(ref lr_end_time, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;
				
				return true;
			}

			/// <summary>
			/// write packet.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)lr_state) == false) return false;
				if (write_time(buffer, lr_end_time) == false) return false;
			
				return true;
			}

			/// <summary>
			/// is same.
			/// </summary>
			public bool is_same(ref P_TGM_LR_INFO rh_, bool eable_list_ = false)
			{
				// Equal when both the state and the end time match.
				if (null == rh_)
				{
					return false;
				}

				if (lr_state != rh_.lr_state)
				{
					return false;
				}
				if (lr_end_time != rh_.lr_end_time)
				{
					return false;
				}
				
				return true;
			}
		}

		// -------------------------
		// [1021] 플레이어
		// 노드가 마스터에게 준다.
		// -------------------------
		public class P_TGM_Player_Info : hs_network.pk_encoder
		{
			/// <summary>
			/// The two head counts come first on the wire, then the in-the-money flag, then the
			/// next-rank prize.
			/// </summary>
			public int reg_players;			// 기초 등록 플레이어
			public int remain_players;		// 남은 플레이어

			public bool is_itm;			// 인머니인지 여부
			/// <summary>
			/// The prize type, amount and name together describe one prize. The type is sent as a
			/// byte, the amount as a long and the name as a wide string, in that order.
			/// </summary>
			public _e_currency itm_next_rank_prize_ty;	//다음 랭크 포상금
			public long itm_next_rank_prize_amount;
			public string itm_next_rank_prize_name;

			/// <summary>
			/// Only the string needs initializing; the numeric fields start at zero by default, and
			/// the enum field starts at the value zero.
			/// </summary>
			public P_TGM_Player_Info() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Player_Info);
				itm_next_rank_prize_name = "";
			}

			/// <summary>
			/// Reads six fields in the order they are declared. A failure on any one returns false
			/// before the length check runs.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref reg_players, buf_, ref idx_) == false) return false;
				if (read_int(ref remain_players, buf_, ref idx_) == false) return false;
				if (read_bool(ref is_itm, buf_, ref idx_) == false) return false;
				if (read_byte(ref itm_next_rank_prize_ty, buf_, ref idx_) == false) return false;
				if (read_long(ref itm_next_rank_prize_amount, buf_, ref idx_) == false) return false;
				if (read_wstring(ref itm_next_rank_prize_name, buf_, ref idx_) == false) return false;
				
				if (buf_.Length < idx_) return false;

				return true;
			}	

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, reg_players) == false) return false;
				if (write_int(buffer, remain_players) == false) return false;
				if (write_bool(buffer, is_itm) == false) return false;
				if (write_byte(buffer, (byte)itm_next_rank_prize_ty) == false) return false;
				if (write_long(buffer, itm_next_rank_prize_amount) == false) return false;
				if (write_wstring(buffer, itm_next_rank_prize_name) == false) return false;
				return true;
			}

			/// <summary>
			/// Compares all six fields, including the prize name by string value.
			/// </summary>
			public bool is_same(ref P_TGM_Player_Info rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (reg_players != rh_.reg_players) return false;
				if (remain_players != rh_.remain_players) return false;
				if (is_itm != rh_.is_itm) return false;
				if (itm_next_rank_prize_ty != rh_.itm_next_rank_prize_ty) return false;
				if (itm_next_rank_prize_amount != rh_.itm_next_rank_prize_amount) return false;
				if (itm_next_rank_prize_name != rh_.itm_next_rank_prize_name) return false;

				return true;
			}
		}

		// -------------------------
		// [1031] 대회 상태
		// 노드가 마스터에게 준다.
		// -------------------------
		public class P_TGM_Tour_Data_Info : hs_network.pk_encoder
		{
			/// <summary>
			/// The tournament's display and rule data, sent as 23 fields whose order on the wire is
			/// the order of declaration.
			/// </summary>
			public string name;
			public bool is_final_table;
			public long start_time;						//시작 시간(sv)
			/// <summary>
			/// state and lr_state both default to none, so a packet that is written before they are
			/// assigned sends those values.
			/// </summary>
			public tour._e_state state = tour._e_state.none;
			public tour._e_lr_state lr_state = tour._e_lr_state.none;
			public long lr_end_time;                     //sv
			public long standby_end_time;               //sv			
			/// <summary>
			/// name_color and buyin_txt go through read_string/write_string, while name and brand
			/// go through read_wstring/write_wstring. The two string kinds are not interchangeable
			/// on the wire, so changing a field's helper on one side only would break decoding of
			/// every later field.
			/// </summary>
			public string name_color;
			public long buyin;
			public string buyin_txt;
			public tour._e_satellite_group      satellite_group;
			public tour._e_satellite_stage      satellite_stage;
			public int satellite_next_tour_no;
			public int multiday_no;
			public tour._e_multiday_step multiday_step;
			public int multiday_end_blind_level;
			public bool multiday_next_final_step;
			public string brand;
			public bool break_time_yn;
			public bool sng_auto_create_yn;
			public tour._e_bounty bounty_ty;
			public bool pin_of_top;
			/// <summary>
			/// This is the only enum in this packet that is sent as an int (read_int, and write_int
			/// with an (int) cast); every other enum here is sent as one byte.
			/// </summary>
			public tour._e_auto_payout_type auto_payout_ty;


			/// <summary>
			/// Initializes all four strings to empty, so writing a fresh packet gives every string
			/// helper a value.
			/// </summary>
			public P_TGM_Tour_Data_Info() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Tour_Data_Info);
				name = "";
				name_color = "";
				buyin_txt = "";
				brand = "";
			}

			/// <summary>
			/// Reads the 23 fields in declaration order, mixing wide strings, narrow strings,
			/// bytes, ints, longs, bools and time values. The last field is the int-encoded
			/// auto_payout_ty.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_wstring(ref name, buf_, ref idx_) == false) return false;
				if (read_bool(ref is_final_table, buf_, ref idx_) == false) return false;
				if (read_time(ref start_time, buf_, ref idx_) == false) return false;
				if (read_byte(ref state, buf_, ref idx_) == false) return false;
				if (read_byte(ref lr_state, buf_, ref idx_) == false) return false;
				if (read_time(ref lr_end_time, buf_, ref idx_) == false) return false;
				if (read_time(ref standby_end_time, buf_, ref idx_) == false) return false;
				if (read_string(ref name_color, buf_, ref idx_) == false) return false;
				if (read_long(ref buyin, buf_, ref idx_) == false) return false;
				if (read_string(ref buyin_txt, buf_, ref idx_) == false) return false;
				if (read_byte(ref satellite_group, buf_, ref idx_) == false) return false;
				if (read_byte(ref satellite_stage, buf_, ref idx_) == false) return false;
				if (read_int(ref satellite_next_tour_no, buf_, ref idx_) == false) return false;
				if (read_int(ref multiday_no, buf_, ref idx_) == false) return false;
				if (read_byte(ref multiday_step, buf_, ref idx_) == false) return false;
				if (read_int(ref multiday_end_blind_level, buf_, ref idx_) == false) return false;
				if (read_bool(ref multiday_next_final_step, buf_, ref idx_) == false) return false;
				if (read_wstring(ref brand, buf_, ref idx_) == false) return false;
				if (read_bool(ref break_time_yn, buf_, ref idx_) == false) return false;
				if (read_bool(ref sng_auto_create_yn, buf_, ref idx_) == false) return false;
				if (read_byte(ref bounty_ty, buf_, ref idx_) == false) return false;
				if (read_bool(ref pin_of_top, buf_, ref idx_) == false) return false;
				if (read_int(ref auto_payout_ty, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			/// <summary>
			/// Must stay a field-for-field mirror of ReadContent. For example, moving brand ahead
			/// of multiday_next_final_step here without doing the same in ReadContent would make
			/// the receiver read string bytes as the bool.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_wstring(buffer, name) == false) return false;
				if (write_bool(buffer, is_final_table) == false) return false;
				if (write_time(buffer, start_time) == false) return false;
				if (write_byte(buffer, (byte)state) == false) return false;
				if (write_byte(buffer, (byte)lr_state) == false) return false;
				if (write_time(buffer, lr_end_time) == false) return false;
				if (write_time(buffer, standby_end_time) == false) return false;
				if (write_string(buffer, name_color) == false) return false;
				if (write_long(buffer, buyin) == false) return false;
				if (write_string(buffer, buyin_txt) == false) return false;
				if (write_byte(buffer, (byte)satellite_group) == false) return false;
				if (write_byte(buffer, (byte)satellite_stage) == false) return false;
				if (write_int(buffer, satellite_next_tour_no) == false) return false;
				if (write_int(buffer, multiday_no) == false) return false;
				if (write_byte(buffer, (byte)multiday_step) == false) return false;
				if (write_int(buffer, multiday_end_blind_level) == false) return false;
				if (write_bool(buffer, multiday_next_final_step) == false) return false;
				if (write_wstring(buffer, brand) == false) return false;
				if (write_bool(buffer, break_time_yn) == false) return false;
				if (write_bool(buffer, sng_auto_create_yn) == false) return false;
				if (write_byte(buffer, (byte)bounty_ty) == false) return false;
				if (write_bool(buffer, pin_of_top) == false) return false;
				if (write_int(buffer, (int)auto_payout_ty) == false) return false;

				return true;
			}

			/// <summary>
			/// Compares all 23 fields. The four string fields are compared by content.
			/// </summary>
			public bool is_same(ref P_TGM_Tour_Data_Info rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (name != rh_.name) return false;
				if (is_final_table != rh_.is_final_table) return false;
				if (start_time != rh_.start_time) return false;
				if (state != rh_.state) return false;
				if (lr_state != rh_.lr_state) return false;
				if(lr_end_time != rh_.lr_end_time) return false;
				if (standby_end_time != rh_.standby_end_time) return false;
				if (name_color != rh_.name_color) return false;
				if (buyin != rh_.buyin) return false;
				if (buyin_txt != rh_.buyin_txt) return false;
				if (satellite_group != rh_.satellite_group) return false;
				if (satellite_stage != rh_.satellite_stage) return false;
				if (satellite_next_tour_no != rh_.satellite_next_tour_no) return false;
				if (multiday_no != rh_.multiday_no) return false;
				if (multiday_step != rh_.multiday_step) return false;
				if (multiday_end_blind_level != rh_.multiday_end_blind_level) return false;
				if (multiday_next_final_step != rh_.multiday_next_final_step) return false;
				if (brand != rh_.brand) return false;
				if (break_time_yn != rh_.break_time_yn) return false;
				if (sng_auto_create_yn != rh_.sng_auto_create_yn) return false;
				if (bounty_ty != rh_.bounty_ty) return false;
				if (pin_of_top != rh_.pin_of_top) return false;
				if (auto_payout_ty != rh_.auto_payout_ty) return false;

				return true;
			}
		}

		// -------------------------
		// [1041] 상금표기 (SHV)
		// 노드가 마스터에게 준다.
		// -------------------------
		public class P_TGM_Prize_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// award_ty defaults to none and the numeric fields default to zero, so an unfilled
			/// packet still writes a complete record.
			/// </summary>
			public tour._e_award_type award_ty = tour._e_award_type.none;
			public long total_prize_amount = 0;
			public string total_prize_name;
			public _e_currency_symbol total_curr_symbol = _e_currency_symbol.none;
			public bool total_prize_is_same_all = false;
			/// <summary>
			/// The element type keeps its spelling P_MTT_Multi_Pirze. Both lists are written and
			/// read with write_list/read_list, which carry each list's own length.
			/// </summary>
			public List<gcs_base.P_MTT_Multi_Pirze> multi_prize_list;
			/// <summary>
			/// Nothing in this class limits top_3_prizes to three entries. Its length is whatever
			/// the list holds when written.
			/// </summary>
			public List<gcs.P_Rank_Prize> top_3_prizes;
			public int itm_rank = 0;

			public P_TGM_Prize_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Prize_INFO);
				total_prize_name = "";
				multi_prize_list = new List<gcs_base.P_MTT_Multi_Pirze>();
				top_3_prizes = new List<gcs.P_Rank_Prize>();
			}

			/// <summary>
			/// Wire order: award type byte, total amount, total name, currency symbol byte, the
			/// all-same flag, both lists, then itm_rank as the last field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref award_ty, buf_, ref idx_) == false) return false;
				if (read_long(ref total_prize_amount, buf_, ref idx_) == false) return false;
				if (read_wstring(ref total_prize_name, buf_, ref idx_) == false) return false;
				if (read_byte(ref total_curr_symbol, buf_, ref idx_) == false) return false;
				if (read_bool(ref total_prize_is_same_all, buf_, ref idx_) == false) return false;
				if (read_list(ref multi_prize_list, buf_, ref idx_) == false) return false;
				if (read_list(ref top_3_prizes, buf_, ref idx_) == false) return false;
				if (read_int(ref itm_rank, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)award_ty) == false) return false;
				if (write_long(buffer, total_prize_amount) == false) return false;
				if (write_wstring(buffer, total_prize_name) == false) return false;
				if (write_byte(buffer, (byte)total_curr_symbol) == false) return false;
				if (write_bool(buffer, total_prize_is_same_all) == false) return false;
				if (write_list(buffer, multi_prize_list) == false) return false;
				if (write_list(buffer, top_3_prizes) == false) return false;
				if (write_int(buffer, itm_rank) == false) return false;

				return true;
			}

			/// <summary>
			/// Compares the six scalar fields only. The two lists are not compared, so packets that
			/// differ only in list contents are reported as the same.
			/// </summary>
			public bool is_same(ref P_TGM_Prize_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (award_ty != rh_.award_ty) return false;
				if (total_prize_amount != rh_.total_prize_amount) return false;
				if (total_prize_name != rh_.total_prize_name) return false;
				if (total_curr_symbol != rh_.total_curr_symbol) return false;
				if (total_prize_is_same_all != rh_.total_prize_is_same_all) return false;
				if (itm_rank != rh_.itm_rank) return false;

				return true;
			}
		}

		// -----------------------
		// [1051] 게임 Stack
		// 노드가 마스터에게 준다.
		// -----------------------
		public class P_TGM_Stack_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Three 64-bit stack values sent in the order average, min, max. Nothing here checks
			/// how they relate to each other.
			/// </summary>
			public long average;
			public long min;
			public long max;

			public P_TGM_Stack_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Stack_INFO); }

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_long(ref average, buf_, ref idx_) == false) return false;
				if (read_long(ref min, buf_, ref idx_) == false) return false;
				if (read_long(ref max, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_long(buffer, average) == false) return false;
				if (write_long(buffer, min) == false) return false;
				if (write_long(buffer, max) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Stack_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (average != rh_.average) return false;
				if (min != rh_.min) return false;
				if (max != rh_.max) return false;

				return true;
			}
		}

		// ---------------------
		// [1301] Rebuy 동작가능여부
		// 노드가 마스터에게 준다
		// ----------------------
		public class P_TGM_Rebuy_CMD : hs_network.pk_encoder
		{
			/// <summary>
			/// The availability flag and rebuy type come first, followed by six numeric values.
			/// They are sent in declaration order.
			/// </summary>
			public bool use;
			public _e_mtt_rebuy_type type = _e_mtt_rebuy_type.none;
			public long require_gold;
			public long add_chips;
			public int buyins;
			public int late_regs;
			public long avg_stacks;	//고객 대기페이지에서만 쓴다.
			/// <summary>
			/// Sent as a plain long through read_long/write_long rather than through the time
			/// helpers.
			/// </summary>
			public long sv_end_times;
		
			public P_TGM_Rebuy_CMD() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Rebuy_CMD); }

			/// <summary>
			/// Reads the eight fields in declaration order. Each read depends on the one before it
			/// having advanced idx_ correctly.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_bool(ref use, buf_, ref idx_) == false) return false;
				if (read_byte(ref type, buf_, ref idx_) == false) return false;
				if (read_long(ref require_gold, buf_, ref idx_) == false) return false;
				if (read_long(ref add_chips, buf_, ref idx_) == false) return false;
				if (read_int(ref buyins, buf_, ref idx_) == false) return false;
				if (read_int(ref late_regs, buf_, ref idx_) == false) return false;
				if (read_long(ref avg_stacks, buf_, ref idx_) == false) return false;
				if (read_long(ref sv_end_times, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_bool(buffer, use) == false) return false;
				if (write_byte(buffer, (byte)type) == false) return false;
				if (write_long(buffer, require_gold) == false) return false;
				if (write_long(buffer, add_chips) == false) return false;
				if (write_int(buffer, buyins) == false) return false;
				if (write_int(buffer, late_regs) == false) return false;
				if (write_long(buffer, avg_stacks) == false) return false;
				if (write_long(buffer, sv_end_times) == false) return false;

				return true;
			}

			/// <summary>
			/// Compares all eight fields.
			/// </summary>
			public bool is_same(ref P_TGM_Rebuy_CMD rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (use != rh_.use) return false;
				if (type != rh_.type) return false;
				if (require_gold != rh_.require_gold) return false;
				if (add_chips != rh_.add_chips) return false;
				if (buyins != rh_.buyins) return false;
				if (late_regs != rh_.late_regs) return false;
				if (avg_stacks != rh_.avg_stacks) return false;
				if (sv_end_times != rh_.sv_end_times) return false;

				return true;
			}

		}

		// --------------------------
		// [1304] Rebuy 동작가능여부 체크 요청
		// 클라이언트가 노드에게 준다.
		// --------------------------
		public class P_TGM_Rebuy_REQ : hs_network.pk_encoder
		{

			/// <summary>
			/// The rebuy type is sent as a byte, followed by the club number as an int.
			/// </summary>
			public _e_mtt_rebuy_type		type;
			public int						my_club_no;

			public P_TGM_Rebuy_REQ()
			{
				// Marked as a request, unlike the struct packets above; P_TGM_Rebuy_RES carries
				// the matching response.
				_pk_type = hs_network._e_packet_type.req;
				set(TGM_Rebuy_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref type, buf_, ref idx_) == false) return false;
				if (read_int(ref my_club_no, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)type) == false) return false;
				if (write_int(buffer, my_club_no) == false) return false;

				return true;
			}

			/// <summary>
			/// Equal when both the type and the club number match.
			/// </summary>
			public bool is_same(ref P_TGM_Rebuy_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (type != rh_.type) return false;
				if (my_club_no != rh_.my_club_no) return false;

				return true;
			}
		}

		// -------------------------
		// [1305] Rebuy 동작가능여부 체크 요청
		// 노드가 클라이언트에게 준다.
		// 마스터는 안받는다.
		// 클라이언트는 안받는다. P_MTT_REBUY_RES 를 받는다.
		// -------------------------
		public class P_TGM_Rebuy_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// err_cd is read through read_int into the enum and written as an int cast, so it
			/// takes the int width on the wire. currency is sent as one byte.
			/// </summary>
			public gs._e_err_t err_cd;
			public _e_currency currency = _e_currency.none;
			public long used_currency;
			public int club_no;

			/// <summary>
			/// Marked as a response, pairing it with P_TGM_Rebuy_REQ.
			/// </summary>
			public P_TGM_Rebuy_RES() { _pk_type = hs_network._e_packet_type.res; set(TGM_Rebuy_RES); }

			/// <summary>
			/// Wire order: error code, currency byte, used amount, club number.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
				if (read_byte(ref currency, buf_, ref idx_) == false) return false;
				if (read_long(ref used_currency, buf_, ref idx_) == false) return false;
				if (read_int(ref club_no, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false) return false;
				if (write_byte(buffer, (byte)currency) == false) return false;
				if (write_long(buffer, used_currency) == false) return false;
				if (write_int(buffer, club_no) == false) return false;
				return true;
			}

			public bool is_same(ref P_TGM_Rebuy_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (err_cd != rh_.err_cd) return false;
				if (currency != rh_.currency) return false;
				if (used_currency != rh_.used_currency) return false;
				if (club_no != rh_.club_no) return false;

				return true;
			}
		}

		// ----------------------- 
		// [1306] Rebuy 성공
		// 노드가 마스터에게 준다.
		// 마스터는 안받는다.
		// 클라이언트가 받는다.
		// ------------------------
		public class P_TGM_Rebuy_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// The seat index is a signed byte, written and read with the sbyte helpers. The two
			/// chip values that follow are longs.
			/// </summary>
			public sbyte seatIdx;
			public long change_chip;
			public long user_chip;

			public P_TGM_Rebuy_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Rebuy_INFO); }

			/// <summary>
			/// The layout is seat byte, change_chip, user_chip, the same layout that
			/// P_TGM_Addon_INFO uses.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_sbyte(ref seatIdx, buf_, ref idx_) == false) return false;
				if (read_long(ref change_chip, buf_, ref idx_) == false) return false;
				if (read_long(ref user_chip, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_sbyte(buffer, seatIdx) == false) return false;
				if (write_long(buffer, change_chip) == false) return false;
				if (write_long(buffer, user_chip) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Rebuy_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (seatIdx != rh_.seatIdx) return false;
				if (change_chip != rh_.change_chip) return false;
				if (user_chip != rh_.user_chip) return false;

				return true;
			}
		}

		// ---------------------
		// [1311] AddOn 동작가능여부
		// 노드가 마스터에게 준다
		// ----------------------
		public class P_TGM_Addon_CMD : hs_network.pk_encoder
		{
			/// <summary>
			/// A shorter counterpart of P_TGM_Rebuy_CMD: only the flag and the add-on type are
			/// sent, with no price or chip values.
			/// </summary>
			public bool use;
			public _e_mtt_addon_type type = _e_mtt_addon_type.none;

			public P_TGM_Addon_CMD() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Addon_CMD); }


			/// <summary>
			/// Reads the bool flag and then the type byte.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_bool(ref use, buf_, ref idx_) == false) return false;
				if (read_byte(ref type, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_bool(buffer, use) == false) return false;
				if (write_byte(buffer, (byte)type) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Addon_CMD rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (use != rh_.use) return false;
				if (type != rh_.type) return false;

				return true;
			}
		}

		// --------------------------
		// [1312] Addon 동작가능여부 체크 요청
		// 클라이언트가 노드에게 준다.
		// --------------------------
		public class P_TGM_AddonCheck_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// The whole request is this one type byte, and it carries no club number, unlike
			/// P_TGM_Addon_REQ.
			/// </summary>
			public _e_mtt_addon_type type;

			public P_TGM_AddonCheck_REQ()
			{
				// Marked as a request; P_TGM_AddonCheck_RES is the matching response type.
				_pk_type = hs_network._e_packet_type.req;
				set(TGM_AddonCheck_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref type, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)type) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_AddonCheck_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (type != rh_.type) return false;

				return true;
			}
		}

		// -------------------------
		// [1313] Addon 동작가능여부 체크 요청
		// 노드가 클라이언트에게 준다.
		// 마스터는 안받는다.
		// 클라이언트는 안받는다. P_MTT_ADDON_RES 를 받는다.
		// -------------------------
		public class P_TGM_AddonCheck_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The type byte is sent first, then the chip, price and count values, then the average
			/// stack and end time as longs.
			/// </summary>
			public _e_mtt_addon_type type;

			public long current_chips;
			/// <summary>
			/// require_gold and add_chips are ints here but longs in P_TGM_Rebuy_CMD. Values sent
			/// through this packet must fit in an int, and widening them would need matching
			/// changes on both ends.
			/// </summary>
			public int require_gold;
			public int add_chips;
			public int buyins;
			public int addons;
			public long avg_stacks;
			public long sv_end_time;

			public P_TGM_AddonCheck_RES() { _pk_type = hs_network._e_packet_type.res; set(TGM_AddonCheck_RES); }

			/// <summary>
			/// Reads eight fields, mixing long and int widths in the order they are declared.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref type, buf_, ref idx_) == false) return false;
				if (read_long(ref current_chips, buf_, ref idx_) == false) return false;
				if (read_int(ref require_gold, buf_, ref idx_) == false) return false;
				if (read_int(ref add_chips, buf_, ref idx_) == false) return false;
				if (read_int(ref buyins, buf_, ref idx_) == false) return false;
				if (read_int(ref addons, buf_, ref idx_) == false) return false;
				if (read_long(ref avg_stacks, buf_, ref idx_) == false) return false;
				if (read_long(ref sv_end_time, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)type) == false) return false;
				if (write_long(buffer, current_chips) == false) return false;
				if (write_int(buffer, require_gold) == false) return false;
				if (write_int(buffer, add_chips) == false) return false;
				if (write_int(buffer, buyins) == false) return false;
				if (write_int(buffer, addons) == false) return false;
				if (write_long(buffer, avg_stacks) == false) return false;
				if (write_long(buffer, sv_end_time) == false) return false;

				return true;
			}

			/// <summary>
			/// Compares all eight fields.
			/// </summary>
			public bool is_same(ref P_TGM_AddonCheck_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (type != rh_.type) return false;
				if (current_chips != rh_.current_chips) return false;
				if (require_gold != rh_.require_gold) return false;
				if (add_chips != rh_.add_chips) return false;
				if (buyins != rh_.buyins) return false;
				if (addons != rh_.addons) return false;
				if (avg_stacks != rh_.avg_stacks) return false;
				if (sv_end_time != rh_.sv_end_time) return false;

				return true;
			}
		}

		// -------------------------
		// [1314] Addon 동작가능여부 체크 요청
		// 클라이언트가 노드에게 준다.
		// --------------------------
		public class P_TGM_Addon_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// Same layout as P_TGM_Rebuy_REQ: a type byte followed by an int club number.
			/// </summary>
			public _e_mtt_addon_type type;
			public int my_club_no;

			public P_TGM_Addon_REQ()
			{
				_pk_type = hs_network._e_packet_type.req;
				set(TGM_Addon_REQ);
			}
			/// <summary>
			/// Reads the type and then the club number.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref type, buf_, ref idx_) == false) return false;
				if (read_int(ref my_club_no, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)type) == false) return false;
				if (write_int(buffer, my_club_no) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Addon_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (type != rh_.type) return false;
				if (my_club_no != rh_.my_club_no) return false;

				return true;
			}
		}


		// -------------------------
		// [1315] Addon 동장결과
		// 노드가 클라이언트에게 준다.
		// 클라이언트는 안받는다. P_MTT_ADDON_RES 를 받는다.
		// -------------------------
		public class P_TGM_Addon_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// Same layout as P_TGM_Rebuy_RES: int error code, currency byte, used amount, club
			/// number.
			/// </summary>
			public gs._e_err_t err_cd;
			public _e_currency currency = _e_currency.none;
			public long used_currency;
			public int club_no;

			/// <summary>
			/// Marked as a response, pairing it with P_TGM_Addon_REQ.
			/// </summary>
			public P_TGM_Addon_RES() { _pk_type = hs_network._e_packet_type.res; set(TGM_Addon_RES); }

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
				if (read_byte(ref currency, buf_, ref idx_) == false) return false;
				if (read_long(ref used_currency, buf_, ref idx_) == false) return false;
				if (read_int(ref club_no, buf_, ref idx_) == false) return false;
				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)err_cd) == false) return false;
				if (write_byte(buffer, (byte)currency) == false) return false;
				if (write_long(buffer, used_currency) == false) return false;
				if (write_int(buffer, club_no) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Addon_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (err_cd != rh_.err_cd) return false;
				if (currency != rh_.currency) return false;
				if (used_currency != rh_.used_currency) return false;
				if (club_no != rh_.club_no) return false;

				return true;
			}
		}

		// ----------------------- 
		// [1316] Addon 성공
		// 노드가 마스터에게 준다.
		// 마스터는 안받는다.
		// 클라이언트가 받는다.
		// ------------------------
		public class P_TGM_Addon_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Same seat-and-chips layout as P_TGM_Rebuy_INFO, under a different packet ID.
			/// </summary>
			public sbyte seatIdx;
			public long change_chip;
			public long user_chip;

			public P_TGM_Addon_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Addon_INFO); }


			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_sbyte(ref seatIdx, buf_, ref idx_) == false) return false;
				if (read_long(ref change_chip, buf_, ref idx_) == false) return false;
				if (read_long(ref user_chip, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_sbyte(buffer, seatIdx) == false) return false;
				if (write_long(buffer, change_chip) == false) return false;
				if (write_long(buffer, user_chip) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Addon_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (seatIdx != rh_.seatIdx) return false;
				if (change_chip != rh_.change_chip) return false;
				if (user_chip != rh_.user_chip) return false;

				return true;
			}
		}

		// ----------------------
		// [1091] 포상정보		// club / 수동
		// ----------------------
		public class P_TGM_Reward_NOTI : hs_network.pk_encoder
		{
			/// <summary>
			/// club_no starts at zero. The reward fields follow in the order they are sent.
			/// </summary>
			public int club_no = 0;
			public string tournament_name;
			public int rank;
			public _e_currency prize_currency_ty;
			public long prize_amount;
			public string prize_name;
			public long bounty_prize;
			/// <summary>
			/// target_tour, hand_list and knock_out_list are lists written with write_list.
			/// split_data is a single nested packet that serializes itself.
			/// </summary>
			public List<gcs_base._s_tour_base> target_tour;
			public bool success_of_auto_tour_register;
			public bool game_end_yn;
			public bool re_entry_yn;
			public int play_seconds;
			public long start_chip;
			public bool kyc_proof_of_identity_popup;
			public List<gcs.P_TG_Result_Hand> hand_list;
			public gcs.P_Split split_data;
			public List<gcs.P_TG_Knock_Out_User_Data> knock_out_list;

			/// <summary>
			/// Creates all three lists and split_data, so ReadContent can call
			/// split_data.ReadContent directly and WriteContent never receives a null list from a
			/// fresh packet.
			/// </summary>
			public P_TGM_Reward_NOTI() {
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Reward_NOTI);
				tournament_name = "";
				prize_name = "";
				target_tour = new List<gcs_base._s_tour_base>();
				hand_list = new List<gcs.P_TG_Result_Hand>();
				split_data = new gcs.P_Split();
				knock_out_list = new List<gcs.P_TG_Knock_Out_User_Data>();
			}

			/// <summary>
			/// Reads 17 parts in declaration order. split_data is read through its own ReadContent
			/// at the current index, so its bytes sit between hand_list and knock_out_list with no
			/// length prefix of their own.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref club_no, buf_, ref idx_) == false) return false;
				if (read_wstring(ref tournament_name, buf_, ref idx_) == false) return false;
				if (read_int(ref rank, buf_, ref idx_) == false) return false;
				if (read_byte(ref prize_currency_ty, buf_, ref idx_) == false) return false;
				if (read_long(ref prize_amount, buf_, ref idx_) == false) return false;
				if (read_wstring(ref prize_name, buf_, ref idx_) == false) return false;
				if (read_long(ref bounty_prize, buf_, ref idx_) == false) return false;
				if (read_list(ref target_tour, buf_, ref idx_) == false) return false;
				if (read_bool(ref success_of_auto_tour_register, buf_, ref idx_) == false) return false;
				if (read_bool(ref game_end_yn, buf_, ref idx_) == false) return false;
				if (read_bool(ref re_entry_yn, buf_, ref idx_) == false) return false;
				if (read_int(ref play_seconds, buf_, ref idx_) == false) return false;
				if (read_long(ref start_chip, buf_, ref idx_) == false) return false;
				if (read_bool(ref kyc_proof_of_identity_popup, buf_, ref idx_) == false) return false;
				if (read_list(ref hand_list, buf_, ref idx_) == false) return false;
				// If split_data's encoding changes, every byte after it shifts, so knock_out_list
				// would only decode if the peer uses the same P_Split layout.
				if (split_data.ReadContent(buf_, ref idx_) == false) return false;
				if (read_list(ref knock_out_list, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			/// <summary>
			/// Writes the same 17 parts in the same order, calling split_data.WriteContent between
			/// the hand list and the knock-out list.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, club_no) == false) return false;
				if (write_wstring(buffer, tournament_name) == false) return false;
				if (write_int(buffer, rank) == false) return false;
				if (write_byte(buffer, (byte)prize_currency_ty) == false) return false;
				if (write_long(buffer, prize_amount) == false) return false;
				if (write_wstring(buffer, prize_name) == false) return false;
				if (write_long(buffer, bounty_prize) == false) return false;
				if (write_list(buffer, target_tour) == false) return false;
				if (write_bool(buffer, success_of_auto_tour_register) == false) return false;
				if (write_bool(buffer, game_end_yn) == false) return false;
				if (write_bool(buffer, re_entry_yn) == false) return false;
				if (write_int(buffer, play_seconds) == false) return false;
				if (write_long(buffer, start_chip) == false) return false;
				if (write_bool(buffer, kyc_proof_of_identity_popup) == false) return false;
				if (write_list(buffer, hand_list) == false) return false;
				if (split_data.WriteContent(buffer) == false) return false;
				if (write_list(buffer, knock_out_list) == false) return false;
				
				
				return true;
			}

			/// <summary>
			/// Compares the 13 scalar fields and split_data, passing eable_list_ on to
			/// split_data.is_same. target_tour, hand_list and knock_out_list are not compared.
			/// </summary>
			public bool is_same(ref P_TGM_Reward_NOTI rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (club_no != rh_.club_no) return false;
				if (tournament_name != rh_.tournament_name) return false;
				if (rank != rh_.rank) return false;
				if (prize_currency_ty != rh_.prize_currency_ty) return false;
				if (prize_amount != rh_.prize_amount) return false;
				if (prize_name != rh_.prize_name) return false;
				if (bounty_prize != rh_.bounty_prize) return false;
				if (success_of_auto_tour_register != rh_.success_of_auto_tour_register) return false;
				if (game_end_yn != rh_.game_end_yn) return false;
				if (re_entry_yn != rh_.re_entry_yn) return false;
				if (play_seconds != rh_.play_seconds) return false;
				if (start_chip != rh_.start_chip) return false;
				if (kyc_proof_of_identity_popup != rh_.kyc_proof_of_identity_popup) return false;
				if (split_data.is_same(ref rh_.split_data, eable_list_) == false) return false;

				return true;
			}
		}

		// ----------------------
		// [1094] 포상정보 Split
		public class P_TGM_Reward_NOTI_SPLIT : hs_network.pk_encoder
		{
			/// <summary>
			/// Holds only the split data and the knock-out list, in the same order and encoding as
			/// the last two parts of P_TGM_Reward_NOTI.
			/// </summary>
			public gcs.P_Split split_data;
			public List<gcs.P_TG_Knock_Out_User_Data> knock_out_list;

			public P_TGM_Reward_NOTI_SPLIT()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Reward_NOTI_SPLIT);
				split_data = new gcs.P_Split();
				knock_out_list = new List<gcs.P_TG_Knock_Out_User_Data>();
			}

			/// <summary>
			/// Reads split_data through its own ReadContent, then the length-carrying knock-out
			/// list.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (split_data.ReadContent(buf_, ref idx_) == false) return false;
				if (read_list(ref knock_out_list, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (split_data.WriteContent(buffer) == false) return false;
				if (write_list(buffer, knock_out_list) == false) return false;


				return true;
			}

			/// <summary>
			/// Compares split_data only, passing eable_list_ on to it; knock_out_list is not
			/// compared.
			/// </summary>
			public bool is_same(ref P_TGM_Reward_NOTI_SPLIT rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (split_data.is_same(ref rh_.split_data, eable_list_) == false) return false;

				return true;
			}
		}
		// ----------------------
		// [1092] 포상정보		// club / 수동
		// ----------------------
		public class P_TGM_Rank_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// The only field, sent as a single int.
			/// </summary>
			public int rank;
			public P_TGM_Rank_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_Rank_INFO); }

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref rank, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, rank) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_Rank_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (rank != rh_.rank) return false;

				return true;
			}
		}
		// ----------------------
		// [1093] 기타정보		// club / 수동
		// ----------------------
		public class P_TGM_CURRENT_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Two int counts, sent in declaration order.
			/// </summary>
			public int regist_cnt;
			public int remain_cnt;

			public P_TGM_CURRENT_INFO() { _pk_type = hs_network._e_packet_type.pk_struct; set(TGM_CURRENT_INFO); }

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int(ref regist_cnt, buf_, ref idx_) == false) return false;
				if (read_int(ref remain_cnt, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, regist_cnt) == false) return false;
				if (write_int(buffer, remain_cnt) == false) return false;

				return true;
			}

			public bool is_same(ref P_TGM_CURRENT_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (regist_cnt != rh_.regist_cnt) return false;
				if (remain_cnt != rh_.remain_cnt) return false;

				return true;
			}
		}

		// ----------------------
		// [1101] 최종 테이블
		// ----------------------
		public class P_TGM_Enter_Final_Table_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Its values are none = 0, table_enter = 1 and stage_start = 2, the last two numbered
			/// implicitly by C#. Because the underlying type is byte, event_ty goes on the wire as
			/// one byte.
			/// </summary>
			public enum Event_t : byte
			{
				none = 0,		//없다
				table_enter, //최종테이블 진입
				stage_start, //최종테이블 시작
			}

			public Event_t event_ty = Event_t.none;
			public gcs_base._s_timer timer;
			public List<gcs.P_MTT_Final_Table_Entry> datas;
			
			public P_TGM_Enter_Final_Table_INFO()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Enter_Final_Table_INFO);
				// The timer and the list are created here so that ReadContent and WriteContent can
				// use them without null checks.
				timer = new gcs_base._s_timer();
				datas = new List<gcs.P_MTT_Final_Table_Entry>();
			}

			/// <summary>
			/// Wire order: the event byte, then the timer's own encoding, then the length-carrying
			/// list of final-table entries.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_byte(ref event_ty, buf_, ref idx_) == false) return false;
				if (timer.ReadContent(buf_, ref idx_) == false) return false;
				if (read_list(ref datas, buf_, ref idx_) == false) return false;
								
				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_byte(buffer, (byte)event_ty) == false) return false;
				if (timer.WriteContent(buffer) == false) return false;
				if (write_list(buffer, datas) == false) return false;
				
				return true;
			}

			/// <summary>
			/// Compares the event type and the timer, passing eable_list_ on to the timer. The
			/// datas list is not compared.
			/// </summary>
			public bool is_same(ref P_TGM_Enter_Final_Table_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (event_ty != rh_.event_ty) return false;
				if (timer.is_same(ref rh_.timer, eable_list_) == false) return false;
								
				return true;
			}
		}

		// ----------------------
		// [1201] 토너먼트 실시간 리워드
		// ----------------------
		public class P_TGM_Realtime_Result_Final_CMD : hs_network.pk_encoder
		{
			/// <summary>
			/// Eleven fields: a club flag and tour number, three pool amounts, the first-prize
			/// type, name and amount, then three outcome flags.
			/// </summary>
			public bool is_club_game;
			public int tour_no;
			public long icm_prize_pool;
			public long prize_pool;
			public long total_bounty_amount;
			public _e_currency first_prize_ty;
			public string first_prize_name;
			public long first_prize_amount;
			public bool process_stage_yn;
			public bool is_cancel_by_min_regist;
			public bool is_stop_by_host;

			public P_TGM_Realtime_Result_Final_CMD()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Realtime_Result_Final_CMD);
				first_prize_name = "";
			}

			/// <summary>
			/// Reads the eleven fields in declaration order. The first-prize name is a wide string,
			/// and the prize type is a byte.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_bool(ref is_club_game, buf_, ref idx_) == false) return false;
				if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
				if (read_long(ref icm_prize_pool, buf_, ref idx_) == false) return false;
				if (read_long(ref prize_pool, buf_, ref idx_) == false) return false;
				if (read_long(ref total_bounty_amount, buf_, ref idx_) == false) return false;
				if (read_byte(ref first_prize_ty, buf_, ref idx_) == false) return false;
				if (read_wstring(ref first_prize_name, buf_, ref idx_) == false) return false;
				if (read_long(ref first_prize_amount, buf_, ref idx_) == false) return false;
				if (read_bool(ref process_stage_yn, buf_, ref idx_) == false) return false;
				if (read_bool(ref is_cancel_by_min_regist, buf_, ref idx_) == false) return false;
				if (read_bool(ref is_stop_by_host, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_bool(buffer, is_club_game) == false) return false;
				if (write_int(buffer, tour_no) == false) return false;
				if (write_long(buffer, icm_prize_pool) == false) return false;
				if (write_long(buffer, prize_pool) == false) return false;
				if (write_long(buffer, total_bounty_amount) == false) return false;
				if (write_byte(buffer, (byte)first_prize_ty) == false) return false;
				if (write_wstring(buffer, first_prize_name) == false) return false;
				if (write_long(buffer, first_prize_amount) == false) return false;
				if (write_bool(buffer, process_stage_yn) == false) return false;
				if (write_bool(buffer, is_cancel_by_min_regist) == false) return false;
				if (write_bool(buffer, is_stop_by_host) == false) return false;
				return true;
			}

			/// <summary>
			/// Compares all eleven fields.
			/// </summary>
			public bool is_same(ref P_TGM_Realtime_Result_Final_CMD rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;
				if (is_club_game != rh_.is_club_game) return false;
				if (tour_no != rh_.tour_no) return false;
				if (icm_prize_pool != rh_.icm_prize_pool) return false;
				if (prize_pool != rh_.prize_pool) return false;
				if (total_bounty_amount != rh_.total_bounty_amount) return false;
				if (first_prize_ty != rh_.first_prize_ty) return false;
				if (first_prize_name != rh_.first_prize_name) return false;
				if (first_prize_amount != rh_.first_prize_amount) return false;
				if (process_stage_yn != rh_.process_stage_yn) return false;
				if (is_cancel_by_min_regist != rh_.is_cancel_by_min_regist) return false;
				if (is_stop_by_host != rh_.is_stop_by_host) return false;

				return true;
			}
		}

		// ----------------------
		// [1211] 타임바운티			
		// ----------------------
		public class P_TGM_Bounty_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Created in the constructor and sent through read_list/write_list with its length.
			/// </summary>
			public List<gcs.P_Bounty_Data> datas;

			public P_TGM_Bounty_INFO()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Bounty_INFO);
				datas = new List<gcs.P_Bounty_Data>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_list(ref datas, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_list(buffer, datas) == false) return false;

				return true;
			}

			/// <summary>
			/// Compares nothing but nullness, so any non-null rh_ counts as the same, whatever
			/// datas holds.
			/// </summary>
			public bool is_same(ref P_TGM_Bounty_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;

				return true;
			}
		}

		// ----------------------
		// [1221] 토너먼트 실시간 리워드
		// ----------------------
		public class P_TGM_Bounty_Result_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// A list of signed bytes sent with the dedicated read_sbytes/write_sbytes helpers
			/// rather than read_list. It comes before datas on the wire.
			/// </summary>
			public List<sbyte> bust_out_list;
			public List<gcs.P_Bounty_Result_Data> datas;

			public P_TGM_Bounty_Result_INFO()
			{
				_pk_type = hs_network._e_packet_type.pk_struct;
				set(TGM_Bounty_Result_INFO);
				bust_out_list = new List<sbyte>();
				datas = new List<gcs.P_Bounty_Result_Data>();
			}

			/// <summary>
			/// Reads the signed-byte list first and then the data list, mirroring the order in
			/// WriteContent.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_sbytes(ref bust_out_list, buf_, ref idx_) == false) return false;
				if (read_list(ref datas, buf_, ref idx_) == false) return false;

				if (buf_.Length < idx_) return false;

				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{
				if (write_sbytes(buffer, bust_out_list) == false) return false;
				if (write_list(buffer, datas) == false) return false;

				return true;
			}

			/// <summary>
			/// Only rh_ being non-null is checked, so neither list affects the result.
			/// </summary>
			public bool is_same(ref P_TGM_Bounty_Result_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null) return false;

				return true;
			}
		}
		#endregion
	}
}
