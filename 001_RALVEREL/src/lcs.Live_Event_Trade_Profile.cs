/*
 * Defines the binary payloads for live events, tournament summaries, club and union chip trades,
 * chip requests, player labels and statistics, and ring and tournament results, all as nested
 * classes of lcs built on pk_encoder. Apart from the partial _s_level, which adds only a
 * comparison, every class follows one pattern. ReadContent pulls fields from a byte buffer at a
 * shared cursor idx_, WriteContent appends the same fields in the same order to an ArrayList, and
 * is_same compares two instances field by field. A class that holds a nested user record calls
 * that record's ReadContent, WriteContent and is_same at the matching position, so the nested
 * bytes sit inline in the stream. Reader and writer order, plus the choice of helper for each
 * field, together form the wire layout, and both sides must change together.
 */
using hs_network;
using System.Collections;
using RALVEREL;
using System.Net.Sockets;
using Newtonsoft.Json;

namespace RALVEREL
{
    public partial class lcs
    {
        //-------------------------------------------------------------------------
        #region blind_level_info
        public partial class _s_level : pk_encoder
        {
            //-----------------------------------
            public bool is_same(ref _s_level rh_, bool eable_list_ = false)
            {
                // A null right-hand side is never equal. After that the five fields are checked in
                // the order level, sb, bb, ante, interval, and the first difference returns false
                // without looking at the rest.
                if (rh_ == null)
                {
                    return false;
                }

                if (level != rh_.level)
                {
                    return false;
                }
                if (sb != rh_.sb)
                {
                    return false;
                }
                if (bb != rh_.bb)
                {
                    return false;
                }
                if (ante != rh_.ante)
                {
                    return false;
                }
                if (interval != rh_.interval)
                {
                    return false;
                }


                // Reached only when all five compared fields match. Any field of _s_level outside
                // these five does not affect the result.
                return true;
            }
        }
        #endregion

        //-------------------------------------------------------------------------
        #region live_event_data
        public class _s_live_event : pk_encoder
        {
            /// <summary>
            /// _s_live_event is a fixed four-field record: two ints followed by two longs. The
            /// constructor sets _pk_type to _e_packet_type._max, the value every constructor in
            /// this file assigns, so _pk_type does not tell these records apart.
            /// </summary>
            public _s_live_event()
            {
                _pk_type = _e_packet_type._max;
            }

            /// <summary>
            /// type and type_value are plain ints. The code gives them no meaning beyond reading,
            /// writing and comparing them by value.
            /// </summary>
            public int type;
            public int type_value;
            /// <summary>
            /// The times here go through read_long and write_long. P_Live_Event_Info uses read_time
            /// and write_time for its times instead, so the two records encode times through
            /// different helpers, and code must not move one to the other's helpers.
            /// </summary>
            public long start_time;
            public long end_time;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Fields are consumed in the order type, type_value, start_time, end_time,
                // matching WriteContent exactly. The method returns false at the first failed
                // read. Fields after that point keep whatever values they held before the call.
                if (read_int(ref type, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_int(ref type_value, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref start_time, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref end_time, buf_, ref idx_) == false)
                {
                    return false;
                }

                // idx_ equal to buf_.Length means the record ended exactly at the buffer's end and
                // is accepted. For a 24-byte buffer, an index of 24 passes and 25 fails. Because
                // idx_ is passed by ref, a caller decoding several records back to back continues
                // from where this one stopped.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Fields are appended in the same order ReadContent reads them. A false from any
                // helper stops the write at once, and the later fields are not written.
                if (write_int(buffer, type) == false)
                {
                    return false;
                }


                if (write_int(buffer, type_value) == false)
                {
                    return false;
                }


                if (write_long(buffer, start_time) == false)
                {
                    return false;
                }


                if (write_long(buffer, end_time) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref _s_live_event rh_, bool eable_list_ = false)
            {
                // Null gives false. Otherwise the four fields are compared in wire order, and any
                // single difference, for example only end_time, makes the records unequal.
                if (rh_ == null)
                {
                    return false;
                }

                if (type != rh_.type)
                {
                    return false;
                }
                if (type_value != rh_.type_value)
                {
                    return false;
                }
                if (start_time != rh_.start_time)
                {
                    return false;
                }
                if (end_time != rh_.end_time)
                {
                    return false;
                }


                return true;
            }
        }
        #endregion


        //-------------------------------------------------------------------------
        #region tour_struct
        public class _s_tour_struct : pk_encoder
        {
            /// <summary>
            /// The constructor sets tour_name to "" so the string field holds a value before any
            /// read. Two freshly built instances therefore compare equal in is_same.
            /// </summary>
            public _s_tour_struct()
            {
                _pk_type = _e_packet_type._max;
                tour_name = "";
            }

            public int tour_no;
            public long start_time;
            public long prize_pool;
            public long buyin;
            public long fee;
            /// <summary>
            /// tour_name is the record's only string and uses the wstring helpers on both sides.
            /// is_same compares it with the C# string operator, which compares contents, so "" and
            /// null count as different.
            /// </summary>
            public string  tour_name;
            /// <summary>
            /// is_final is a bool and step_depth an int. Both are read and written after tour_name,
            /// so they sit behind the variable-length string in the payload.
            /// </summary>
            public bool is_final;
            public int step_depth;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is tour_no, start_time, prize_pool, buyin, fee, tour_name,
                // is_final, step_depth. The four long amounts lie between the int header and the
                // string, and the reader relies on WriteContent keeping this exact sequence.
                if (read_int(ref tour_no, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref start_time, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref prize_pool, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref buyin, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref fee, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref tour_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_bool(ref is_final, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_int(ref step_depth, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Same end check as the other records: the record may end at the buffer's end but
                // not past it.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Mirrors ReadContent field for field. Inserting a field here without the matching
                // read shifts every following field for the reader.
                if (write_int(buffer, tour_no) == false)
                {
                    return false;
                }


                if (write_long(buffer, start_time) == false)
                {
                    return false;
                }


                if (write_long(buffer, prize_pool) == false)
                {
                    return false;
                }


                if (write_long(buffer, buyin) == false)
                {
                    return false;
                }


                if (write_long(buffer, fee) == false)
                {
                    return false;
                }


                // write_wstring here pairs with read_wstring in ReadContent. Using the plain
                // string helper on only one side would misread tour_name and everything after it.
                if (write_wstring(buffer, tour_name) == false)
                {
                    return false;
                }


                if (write_bool(buffer, is_final) == false)
                {
                    return false;
                }


                if (write_int(buffer, step_depth) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref _s_tour_struct rh_, bool eable_list_ = false)
            {
                // Null gives false. Otherwise all eight fields are compared in wire order,
                // including the string by content.
                if (rh_ == null)
                {
                    return false;
                }

                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (start_time != rh_.start_time)
                {
                    return false;
                }
                if (prize_pool != rh_.prize_pool)
                {
                    return false;
                }
                if (buyin != rh_.buyin)
                {
                    return false;
                }
                if (fee != rh_.fee)
                {
                    return false;
                }
                // This compares the string contents ordinally. Two names that differ only in
                // letter case are unequal.
                if (tour_name != rh_.tour_name)
                {
                    return false;
                }
                if (is_final != rh_.is_final)
                {
                    return false;
                }
                if (step_depth != rh_.step_depth)
                {
                    return false;
                }


                return true;
            }
        }
        #endregion


        //-------------------------------------------------------------------------
        #region live_event_table_info

        public class P_Live_Event_Info:pk_encoder
        {
            /// <summary>
            /// P_Live_Event_Info starts all four strings as "", so a new instance has no null
            /// string fields.
            /// </summary>
            public P_Live_Event_Info()
            {
                _pk_type = _e_packet_type._max;
                brand = "";
                event_name = "";
                img = "";
                venue = "";
            }

            /// <summary>
            /// brand, event_name and venue use the wstring helpers, while img uses read_string and
            /// write_string. Each string field must keep its own helper pair on both sides.
            /// </summary>
            public string brand;
            public string event_name;
            public string img;
            public string venue;

            /// <summary>
            /// curr_symbol is read with read_byte and written with a (byte) cast, so it occupies
            /// one byte on the wire. Only enum values 0 through 255 round-trip.
            /// </summary>
            public _e_currency_symbol curr_symbol;


            /// <summary>
            /// These times use read_time and write_time rather than the long helpers used for the
            /// times in _s_live_event.
            /// </summary>
            public long start_time;
            public long end_time;

            /// <summary>
            /// my_passport_value is a long and is the last field in the payload, after the two
            /// times.
            /// </summary>
            public long my_passport_value;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is brand, event_name, img, venue, curr_symbol, start_time,
                // end_time, my_passport_value. Neighbouring fields use different helpers (wstring,
                // string, byte, time, long), so a wrong helper at any position corrupts everything
                // after it.
                if (read_wstring(ref brand, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref event_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_string(ref img, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref venue, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref curr_symbol, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_time(ref start_time, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_time(ref end_time, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref my_passport_value, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Accepts the record only if the cursor did not run past the buffer.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_wstring(buffer, brand) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, event_name) == false)
                {
                    return false;
                }


                // img goes out through write_string to match read_string on the reading side,
                // unlike the wide-string fields around it.
                if (write_string(buffer, img) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, venue) == false)
                {
                    return false;
                }


                // The enum is narrowed to one byte to match read_byte in ReadContent.
                if (write_byte(buffer, (byte)curr_symbol) == false)
                {
                    return false;
                }


                // write_time pairs with read_time for both start_time and end_time. Switching
                // either to write_long changes the encoding the reader expects.
                if (write_time(buffer, start_time) == false)
                {
                    return false;
                }


                if (write_time(buffer, end_time) == false)
                {
                    return false;
                }


                if (write_long(buffer, my_passport_value) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Live_Event_Info rh_, bool eable_list_ = false)
            {
                // Null gives false. Otherwise all eight fields are compared in wire order, with
                // strings compared by content and the enum by value.
                if (rh_ == null)
                {
                    return false;
                }

                if (brand != rh_.brand)
                {
                    return false;
                }
                if (event_name != rh_.event_name)
                {
                    return false;
                }
                if (img != rh_.img)
                {
                    return false;
                }
                if (venue != rh_.venue)
                {
                    return false;
                }
                if (curr_symbol != rh_.curr_symbol)
                {
                    return false;
                }
                if (start_time != rh_.start_time)
                {
                    return false;
                }
                if (end_time != rh_.end_time)
                {
                    return false;
                }
                if (my_passport_value != rh_.my_passport_value)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion


        //-------------------------------------------------------------------------
        #region club_packet
        //-------------------------------------------------------------------------
        #region trade_info
        //-----------------------------------
        public class _s_club_trade_data : pk_encoder
        {
            /// <summary>
            /// _s_club_trade_data creates manager and member here because ReadContent, WriteContent
            /// and is_same call methods on them directly. If either field were null, those calls
            /// would throw NullReferenceException.
            /// </summary>
            public _s_club_trade_data()
            {
                _pk_type = _e_packet_type._max;
                manager = new lcs_base.P_CLUB_VIEW_USER_DATA();
                member = new lcs_base.P_CLUB_VIEW_USER_DATA();
            }

            /// <summary>
            /// manager and member are full nested lcs_base.P_CLUB_VIEW_USER_DATA records. Their
            /// encoded bytes come first in this payload, manager before member.
            /// </summary>
            public lcs_base.P_CLUB_VIEW_USER_DATA manager;
            public lcs_base.P_CLUB_VIEW_USER_DATA member;
            public long date;
            /// <summary>
            /// trade_ty is an enum carried as a single byte: it is read with read_byte and written
            /// with a (byte) cast.
            /// </summary>
            public RALVEREL.club._e_trade trade_ty;
            public bool is_agent_balance;
            /// <summary>
            /// change_balance and plus_or_minus are read, written and compared as separate fields.
            /// Nothing in this class combines them into one signed amount.
            /// </summary>
            public long change_balance;
            public byte plus_or_minus;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Each nested record decodes itself using the same idx_, so after manager returns,
                // idx_ points at member's first byte. A failure inside either nested read ends
                // this read with false.
                if (manager.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (member.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_time(ref date, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref trade_ty, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_bool(ref is_agent_balance, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref change_balance, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref plus_or_minus, buf_, ref idx_) == false)
                {
                    return false;
                }

                // The end check covers the whole record, including both nested user records read
                // before it.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes in the order manager, member, date, trade_ty, is_agent_balance,
                // change_balance, plus_or_minus. This is the same sequence ReadContent reads.
                if (manager.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (member.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (write_time(buffer, date) == false)
                {
                    return false;
                }


                // The byte cast pairs with read_byte for trade_ty.
                if (write_byte(buffer, (byte)trade_ty) == false)
                {
                    return false;
                }


                if (write_bool(buffer, is_agent_balance) == false)
                {
                    return false;
                }


                if (write_long(buffer, change_balance) == false)
                {
                    return false;
                }


                if (write_byte(buffer, plus_or_minus) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref _s_club_trade_data rh_, bool eable_list_= false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // eable_list_ is passed unchanged into the nested is_same calls, so the caller's
                // choice reaches both user records. The remaining fields are compared directly.
                if (!manager.is_same(ref rh_.manager, eable_list_))
                {
                    return false;
                }
                if (!member.is_same(ref rh_.member, eable_list_))
                {
                    return false;
                }
                if (date != rh_.date)
                {
                    return false;
                }
                if (trade_ty != rh_.trade_ty)
                {
                    return false;
                }
                if (is_agent_balance != rh_.is_agent_balance)
                {
                    return false;
                }
                if (change_balance != rh_.change_balance)
                {
                    return false;
                }
                if (plus_or_minus != rh_.plus_or_minus)
                {
                    return false;
                }


                return true;
            }
        }
        #endregion

        //-------------------------------------------------------------------------

        public class P_Union_Trade_Data : pk_encoder
        {
            /// <summary>
            /// P_Union_Trade_Data holds one nested manager record. Unlike _s_club_trade_data, the
            /// member side is stored as separate flattened fields rather than a second nested
            /// record. All six member strings start as "".
            /// </summary>
            public P_Union_Trade_Data()
            {
                _pk_type = _e_packet_type._max;
                manager = new lcs_base.P_CLUB_VIEW_USER_DATA();                
                member_club_name = "";
                member_user_id = "";
                member_user_name = "";
                member_country_code = "";
                member_user_img = "";
                member_user_img_prev = "";
            }

            /// <summary>
            /// manager is created in the constructor so the nested read, write and compare calls
            /// never run on null.
            /// </summary>
            public lcs_base.P_CLUB_VIEW_USER_DATA manager;

            /// <summary>
            /// member_club_name and member_user_name use the wstring helpers. member_user_id,
            /// member_country_code and both image fields use the plain string helpers. Reader and
            /// writer must agree on the helper for each field.
            /// </summary>
            public string member_club_name;
            public string member_user_id;
            public string member_user_name;
            public string member_country_code;
            /// <summary>
            /// member_user_membership travels as one byte, read with read_byte and written with a
            /// (byte) cast.
            /// </summary>
            public RALVEREL._e_user_membership member_user_membership;            
            public string member_user_img;            
            public string member_user_img_prev;

            /// <summary>
            /// date uses the time helpers, and trade_ty is a one-byte enum, as in
            /// _s_club_trade_data.
            /// </summary>
            public long date;
            public RALVEREL.club._e_trade trade_ty;

            /// <summary>
            /// This record has change_balance but no is_agent_balance or plus_or_minus. Its bytes
            /// therefore do not match _s_club_trade_data even where field names overlap.
            /// </summary>
            public long change_balance;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is manager, member_club_name, member_user_id, member_user_name,
                // member_country_code, member_user_membership, member_user_img,
                // member_user_img_prev, date, trade_ty, change_balance. Any failure returns false.
                if (manager.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref member_club_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_string(ref member_user_id, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref member_user_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_string(ref member_country_code, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref member_user_membership, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_string(ref member_user_img, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_string(ref member_user_img_prev, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_time(ref date, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref trade_ty, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref change_balance, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Accepts the record only if the cursor stayed within the buffer after all eleven
                // parts were read.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Mirrors ReadContent, starting with the nested manager record so its bytes come
                // before the flattened member fields.
                if (manager.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, member_club_name) == false)
                {
                    return false;
                }


                if (write_string(buffer, member_user_id) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, member_user_name) == false)
                {
                    return false;
                }


                if (write_string(buffer, member_country_code) == false)
                {
                    return false;
                }


                // The enum is narrowed to a byte to match read_byte.
                if (write_byte(buffer, (byte)member_user_membership) == false)
                {
                    return false;
                }


                if (write_string(buffer, member_user_img) == false)
                {
                    return false;
                }


                if (write_string(buffer, member_user_img_prev) == false)
                {
                    return false;
                }


                if (write_time(buffer, date) == false)
                {
                    return false;
                }


                if (write_byte(buffer, (byte)trade_ty) == false)
                {
                    return false;
                }


                if (write_long(buffer, change_balance) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Union_Trade_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // The nested manager comparison receives eable_list_. The flattened member fields
                // are then compared one by one.
                if (!manager.is_same(ref rh_.manager, eable_list_))
                {
                    return false;
                }
                if (member_club_name != rh_.member_club_name)
                {
                    return false;
                }
                if (member_user_id != rh_.member_user_id)
                {
                    return false;
                }
                if (member_user_name != rh_.member_user_name)
                {
                    return false;
                }
                if (member_country_code != rh_.member_country_code)
                {
                    return false;
                }
                if (member_user_membership != rh_.member_user_membership)
                {
                    return false;
                }
                // Both image fields are compared. A change to only member_user_img_prev is enough
                // to make the records unequal.
                if (member_user_img != rh_.member_user_img)
                {
                    return false;
                }
                if (member_user_img_prev != rh_.member_user_img_prev)
                {
                    return false;
                }
                if (date != rh_.date)
                {
                    return false;
                }
                if (trade_ty != rh_.trade_ty)
                {
                    return false;
                }
                if (change_balance != rh_.change_balance)
                {
                    return false;
                }

                return true;
            }
        }

        //-------------------------------------------------------------------------

        #region chip_request_info
        //-----------------------------------
        public class _s_club_chip_request_data : pk_encoder
        {
            /// <summary>
            /// _s_club_chip_request_data creates member before use. Note that member is an
            /// lcs_base.P_CLUB_USER_DATA, not the P_CLUB_VIEW_USER_DATA type used by the trade
            /// records, so its nested encoding may differ.
            /// </summary>
            public _s_club_chip_request_data()
            {
                _pk_type = _e_packet_type._max;
                member = new lcs_base.P_CLUB_USER_DATA();
            }

            /// <summary>
            /// chip_request_idx comes first in the payload, ahead of the nested member record.
            /// </summary>
            public int chip_request_idx;
            public lcs_base.P_CLUB_USER_DATA member;
            public long date;
            /// <summary>
            /// req_ty is a one-byte enum, read with read_byte and written with a (byte) cast.
            /// </summary>
            public RALVEREL.club._e_chip_request req_ty;
            public long req_balance;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is chip_request_idx, member, date, req_ty, req_balance. The
                // nested member advances the same idx_, so date starts wherever member's bytes
                // end.
                if (read_int(ref chip_request_idx, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (member.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_time(ref date, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref req_ty, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref req_balance, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Final bound check on the shared cursor after the nested record and the trailing
                // fields.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Same order as ReadContent. The int index is written before the nested member
                // record.
                if (write_int(buffer, chip_request_idx) == false)
                {
                    return false;
                }


                if (member.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (write_time(buffer, date) == false)
                {
                    return false;
                }


                if (write_byte(buffer, (byte)req_ty) == false)
                {
                    return false;
                }


                if (write_long(buffer, req_balance) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref _s_club_chip_request_data rh_, bool eable_list_= false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (chip_request_idx != rh_.chip_request_idx)
                {
                    return false;
                }
                // eable_list_ reaches the nested member comparison. chip_request_idx is checked
                // first, so two requests with different indexes differ regardless of their
                // members.
                if (!member.is_same(ref rh_.member, eable_list_))
                {
                    return false;
                }
                if (date != rh_.date)
                {
                    return false;
                }
                if (req_ty != rh_.req_ty)
                {
                    return false;
                }
                if (req_balance != rh_.req_balance)
                {
                    return false;
                }


                return true;
            }
        }
        #endregion
        #endregion

        //-------------------------------------------------------------------------
        #region profile

        public class P_Profile_Label : pk_encoder
        {
            /// <summary>
            /// P_Profile_Label pairs a one-byte number with a wide-string name. The name starts as
            /// "".
            /// </summary>
            public P_Profile_Label()
            {
                _pk_type = _e_packet_type._max;
                label_name = "";
            }

            /// <summary>
            /// label_num is a byte, so it ranges from 0 to 255. P_Profile_Player_Label carries a
            /// field of the same name and width.
            /// </summary>
            public byte label_num;
            public string label_name;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads label_num, then label_name, matching WriteContent.
                if (read_byte(ref label_num, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref label_name, buf_, ref idx_) == false)
                {
                    return false;
                }

                // The label is accepted only if the cursor did not pass the buffer's end.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // The byte goes out before the name, the same order ReadContent expects.
                if (write_byte(buffer, label_num) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, label_name) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Profile_Label rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // Both the number and the name must match for the labels to be equal.
                if (label_num != rh_.label_num)
                {
                    return false;
                }
                if (label_name != rh_.label_name)
                {
                    return false;
                }

                return true;
            }
        }

        //-------------------------------------------------------------------------

        public class P_Profile_Player_Label : pk_encoder
        {
            /// <summary>
            /// P_Profile_Player_Label is a fixed-size record with no strings: a long user_no, a
            /// byte label_num and a bool is_exist_note.
            /// </summary>
            public P_Profile_Player_Label()
            {
                _pk_type = _e_packet_type._max;
            }

            public long user_no;
            public byte label_num;
            public bool is_exist_note;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads user_no, label_num, is_exist_note in that order.
                if (read_long(ref user_no, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref label_num, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_bool(ref is_exist_note, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Same bound check as the other records.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the three fields in the order ReadContent reads them.
                if (write_long(buffer, user_no) == false)
                {
                    return false;
                }


                if (write_byte(buffer, label_num) == false)
                {
                    return false;
                }


                if (write_bool(buffer, is_exist_note) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Profile_Player_Label rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // Compares all three fields in wire order.
                if (user_no != rh_.user_no)
                {
                    return false;
                }
                if (label_num != rh_.label_num)
                {
                    return false;
                }
                if (is_exist_note != rh_.is_exist_note)
                {
                    return false;
                }


                return true;
            }
        }

        //-------------------------------------------------------------------------

        public class P_Profile_Player_Statistics : pk_encoder
        {
            /// <summary>
            /// P_Profile_Player_Statistics holds an int count and three ushort values, with no
            /// nested records or strings.
            /// </summary>
            public P_Profile_Player_Statistics()
            {
                _pk_type = _e_packet_type._max;
            }

            /// <summary>
            /// Each ushort holds 0 to 65535. The code stores and transmits these values as given
            /// and does no scaling or rounding.
            /// </summary>
            public int hand_cnt;
            public ushort vpip_bps;
            public ushort per_bps;
            public ushort win_bps;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is hand_cnt, vpip_bps, per_bps, win_bps.
                // P_Profile_Self_Statistics opens with the same four helpers in the same order, so
                // both payloads share this leading layout.
                if (read_int(ref hand_cnt, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref vpip_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref per_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref win_bps, buf_, ref idx_) == false)
                {
                    return false;
                }

                // The record is accepted only if the cursor stayed within the buffer.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Mirrors ReadContent: one int followed by three ushorts.
                if (write_int(buffer, hand_cnt) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, vpip_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, per_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, win_bps) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Profile_Player_Statistics rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // All four values must match. hand_cnt is compared first.
                if (hand_cnt != rh_.hand_cnt)
                {
                    return false;
                }
                if (vpip_bps != rh_.vpip_bps)
                {
                    return false;
                }
                if (per_bps != rh_.per_bps)
                {
                    return false;
                }
                if (win_bps != rh_.win_bps)
                {
                    return false;
                }


                return true;
            }
        }

        //-------------------------------------------------------------------------

        public class P_Profile_Self_Statistics : pk_encoder
        {
            /// <summary>
            /// P_Profile_Self_Statistics repeats the four fields of P_Profile_Player_Statistics and
            /// adds four more ushort fields after them.
            /// </summary>
            public P_Profile_Self_Statistics()
            {
                _pk_type = _e_packet_type._max;
            }

            public int hand_cnt;
            public ushort vpip_bps;
            public ushort per_bps;
            public ushort win_bps;
            /// <summary>
            /// cbet_bps, n3bet_bps, wtsd_bps and wssd_bps follow win_bps on the wire. Each has the
            /// same 0 to 65535 range.
            /// </summary>
            public ushort cbet_bps;
            public ushort n3bet_bps;
            public ushort wtsd_bps;
            public ushort wssd_bps;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reads hand_cnt and seven ushorts in declaration order. The first four reads
                // match P_Profile_Player_Statistics exactly.
                if (read_int(ref hand_cnt, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref vpip_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref per_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref win_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                // The four extra fields begin here. Reading this payload as
                // P_Profile_Player_Statistics would stop before them and leave their bytes unread.
                if (read_ushort(ref cbet_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref n3bet_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref wtsd_bps, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_ushort(ref wssd_bps, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Same bound check, applied after all eight fields.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the eight fields in the same order ReadContent reads them.
                if (write_int(buffer, hand_cnt) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, vpip_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, per_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, win_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, cbet_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, n3bet_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, wtsd_bps) == false)
                {
                    return false;
                }


                if (write_ushort(buffer, wssd_bps) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Profile_Self_Statistics rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // Compares all eight fields in wire order. Any single difference returns false.
                if (hand_cnt != rh_.hand_cnt)
                {
                    return false;
                }
                if (vpip_bps != rh_.vpip_bps)
                {
                    return false;
                }
                if (per_bps != rh_.per_bps)
                {
                    return false;
                }
                if (win_bps != rh_.win_bps)
                {
                    return false;
                }
                if (cbet_bps != rh_.cbet_bps)
                {
                    return false;
                }
                if (n3bet_bps != rh_.n3bet_bps)
                {
                    return false;
                }
                if (wtsd_bps != rh_.wtsd_bps)
                {
                    return false;
                }
                if (wssd_bps != rh_.wssd_bps)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion

        //-------------------------------------------------------------------------
        #region game_result
        public class P_Game_Result_Ring : pk_encoder
        {
            /// <summary>
            /// P_Game_Result_Ring creates ud here and sets club_name to "", so nested calls and
            /// string comparisons never meet null on a fresh instance.
            /// </summary>
            public P_Game_Result_Ring()
            {
                _pk_type = _e_packet_type._max;
                ud = new lcs_base.P_User_Data_A();
                club_name = "";
            }

            /// <summary>
            /// ud is a nested lcs_base.P_User_Data_A record. Its bytes lead the payload.
            /// </summary>
            public lcs_base.P_User_Data_A ud;
            public string club_name;
            /// <summary>
            /// buyin_total and winnings are two independent longs. The class stores and compares
            /// them but derives nothing from them.
            /// </summary>
            public long buyin_total;
            public long winnings;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The order is ud, club_name, buyin_total, winnings. ud advances the shared idx_
                // before club_name is read.
                if (ud.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref club_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref buyin_total, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref winnings, buf_, ref idx_) == false)
                {
                    return false;
                }

                // Bound check on the cursor after the nested user record and three fields.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes the nested ud record first, then the remaining three fields in the order
                // ReadContent reads them.
                if (ud.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, club_name) == false)
                {
                    return false;
                }


                if (write_long(buffer, buyin_total) == false)
                {
                    return false;
                }


                if (write_long(buffer, winnings) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Game_Result_Ring rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // eable_list_ is passed into the nested user comparison before the scalar fields
                // are compared.
                if (!ud.is_same(ref rh_.ud, eable_list_))
                {
                    return false;
                }
                if (club_name != rh_.club_name)
                {
                    return false;
                }
                if (buyin_total != rh_.buyin_total)
                {
                    return false;
                }
                if (winnings != rh_.winnings)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Encodes one tournament result. It shares the P_Game_Result_Ring layout up to club_name
        /// and then adds rank, prize, bounty_prize, entry_no, multiday_next_step, stack_bounty and
        /// satellite_top_title in that order. As in the other records, ReadContent and WriteContent
        /// must keep identical order and helpers, and is_same compares every field, forwarding
        /// eable_list_ to the nested ud.
        /// </summary>
        public class P_Game_Result_Tour : pk_encoder
        {
            public P_Game_Result_Tour()
            {
                _pk_type = _e_packet_type._max;
                // ud is created and both strings start as "", so the nested calls and string
                // comparisons have values to work with.
                ud = new lcs_base.P_User_Data_A();
                club_name = "";
                satellite_top_title = "";
            }

            public lcs_base.P_User_Data_A ud;
            public string club_name;
            /// <summary>
            /// rank is an int, while prize and bounty_prize are separate longs that the class never
            /// adds together.
            /// </summary>
            public int rank;
            public long prize;
            public long bounty_prize;
            /// <summary>
            /// entry_no is a byte, limited to 0 to 255.
            /// </summary>
            public byte entry_no;
            /// <summary>
            /// multiday_next_step is an enum carried as one byte, like the other enums in this
            /// file.
            /// </summary>
            public RALVEREL.tour._e_multiday_step multiday_next_step;
            public long stack_bounty;
            /// <summary>
            /// satellite_top_title is the last field and the only string after the numeric block.
            /// It uses the wstring helpers.
            /// </summary>
            public string satellite_top_title;

            //-----------------------------------
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The read order is ud, club_name, rank, prize, bounty_prize, entry_no,
                // multiday_next_step, stack_bounty, satellite_top_title. Reading fails at the
                // first helper that returns false.
                if (ud.ReadContent(buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref club_name, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_int(ref rank, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref prize, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref bounty_prize, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_byte(ref entry_no, buf_, ref idx_) == false)
                {
                    return false;
                }
                // Reads the enum through read_byte, matching the (byte) cast in WriteContent.
                if (read_byte(ref multiday_next_step, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_long(ref stack_bounty, buf_, ref idx_) == false)
                {
                    return false;
                }
                if (read_wstring(ref satellite_top_title, buf_, ref idx_) == false)
                {
                    return false;
                }

                // The result is accepted only if the cursor has not passed the buffer's end.
                if (idx_ <= buf_.Length)
                {
                    return true;
                }
                return false;
            }
            //-----------------------------------
            public override bool WriteContent(ArrayList buffer)
            {
                // Writes ud first, then the remaining fields in the same sequence ReadContent
                // reads them.
                if (ud.WriteContent(buffer) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, club_name) == false)
                {
                    return false;
                }


                if (write_int(buffer, rank) == false)
                {
                    return false;
                }


                if (write_long(buffer, prize) == false)
                {
                    return false;
                }


                if (write_long(buffer, bounty_prize) == false)
                {
                    return false;
                }


                if (write_byte(buffer, entry_no) == false)
                {
                    return false;
                }


                // Narrows the enum to one byte to match read_byte.
                if (write_byte(buffer, (byte)multiday_next_step) == false)
                {
                    return false;
                }


                if (write_long(buffer, stack_bounty) == false)
                {
                    return false;
                }


                if (write_wstring(buffer, satellite_top_title) == false)
                {
                    return false;
                }

                return true;
            }

            //-----------------------------------
            public bool is_same(ref P_Game_Result_Tour rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                // The nested user comparison receives eable_list_. The eight scalar fields are
                // then compared in wire order.
                if (!ud.is_same(ref rh_.ud, eable_list_))
                {
                    return false;
                }
                if (club_name != rh_.club_name)
                {
                    return false;
                }
                if (rank != rh_.rank)
                {
                    return false;
                }
                if (prize != rh_.prize)
                {
                    return false;
                }
                if (bounty_prize != rh_.bounty_prize)
                {
                    return false;
                }
                if (entry_no != rh_.entry_no)
                {
                    return false;
                }
                if (multiday_next_step != rh_.multiday_next_step)
                {
                    return false;
                }
                if (stack_bounty != rh_.stack_bounty)
                {
                    return false;
                }
                // The trailing title is compared by content, so "" and null differ here as well.
                if (satellite_top_title != rh_.satellite_top_title)
                {
                    return false;
                }

                return true;
            }
        }
        #endregion
    }
}
