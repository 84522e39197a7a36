/*
 * Defines club-feature messages as pk_encoder subclasses, covering trade records, chip request
 * lists, chip requests and their approval, send-out and claim-back events, and club data lists.
 * Each class holds public fields. WriteContent appends them to an ArrayList in a fixed order
 * through the base class's write helpers, and ReadContent reads them back from a byte array in
 * that same order while advancing a shared index. Constructors set _pk_type and pass an identifier
 * from lcs_club to set, which ties each class to one message. The format has no field names or
 * tags, so reader and writer must agree on field order and on which helper encodes each field.
 * is_same compares field values one by one.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
    public partial class lcs_club
    {
        public partial class P_Club_SendOut_ClaimBack_INFO : pk_encoder
        {
            /// <summary>
            /// Reads the three fields in the order WriteContent writes them. The first helper that
            /// reports failure ends decoding with false, and the fields after it keep their
            /// previous values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // type is decoded as a single byte into its field, which matches the (byte) cast
                // WriteContent applies to it.
                if (!read_byte(ref type, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_long(ref change_balance, buf_, ref idx_)) return false;
                // Final guard: decoding passes when the index after the last read has not gone
                // past the buffer's end. With a 20-byte buffer, idx_ ending at 20 or at 18 passes,
                // so trailing bytes are tolerated; only an index of 21 or more fails.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Appends the fields through the write helpers in the order ReadContent expects. It
            /// returns false at the first helper that fails, and any fields already written stay in
            /// buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The (byte) cast keeps only the low 8 bits, so the enum's values must lie in 0 to
                // 255 to round-trip; an unchecked value of 300 would go out as 44.
                if (!write_byte(buffer, (byte)type)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_long(buffer, change_balance)) return false;
                return true;
            }

            /// <summary>
            /// Field-by-field equality. A null rh_ gives false rather than throwing, and the first
            /// differing field ends the check. rh_ is passed by ref but only read.
            /// </summary>
            public bool is_same(ref P_Club_SendOut_ClaimBack_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (type != rh_.type) return false;
                if (club_no != rh_.club_no) return false;
                if (change_balance != rh_.change_balance) return false;
                return true;
            }
        };

        //CLUB_SEND_OUT_CLAIMBACK_MANAGE (3)
        public class P_Club_SendOut_ClaimBack_Manage_INFO : pk_encoder
        {
            /// <summary>
            /// Sets the packet kind in _pk_type and registers this message's identifier with set,
            /// so the instance is bound to its message type as soon as it exists.
            /// </summary>
            public P_Club_SendOut_ClaimBack_Manage_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_SendOut_ClaimBack_Manage_INFO);
            }

            /// <summary>
            /// Wire layout is type as one byte, club_no through the int helpers, then agent_user_no
            /// through the long helpers, in that order.
            /// </summary>
            public club.club_send_out_claimback type;
            public int club_no;
            public long agent_user_no;

            /// <summary>
            /// Follows the same pattern as the send-out/claim-back info above: it stops at the
            /// first failed read, then checks that idx_ has not run past buf_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref type, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_long(ref agent_user_no, buf_, ref idx_)) return false;
                // Extra bytes after agent_user_no are accepted, because the check only rejects an
                // index beyond buf_.Length.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the same three fields in the same order ReadContent reads them; reordering
            /// one side alone would shift every following field.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)type)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_long(buffer, agent_user_no)) return false;
                return true;
            }

            /// <summary>
            /// Compares type, club_no and agent_user_no, and returns false on a null rh_ or on the
            /// first mismatch.
            /// </summary>
            public bool is_same(ref P_Club_SendOut_ClaimBack_Manage_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (type != rh_.type) return false;
                if (club_no != rh_.club_no) return false;
                if (agent_user_no != rh_.agent_user_no) return false;
                return true;
            }
        };
		
		//CLUB_TRADE_RECORD_REQ (1)
        public class P_Club_Trade_Record_REQ : pk_encoder
        {
            /// <summary>
            /// Request for a page of trade records. search starts as an empty string, so a freshly
            /// built request writes an empty text instead of a null reference.
            /// </summary>
            public P_Club_Trade_Record_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Trade_Record_REQ);
				
				search = "";
            }
			
			/// <summary>
			/// club_no goes first on the wire, ahead of the two time bounds.
			/// </summary>
			public int club_no;
           	/// <summary>
           	/// start_time and end_time are stored as long but travel through read_time and
           	/// write_time, not the long helpers, so both ends must use the time helpers for them.
           	/// </summary>
           	public long start_time;
			public long end_time;
           	/// <summary>
           	/// trade_ty is an enum sent as one byte, so its values must stay within 0 to 255.
           	/// </summary>
           	public club._e_filter_trade trade_ty;
           	/// <summary>
           	/// order is a raw byte written without a cast; its meaning is set by whoever fills it.
           	/// </summary>
           	public byte order;
           	/// <summary>
           	/// s_idx and page_size are plain ints placed after order; the response class carries
           	/// both back in the same relative order.
           	/// </summary>
           	public int s_idx;
           	public int page_size;
           	/// <summary>
           	/// search uses the wide-string helpers, unlike from_date and to_date in
           	/// P_Club_Data_List_REQ, which use the plain string helpers; sender and receiver must
           	/// use the same pair.
           	/// </summary>
           	public string search;

            /// <summary>
            /// Decodes eight fields in order: club_no, two times, trade_ty, order, s_idx, page_size
            /// and search.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_time(ref start_time, buf_, ref idx_)) return false;
                if (!read_time(ref end_time, buf_, ref idx_)) return false;
                // Reads one byte straight into the enum field; the value is not checked against
                // the enum's defined members.
                if (!read_byte(ref trade_ty, buf_, ref idx_)) return false;
                if (!read_byte(ref order, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                // The variable-length text comes last, so every fixed-size field before it is
                // already in place when it is decoded.
                if (!read_wstring(ref search, buf_, ref idx_)) return false;
                // Passes when idx_ ends at or before the end of buf_, so a buffer with unread
                // bytes after search still decodes as success.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Layout is club_no, start_time, end_time, trade_ty, order, s_idx, page_size, search.
            /// The response class repeats this run after err_cd and time_zone_minute.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_time(buffer, start_time)) return false;
                if (!write_time(buffer, end_time)) return false;
                // The cast narrows trade_ty to its low byte to match the single read_byte in
                // ReadContent.
                if (!write_byte(buffer, (byte)trade_ty)) return false;
                if (!write_byte(buffer, order)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                // search is written last; if write_wstring fails, the seven fields before it are
                // already in buffer and the method returns false.
                if (!write_wstring(buffer, search)) return false;
                return true;
            }
            /// <summary>
            /// Compares all eight fields. For search, C# string == compares content, so two
            /// separate strings with the same text count as equal.
            /// </summary>
            public bool is_same(ref P_Club_Trade_Record_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (start_time != rh_.start_time) return false;
                if (end_time != rh_.end_time) return false;
                if (trade_ty != rh_.trade_ty) return false;
                if (order != rh_.order) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (search != rh_.search) return false;
                return true;
            }
        };

        //CLUB_TRADE_RECORD_RES (2)
        public class P_Club_Trade_Record_RES : pk_encoder
        {
            /// <summary>
            /// Starts search as an empty string and data_list as an empty list, so a new instance
            /// never holds null in either field.
            /// </summary>
            public P_Club_Trade_Record_RES()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Trade_Record_RES);
				
				search = "";
				// The list element type is lcs._s_club_trade_data; write_list and read_list decide
				// how each element is encoded.
				data_list = new List<lcs._s_club_trade_data>();
            }
			
			/// <summary>
			/// err_cd is an enum carried as an int: WriteContent casts it with (int), and
			/// ReadContent reads it through read_int.
			/// </summary>
			public ls._e_err_t err_cd;
			public int club_no;
            /// <summary>
            /// time_zone_minute is a short placed between club_no and start_time, so it must be
            /// read with read_short at exactly that position.
            /// </summary>
            public short time_zone_minute;
			public long start_time;
			public long end_time;
            public club._e_filter_trade trade_ty;
           	public byte order;
           	public int s_idx;
           	public int page_size;
           	public string search;
           	/// <summary>
           	/// total_cnt follows search, then come the is_chip_request_noti bool, the club_chip
           	/// long and finally the list.
           	/// </summary>
           	public int total_cnt;
            public bool is_chip_request_noti;
            public long club_chip;
            /// <summary>
            /// data_list is the last field in both directions, so its contents follow every scalar
            /// field on the wire.
            /// </summary>
            public List<lcs._s_club_trade_data> data_list;

            /// <summary>
            /// Decodes fourteen fields. The first ten are err_cd, club_no, time_zone_minute and the
            /// seven request fields in their request order, and total_cnt, is_chip_request_noti,
            /// club_chip and data_list follow.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The error code comes first, ahead of all other data, and is read through the int
                // helper into the enum field.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_short(ref time_zone_minute, buf_, ref idx_)) return false;
                if (!read_time(ref start_time, buf_, ref idx_)) return false;
                if (!read_time(ref end_time, buf_, ref idx_)) return false;
                if (!read_byte(ref trade_ty, buf_, ref idx_)) return false;
                if (!read_byte(ref order, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_wstring(ref search, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                // A single bool sits between total_cnt and club_chip; it uses read_bool so its
                // width matches write_bool.
                if (!read_bool(ref is_chip_request_noti, buf_, ref idx_)) return false;
                if (!read_long(ref club_chip, buf_, ref idx_)) return false;
                // If read_list fails, the thirteen scalar fields already decoded remain set on
                // this object even though the method returns false.
                if (!read_list(ref data_list, buf_, ref idx_)) return false;
                // Passes when idx_ after the list has not passed the end of buf_; with idx_ equal
                // to buf_.Length the whole buffer was consumed.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the fourteen fields in exactly the order ReadContent reads them, with err_cd
            /// cast to int and trade_ty cast to byte.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_short(buffer, time_zone_minute)) return false;
                if (!write_time(buffer, start_time)) return false;
                if (!write_time(buffer, end_time)) return false;
                if (!write_byte(buffer, (byte)trade_ty)) return false;
                if (!write_byte(buffer, order)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                // search again uses the wide-string writer, matching read_wstring at the same
                // position in ReadContent.
                if (!write_wstring(buffer, search)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_bool(buffer, is_chip_request_noti)) return false;
                if (!write_long(buffer, club_chip)) return false;
                // The list goes last; a failure here leaves every scalar field already appended to
                // buffer.
                if (!write_list(buffer, data_list)) return false;
                return true;
            }
            /// <summary>
            /// Compares the thirteen scalar fields from err_cd through club_chip in declaration
            /// order, and stops at the first that differs.
            /// </summary>
            public bool is_same(ref P_Club_Trade_Record_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (time_zone_minute != rh_.time_zone_minute) return false;
                if (start_time != rh_.start_time) return false;
                if (end_time != rh_.end_time) return false;
                if (trade_ty != rh_.trade_ty) return false;
                if (order != rh_.order) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (search != rh_.search) return false;
                if (total_cnt != rh_.total_cnt) return false;
                if (is_chip_request_noti != rh_.is_chip_request_noti) return false;
                if (club_chip != rh_.club_chip) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_LIST_REQ (1)
        public class P_Club_Chip_Request_List_REQ : pk_encoder
        {
            /// <summary>
            /// Chip request list request carrying club_no, s_idx and page_size, three ints written
            /// and read in that order.
            /// </summary>
            public P_Club_Chip_Request_List_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_List_REQ);
            }
			
			public int club_no;
            public int s_idx;
            public int page_size;

            /// <summary>
            /// Reads the three ints in sequence and then applies the same end-of-buffer check as
            /// the other messages.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                // A buffer that is longer than the three ints still passes, because only an index
                // past the end is rejected.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes club_no, s_idx and page_size; the order must stay aligned with ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                return true;
            }
            /// <summary>
            /// Equal when club_no, s_idx and page_size all match, and false for a null rh_.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_List_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_LIST_RES (2)
        public class P_Club_Chip_Request_List_RES : pk_encoder
        {
            /// <summary>
            /// data_list starts as an empty list of lcs._s_club_chip_request_data, so the field is
            /// never null on a new instance.
            /// </summary>
            public P_Club_Chip_Request_List_RES()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_List_RES);
				
				data_list = new List<lcs._s_club_chip_request_data>();
            }
			
			/// <summary>
			/// err_cd travels as an int, like in the trade record response.
			/// </summary>
			public ls._e_err_t err_cd;
			public int club_no;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            /// <summary>
            /// club_balance and total_request_balance are both longs sent one after the other after
            /// total_cnt.
            /// </summary>
            public long club_balance;
            public long total_request_balance;
            /// <summary>
            /// last_chip_request_idx is an int placed before time_zone_minute. Unlike the trade
            /// record response, time_zone_minute comes near the end here, right before the list.
            /// </summary>
            public int last_chip_request_idx;
            public short time_zone_minute;
            public List<lcs._s_club_chip_request_data> data_list;

            /// <summary>
            /// Decodes err_cd, four ints (club_no, s_idx, page_size, total_cnt), two longs, one
            /// int, one short and then the list, in exactly that order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                if (!read_long(ref club_balance, buf_, ref idx_)) return false;
                if (!read_long(ref total_request_balance, buf_, ref idx_)) return false;
                if (!read_int(ref last_chip_request_idx, buf_, ref idx_)) return false;
                if (!read_short(ref time_zone_minute, buf_, ref idx_)) return false;
                // The list is read last; if it fails, the scalars decoded before it stay on the
                // object and false is returned.
                if (!read_list(ref data_list, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Mirrors ReadContent field for field; err_cd needs the (int) cast because it is an
            /// enum.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_long(buffer, club_balance)) return false;
                if (!write_long(buffer, total_request_balance)) return false;
                if (!write_int(buffer, last_chip_request_idx)) return false;
                if (!write_short(buffer, time_zone_minute)) return false;
                if (!write_list(buffer, data_list)) return false;
                return true;
            }
            /// <summary>
            /// Compares nine scalar fields from err_cd through time_zone_minute.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_List_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                if (club_balance != rh_.club_balance) return false;
                if (total_request_balance != rh_.total_request_balance) return false;
                if (last_chip_request_idx != rh_.last_chip_request_idx) return false;
                if (time_zone_minute != rh_.time_zone_minute) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_REQ (1)
        public class P_Club_Chip_Request_REQ : pk_encoder
        {
            /// <summary>
            /// Request carrying club_no, req_ty and req_balance, written and read in that order.
            /// </summary>
            public P_Club_Chip_Request_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_REQ);
            }
			
			public int club_no;
            /// <summary>
            /// req_ty is an enum sent as one byte, so its values must lie in 0 to 255.
            /// </summary>
            public club._e_chip_request req_ty;
            public long req_balance;

            /// <summary>
            /// Reads an int, a byte and a long, then checks that idx_ has not passed the end of
            /// buf_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_byte(ref req_ty, buf_, ref idx_)) return false;
                if (!read_long(ref req_balance, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes club_no, the byte-cast req_ty and req_balance, matching ReadContent's order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_byte(buffer, (byte)req_ty)) return false;
                if (!write_long(buffer, req_balance)) return false;
                return true;
            }
            /// <summary>
            /// Equal when club_no, req_ty and req_balance match; false for a null rh_ or the first
            /// difference.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (req_ty != rh_.req_ty) return false;
                if (req_balance != rh_.req_balance) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_RES (2)
        public class P_Club_Chip_Request_RES : pk_encoder
        {
            public P_Club_Chip_Request_RES()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_RES);
            }
			
			/// <summary>
			/// The response repeats the request's three fields, each after err_cd.
			/// </summary>
			public ls._e_err_t err_cd;
			public int club_no;
            public club._e_chip_request req_ty;
            public long req_balance;

            /// <summary>
            /// err_cd is read first as an int, then the same three fields as the request in the
            /// same order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_byte(ref req_ty, buf_, ref idx_)) return false;
                if (!read_long(ref req_balance, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes err_cd with an (int) cast, then club_no, req_ty as a byte and req_balance.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_byte(buffer, (byte)req_ty)) return false;
                if (!write_long(buffer, req_balance)) return false;
                return true;
            }
            /// <summary>
            /// Compares err_cd and the three request fields.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (req_ty != rh_.req_ty) return false;
                if (req_balance != rh_.req_balance) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_NOTI_INFO (3)
        public class P_Club_Chip_Request_Noti_INFO : pk_encoder
        {
            /// <summary>
            /// Notification message: _pk_type is set to res, and the payload is only club_no and
            /// req_ty, with no amount.
            /// </summary>
            public P_Club_Chip_Request_Noti_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Chip_Request_Noti_INFO);
            }
			
			public int club_no;
            public club._e_chip_request req_ty;

            /// <summary>
            /// Reads club_no then one byte for req_ty; the end check then accepts any remaining
            /// bytes.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_byte(ref req_ty, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the two fields in the same order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_byte(buffer, (byte)req_ty)) return false;
                return true;
            }
            /// <summary>
            /// Equal when club_no and req_ty match.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_Noti_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (req_ty != rh_.req_ty) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_APPROVE_REQ (1)
        public class P_Club_Chip_Request_Approve_REQ : pk_encoder
        {
            /// <summary>
            /// Approval request carrying club_no, is_apply_all, chip_request_idx and approve_ty, in
            /// that order.
            /// </summary>
            public P_Club_Chip_Request_Approve_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_Approve_REQ);
            }
			
			public int club_no;
            /// <summary>
            /// is_apply_all and chip_request_idx are both always encoded, so the layout is the same
            /// whether or not the flag is set, and chip_request_idx still takes its slot when
            /// is_apply_all is true.
            /// </summary>
            public bool is_apply_all;
            public int chip_request_idx;
            /// <summary>
            /// approve_ty is an enum sent as one byte, so its values must fit in 0 to 255.
            /// </summary>
            public club._e_approve approve_ty;

            /// <summary>
            /// Reads an int, a bool, an int and a byte, then applies the end-of-buffer check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_apply_all, buf_, ref idx_)) return false;
                if (!read_int(ref chip_request_idx, buf_, ref idx_)) return false;
                if (!read_byte(ref approve_ty, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the four fields in ReadContent's order, with approve_ty cast to byte.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_apply_all)) return false;
                if (!write_int(buffer, chip_request_idx)) return false;
                if (!write_byte(buffer, (byte)approve_ty)) return false;
                return true;
            }
            /// <summary>
            /// Compares all four fields, including chip_request_idx even when is_apply_all is set.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_Approve_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (is_apply_all != rh_.is_apply_all) return false;
                if (chip_request_idx != rh_.chip_request_idx) return false;
                if (approve_ty != rh_.approve_ty) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_APPROVE_RES (2)
        public class P_Club_Chip_Request_Approve_RES : pk_encoder
        {
            /// <summary>
            /// Response mirroring the approval request's four fields after an err_cd.
            /// </summary>
            public P_Club_Chip_Request_Approve_RES()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Chip_Request_Approve_RES);
            }
			
			public ls._e_err_t err_cd;
			public int club_no;
            public bool is_apply_all;
            public int chip_request_idx;
            public club._e_approve approve_ty;

            /// <summary>
            /// err_cd comes first, then the approval request's fields in their request order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_apply_all, buf_, ref idx_)) return false;
                if (!read_int(ref chip_request_idx, buf_, ref idx_)) return false;
                if (!read_byte(ref approve_ty, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes err_cd as an int, then the four approval fields in order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_apply_all)) return false;
                if (!write_int(buffer, chip_request_idx)) return false;
                if (!write_byte(buffer, (byte)approve_ty)) return false;
                return true;
            }
            /// <summary>
            /// Compares err_cd and the four approval fields.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_Approve_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (is_apply_all != rh_.is_apply_all) return false;
                if (chip_request_idx != rh_.chip_request_idx) return false;
                if (approve_ty != rh_.approve_ty) return false;
                return true;
            }
        };

        //CLUB_CHIP_REQUEST_APPROVE_INFO (3)
        public class P_Club_Chip_Request_Approve_INFO : pk_encoder
        {
            /// <summary>
            /// Info message, with _pk_type set to res, carrying club_no, req_ty, req_balance and
            /// approve_ty. Both enums are sent as single bytes.
            /// </summary>
            public P_Club_Chip_Request_Approve_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Chip_Request_Approve_INFO);
            }
			
			public int club_no;
            public club._e_chip_request req_ty;
            public long req_balance;
            public club._e_approve approve_ty;

            /// <summary>
            /// Reads an int, a byte, a long and a byte in that order; a failure at any step returns
            /// false with later fields untouched.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_byte(ref req_ty, buf_, ref idx_)) return false;
                if (!read_long(ref req_balance, buf_, ref idx_)) return false;
                if (!read_byte(ref approve_ty, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the same four fields in the same order, casting both enums to byte.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_byte(buffer, (byte)req_ty)) return false;
                if (!write_long(buffer, req_balance)) return false;
                if (!write_byte(buffer, (byte)approve_ty)) return false;
                return true;
            }
            /// <summary>
            /// Equal when club_no, req_ty, req_balance and approve_ty all match.
            /// </summary>
            public bool is_same(ref P_Club_Chip_Request_Approve_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (req_ty != rh_.req_ty) return false;
                if (req_balance != rh_.req_balance) return false;
                if (approve_ty != rh_.approve_ty) return false;
                return true;
            }
        };

        //CLUB_DATA_LIST_REQ (1)
        public class P_Club_Data_List_REQ : pk_encoder
        {
            /// <summary>
            /// Club data list request; from_date and to_date start as empty strings, so a new
            /// instance writes empty text instead of null.
            /// </summary>
            public P_Club_Data_List_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Data_List_REQ);

                from_date = "";
                to_date = "";
            }
			
			public int club_no;
            public int s_idx;
            public int page_size;
            /// <summary>
            /// from_date and to_date use the plain string helpers, not the wide-string ones used
            /// for search, and their text format is set by whoever fills them.
            /// </summary>
            public string from_date;
            public string to_date;

            /// <summary>
            /// Reads three ints (club_no, s_idx, page_size) and then the two date strings, in that
            /// order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_string(ref from_date, buf_, ref idx_)) return false;
                if (!read_string(ref to_date, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the ints first and the two strings last, matching ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_string(buffer, from_date)) return false;
                if (!write_string(buffer, to_date)) return false;
                return true;
            }
            /// <summary>
            /// Compares five fields; the date strings are compared by content through string ==.
            /// </summary>
            public bool is_same(ref P_Club_Data_List_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (from_date != rh_.from_date) return false;
                if (to_date != rh_.to_date) return false;
                return true;
            }
        };

        //CLUB_DATA_LIST_RES (2)
        public partial class P_Club_Data_List_RES : pk_encoder
        {
			/// <summary>
			/// Fields of the club data list response: an error code, club_no, paging values, two
			/// long totals, a time-zone value in minutes and a list of lcs.P_Data_Game entries.
			/// </summary>
			public ls._e_err_t err_cd;
			public int club_no;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            public long player_winnings;
            public long total_fee;
            public short time_zone_minute;
            /// <summary>
            /// This declaration has no initializer, so data_list is null until something assigns
            /// it.
            /// </summary>
            public List<lcs.P_Data_Game> data_list;
        };
    }
}
