/*
 * Defines request, response and info packets nested in lcs_sys, each derived from pk_encoder. The
 * packets cover a server time exchange, a view redraw notice, server info lookups by club, tour
 * and table, currency balances and system and club inbox lists. Each constructor tags the object
 * with a packet kind (req, res or info) and an lcs_sys id through set. WriteContent appends the
 * fields to an ArrayList in a fixed order, and ReadContent pulls them back from a byte array in
 * that same order through a shared idx_ cursor. The is_same methods compare two instances field by
 * field and stop at the first difference.
 */
using System.Collections.Generic;
using System.Collections;
using System.Collections.Concurrent;
using UnityEngine;
using hs_network;


namespace RALVEREL
{
	public partial class lcs_sys
	{
		public partial class P_User_Membership_Expire_Check_RES : pk_encoder
		{
			
			/// <summary>
			/// Returns false for a null rh_ or at the first field that differs, and true only when
			/// every listed field matches. The eable_list_ flag takes no part in this body. rh_ is
			/// passed by ref but only read.
			/// </summary>
			public bool is_same(ref P_User_Membership_Expire_Check_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.membership_ty != rh_.membership_ty) { return false; }
				if(this.user_membership != rh_.user_membership) { return false; }
				if(this.expire_dt != rh_.expire_dt) { return false; }
				if(this.membership_product_id != rh_.membership_product_id) { return false; }
				if(this.sbsc_purchased_token != rh_.sbsc_purchased_token) { return false; }
				if(this.sbsc_pause_resume_dt != rh_.sbsc_pause_resume_dt) { return false; }
				if(this.sbsc_auto_renew_cancel != rh_.sbsc_auto_renew_cancel) { return false; }
				if(this.user_img != rh_.user_img) { return false; }
				if(this.user_img_prev != rh_.user_img_prev) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request that carries a client time as a whole-value part and an int millisecond part,
		/// plus relay_gc_key. All three travel in the order of the fields below.
		/// </summary>
		public class P_Server_Time_REQ : pk_encoder
		{
			public long relay_client_time;
			public int relay_client_time_millisecond;
			public long relay_gc_key;

			/// <summary>
			/// Every constructor in this file follows this pattern: _pk_type is set from the class
			/// suffix (req, res or info) and the matching lcs_sys id is passed to set. A copied
			/// class must change both, or it will be tagged as a different message.
			/// </summary>
			public P_Server_Time_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.Server_Time_REQ);
			}
			/// <summary>
			/// Reads relay_client_time, then relay_client_time_millisecond, then relay_gc_key,
			/// which is the exact order WriteContent writes them. Any read that fails returns false
			/// at once, so later fields are not read. Fields already read keep the values they got.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_long(ref this.relay_client_time, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.relay_client_time_millisecond, buf_, ref idx_)) { return false; }
				if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }

				// Succeeds when the cursor has not run past the buffer end. For example, idx_ at
				// 16 in a 20-byte buffer passes, so trailing bytes are accepted and left for the
				// caller. This final check has the same form in every ReadContent in this file.
				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			/// <summary>
			/// The write order must stay in step with ReadContent. Adding or moving a field means
			/// changing both methods together, or the reader on the other side will parse the wrong
			/// bytes.
			/// </summary>
			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_long(buffer, this.relay_client_time)) { return false; }
				if (!write_int(buffer, this.relay_client_time_millisecond)) { return false; }
				if (!write_long(buffer, this.relay_gc_key)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares the three fields in declaration order. A null rh_ gives false, and
			/// eable_list_ is not consulted.
			/// </summary>
			public bool is_same(ref P_Server_Time_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.relay_client_time != rh_.relay_client_time) { return false; }
				if(this.relay_client_time_millisecond != rh_.relay_client_time_millisecond) { return false; }
				if(this.relay_gc_key != rh_.relay_gc_key) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Differs from the request in its wire form. The two time values use read_time/write_time,
		/// and the millisecond parts are ushort, not int. Code that copies
		/// relay_client_time_millisecond from a P_Server_Time_REQ into this class therefore needs
		/// an explicit cast to ushort.
		/// </summary>
		public class P_Server_Time_RES : pk_encoder
		{
			public long relay_client_time;
			public ushort relay_client_time_millisecond;
			public long server_time;
			public ushort server_time_millisecond;
			public long relay_gc_key;

			public P_Server_Time_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.Server_Time_RES);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The pairs are read as time then ushort, first the relayed client time and then
				// the server time, and relay_gc_key comes last. WriteContent below writes them in
				// exactly this sequence.
				if (!read_time(ref this.relay_client_time, buf_, ref idx_)) { return false; }
				if (!read_ushort(ref this.relay_client_time_millisecond, buf_, ref idx_)) { return false; }
				if (!read_time(ref this.server_time, buf_, ref idx_)) { return false; }
				if (!read_ushort(ref this.server_time_millisecond, buf_, ref idx_)) { return false; }
				if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_time(buffer, this.relay_client_time)) { return false; }
				if (!write_ushort(buffer, this.relay_client_time_millisecond)) { return false; }
				if (!write_time(buffer, this.server_time)) { return false; }
				if (!write_ushort(buffer, this.server_time_millisecond)) { return false; }
				if (!write_long(buffer, this.relay_gc_key)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Server_Time_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.relay_client_time != rh_.relay_client_time) { return false; }
				if(this.relay_client_time_millisecond != rh_.relay_client_time_millisecond) { return false; }
				if(this.server_time != rh_.server_time) { return false; }
				if(this.server_time_millisecond != rh_.server_time_millisecond) { return false; }
				if(this.relay_gc_key != rh_.relay_gc_key) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Info message made of a _e_view value and one long, param_1. The view value travels as an
		/// int.
		/// </summary>
		public class P_View_Redraw_INFO : pk_encoder
		{
			public _e_view view_ty;
			public long param_1;

			public P_View_Redraw_INFO() : base() {
				this._pk_type = _e_packet_type.info;
				this.set(lcs_sys.View_Redraw_INFO);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// view_ty is read with read_int directly into the enum field. WriteContent casts
				// it back to int, so both sides use the same int width.
				if (!read_int(ref this.view_ty, buf_, ref idx_)) { return false; }
				if (!read_long(ref this.param_1, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.view_ty)) { return false; }
				if (!write_long(buffer, this.param_1)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_View_Redraw_INFO rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.view_ty != rh_.view_ty) { return false; }
				if(this.param_1 != rh_.param_1) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request made of six values: gs_no and gc_index, the long gc_key_relay, then club_no,
		/// tour_no and table_no. The long sits between ints on the wire, so reordering these fields
		/// changes every following offset.
		/// </summary>
		public class P_GS_Info_REQ : pk_encoder
		{
			public int gs_no;
			public int gc_index;
			public long gc_key_relay;
			public int club_no;
			public int tour_no;
			public int table_no;

			public P_GS_Info_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.GS_Info_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.gs_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.gc_index, buf_, ref idx_)) { return false; }
				if (!read_long(ref this.gc_key_relay, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.table_no, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, this.gs_no)) { return false; }
				if (!write_int(buffer, this.gc_index)) { return false; }
				if (!write_long(buffer, this.gc_key_relay)) { return false; }
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_int(buffer, this.tour_no)) { return false; }
				if (!write_int(buffer, this.table_no)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares all six request fields. The method returns true only when every one of them
			/// is equal.
			/// </summary>
			public bool is_same(ref P_GS_Info_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.gs_no != rh_.gs_no) { return false; }
				if(this.gc_index != rh_.gc_index) { return false; }
				if(this.gc_key_relay != rh_.gc_key_relay) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				if(this.tour_no != rh_.tour_no) { return false; }
				if(this.table_no != rh_.table_no) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Response that repeats the six request keys after err_cd, then adds an address (ip and
		/// port), the final-table flag, two tour enums and a brand string.
		/// </summary>
		public class P_GS_Info_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int gs_no;
			public int gc_index;
			public long gc_key_relay;
			public int club_no;
			public int tour_no;
			public int table_no;
			public string ip;
			public int port;
			public bool is_final_table;
			public tour._e_satellite_stage satellite_stage;
			public string brand;
			public tour._e_bounty bounty_ty;

			/// <summary>
			/// ip and brand start as empty strings, so a freshly built response has no null strings
			/// before any read or assignment.
			/// </summary>
			public P_GS_Info_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.GS_Info_RES);
				this.ip = "";
				this.brand = "";
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.gs_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.gc_index, buf_, ref idx_)) { return false; }
				if (!read_long(ref this.gc_key_relay, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.table_no, buf_, ref idx_)) { return false; }
				// ip is read with read_string, while brand further down is read with read_wstring.
				// The two use different string encodings, so each field must keep the same
				// reader/writer pair on both sides.
				if (!read_string(ref this.ip, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.port, buf_, ref idx_)) { return false; }
				if (!read_bool(ref this.is_final_table, buf_, ref idx_)) { return false; }
				// satellite_stage and bounty_ty each occupy a single byte, read straight into the
				// tour enum fields.
				if (!read_byte(ref this.satellite_stage, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref this.brand, buf_, ref idx_)) { return false; }
				if (!read_byte(ref this.bounty_ty, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.err_cd)) { return false; }
				if (!write_int(buffer, this.gs_no)) { return false; }
				if (!write_int(buffer, this.gc_index)) { return false; }
				if (!write_long(buffer, this.gc_key_relay)) { return false; }
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_int(buffer, this.tour_no)) { return false; }
				if (!write_int(buffer, this.table_no)) { return false; }
				if (!write_string(buffer, this.ip)) { return false; }
				if (!write_int(buffer, this.port)) { return false; }
				if (!write_bool(buffer, this.is_final_table)) { return false; }
				// The (byte) casts keep only the low byte of the enum value, so values above 255
				// would not survive the trip. The casts match the single-byte reads in
				// ReadContent.
				if (!write_byte(buffer, (byte)this.satellite_stage)) { return false; }
				if (!write_wstring(buffer, this.brand)) { return false; }
				if (!write_byte(buffer, (byte)this.bounty_ty)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares all thirteen fields in declaration order. The strings ip and brand are
			/// compared with !=, which for C# strings compares their contents.
			/// </summary>
			public bool is_same(ref P_GS_Info_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.gs_no != rh_.gs_no) { return false; }
				if(this.gc_index != rh_.gc_index) { return false; }
				if(this.gc_key_relay != rh_.gc_key_relay) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				if(this.tour_no != rh_.tour_no) { return false; }
				if(this.table_no != rh_.table_no) { return false; }
				if(this.ip != rh_.ip) { return false; }
				if(this.port != rh_.port) { return false; }
				if(this.is_final_table != rh_.is_final_table) { return false; }
				if(this.satellite_stage != rh_.satellite_stage) { return false; }
				if(this.brand != rh_.brand) { return false; }
				if(this.bounty_ty != rh_.bounty_ty) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request with only the club, tour and table numbers, all sent as ints.
		/// </summary>
		public class P_GS_Info_Before_REQ : pk_encoder
		{
			public int club_no;
			public int tour_no;
			public int table_no;

			public P_GS_Info_Before_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.GS_Info_Before_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.table_no, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_int(buffer, this.tour_no)) { return false; }
				if (!write_int(buffer, this.table_no)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_GS_Info_Before_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				if(this.tour_no != rh_.tour_no) { return false; }
				if(this.table_no != rh_.table_no) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Response echoing club_no, tour_no and table_no after err_cd, followed by one bool,
		/// private_yn, written last.
		/// </summary>
		public class P_GS_Info_Before_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public int tour_no;
			public int table_no;
			public bool private_yn;

			public P_GS_Info_Before_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.GS_Info_Before_RES);
			}
			/// <summary>
			/// The order is err_cd, the three numbers and then the bool. err_cd is read as an int
			/// into the ls._e_err_t field.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.table_no, buf_, ref idx_)) { return false; }
				if (!read_bool(ref this.private_yn, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.err_cd)) { return false; }
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_int(buffer, this.tour_no)) { return false; }
				if (!write_int(buffer, this.table_no)) { return false; }
				if (!write_bool(buffer, this.private_yn)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_GS_Info_Before_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				if(this.tour_no != rh_.tour_no) { return false; }
				if(this.table_no != rh_.table_no) { return false; }
				if(this.private_yn != rh_.private_yn) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request carrying a single _e_currency_bit value, sent as a uint.
		/// </summary>
		public class P_Get_Balance_REQ : pk_encoder
		{
			public _e_currency_bit req_currency_bits;

			public P_Get_Balance_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.Get_Balance_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_uint(ref this.req_currency_bits, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_uint(buffer, (uint)this.req_currency_bits)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Get_Balance_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.req_currency_bits != rh_.req_currency_bits) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Response holding err_cd, the echoed req_currency_bits and a list of lcs._s_balance
		/// entries. datas is created empty in the constructor, so it is never null before a read.
		/// </summary>
		public class P_Get_Balance_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public _e_currency_bit req_currency_bits;
			public List<lcs._s_balance> datas;

			public P_Get_Balance_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.Get_Balance_RES);
				this.datas = new List<lcs._s_balance>();
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
				if (!read_uint(ref this.req_currency_bits, buf_, ref idx_)) { return false; }
				// read_list receives datas by ref and fills it from the buffer. The list is
				// written last, after the error code and the bits, matching write_list in
				// WriteContent.
				if (!read_list(ref this.datas, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.err_cd)) { return false; }
				if (!write_uint(buffer, (uint)this.req_currency_bits)) { return false; }
				if (!write_list(buffer, this.datas)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Equality here rests on err_cd and req_currency_bits alone. The datas entries take no
			/// part in the result, whatever eable_list_ is set to.
			/// </summary>
			public bool is_same(ref P_Get_Balance_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.req_currency_bits != rh_.req_currency_bits) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Info message wrapping one lcs._s_balance. The constructor creates that instance so that
		/// ReadContent can fill it in place.
		/// </summary>
		public class P_Get_Balance_INFO : pk_encoder
		{
			public lcs._s_balance data;

			public P_Get_Balance_INFO() : base() {
				this._pk_type = _e_packet_type.info;
				this.set(lcs_sys.Get_Balance_INFO);
				this.data = new lcs._s_balance();

			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Reading and writing are handed to the balance object itself, with the same
				// buffer and cursor. Its own field order therefore sets this packet's layout.
				if (!this.data.ReadContent(buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!this.data.WriteContent(buffer)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Get_Balance_INFO rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				// Delegates to the balance's is_same and passes eable_list_ through unchanged. A
				// null rh_ is rejected before rh_.data is touched.
				if(!(this.data.is_same(ref rh_.data, eable_list_))) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Info message listing the currencies involved plus a club_no. updateCurrencyList starts
		/// as an empty list.
		/// </summary>
		public class P_Balance_Update_Event_INFO : pk_encoder
		{
			public List<_e_currency> updateCurrencyList;
			public int club_no;

			public P_Balance_Update_Event_INFO() : base() {
				this._pk_type = _e_packet_type.info;
				this.set(lcs_sys.Balance_Update_Event_INFO);
				this.updateCurrencyList = new List<_e_currency>();
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The currency list is read with read_bytes, so each _e_currency entry travels as
				// a byte. Enum values must stay within byte range to round-trip.
				if (!read_bytes(ref this.updateCurrencyList, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_bytes(buffer, this.updateCurrencyList)) { return false; }
				if (!write_int(buffer, this.club_no)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares club_no only. The currency list does not affect the result.
			/// </summary>
			public bool is_same(ref P_Balance_Update_Event_INFO rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request with a single _e_language value, sent as one byte through the cast in
		/// WriteContent.
		/// </summary>
		public class P_Inbox_System_List_REQ : pk_encoder
		{
			public _e_language lang;

			public P_Inbox_System_List_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.Inbox_System_List_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_byte(ref this.lang, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_byte(buffer, (byte)this.lang)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Inbox_System_List_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.lang != rh_.lang) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Response with err_cd, club_no and a list of lcs.P_Inbox_Sys_Info. The list is
		/// pre-created so that read_list has a target.
		/// </summary>
		public class P_Inbox_System_List_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public List<lcs.P_Inbox_Sys_Info> datas;

			public P_Inbox_System_List_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.Inbox_System_List_RES);
				this.datas = new List<lcs.P_Inbox_Sys_Info>();
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_list(ref this.datas, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.err_cd)) { return false; }
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_list(buffer, this.datas)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares err_cd and club_no only. The datas list is not part of the comparison.
			/// </summary>
			public bool is_same(ref P_Inbox_System_List_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request for one entry, made of inbox_seq as an int and lang as a single byte.
		/// </summary>
		public class P_Inbox_System_Detail_REQ : pk_encoder
		{
			public int inbox_seq;
			public _e_language lang;

			public P_Inbox_System_Detail_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.Inbox_System_Detail_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.inbox_seq, buf_, ref idx_)) { return false; }
				if (!read_byte(ref this.lang, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, this.inbox_seq)) { return false; }
				if (!write_byte(buffer, (byte)this.lang)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Inbox_System_Detail_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.inbox_seq != rh_.inbox_seq) { return false; }
				if(this.lang != rh_.lang) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Response for one entry: err_cd, inbox_seq, a time value and two strings. title and body
		/// start empty rather than null.
		/// </summary>
		public class P_Inbox_System_Detail_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int inbox_seq;
			public long time;
			public string title;
			public string body;

			public P_Inbox_System_Detail_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.Inbox_System_Detail_RES);
				this.title = "";
				this.body = "";
			}
			/// <summary>
			/// time uses read_time rather than read_long, while title and body both use
			/// read_wstring. WriteContent mirrors these with write_time and write_wstring in the
			/// same order.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.inbox_seq, buf_, ref idx_)) { return false; }
				if (!read_time(ref this.time, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref this.title, buf_, ref idx_)) { return false; }
				if (!read_wstring(ref this.body, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, (int)this.err_cd)) { return false; }
				if (!write_int(buffer, this.inbox_seq)) { return false; }
				if (!write_time(buffer, this.time)) { return false; }
				if (!write_wstring(buffer, this.title)) { return false; }
				if (!write_wstring(buffer, this.body)) { return false; }

				return true;
			}


			
			public bool is_same(ref P_Inbox_System_Detail_RES rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.err_cd != rh_.err_cd) { return false; }
				if(this.inbox_seq != rh_.inbox_seq) { return false; }
				if(this.time != rh_.time) { return false; }
				if(this.title != rh_.title) { return false; }
				if(this.body != rh_.body) { return false; }
				

				return true;
			}

		}
		/// <summary>
		/// Request for a slice of club entries, made of club_no, s_idx and page_size. All three are
		/// sent as ints with no range check in this class.
		/// </summary>
		public class P_Inbox_Club_List_REQ : pk_encoder
		{
			public int club_no;
			public int s_idx;
			public int page_size;

			public P_Inbox_Club_List_REQ() : base() {
				this._pk_type = _e_packet_type.req;
				this.set(lcs_sys.Inbox_Club_List_REQ);
			}
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.s_idx, buf_, ref idx_)) { return false; }
				if (!read_int(ref this.page_size, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) { return true; }
				return false;
			}

			public override bool WriteContent( ArrayList buffer)
			{
				if (!write_int(buffer, this.club_no)) { return false; }
				if (!write_int(buffer, this.s_idx)) { return false; }
				if (!write_int(buffer, this.page_size)) { return false; }

				return true;
			}


			
			/// <summary>
			/// Compares club_no, s_idx and page_size in turn.
			/// </summary>
			public bool is_same(ref P_Inbox_Club_List_REQ rh_, bool eable_list_ = false)
			{
				if(rh_ == null) { return false; }
				if(this.club_no != rh_.club_no) { return false; }
				if(this.s_idx != rh_.s_idx) { return false; }
				if(this.page_size != rh_.page_size) { return false; }
				

				return true;
			}

		}
		public partial class P_Inbox_Club_List_RES : pk_encoder
		{
			public ls._e_err_t err_cd;
			public int club_no;
			public int s_idx;
			public int page_size;
			public int total_cnt;
			public List<lcs.P_Inbox_Club_info> datas;

			/// <summary>
			/// The response carries the request's club_no, s_idx and page_size alongside total_cnt.
			/// The constructor tags it with Inbox_Club_List_RES and creates datas as an empty list
			/// of lcs.P_Inbox_Club_info.
			/// </summary>
			public P_Inbox_Club_List_RES() : base() {
				this._pk_type = _e_packet_type.res;
				this.set(lcs_sys.Inbox_Club_List_RES);
				this.datas = new List<lcs.P_Inbox_Club_info>();
			}
		}
	}
}
