//---------------------------
//* Service Doc from script *
//---------------------------

using System.Collections;
using System.Collections.Generic;

using hs_network;

namespace RALVEREL
{
    public partial class lcs_club
    {
        // 자료를 엑스포트 한다. (비동기)
        public partial class P_Club_Data_Export_EMail_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Decodes the body in the same order WriteContent below encodes it: error code, club
            /// number, then email. Each read helper takes idx_ by ref and moves it past the value
            /// it consumed, so the position threads from one call to the next and the caller ends
            /// up with the index just after this body. The first failing read returns false at
            /// once, and any fields decoded before it keep their new values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The error code is read straight into the enum type with read_int, while
                // WriteContent casts it to int on the way out, so both sides treat it as an
                // int-encoded field.
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                // The email goes through read_string, paired with write_string in WriteContent; if
                // one side switched to the wstring helpers, this field would no longer decode, and
                // any field after it would be misread.
                if (false == hs_network.pk_encoder.read_string(ref this.email, buf_, ref idx_)) { return false; }
                // Final guard after all fields succeed: the body is rejected if the cursor has
                // moved beyond the end of the buffer. Ending exactly at buf_.Length is accepted,
                // so with a 10-byte buffer idx_ at 10 passes and idx_ at 11 fails.
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Appends the three fields to the shared ArrayList in exactly the order ReadContent
            /// consumes them. Reordering, adding or dropping a write here without the same change
            /// in ReadContent breaks decoding on the receiving side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_string(buffer, this.email)) { return false; }
                return true;
            }

            /// <summary>
            /// Field-by-field equality that returns false for a null argument instead of throwing.
            /// The string field is compared with !=, which in C# compares contents, not references,
            /// so two separately built packets with the same text match.
            /// </summary>
            public bool is_same(ref P_Club_Data_Export_EMail_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.email != rh_.email) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트 한다. (비동기)
        public class P_Club_Data_Export_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Sent first in the body, before the strings.
            /// </summary>
            public int club_no; // : 클럽번호
            /// <summary>
            /// Encoded with write_string; the constructor starts it as an empty string, not null.
            /// </summary>
            public string email;
            /// <summary>
            /// The two range bounds are plain strings; nothing in this class parses or validates
            /// them, so whatever text the caller sets is sent as is.
            /// </summary>
            public string from_date;
            public string to_date;
            /// <summary>
            /// Encoded with write_short, so the value must fit the short range of -32768 to 32767.
            /// </summary>
            public short time_zone_minute;
            /// <summary>
            /// Each of the six sel_ flags is its own bool on the wire, in declaration order;
            /// ReadContent, WriteContent and is_same all walk them in this same order.
            /// </summary>
            public bool sel_club_member_balance;
            public bool sel_trade_record;
            public bool sel_diamond_statement;
            public bool sel_union_data;
            public bool sel_union_member_balance;
            public bool sel_leaderboard_result;

            /// <summary>
            /// Marks the packet as a request and binds it to the Club_Data_Export_REQ identifier
            /// through set. The three strings start empty rather than null, so a packet written
            /// before the caller fills them still has a value in every string field.
            /// </summary>
            public P_Club_Data_Export_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Data_Export_REQ);

                email = "";
                from_date = "";
                to_date = "";
            }

            /// <summary>
            /// Reads the eleven body fields in declaration order: the club number, three strings,
            /// the short offset, then the six flags. A failure at any step returns false with the
            /// earlier fields already overwritten, so a half-decoded instance should not be reused
            /// as if it were whole.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_string(ref this.email, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_string(ref this.from_date, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_string(ref this.to_date, buf_, ref idx_)) { return false; }
                // Uses read_short to match write_short in WriteContent; reading it with a
                // different helper would break the agreement with the writer and misplace every
                // flag that follows.
                if (false == hs_network.pk_encoder.read_short<short>(ref this.time_zone_minute, buf_, ref idx_)) { return false; }
                // The flags have no tags on the wire, only position. Swapping two of these reads
                // keeps the layout valid but silently exchanges the two selections.
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_club_member_balance, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_trade_record, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_diamond_statement, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_union_data, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_union_member_balance, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_bool(ref this.sel_leaderboard_result, buf_, ref idx_)) { return false; }
                // Runs only after all eleven reads have succeeded.
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent field for field. The first failing write returns false, and the
            /// values appended before it stay in buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_string(buffer, this.email)) { return false; }
                if (false == hs_network.pk_encoder.write_string(buffer, this.from_date)) { return false; }
                if (false == hs_network.pk_encoder.write_string(buffer, this.to_date)) { return false; }
                if (false == hs_network.pk_encoder.write_short(buffer, this.time_zone_minute)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_club_member_balance)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_trade_record)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_diamond_statement)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_union_data)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_union_member_balance)) { return false; }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.sel_leaderboard_result)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all eleven fields. The date bounds are compared as raw text, so two ranges
            /// that mean the same dates but are written differently count as different.
            /// </summary>
            public bool is_same(ref P_Club_Data_Export_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.email != rh_.email) { return false; }
                if (this.from_date != rh_.from_date) { return false; }
                if (this.to_date != rh_.to_date) { return false; }
                if (this.time_zone_minute != rh_.time_zone_minute) { return false; }
                if (this.sel_club_member_balance != rh_.sel_club_member_balance) { return false; }
                if (this.sel_trade_record != rh_.sel_trade_record) { return false; }
                if (this.sel_diamond_statement != rh_.sel_diamond_statement) { return false; }
                if (this.sel_union_data != rh_.sel_union_data) { return false; }
                if (this.sel_union_member_balance != rh_.sel_union_member_balance) { return false; }
                if (this.sel_leaderboard_result != rh_.sel_leaderboard_result) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트 한다. (비동기)
        public class P_Club_Data_Export_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Result code. In every response in this file that defines ReadContent, it is the
            /// first field of the body.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호

            /// <summary>
            /// Same pattern as the request: packet type res plus the matching Club_Data_Export_RES
            /// identifier. There are no strings to initialise.
            /// </summary>
            public P_Club_Data_Export_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Data_Export_RES);
            }

            /// <summary>
            /// The body is only the error code and the club number; none of the request's email,
            /// range or flags are echoed back.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares the two fields that make up the body.
            /// </summary>
            public bool is_same(ref P_Club_Data_Export_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트한 History를 요청한다.
        public class P_Club_Data_Export_History_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// The only field in the body.
            /// </summary>
            public int club_no; // : 클럽번호

            /// <summary>
            /// Request with packet type req bound to Club_Data_Export_History_REQ; club_no keeps
            /// its default until the caller sets it.
            /// </summary>
            public P_Club_Data_Export_History_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Data_Export_History_REQ);
            }

            /// <summary>
            /// One read followed by the end-of-buffer guard.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Data_Export_History_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트한 History를 요청한다.
        public class P_Club_Data_Export_History_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            /// <summary>
            /// Integer sent between the club number and the history list; this class only carries
            /// it and puts no range on it.
            /// </summary>
            public int resendable_minute;
            /// <summary>
            /// History entries encoded as one list field, decoded element by element through the
            /// lcs.P_Export_History type.
            /// </summary>
            public List<lcs.P_Export_History> data_list;

            public P_Club_Data_Export_History_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Data_Export_History_RES);
                // Creates an empty list so data_list is not null before the first read or write.
                data_list = new List<lcs.P_Export_History>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.resendable_minute, buf_, ref idx_)) { return false; }
                // The list comes last, after the fixed-size fields, and is passed by ref, so
                // read_list can refill it or replace the instance. Code holding the old reference
                // should re-read the field after decoding.
                if (false == hs_network.pk_encoder.read_list<lcs.P_Export_History>(ref this.data_list, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.resendable_minute)) { return false; }
                // Written in the same position ReadContent reads it, after the three ints.
                if (false == hs_network.pk_encoder.write_list<lcs.P_Export_History>(buffer, this.data_list)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares only err_cd, club_no and resendable_minute. Two responses whose data_list
            /// contents differ still compare equal here.
            /// </summary>
            public bool is_same(ref P_Club_Data_Export_History_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.resendable_minute != rh_.resendable_minute) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트한 History를 요청한다.
        public class P_Club_Data_Export_History_Resend_REQ : hs_network.pk_encoder
        {
            public int club_no; // : 클럽번호
            /// <summary>
            /// Sent between club_no and email; it picks the history entry the request is about.
            /// </summary>
            public int export_no;
            public string email;

            /// <summary>
            /// Starts email as an empty string so the packet always has a value for it.
            /// </summary>
            public P_Club_Data_Export_History_Resend_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Data_Export_History_Resend_REQ);
                email = "";
            }

            /// <summary>
            /// Wire order: club number, export number, email. WriteContent and is_same keep the
            /// same order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.export_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_string(ref this.email, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.export_no)) { return false; }
                if (false == hs_network.pk_encoder.write_string(buffer, this.email)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Data_Export_History_Resend_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.export_no != rh_.export_no) { return false; }
                if (this.email != rh_.email) { return false; }
                return true;
            }
        }

        // 자료를 엑스포트한 History를 요청한다.
        public class P_Club_Data_Export_History_Resend_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            /// <summary>
            /// Carried back after club_no, so the reply names the same export the request named.
            /// </summary>
            public int export_no;

            public P_Club_Data_Export_History_Resend_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Data_Export_History_Resend_RES);
            }

            /// <summary>
            /// Three int-encoded fields and then the end-of-buffer guard.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.export_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.export_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Data_Export_History_Resend_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.export_no != rh_.export_no) { return false; }
                return true;
            }
        }

        // 클럽 장에서 클럽 메인 정보를 로드 한다.
        public class P_Club_Admin_Main_REQ : hs_network.pk_encoder
        {
            public int club_no; // : 클럽번호
            /// <summary>
            /// Enum sent as an int; WriteContent casts it, and ReadContent reads it back with the
            /// generic read_int.
            /// </summary>
            public _e_gametype game_ty;

            public P_Club_Admin_Main_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Admin_Main_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                // Reads directly into _e_gametype. Any int value on the wire is accepted here,
                // including ones with no named member.
                if (false == hs_network.pk_encoder.read_int<_e_gametype>(ref this.game_ty, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                // The explicit int cast is needed because write_int takes an int, not the enum.
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.game_ty)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Admin_Main_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.game_ty != rh_.game_ty) { return false; }
                return true;
            }
        }

        // 클럽 장에서 클럽 메인 정보를 로드 한다.
        public class P_Club_Admin_Main_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            public _e_gametype game_ty;
            /// <summary>
            /// Also encoded with write_short; the offset is carried alongside the time value and is
            /// not applied to it here.
            /// </summary>
            public short time_zone_minute;
            /// <summary>
            /// Encoded with read_time and write_time, not the long helpers, even though it is
            /// stored as a long. Its meaning inside the long is set by those helpers.
            /// </summary>
            public long time;
            /// <summary>
            /// Two int counters follow the time field.
            /// </summary>
            public int game_cnt;
            public int hand_cnt;
            /// <summary>
            /// fee, insurance, overlay and revenue are each 64-bit and sent with write_long, in
            /// this order.
            /// </summary>
            public long fee;
            public long insurance;
            public long overlay;
            public long revenue;

            public P_Club_Admin_Main_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Admin_Main_RES);
            }

            /// <summary>
            /// Reads the eleven fields in declaration order, mixing int, short, time and long
            /// helpers. Each helper must match its writer in WriteContent exactly, or every field
            /// after the first mismatch is misread.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<_e_gametype>(ref this.game_ty, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_short<short>(ref this.time_zone_minute, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_time(ref this.time, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.game_cnt, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.hand_cnt, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_long(ref this.fee, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_long(ref this.insurance, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_long(ref this.overlay, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_long(ref this.revenue, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Writes the same eleven fields in the same order and with the same helper kinds as
            /// ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.game_ty)) { return false; }
                if (false == hs_network.pk_encoder.write_short(buffer, this.time_zone_minute)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.time)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.game_cnt)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.hand_cnt)) { return false; }
                if (false == hs_network.pk_encoder.write_long(buffer, this.fee)) { return false; }
                if (false == hs_network.pk_encoder.write_long(buffer, this.insurance)) { return false; }
                if (false == hs_network.pk_encoder.write_long(buffer, this.overlay)) { return false; }
                if (false == hs_network.pk_encoder.write_long(buffer, this.revenue)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all eleven fields, including the four long amounts.
            /// </summary>
            public bool is_same(ref P_Club_Admin_Main_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.game_ty != rh_.game_ty) { return false; }
                if (this.time_zone_minute != rh_.time_zone_minute) { return false; }
                if (this.time != rh_.time) { return false; }
                if (this.game_cnt != rh_.game_cnt) { return false; }
                if (this.hand_cnt != rh_.hand_cnt) { return false; }
                if (this.fee != rh_.fee) { return false; }
                if (this.insurance != rh_.insurance) { return false; }
                if (this.overlay != rh_.overlay) { return false; }
                if (this.revenue != rh_.revenue) { return false; }
                return true;
            }
        }

        // 클럽 장에서 클럽 메인 정보를 로드 한다.
        public class P_Club_Admin_Main_Member_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// The only field in the request; the response carries the member data.
            /// </summary>
            public int club_no; // : 클럽번호

            public P_Club_Admin_Main_Member_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Admin_Main_Member_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Admin_Main_Member_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }

        // 클럽 장에서 클럽 메인 정보를 로드 한다.
        public class P_Club_Admin_Main_Member_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            /// <summary>
            /// Encoded as a short, like the other offsets in this file.
            /// </summary>
            public short time_zone_minute;
            /// <summary>
            /// Stored as a long but encoded with the time helpers.
            /// </summary>
            public long join_time;
            /// <summary>
            /// List decoded through lcs.P_Admin_Member_Statistics; the constructor creates an empty
            /// one.
            /// </summary>
            public List<lcs.P_Admin_Member_Statistics> datas;

            public P_Club_Admin_Main_Member_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Admin_Main_Member_RES);
                datas = new List<lcs.P_Admin_Member_Statistics>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_short<short>(ref this.time_zone_minute, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_time(ref this.join_time, buf_, ref idx_)) { return false; }
                // The list is read last and passed by ref, so read_list can refill or replace the
                // instance.
                if (false == hs_network.pk_encoder.read_list<lcs.P_Admin_Member_Statistics>(ref this.datas, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_short(buffer, this.time_zone_minute)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.join_time)) { return false; }
                if (false == hs_network.pk_encoder.write_list<lcs.P_Admin_Member_Statistics>(buffer, this.datas)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares err_cd, club_no, time_zone_minute and join_time only; datas is left out, so
            /// responses with different statistics lists still compare equal.
            /// </summary>
            public bool is_same(ref P_Club_Admin_Main_Member_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.time_zone_minute != rh_.time_zone_minute) { return false; }
                if (this.join_time != rh_.join_time) { return false; }
                return true;
            }
        }

        // Club Popup Notice Load.
        // 클럽 장은 팝업 공지의 내용을 로드 한다.
        public class P_Club_Popup_Notice_Load_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Request body is only the club number.
            /// </summary>
            public int club_no; // : 클럽번호

            public P_Club_Popup_Notice_Load_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Popup_Notice_Load_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Popup_Notice_Load_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }

        // 클럽 장은 팝업 공지의 내용을 로드 한다.
        public class P_Club_Popup_Notice_Load_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            /// <summary>
            /// title and body use the wstring helpers, unlike the email fields earlier in this
            /// file, and both start as empty strings.
            /// </summary>
            public string title;
            public string body;
            /// <summary>
            /// The two bounds of the notice window, each encoded with the time helpers.
            /// </summary>
            public long start_time;
            public long end_time;

            public P_Club_Popup_Notice_Load_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Popup_Notice_Load_RES);
                // Empty strings instead of null, so a response built and written without a loaded
                // notice still has a value in each text field.
                title = "";
                body = "";
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                // read_wstring must pair with write_wstring in WriteContent; mixing in read_string
                // would make the text unreadable and shift the time fields after it.
                if (false == hs_network.pk_encoder.read_wstring(ref this.title, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_wstring(ref this.body, buf_, ref idx_)) { return false; }
                // The time fields come after both variable-length strings, so their position in
                // the buffer depends on how long the title and body are.
                if (false == hs_network.pk_encoder.read_time(ref this.start_time, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_time(ref this.end_time, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.title)) { return false; }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.body)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.start_time)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.end_time)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all six fields; title and body are compared by content.
            /// </summary>
            public bool is_same(ref P_Club_Popup_Notice_Load_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.title != rh_.title) { return false; }
                if (this.body != rh_.body) { return false; }
                if (this.start_time != rh_.start_time) { return false; }
                if (this.end_time != rh_.end_time) { return false; }
                return true;
            }
        }

        // Club Popup Notice Edit.
        // 클럽 장은 팝업 공지를 수정한다.
        public class P_Club_Popup_Notice_Edit_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Same text and time fields as the load response, but no error code, because this is
            /// the request side.
            /// </summary>
            public int club_no; // : 클럽번호
            public string title;
            public string body;
            public long start_time;
            public long end_time;

            public P_Club_Popup_Notice_Edit_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Popup_Notice_Edit_REQ);
                // Strings start empty so an edit sent without setting them carries empty text
                // rather than null.
                title = "";
                body = "";
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                // Same wstring encoding as the load response, so text written by an edit is read
                // back with the same helpers.
                if (false == hs_network.pk_encoder.read_wstring(ref this.title, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_wstring(ref this.body, buf_, ref idx_)) { return false; }
                // The times are sent as given. Nothing here checks that start_time comes before
                // end_time.
                if (false == hs_network.pk_encoder.read_time(ref this.start_time, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_time(ref this.end_time, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.title)) { return false; }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.body)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.start_time)) { return false; }
                if (false == hs_network.pk_encoder.write_time(buffer, this.end_time)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all five request fields.
            /// </summary>
            public bool is_same(ref P_Club_Popup_Notice_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.title != rh_.title) { return false; }
                if (this.body != rh_.body) { return false; }
                if (this.start_time != rh_.start_time) { return false; }
                if (this.end_time != rh_.end_time) { return false; }
                return true;
            }
        }

        // 클럽 장은 팝업 공지를 수정한다.
        public class P_Club_Popup_Notice_Edit_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Reply body is only the result code and the club number.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호

            public P_Club_Popup_Notice_Edit_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Popup_Notice_Edit_RES);
            }

            /// <summary>
            /// Two int-encoded reads, then the end-of-buffer guard.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<RALVEREL.ls._e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, (int)this.err_cd)) { return false; }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Popup_Notice_Edit_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }


        // Club Popup Notice Get.
        // 클럽 회원은 팝업 공지의 내용을 가져간다.
        public class P_Club_Popup_Notice_Get_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Request body is only the club number, as in the load request, but bound to the Get
            /// identifier.
            /// </summary>
            public int club_no; // : 클럽번호

            public P_Club_Popup_Notice_Get_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_Popup_Notice_Get_REQ);
            }

            /// <summary>
            /// Reads the single field, then checks that the cursor did not pass the end.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == hs_network.pk_encoder.read_int<int>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no)) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Popup_Notice_Get_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                return true;
            }
        }

        // 클럽 회원은 팝업 공지의 내용을 가져 간다
        public partial class P_Club_Popup_Notice_Get_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no; // : 클럽번호
            /// <summary>
            /// Flag sent with the notice. The title and body fields are present whether it is true
            /// or false.
            /// </summary>
            public bool is_exist_popup_notice;
            public string title;
            public string body;
            /// <summary>
            /// Integer version number for the notice. Its meaning is not set by anything in this
            /// class.
            /// </summary>
            public int notice_ver;

            /// <summary>
            /// Response with packet type res bound to Club_Popup_Notice_Get_RES. It sets both
            /// strings to empty, so the text fields are not null even when is_exist_popup_notice is
            /// false.
            /// </summary>
            public P_Club_Popup_Notice_Get_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_Popup_Notice_Get_RES);
                title = "";
                body = "";
            }
        }
    }
}
