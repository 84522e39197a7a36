/*
 * Defines club packet types that pass between the peers: popup-notice responses, club disbanding
 * and leaving, currency-symbol edits, and paged lookups for admin game history, ring and tour
 * result details and gift-membership logs. Each type derives from hs_network.pk_encoder, and its
 * constructor sets the packet kind (req, res or info) and binds a lcs_club packet id through @set.
 * ReadContent takes fields from a byte buffer in a fixed order while advancing the shared index
 * idx_, WriteContent appends the same fields in the same order to an ArrayList, and is_same
 * compares instances field by field. The two directions mirror each other, so a field added,
 * removed or reordered in one method must change in the other and on the peer as well.
 */
using System.Collections;
using System.Collections.Generic;

namespace RALVEREL
{
	public partial class lcs_club
	{
		public partial class P_Club_Popup_Notice_Get_RES : hs_network.pk_encoder
		{
			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// Wire order is err_cd, club_no, the exists flag, title, body, notice_ver. Each
				// read advances idx_, and the first failed read returns false at once, so fields
				// read before the failure have already been changed on this object. err_cd is an
				// enum read through read_int, so it fills an int slot, matching the (int) cast in
				// WriteContent.
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				// title and body follow the flag whatever its value, so a response with no popup
				// still carries both strings, and the reader must consume them to reach
				// notice_ver.
				if (read_bool(ref this.is_exist_popup_notice, buf_, ref idx_) == false)
				{
					return false;
				}
				// title and body use the wide-string helpers, while the club_id fields further
				// down use read_string; each field must be read with the same kind of helper the
				// peer wrote it with, or every later offset shifts.
				if (read_wstring(ref this.title, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_wstring(ref this.body, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.notice_ver, buf_, ref idx_) == false)
				{
					return false;
				}
				// This final test only checks that idx_ has not run past the end of the buffer, so
				// trailing bytes are accepted. For example, a 30-byte buffer whose fields end at
				// index 26 gives 30 >= 26, true, and the last four bytes are left unread.
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				// Writes mirror ReadContent field for field. err_cd is cast to int so it lands in
				// the slot that read_int<_e_err_t> expects. A false from any writer ends the
				// method at once, and the later fields are not written.
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_bool(buffer, this.is_exist_popup_notice)==false)
				{
					return false;
				}
				if (write_wstring(buffer, this.title)==false)
				{
					return false;
				}
				if (write_wstring(buffer, this.body)==false)
				{
					return false;
				}
				if (write_int(buffer, this.notice_ver)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Returns false for a null rh_ and otherwise requires every listed field to match. The
			/// string fields are compared with ==, which in C# compares contents, so two separately
			/// decoded notices with the same text count as equal.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Popup_Notice_Get_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.is_exist_popup_notice != rh_.is_exist_popup_notice)
				{
					return false;
				}
				if (this.title != rh_.title)
				{
					return false;
				}
				if (this.body != rh_.body)
				{
					return false;
				}
				if (this.notice_ver != rh_.notice_ver)
				{
					return false;
				}
				return true;
			}



		}
		/// <summary>
		/// Request to disband a club, naming it by both its number and its string id. On the wire
		/// club_no comes first and club_id second.
		/// </summary>
		public class P_Club_Disband_REQ : global::hs_network.pk_encoder
		{
			public int club_no = default(int);
			public string club_id = default(string);
			/// <summary>
			/// Marks the packet as a request bound to the Club_Disband_REQ id. club_id starts as an
			/// empty string instead of null, so WriteContent is handed a real string when a caller
			/// fills only club_no.
			/// </summary>
			public P_Club_Disband_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Disband_REQ);
				this.club_id = "";
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				// club_id is read with read_string and written with write_string, not with the
				// wide-string helpers used for notice text.
				if (read_string(ref this.club_id, buf_, ref idx_) == false)
				{
					return false;
				}
				// As in every ReadContent here, success means all fields decoded and idx_ is still
				// within the buffer length.
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_string(buffer, this.club_id)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares club_no first and then club_id by string contents. A null rh_ is never
			/// equal.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Disband_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.club_id != rh_.club_id)
				{
					return false;
				}
				return true;
			}



		}	// end of P_Club_Disband_REQ

		/// <summary>
		/// Response to the disband request, carrying an error code and the club number it refers
		/// to. err_cd starts at no_error, so a response built and sent without setting it reports
		/// success.
		/// </summary>
		public class P_Club_Disband_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public int club_no = default(int);

			public P_Club_Disband_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Disband_RES);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// err_cd comes first, then club_no. The leave response has the same layout, so
				// only the packet id bound in the constructor tells the two apart.
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				// The enum is cast to int so its width on the wire matches the read_int used by
				// ReadContent.
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref lcs_club.P_Club_Disband_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				return true;
			}



		}	// end of P_Club_Disband_RES

		public class P_Club_Leave_Club_REQ : global::hs_network.pk_encoder
		{
			public int club_no = default(int);
			public string club_id = default(string);
			/// <summary>
			/// Sets the request kind, binds Club_Leave_Club_REQ, and gives club_id an empty string
			/// so it is never null before the first write.
			/// </summary>
			public P_Club_Leave_Club_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Leave_Club_REQ);
				this.club_id = "";
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_string(ref this.club_id, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_string(buffer, this.club_id)==false)
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref lcs_club.P_Club_Leave_Club_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.club_id != rh_.club_id)
				{
					return false;
				}
				return true;
			}



		}	// end of P_Club_Leave_Club_REQ

		/// <summary>
		/// Response to the leave request: err_cd, then club_no. err_cd defaults to no_error.
		/// </summary>
		public class P_Club_Leave_Club_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public int club_no = default(int);

			public P_Club_Leave_Club_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Leave_Club_RES);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The read order must stay err_cd then club_no to match WriteContent below and the
				// peer's encoder.
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				return true;
			}

			public bool is_same(ref lcs_club.P_Club_Leave_Club_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Request to change a club's currency symbol. It carries club_no followed by two
		/// _e_currency_symbol values, relay_prev_symbol and curr_symbol.
		/// </summary>
		public class P_Club_Edit_Currency_Symbol_REQ : global::hs_network.pk_encoder
		{
			public int club_no = default(int);
			public _e_currency_symbol relay_prev_symbol = default(_e_currency_symbol);
			public _e_currency_symbol curr_symbol = default(_e_currency_symbol);
			public P_Club_Edit_Currency_Symbol_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Edit_Currency_Symbol_REQ);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				// Each symbol is read with read_byte and written with a (byte) cast, so each takes
				// a single byte on the wire. The enum values used must fit in a byte for the cast
				// in WriteContent to keep them intact.
				if (read_byte<_e_currency_symbol>(ref this.relay_prev_symbol, buf_, ref idx_)==false)
				{
					return false;
				}
				if (read_byte<_e_currency_symbol>(ref this.curr_symbol, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				// The order is club_no, relay_prev_symbol, curr_symbol, the same as in
				// ReadContent.
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_byte(buffer, (byte)this.relay_prev_symbol)==false)
				{
					return false;
				}
				if (write_byte(buffer, (byte)this.curr_symbol)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// All three fields must match. The enum fields are compared by value.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Edit_Currency_Symbol_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.relay_prev_symbol != rh_.relay_prev_symbol)
				{
					return false;
				}
				if (this.curr_symbol != rh_.curr_symbol)
				{
					return false;
				}
				return true;
			}



		}	// end of P_Club_Edit_Currency_Symbol_REQ

		/// <summary>
		/// Response to the symbol edit. It repeats all the request fields after a leading err_cd,
		/// which defaults to no_error.
		/// </summary>
		public class P_Club_Edit_Currency_Symbol_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public int club_no = default(int);
			public _e_currency_symbol relay_prev_symbol = default(_e_currency_symbol);
			public _e_currency_symbol curr_symbol = default(_e_currency_symbol);
			public P_Club_Edit_Currency_Symbol_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Edit_Currency_Symbol_RES);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The int-sized err_cd and club_no come first, followed by the two one-byte
				// symbols, so the reader must switch from read_int to read_byte at the same point
				// the writer switches.
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_byte<_e_currency_symbol>(ref this.relay_prev_symbol, buf_, ref idx_)==false)
				{
					return false;
				}
				if (read_byte<_e_currency_symbol>(ref this.curr_symbol, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_byte(buffer, (byte)this.relay_prev_symbol)==false)
				{
					return false;
				}
				if (write_byte(buffer, (byte)this.curr_symbol)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares the error code, the club number and both symbols.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Edit_Currency_Symbol_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.relay_prev_symbol != rh_.relay_prev_symbol)
				{
					return false;
				}
				if (this.curr_symbol != rh_.curr_symbol)
				{
					return false;
				}
				return true;
			}



		}	// end of P_Club_Edit_Currency_Symbol_RES
		/// <summary>
		/// Info packet, of kind info rather than req or res. It is keyed by union_no instead of
		/// club_no and carries only the new curr_symbol, with no error code and no previous symbol.
		/// </summary>
		public class P_Club_Edit_Currency_Symbol_INFO : global::hs_network.pk_encoder
		{
			public int union_no = default(int);
			public _e_currency_symbol curr_symbol = default(_e_currency_symbol);
			public P_Club_Edit_Currency_Symbol_INFO()
			{
				// The info kind is set here, so this packet is neither a request nor a response to
				// one.
				this._pk_type = hs_network._e_packet_type.info;
				this.@set(lcs_club.Club_Edit_Currency_Symbol_INFO);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// union_no is an int read first, then curr_symbol as one byte.
				if (read_int<int>(ref this.union_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_byte<_e_currency_symbol>(ref this.curr_symbol, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, this.union_no)==false)
				{
					return false;
				}
				if (write_byte(buffer, (byte)this.curr_symbol)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Only union_no and curr_symbol take part in the comparison.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Edit_Currency_Symbol_INFO rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.union_no != rh_.union_no)
				{
					return false;
				}
				if (this.curr_symbol != rh_.curr_symbol)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Request for one page of a club's admin game history, filtered by game type. It carries
		/// club_no, game_ty, s_idx and page_size.
		/// </summary>
		public class P_Club_Admin_Game_History_REQ : global::hs_network.pk_encoder
		{
			public int club_no = default(int);

			public _e_gametype game_ty = default(_e_gametype);
			public int s_idx = default(int);
			public int page_size = default(int);
			public P_Club_Admin_Game_History_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Admin_Game_History_REQ);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				// game_ty is an enum sent as an int: read through read_int<_e_gametype> here and
				// written with an (int) cast below.
				if (read_int<_e_gametype>(ref this.game_ty, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_int(buffer, (int)this.game_ty)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares all four request fields, so two requests for different pages of the same
			/// club are not equal.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Admin_Game_History_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.game_ty != rh_.game_ty)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				return true;
			}		
		}	// end of P_Club_Admin_Game_History_REQ
		/// <summary>
		/// Response to the admin game history request. It holds the same club, type and paging
		/// fields as the request, then total_cnt, a short time_zone_minute, and the rows in datas.
		/// </summary>
		public class P_Club_Admin_Game_History_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public int club_no = default(int);
			public _e_gametype game_ty = default(_e_gametype);
			public int s_idx = default(int);
			public int page_size = default(int);
			public int total_cnt = default(int);
			/// <summary>
			/// time_zone_minute is a short, so it is read and written with the short helpers rather
			/// than the int ones, and it sits between total_cnt and the list.
			/// </summary>
			public short time_zone_minute = default(short);
			public List<lcs.P_Admin_Game_Info> datas;
			public P_Club_Admin_Game_History_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Admin_Game_History_RES);
				// datas is created empty here so WriteContent always has a list, even when no rows
				// are added.
				this.datas = new List<lcs.P_Admin_Game_Info>();
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<_e_gametype>(ref this.game_ty, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.total_cnt, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_short<short>(ref this.time_zone_minute, buf_, ref idx_) == false)
				{
					return false;
				}
				// The list is read last. read_list receives datas by ref, so the decoded rows end
				// up in this field.
				if (read_list<lcs.P_Admin_Game_Info>(ref this.datas, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_int(buffer, (int)this.game_ty)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				if (write_int(buffer, this.total_cnt)==false)
				{
					return false;
				}
				if (write_short(buffer, this.time_zone_minute)==false)
				{
					return false;
				}
				// write_list serializes the P_Admin_Game_Info rows after every scalar field, the
				// same position ReadContent expects.
				if (write_list<lcs.P_Admin_Game_Info>(buffer, this.datas)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// The comparison stops at time_zone_minute and does not include datas, so two
			/// responses with the same header fields but different rows compare as equal.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Admin_Game_History_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.game_ty != rh_.game_ty)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				if (this.total_cnt != rh_.total_cnt)
				{
					return false;
				}
				if (this.time_zone_minute != rh_.time_zone_minute)
				{
					return false;
				}
				return true;
			}
		}	// end of P_Club_Admin_Game_History_RES
		/// <summary>
		/// Request for one page of ring-game result detail. It is keyed by a long gc_key and
		/// game_option_no, with s_idx and page_size for paging.
		/// </summary>
		public class P_Club_Game_Result_Detail_RG_REQ : global::hs_network.pk_encoder
		{
			public long gc_key = default(long);

			public int game_option_no = default(int);
			public int s_idx = default(int);
			public int page_size = default(int);

			public P_Club_Game_Result_Detail_RG_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Game_Result_Detail_RG_REQ);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// gc_key is a long, handled with read_long and write_long, and it comes first in
				// both directions.
				if (read_long(ref this.gc_key, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.game_option_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_long(buffer, this.gc_key)==false)
				{
					return false;
				}
				if (write_int(buffer, this.game_option_no)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Compares gc_key, game_option_no and the two paging values.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Game_Result_Detail_RG_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.gc_key != rh_.gc_key)
				{
					return false;
				}
				if (this.game_option_no != rh_.game_option_no)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				return true;
			}			
		}	// end of P_Club_Game_Result_Detail_RG_REQ
		/// <summary>
		/// Ring-game result detail response: err_cd, then the request's key and paging fields, then
		/// total_cnt and data_list of P_Game_Result_Ring rows.
		/// </summary>
		public class P_Club_Game_Result_Detail_RG_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public long gc_key = default(long);
			public int game_option_no = default(int);
			public int s_idx = default(int);
			public int page_size = default(int);
			public int total_cnt = default(int);
			public List<lcs.P_Game_Result_Ring> data_list;
			public P_Club_Game_Result_Detail_RG_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Game_Result_Detail_RG_RES);
				// data_list starts empty so that serialization always has a list to write.
				this.data_list = new List<lcs.P_Game_Result_Ring>();
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// The order is err_cd, gc_key, game_option_no, s_idx, page_size, total_cnt,
				// data_list. Unlike the request, the long gc_key comes after an int here.
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_long(ref this.gc_key, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.game_option_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.total_cnt, buf_, ref idx_) == false)
				{
					return false;
				}
				// read_list fills data_list through its ref argument, as the last step before the
				// bounds check.
				if (read_list<lcs.P_Game_Result_Ring>(ref this.data_list, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_long(buffer, this.gc_key)==false)
				{
					return false;
				}
				if (write_int(buffer, this.game_option_no)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				if (write_int(buffer, this.total_cnt)==false)
				{
					return false;
				}
				if (write_list<lcs.P_Game_Result_Ring>(buffer, this.data_list)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// Like the other result responses, this compares every scalar field but not data_list.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Game_Result_Detail_RG_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.gc_key != rh_.gc_key)
				{
					return false;
				}
				if (this.game_option_no != rh_.game_option_no)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				if (this.total_cnt != rh_.total_cnt)
				{
					return false;
				}
				return true;
			}

		}
		/// <summary>
		/// Tour-game result detail request. It has the same shape as the ring-game request, with
		/// tour_no in place of game_option_no. Both are ints in the same slot, so the packet id
		/// bound in the constructor is the only difference between the two on the wire.
		/// </summary>
		public class P_Club_Game_Result_Detail_TG_REQ : global::hs_network.pk_encoder
		{
			public long gc_key = default(long);
			public int tour_no = default(int);
			public int s_idx = default(int);
			public int page_size = default(int);

			public P_Club_Game_Result_Detail_TG_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Game_Result_Detail_TG_REQ);
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				// gc_key is read as a long, then tour_no, s_idx and page_size as ints.
				if (read_long(ref this.gc_key, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.tour_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_long(buffer, this.gc_key)==false)
				{
					return false;
				}
				if (write_int(buffer, this.tour_no)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// All four request fields must match.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Game_Result_Detail_TG_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.gc_key != rh_.gc_key)
				{
					return false;
				}
				if (this.tour_no != rh_.tour_no)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				return true;
			}			
		}	// end of P_Club_Game_Result_Detail_TG_REQ
		/// <summary>
		/// Tour-game result detail response. It adds a multiday_is_stack flag between total_cnt and
		/// data_list, and data_list holds P_Game_Result_Tour rows.
		/// </summary>
		public class P_Club_Game_Result_Detail_TG_RES : global::hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public long gc_key = default(long);
			public int tour_no = default(int);
			public int s_idx = default(int);
			public int page_size = default(int);
			public int total_cnt = default(int);
			public bool multiday_is_stack = default(bool);
			public List<lcs.P_Game_Result_Tour> data_list;
			public P_Club_Game_Result_Detail_TG_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Game_Result_Detail_TG_RES);
				this.data_list = new List<lcs.P_Game_Result_Tour>();
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_long(ref this.gc_key, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.tour_no, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.total_cnt, buf_, ref idx_) == false)
				{
					return false;
				}
				// The bool sits after total_cnt, so the ring and tour result layouts diverge from
				// that point. A reader using the ring layout for a tour packet would read the
				// flag's bytes as the start of the list.
				if (read_bool(ref this.multiday_is_stack, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_list<lcs.P_Game_Result_Tour>(ref this.data_list, buf_, ref idx_)==false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, (int)this.err_cd)==false)
				{
					return false;
				}
				if (write_long(buffer, this.gc_key)==false)
				{
					return false;
				}
				if (write_int(buffer, this.tour_no)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				if (write_int(buffer, this.total_cnt)==false)
				{
					return false;
				}
				// The flag is written between total_cnt and the list, mirroring the read order.
				if (write_bool(buffer, this.multiday_is_stack)==false)
				{
					return false;
				}
				if (write_list<lcs.P_Game_Result_Tour>(buffer, this.data_list)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// The comparison includes multiday_is_stack but not data_list.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Game_Result_Detail_TG_RES rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.err_cd != rh_.err_cd)
				{
					return false;
				}
				if (this.gc_key != rh_.gc_key)
				{
					return false;
				}
				if (this.tour_no != rh_.tour_no)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				if (this.total_cnt != rh_.total_cnt)
				{
					return false;
				}
				if (this.multiday_is_stack != rh_.multiday_is_stack)
				{
					return false;
				}				
				return true;
			}

		}	// end of P_Club_Game_Result_Detail_TG_RES
		/// <summary>
		/// Request for one page of a club's gift-membership log, filtered by a search string. It
		/// carries club_no, search, s_idx and page_size.
		/// </summary>
		public class P_Club_Admin_Gift_Membership_Log_REQ : global::hs_network.pk_encoder
		{
			public int club_no = default(int);
			public string search = default(string);
			public int s_idx = default(int);
			public int page_size = default(int);

			public P_Club_Admin_Gift_Membership_Log_REQ()
			{
				this._pk_type = hs_network._e_packet_type.req;
				this.@set(lcs_club.Club_Admin_Gift_Membership_Log_REQ);
				// search starts as an empty string rather than null, so a request without a filter
				// still writes a string field.
				this.search = "";
			}

			/**@brief content 소스*/
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (read_int<int>(ref this.club_no, buf_, ref idx_) == false)
				{
					return false;
				}
				// search uses read_wstring and write_wstring, the same wide-string helpers as the
				// popup notice text, and not the read_string used for club_id.
				if (read_wstring(ref this.search, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.s_idx, buf_, ref idx_) == false)
				{
					return false;
				}
				if (read_int<int>(ref this.page_size, buf_, ref idx_) == false)
				{
					return false;
				}
				return (buf_.Length >= idx_) ? true : false;
			}

			/**@brief content 소스*/
			public override bool WriteContent(ArrayList buffer)
			{
				if (write_int(buffer, this.club_no)==false)
				{
					return false;
				}
				if (write_wstring(buffer, this.search)==false)
				{
					return false;
				}
				if (write_int(buffer, this.s_idx)==false)
				{
					return false;
				}
				if (write_int(buffer, this.page_size)==false)
				{
					return false;
				}
				return true;
			}

			/// <summary>
			/// search is compared by contents with ==. An empty search and a non-empty one are
			/// different requests.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Admin_Gift_Membership_Log_REQ rh_, bool eable_list_ = false)
			{
				if (rh_ == null)
				{
					return false;
				}
				if (this.club_no != rh_.club_no)
				{
					return false;
				}
				if (this.search != rh_.search)
				{
					return false;
				}
				if (this.s_idx != rh_.s_idx)
				{
					return false;
				}
				if (this.page_size != rh_.page_size)
				{
					return false;
				}
				return true;
			}			
		}	// end of P_Club_Admin_Gift_Membership_Log_REQ
		public partial class P_Club_Admin_Gift_Membership_Log_RES : global::hs_network.pk_encoder
		{
			/// <summary>
			/// Response for the gift-membership log. It holds the request's club, search and paging
			/// fields, then total_cnt, a short time_zone_minute, and P_Gift_Membership_Log rows in
			/// datas.
			/// </summary>
			public RALVEREL.ls._e_err_t err_cd = RALVEREL.ls._e_err_t.no_error;
			public int club_no = default(int);
			public string search = default(string);
			public int s_idx = default(int);
			public int page_size = default(int);
			public int total_cnt = default(int);
			public short time_zone_minute = default(short);
			public List<lcs.P_Gift_Membership_Log> datas;
			/// <summary>
			/// Sets the response kind and the Club_Admin_Gift_Membership_Log_RES id, starts search
			/// as an empty string, and creates datas empty, so neither field is null on a freshly
			/// built packet.
			/// </summary>
			public P_Club_Admin_Gift_Membership_Log_RES()
			{
				this._pk_type = hs_network._e_packet_type.res;
				this.@set(lcs_club.Club_Admin_Gift_Membership_Log_RES);
				this.search = "";
				this.datas = new List<lcs.P_Gift_Membership_Log>();
			}
		}
	}
}
