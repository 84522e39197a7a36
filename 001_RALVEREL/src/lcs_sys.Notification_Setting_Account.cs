/*
 * Defines binary messages in the lcs_sys group for notification flags, user settings, currency
 * history, play statistics, account deletion, lock release, a block page and a password change.
 * Each message class derives from pk_encoder and tags itself in its constructor with a packet kind
 * (req, res or info) and a message id passed to set. ReadContent pulls fields from a byte buffer
 * in a fixed order, advancing a shared index, and stops at the first failing read; WriteContent
 * appends the same fields in the same order to an ArrayList. Every response class opens with an
 * int error code, often followed by the fields of its request. is_same compares fields one by one.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using UnityEngine;
using ORM_int = System.Int32;
using bool_t = System.Boolean;

namespace RALVEREL
{
	public partial class lcs_sys
	{
		/// <summary>
		/// 클럽 쪽지함 리스트
		/// </summary>
		public partial class P_Inbox_Club_List_RES : pk_encoder
		{
			/// <summary>
			/// Reads err_cd, club_no, s_idx, page_size, total_cnt and then the datas list, each
			/// call moving idx_ forward; the first read that fails makes the whole method return
			/// false without reading any further field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref s_idx, buf_, ref idx_)) { return false; }
				if (!read_int(ref page_size, buf_, ref idx_)) { return false; }
				if (!read_int(ref total_cnt, buf_, ref idx_)) { return false; }
				if (!read_list(ref datas, buf_, ref idx_)) { return false; }

				// This final check only requires that the cursor did not run past the end of the
				// buffer, and it accepts bytes left over after the last field. For a 20-byte
				// buffer, idx_ ending at 20 or at 18 succeeds, while ending at 21 fails.
				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			/// <summary>
			/// Appends fields in exactly the order ReadContent consumes them; reordering either
			/// side shifts every later field as seen by the other end.
			/// </summary>
			public override bool WriteContent(ArrayList buffer)
			{

				// err_cd is an enum cast to a 32-bit int for the wire, matching the read_int used
				// for it on the read side.
				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_int(buffer, club_no)) { return false; }
				if (!write_int(buffer, s_idx)) { return false; }
				if (!write_int(buffer, page_size)) { return false; }
				if (!write_int(buffer, total_cnt)) { return false; }
				if (!write_list(buffer, datas)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares only the five integer fields; the datas list is not examined, so two pages
			/// with equal counters but different rows compare equal.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Inbox_Club_List_RES rh_, bool eable_list_ = false)
			{
				// A null argument is never equal.
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (club_no != rh_.club_no) return false;
				if (s_idx != rh_.s_idx) return false;
				if (page_size != rh_.page_size) return false;
				if (total_cnt != rh_.total_cnt) return false;

				return true;
			}
		}


		/// <summary>
		/// 알림 정보 갱신 요청
		/// + 클럽이동시 클럽 BRAVONOR 이벤트 배너 오픈 여부 갱신
		/// </summary>
		public class P_Notification_REQ : pk_encoder
		{
			public ORM_int club_no;
			public bool_t only_refresh_bravonor_event_bahama;

			/// <summary>
			/// Marks the packet as a request and registers its message id through set, so the base
			/// encoder can identify it.
			/// </summary>
			public P_Notification_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Notification_REQ);
			}

			/// <summary>
			/// Payload is the club number as an int followed by the flag as a bool; the same two
			/// fields appear right after err_cd in P_Notification_RES.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref club_no, buf_, ref idx_)) { return false; }
				if (!read_bool(ref only_refresh_bravonor_event_bahama, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, club_no)) { return false; }
				if (!write_bool(buffer, only_refresh_bravonor_event_bahama)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Notification_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (club_no != rh_.club_no) return false;
				if (only_refresh_bravonor_event_bahama != rh_.only_refresh_bravonor_event_bahama) return false;

				return true;
			}
		}


		/// <summary>
		/// 알림 정보 응답
		/// </summary>
		public class P_Notification_RES : pk_encoder
		{
			/// <summary>
			/// Wire layout follows declaration order: err_cd, the two fields copied from the
			/// request, then four boolean status flags.
			/// </summary>
			public RALVEREL.ls._e_err_t err_cd;
			public ORM_int club_no;
			public bool_t only_refresh_bravonor_event_bahama;
			public bool_t inbox_sys_new_yn;
			public bool_t inbox_club_new_yn;
			public bool_t is_enable_refer_friend_referrer_reward;	// 추천인 보상 미수령 유무
			public bool_t is_bravonor_event_bahama;

			public P_Notification_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Notification_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				// err_cd comes first, so a reader that skips it would misread club_no and every
				// flag after it.
				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref club_no, buf_, ref idx_)) { return false; }
				if (!read_bool(ref only_refresh_bravonor_event_bahama, buf_, ref idx_)) { return false; }
				if (!read_bool(ref inbox_sys_new_yn, buf_, ref idx_)) { return false; }
				if (!read_bool(ref inbox_club_new_yn, buf_, ref idx_)) { return false; }
				if (!read_bool(ref is_enable_refer_friend_referrer_reward, buf_, ref idx_)) { return false; }
				if (!read_bool(ref is_bravonor_event_bahama, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_int(buffer, club_no)) { return false; }
				if (!write_bool(buffer, only_refresh_bravonor_event_bahama)) { return false; }
				if (!write_bool(buffer, inbox_sys_new_yn)) { return false; }
				if (!write_bool(buffer, inbox_club_new_yn)) { return false; }
				if (!write_bool(buffer, is_enable_refer_friend_referrer_reward)) { return false; }
				if (!write_bool(buffer, is_bravonor_event_bahama)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares all seven fields, including the four status flags.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Notification_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (club_no != rh_.club_no) return false;
				if (only_refresh_bravonor_event_bahama != rh_.only_refresh_bravonor_event_bahama) return false;
				if (inbox_sys_new_yn != rh_.inbox_sys_new_yn) return false;
				if (inbox_club_new_yn != rh_.inbox_club_new_yn) return false;
				if (is_enable_refer_friend_referrer_reward != rh_.is_enable_refer_friend_referrer_reward) return false;
				if (is_bravonor_event_bahama != rh_.is_bravonor_event_bahama) return false;

				return true;
			}
		}


		/// <summary>
		/// Info packet whose only payload is one byte field, nothing, written and read as a single
		/// byte.
		/// </summary>
		public class P_Notification_INFO : pk_encoder
		{
			public byte nothing;

			public P_Notification_INFO()
			{
				// The kind is info rather than req or res, unlike the request and response pairs
				// around it.
				_pk_type = _e_packet_type.info;
				set(lcs_sys.Notification_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_byte(ref nothing, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_byte(buffer, nothing)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Notification_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (nothing != rh_.nothing) return false;

				return true;
			}
		}


		/// <summary>
		/// Request that carries a language, a settings string and a long key; they go on the wire
		/// as a byte, a string and a long, in that order.
		/// </summary>
		public class P_Setting_Change_REQ : pk_encoder
		{
			public _e_language new_lang;
			public string setting_json;
			public long relay_gc_key;   // 조직 ID

			public P_Setting_Change_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Setting_Change_REQ);
				// Starting at an empty string gives a newly built packet a non-null setting_json
				// to write and compare.
				setting_json = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_byte(ref new_lang, buf_, ref idx_)) { return false; }
				// setting_json sits between the language byte and the long key, so its encoded
				// length decides where relay_gc_key begins in the buffer.
				if (!read_string(ref setting_json, buf_, ref idx_)) { return false; }
				if (!read_long(ref relay_gc_key, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_byte(buffer, (byte)new_lang)) { return false; }
				if (!write_string(buffer, setting_json)) { return false; }
				if (!write_long(buffer, relay_gc_key)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Setting_Change_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (new_lang != rh_.new_lang) return false;
				// String != in C# compares by value, so two separate string instances holding the
				// same text count as equal.
				if (setting_json != rh_.setting_json) return false;
				if (relay_gc_key != rh_.relay_gc_key) return false;

				return true;
			}
		}


		/// <summary>
		/// Same fields as P_Setting_Change_REQ with err_cd placed in front, so the response layout
		/// is the request layout preceded by one int.
		/// </summary>
		public class P_Setting_Change_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;

			public _e_language new_lang;
			public string setting_json;
			public long relay_gc_key;   // 조직 ID

			public P_Setting_Change_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Setting_Change_RES);
				setting_json = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				// new_lang is read with read_byte and written with a (byte) cast, so the enum
				// values must fit in a byte for the round trip to keep them.
				if (!read_byte(ref new_lang, buf_, ref idx_)) { return false; }
				if (!read_string(ref setting_json, buf_, ref idx_)) { return false; }
				if (!read_long(ref relay_gc_key, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_byte(buffer, (byte)new_lang)) { return false; }
				if (!write_string(buffer, setting_json)) { return false; }
				if (!write_long(buffer, relay_gc_key)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Setting_Change_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (new_lang != rh_.new_lang) return false;
				if (setting_json != rh_.setting_json) return false;
				if (relay_gc_key != rh_.relay_gc_key) return false;

				return true;
			}
		}


		/// <summary>
		/// Request with no payload: ReadContent consumes nothing and WriteContent appends nothing,
		/// so only the kind and id set in the constructor tell it apart.
		/// </summary>
		public class P_Setting_Get_REQ : pk_encoder
		{

			public P_Setting_Get_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Setting_Get_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				// Returns true without touching idx_, since there is nothing to read.
				return true;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				return true;
			}

			/// <summary>
			/// With no fields to compare, this returns true for any argument.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Setting_Get_REQ rh_, bool eable_list_ = false)
			{

				return true;
			}
		}


		/// <summary>
		/// Response carrying err_cd followed by a single settings string.
		/// </summary>
		public class P_Setting_Get_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public string setting_json;

			public P_Setting_Get_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Setting_Get_RES);
				// Empty rather than null until a read fills it.
				setting_json = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_string(ref setting_json, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_string(buffer, setting_json)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Setting_Get_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (setting_json != rh_.setting_json) return false;

				return true;
			}
		}


		public class P_Currency_log_REQ : pk_encoder
		{
			public sbyte type; // 타입 : 타입[코인 , 포인트] -> e_cost_type
			public ORM_int page_idx;

			public P_Currency_log_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Currency_log_REQ);
			}

			/// <summary>
			/// Reads type as a signed byte, then page_idx as an int, matching the write order
			/// below.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_sbyte(ref type, buf_, ref idx_)) { return false; }
				if (!read_int(ref page_idx, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_sbyte(buffer, type)) { return false; }
				if (!write_int(buffer, page_idx)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Currency_log_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (type != rh_.type) return false;
				if (page_idx != rh_.page_idx) return false;

				return true;
			}
		}


		/// <summary>
		/// Carries err_cd, the request's type and page_idx, a page size, a long total and a list of
		/// lcs._s_currency_log rows, in that order on the wire.
		/// </summary>
		public class P_Currency_log_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;

			public sbyte type; // 타입 : 타입[코인 , 포인트] -> e_cost_type
			public ORM_int page_idx;
			public ORM_int page_size;
			public long total_money;

			public List<lcs._s_currency_log> lists;

			public P_Currency_log_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Currency_log_RES);

				// The list starts empty instead of null, so a packet built for sending already has
				// a list to fill and pass to write_list.
				lists = new List<lcs._s_currency_log>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_sbyte(ref type, buf_, ref idx_)) { return false; }
				if (!read_int(ref page_idx, buf_, ref idx_)) { return false; }
				if (!read_int(ref page_size, buf_, ref idx_)) { return false; }
				if (!read_long(ref total_money, buf_, ref idx_)) { return false; }
				// The variable-length list is read last, after all fixed fields.
				if (!read_list(ref lists, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_sbyte(buffer, type)) { return false; }
				if (!write_int(buffer, page_idx)) { return false; }
				if (!write_int(buffer, page_size)) { return false; }
				if (!write_long(buffer, total_money)) { return false; }
				if (!write_list(buffer, lists)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares every field except lists, so rows that differ do not make two packets
			/// unequal.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Currency_log_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (type != rh_.type) return false;
				if (page_idx != rh_.page_idx) return false;
				if (page_size != rh_.page_size) return false;
				if (total_money != rh_.total_money) return false;

				return true;
			}
		}


		/// <summary>
		/// custom_game_yn, si_no and pariod_type go on the wire as a bool, a ushort and a byte, in
		/// that order.
		/// </summary>
		public class P_Statistics_REQ : pk_encoder
		{
			public bool_t custom_game_yn;	// RUN IT TWICE 사용여부
			public _e_si_no si_no; // 블라인드 레벨
			public byte pariod_type; // 날짜 타입
			                         // 0: CL_GAME_PERIOD_TODAY
			                         // 1: CL_GAME_PERIOD_YESTERDAY
			                         // 2: CL_GAME_PERIOD_7_DAYS
			                         // 3: CL_GAME_PERIOD_30_DAYS
			                         // 4: CL_GAME_PERIOD_90_DAYS
			                         // 5: CL_GAME_PERIOD_365_DAYS

			public P_Statistics_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Statistics_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_bool(ref custom_game_yn, buf_, ref idx_)) { return false; }
				if (!read_ushort(ref si_no, buf_, ref idx_)) { return false; }
				if (!read_byte(ref pariod_type, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_bool(buffer, custom_game_yn)) { return false; }
				// si_no is cast to ushort on write and read back with read_ushort, so its values
				// must stay within 0 to 65535.
				if (!write_ushort(buffer, (ushort)si_no)) { return false; }
				if (!write_byte(buffer, pariod_type)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Statistics_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (custom_game_yn != rh_.custom_game_yn) return false;
				if (si_no != rh_.si_no) return false;
				if (pariod_type != rh_.pariod_type) return false;

				return true;
			}
		}


		/// <summary>
		/// Opens with err_cd, repeats the three request fields, then holds seven int counters.
		/// </summary>
		public class P_Statistics_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;

			public bool_t custom_game_yn;
			public _e_si_no si_no; // 블라인드 레벨
			public byte pariod_type; // 날짜 타입
			public ORM_int wtsd; // WTSD
			public ORM_int pfr; // PFR
			public ORM_int vpip; // vpip
			public ORM_int afq; // afq
			public ORM_int sf; // sf
			public ORM_int hands; // 핸드수
			public ORM_int win; // 승

			public P_Statistics_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Statistics_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_bool(ref custom_game_yn, buf_, ref idx_)) { return false; }
				if (!read_ushort(ref si_no, buf_, ref idx_)) { return false; }
				if (!read_byte(ref pariod_type, buf_, ref idx_)) { return false; }
				// The seven counters are read in declaration order; WriteContent has to keep the
				// same order or the values land in the wrong fields.
				if (!read_int(ref wtsd, buf_, ref idx_)) { return false; }
				if (!read_int(ref pfr, buf_, ref idx_)) { return false; }
				if (!read_int(ref vpip, buf_, ref idx_)) { return false; }
				if (!read_int(ref afq, buf_, ref idx_)) { return false; }
				if (!read_int(ref sf, buf_, ref idx_)) { return false; }
				if (!read_int(ref hands, buf_, ref idx_)) { return false; }
				if (!read_int(ref win, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_bool(buffer, custom_game_yn)) { return false; }
				if (!write_ushort(buffer, (ushort)si_no)) { return false; }
				if (!write_byte(buffer, pariod_type)) { return false; }
				if (!write_int(buffer, wtsd)) { return false; }
				if (!write_int(buffer, pfr)) { return false; }
				if (!write_int(buffer, vpip)) { return false; }
				if (!write_int(buffer, afq)) { return false; }
				if (!write_int(buffer, sf)) { return false; }
				if (!write_int(buffer, hands)) { return false; }
				if (!write_int(buffer, win)) { return false; }

				return true;
			}

			/// <summary>
			/// Compares all eleven fields: err_cd, the three request fields and the seven counters.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Statistics_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (custom_game_yn != rh_.custom_game_yn) return false;
				if (si_no != rh_.si_no) return false;
				if (pariod_type != rh_.pariod_type) return false;
				if (wtsd != rh_.wtsd) return false;
				if (pfr != rh_.pfr) return false;
				if (vpip != rh_.vpip) return false;
				if (afq != rh_.afq) return false;
				if (sf != rh_.sf) return false;
				if (hands != rh_.hands) return false;
				if (win != rh_.win) return false;

				return true;
			}
		}


		/// <summary>
		/// Request whose only payload is the login_pw string.
		/// </summary>
		public class P_Delete_Account_Check_REQ : pk_encoder
		{
			public string login_pw;

			public P_Delete_Account_Check_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Delete_Account_Check_REQ);
				login_pw = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_string(ref login_pw, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_string(buffer, login_pw)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Delete_Account_Check_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (login_pw != rh_.login_pw) return false;

				return true;
			}
		}


		/// <summary>
		/// Response that repeats login_pw after err_cd.
		/// </summary>
		public class P_Delete_Account_Check_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;
			public string login_pw;

			public P_Delete_Account_Check_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Delete_Account_Check_RES);
				login_pw = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }
				if (!read_string(ref login_pw, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }
				if (!write_string(buffer, login_pw)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Delete_Account_Check_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;
				if (login_pw != rh_.login_pw) return false;

				return true;
			}
		}


		/// <summary>
		/// Payload is a single placeholder byte, the same shape as P_Notification_INFO, but sent as
		/// a request.
		/// </summary>
		public class P_Delete_Account_REQ : pk_encoder
		{
			public byte nothing;

			public P_Delete_Account_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Delete_Account_REQ);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_byte(ref nothing, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_byte(buffer, nothing)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Delete_Account_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (nothing != rh_.nothing) return false;

				return true;
			}
		}


		/// <summary>
		/// Response holding only err_cd.
		/// </summary>
		public class P_Delete_Account_RES : pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd;

			public P_Delete_Account_RES()
			{
				_pk_type = _e_packet_type.res;
				set(lcs_sys.Delete_Account_RES);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_int(buffer, (ORM_int)err_cd)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_Delete_Account_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (err_cd != rh_.err_cd) return false;

				return true;
			}
		}


		/// <summary>
		/// Info packet with a long user_no, two ints and a currency enum sent last as one byte.
		/// </summary>
		public class P_SYS_Release_Lock_INFO : pk_encoder
		{
			public long user_no;
			public ORM_int tour_no;
			public ORM_int table_no;
			public _e_currency currency;

			public P_SYS_Release_Lock_INFO()
			{
				_pk_type = _e_packet_type.info;
				set(lcs_sys.SYS_Release_Lock_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_long(ref user_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref tour_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref table_no, buf_, ref idx_)) { return false; }
				if (!read_byte(ref currency, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_long(buffer, user_no)) { return false; }
				if (!write_int(buffer, tour_no)) { return false; }
				if (!write_int(buffer, table_no)) { return false; }
				// The cast to byte requires the _e_currency values to fit in a byte; read_byte on
				// the read side restores it.
				if (!write_byte(buffer, (byte)currency)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_SYS_Release_Lock_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (user_no != rh_.user_no) return false;
				if (tour_no != rh_.tour_no) return false;
				if (table_no != rh_.table_no) return false;
				if (currency != rh_.currency) return false;

				return true;
			}
		}


		/// <summary>
		/// 차단페이지 정보
		/// </summary>
		public class P_SYS_Block_INFO : pk_encoder
		{
			/// <summary>
			/// The placeholder here is a bool, whereas P_Notification_INFO and P_Delete_Account_REQ
			/// use a byte.
			/// </summary>
			public bool nothing;

			public P_SYS_Block_INFO()
			{
				_pk_type = _e_packet_type.info;
				set(lcs_sys.SYS_Block_INFO);
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_bool(ref nothing, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_bool(buffer, nothing)) { return false; }

				return true;
			}

			public bool is_same(ref lcs_sys.P_SYS_Block_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (nothing != rh_.nothing) return false;

				return true;
			}
		}


		/// <summary>
		/// Carries the previous and new password strings in that order; since both are strings,
		/// swapping the read or write order would exchange them without any read failing.
		/// </summary>
		public class P_Password_Change_REQ : pk_encoder
		{
			public string prev_pw;
			public string new_pw;

			public P_Password_Change_REQ()
			{
				_pk_type = _e_packet_type.req;
				set(lcs_sys.Password_Change_REQ);
				prev_pw = "";
				new_pw = "";
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{

				if (!read_string(ref prev_pw, buf_, ref idx_)) { return false; }
				if (!read_string(ref new_pw, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_)
					return true;

				return false;
			}

			public override bool WriteContent(ArrayList buffer)
			{

				if (!write_string(buffer, prev_pw)) { return false; }
				if (!write_string(buffer, new_pw)) { return false; }

				return true;
			}

			/// <summary>
			/// Equal only when both password strings match.
			/// </summary>
			public bool is_same(ref lcs_sys.P_Password_Change_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;

				if (prev_pw != rh_.prev_pw) return false;
				if (new_pw != rh_.new_pw) return false;

				return true;
			}
		}
	}
}
