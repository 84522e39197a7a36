/*
 * Defines the wire packets for registering for a tournament, cancelling a registration, querying
 * before registering, registering with an authorized buy-in, announcing a registration, and
 * opening, updating and closing a tournament detail view. Each packet class derives from
 * pk_encoder, and its constructor fixes the packet kind (request, response or info) and the
 * message id through set. ReadContent walks a byte array from idx_ and fills the fields, advancing
 * idx_ as it goes. WriteContent appends the same fields to an ArrayList in exactly the same order,
 * and nested objects (GPS info, detail data, tour and table numbers) are read and written in place
 * at their position in that order. is_same compares two packets field by field, for checking that
 * a decode reproduces what was encoded.
 */
using System.Collections.Generic;
using System.Collections;
using hs_network;
using static RALVEREL.lcs;
using RALVEREL.ls;
using RALVEREL.tour;

namespace RALVEREL
{
    public partial class lcs_mtt
    {
        public partial class P_MTT_Registration_RES : pk_encoder
        {
            /// <summary>
            /// Compares the fields in a fixed order and returns false at the first difference, so
            /// later fields are never looked at once one differs; eable_list_ is accepted for a
            /// signature uniform with the other packets but this method does not read it.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_RES rh_, bool eable_list_ = false)
            {
                // A null right-hand side is never equal, so a failed or missing decode compares as
                // different rather than throwing.
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.is_autho_buyin != rh_.is_autho_buyin) { return false; }
                if (this.entry_no != rh_.entry_no) { return false; }
                if (this.buyin_cnt != rh_.buyin_cnt) { return false; }
                if (this.change_balance != rh_.change_balance) { return false; }
                if (this.balance != rh_.balance) { return false; }
                if (this.tour_name != rh_.tour_name) { return false; }
                if (this.start_time != rh_.start_time) { return false; }
                if (this.is_baro_enter != rh_.is_baro_enter) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }
                if (this.si_no != rh_.si_no) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Request carrying the tournament, club and relay index to cancel a registration; it holds
        /// only three Int32 values and has no nested objects, so the constructor only sets the
        /// packet kind and id.
        /// </summary>
        public class P_MTT_Registration_Cancel_REQ : pk_encoder
        {

            public System.Int32 tour_no;
            public System.Int32 club_no;
            public System.Int32 relay_gc_index;

            /// <summary>
            /// Marking the packet as a request and setting the MTT_Registration_Cancel_REQ id
            /// happens here, so any instance, including one built only to decode into, carries the
            /// right header type before ReadContent or WriteContent runs.
            /// </summary>
            public P_MTT_Registration_Cancel_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_mtt.MTT_Registration_Cancel_REQ);
            }

            /// <summary>
            /// Reads tour_no, club_no and relay_gc_index in that order; each helper reports failure
            /// by returning false, and the method stops at the first failure, leaving fields
            /// already read assigned and the rest at their previous values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (!read_int<System.Int32>(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.relay_gc_index, buf_, ref idx_)) { return false; }

                // After all reads, an index that has moved past the end of the buffer counts as a
                // failed decode even though every individual read reported success.
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// The write order must stay tour_no, club_no, relay_gc_index to match ReadContent;
            /// swapping two lines would still compile and would silently exchange the values on the
            /// receiving side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {

                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                return true;
            }
            /// <summary>
            /// Example: two requests equal in everything except tour_no 5 against 6 return false at
            /// the tour_no check, without comparing club_no or relay_gc_index.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_Cancel_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Response to a cancellation, echoing the tour and club numbers and relay index along with
        /// an error code and a 64-bit chip amount.
        /// </summary>
        public class P_MTT_Registration_Cancel_RES : pk_encoder
        {

            public _e_err_t err_cd;

            public System.Int32 tour_no;
            public System.Int32 club_no;

            /// <summary>
            /// Int64 is read with read_long and written with write_long, while every other numeric
            /// field here uses the int helpers; the two must stay paired or the following
            /// relay_gc_index is read from the wrong offset.
            /// </summary>
            public System.Int64 return_club_chip;

            public System.Int32 relay_gc_index;

            public P_MTT_Registration_Cancel_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_mtt.MTT_Registration_Cancel_RES);
            }

            /// <summary>
            /// Field order on the wire is err_cd, tour_no, club_no, return_club_chip,
            /// relay_gc_index, matching WriteContent below.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                // The error code is decoded straight into the enum through the generic read_int,
                // and it is written back as an int cast, so both sides treat it as an Int32-sized
                // value.
                if (!read_int<_e_err_t>(ref this.err_cd, buf_, ref idx_)) { return false; }

                if (!read_int<System.Int32>(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.club_no, buf_, ref idx_)) { return false; }

                if (!read_long(ref this.return_club_chip, buf_, ref idx_)) { return false; }

                if (!read_int<System.Int32>(ref this.relay_gc_index, buf_, ref idx_)) { return false; }


                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {

                // The explicit int cast turns the enum into the value that read_int<_e_err_t>
                // expects to read back.
                if (!write_int(buffer, (int)this.err_cd)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }

                if (!write_long(buffer, this.return_club_chip)) { return false; }
                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                return true;
            }

            /// <summary>
            /// Every field is compared, including the chip amount, so two responses that differ
            /// only in returned chips are not equal.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_Cancel_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.return_club_chip != rh_.return_club_chip) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Pre-registration request; unlike the cancel request it sends club_no before tour_no and
        /// appends a GPS block after the relay index.
        /// </summary>
        public class P_MTT_Registration_Before_REQ : pk_encoder
        {

            public System.Int32 club_no;

            public System.Int32 tour_no;

            public System.Int32 relay_gc_index;

            /// <summary>
            /// Nested GPS object that is serialized inline; its own ReadContent and WriteContent
            /// continue at the current buffer position.
            /// </summary>
            public lcs_base.P_Gps_info gps;

            /// <summary>
            /// The GPS object is created here so ReadContent and is_same can call into it directly;
            /// replacing it with null later would make both methods throw instead of returning
            /// false.
            /// </summary>
            public P_MTT_Registration_Before_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_mtt.MTT_Registration_Before_REQ);

                this.gps = new lcs_base.P_Gps_info();
            }

            /// <summary>
            /// Reads the three Int32 fields and then hands the same buffer and index to the GPS
            /// object, so idx_ after this method reflects both the outer fields and the GPS block.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.relay_gc_index, buf_, ref idx_)) { return false; }

                // A failed GPS decode fails the whole packet, and the trailing length check is
                // never reached in that case.
                if (!this.gps.ReadContent(buf_, ref idx_)) { return false; }



                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Writes club_no, tour_no, relay_gc_index and then the GPS block, mirroring the read
            /// order exactly.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {

                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                if (!this.gps.WriteContent(buffer)) { return false; }

                return true;
            }

            /// <summary>
            /// Scalar fields are compared first, then the GPS comparison is delegated with
            /// eable_list_ passed through unchanged.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_Before_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.club_no != rh_.club_no) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                // rh_.gps is passed by ref, so the nested comparison receives the right-hand
                // object's actual field.
                if (!this.gps.is_same(ref rh_.gps, eable_list_)) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Pre-registration response carrying the error code, tournament name, buy-in, fee, bounty,
        /// balance, entry counts, buy-in rules, a list of upcoming satellite tournaments, GPS
        /// restriction flags, satellite stage and ticket count.
        /// </summary>
        public class P_MTT_Registration_Before_RES : pk_encoder
        {

            public _e_err_t err_cd;

            /// <summary>
            /// Unlike the other enums in this file, si_no is carried as a 16-bit value: read_ushort
            /// on decode and a UInt16 cast on encode.
            /// </summary>
            public _e_si_no si_no;    // 접속서버 SureFire 단일화 소스

            public System.Int32 club_no;

            public System.Int32 tour_no;

            public System.Int32 relay_gc_index;

            public System.String tour_name;

            public System.Int64 buyin;    // (Buyin)
            public System.Int64 fee;    // (Fee)
            public System.Int64 bounty_chip;    // (Bounty Chip)

            public System.Int64 club_balance;    // (Available Chip [Balance])
            /// <summary>
            /// Both entry counters are single bytes on the wire, so only values 0 to 255 can be
            /// represented.
            /// </summary>
            public System.Byte last_entry_no;   // (Last Entry Num)
            public System.Byte re_entry_cnt;  // (Re-entry Num)
            public System.Int64 start_chip;

            public System.Boolean do_autho_buyin_register;

            public _e_enable_buyin enable_buyin_ty;
            public _e_user_membership buyin_grade;
            public System.String buyin_txt;

            /// <summary>
            /// List serialized with read_list and write_list between buyin_txt and restrict_gps;
            /// its element layout is defined by the element type.
            /// </summary>
            public List<lcs_base._s_open_tour_base> satellite_upcomming_tour_info;

            public bool restrict_gps;
            public bool restrict_gps_registerable;

            public _e_satellite_stage satellite_stage;

            public System.Int32 ticket_cnt;

            /// <summary>
            /// The strings start empty and the list starts empty, so a freshly constructed response
            /// has no null members before anything is read or assigned.
            /// </summary>
            public P_MTT_Registration_Before_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_mtt.MTT_Registration_Before_RES);

                this.tour_name = "";

                buyin_txt = "";

                // The list must exist before ReadContent, because read_list receives it by ref at
                // its place in the field order.
                this.satellite_upcomming_tour_info = new List<lcs_base._s_open_tour_base>();
            }

            /// <summary>
            /// Reads twenty-two values in a fixed sequence: error code, si_no, club, tour, relay
            /// index, name, four 64-bit amounts interleaved with two bytes and start_chip, the
            /// authorized buy-in flag, two byte enums, the buy-in text, the satellite list, two GPS
            /// flags, the satellite stage and the ticket count.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }

                // The 16-bit read here means every field after it starts two bytes later than it
                // would after a 32-bit read, so changing this width shifts the whole remaining
                // layout.
                if (!read_ushort(ref this.si_no, buf_, ref idx_)) { return false; }

                if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }

                if (!read_int(ref this.relay_gc_index, buf_, ref idx_)) { return false; }

                // Strings are read with read_wstring and written with write_wstring; both sides
                // must use the same helper for tour_name and buyin_txt.
                if (!read_wstring(ref this.tour_name, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.buyin, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.fee, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.bounty_chip, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.club_balance, buf_, ref idx_)) { return false; }
                if (!read_byte(ref this.last_entry_no, buf_, ref idx_)) { return false; }
                if (!read_byte(ref this.re_entry_cnt, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.start_chip, buf_, ref idx_)) { return false; }

                if (!read_bool(ref this.do_autho_buyin_register, buf_, ref idx_)) { return false; }

                // enable_buyin_ty, buyin_grade and satellite_stage are each one byte on the wire
                // even though they are enums.
                if (!read_byte(ref this.enable_buyin_ty, buf_, ref idx_)) { return false; }

                if (!read_byte(ref this.buyin_grade, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref this.buyin_txt, buf_, ref idx_)) { return false; }

                // The list is read in place after buyin_txt; a failure inside it stops the decode
                // before the GPS flags and later fields are touched.
                if (!read_list(ref this.satellite_upcomming_tour_info, buf_, ref idx_)) { return false; }

                if (!read_bool(ref this.restrict_gps, buf_, ref idx_)) { return false; }
                if (!read_bool(ref this.restrict_gps_registerable, buf_, ref idx_)) { return false; }

                if (!read_byte(ref this.satellite_stage, buf_, ref idx_)) { return false; }

                if (!read_int(ref this.ticket_cnt, buf_, ref idx_)) { return false; }


                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Writes in exactly the order ReadContent reads; each enum gets an explicit cast that
            /// picks its wire width: int for err_cd, UInt16 for si_no, byte for the three
            /// byte-sized enums.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd)) { return false; }
                // The UInt16 cast means only si_no values that fit in 16 bits survive a round
                // trip.
                if (!write_ushort(buffer, (System.UInt16)this.si_no)) { return false; }

                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }

                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                if (!write_wstring(buffer, this.tour_name)) { return false; }
                if (!write_long(buffer, this.buyin)) { return false; }
                if (!write_long(buffer, this.fee)) { return false; }
                if (!write_long(buffer, this.bounty_chip)) { return false; }
                if (!write_long(buffer, this.club_balance)) { return false; }
                if (!write_byte(buffer, this.last_entry_no)) { return false; }
                if (!write_byte(buffer, this.re_entry_cnt)) { return false; }
                if (!write_long(buffer, this.start_chip)) { return false; }


                if (!write_bool(buffer, this.do_autho_buyin_register)) { return false; }

                // The byte cast keeps only values that fit in one byte, so an enum value above 255
                // would not read back as written.
                if (!write_byte(buffer, (byte)this.enable_buyin_ty)) { return false; }

                if (!write_byte(buffer, (byte)this.buyin_grade)) { return false; }
                if (!write_wstring(buffer, this.buyin_txt)) { return false; }

                // The list is written at the same position read_list expects it, between buyin_txt
                // and restrict_gps.
                if (!write_list(buffer, satellite_upcomming_tour_info)) { return false; }


                if (!write_bool(buffer, this.restrict_gps)) { return false; }
                if (!write_bool(buffer, this.restrict_gps_registerable)) { return false; }


                if (!write_byte(buffer, (byte)this.satellite_stage)) { return false; }

                if (!write_int(buffer, this.ticket_cnt)) { return false; }

                return true;
            }

            /// <summary>
            /// Compares the scalar and string fields in declaration order;
            /// satellite_upcomming_tour_info is not among the compared fields, so two responses
            /// that differ only in that list compare as equal.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_Before_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.si_no != rh_.si_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                if (this.tour_name != rh_.tour_name) { return false; }
                if (this.buyin != rh_.buyin) { return false; }
                if (this.fee != rh_.fee) { return false; }
                if (this.bounty_chip != rh_.bounty_chip) { return false; }
                if (this.club_balance != rh_.club_balance) { return false; }
                if (this.last_entry_no != rh_.last_entry_no) { return false; }
                if (this.re_entry_cnt != rh_.re_entry_cnt) { return false; }
                if (this.start_chip != rh_.start_chip) { return false; }

                if (this.do_autho_buyin_register != rh_.do_autho_buyin_register) { return false; }

                if (this.enable_buyin_ty != rh_.enable_buyin_ty) { return false; }

                if (this.buyin_grade != rh_.buyin_grade) { return false; }
                // C# string inequality compares content, so two separately decoded names with the
                // same text are equal here.
                if (this.buyin_txt != rh_.buyin_txt) { return false; }


                if (this.restrict_gps != rh_.restrict_gps) { return false; }
                if (this.restrict_gps_registerable != rh_.restrict_gps_registerable) { return false; }


                if (this.satellite_stage != rh_.satellite_stage) { return false; }

                if (this.ticket_cnt != rh_.ticket_cnt) { return false; }

                return true;
            }
        }

        /// <summary>
        /// 권한 BuyIn 적용 MTT 참가 요청
        /// </summary>
        public class P_MTT_Autho_Buyin_Registration_REQ : pk_encoder
        {
            /// <summary>
            /// Four Int32 fields are sent in the order club_no, union_no, tour_no, relay_gc_index;
            /// union_no appears only in this request and not in its response.
            /// </summary>
            public System.Int32 club_no;
            public System.Int32 union_no;
            public System.Int32 tour_no;
            public System.Int32 relay_gc_index;

            public P_MTT_Autho_Buyin_Registration_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_mtt.MTT_Autho_Buyin_Registration_REQ);
            }

            /// <summary>
            /// Same stop-at-first-failure pattern as the other requests, followed by the check that
            /// idx_ did not run past the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<System.Int32>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.union_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.relay_gc_index, buf_, ref idx_)) { return false; }

                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Write order matches ReadContent; inserting a field anywhere other than the end
            /// changes the offset of every field after it.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_int(buffer, this.union_no)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                return true;
            }

            /// <summary>
            /// All four fields take part in equality, including union_no.
            /// </summary>
            public bool is_same(ref P_MTT_Autho_Buyin_Registration_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.club_no != rh_.club_no) { return false; }
                if (this.union_no != rh_.union_no) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                return true;
            }
        }

        /// <summary>
        /// 권한 BuyIn 적용 MTT 참가 응답
        /// </summary>
        public class P_MTT_Autho_Buyin_Registration_RES : pk_encoder
        {
            /// <summary>
            /// Response to the authorized buy-in request; it echoes club, tour and relay index but
            /// not union_no.
            /// </summary>
            public _e_err_t err_cd;

            public System.Int32 club_no;
            public System.Int32 tour_no;

            public System.Int32 relay_gc_index;

            public P_MTT_Autho_Buyin_Registration_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_mtt.MTT_Autho_Buyin_Registration_RES);
            }

            /// <summary>
            /// Reads err_cd, club_no, tour_no and relay_gc_index; the error code is decoded before
            /// any identifier, so a reader sees the result first.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }

                if (!read_int<System.Int32>(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_int<System.Int32>(ref this.tour_no, buf_, ref idx_)) { return false; }

                if (!read_int<System.Int32>(ref this.relay_gc_index, buf_, ref idx_)) { return false; }

                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {

                if (!write_int(buffer, (int)this.err_cd)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }

                if (!write_int(buffer, this.relay_gc_index)) { return false; }

                return true;
            }

            public bool is_same(ref P_MTT_Autho_Buyin_Registration_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }

                if (this.relay_gc_index != rh_.relay_gc_index) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Info packet announcing a registration: a tour-and-table number block followed by a
        /// single flag.
        /// </summary>
        public class P_MTT_Registration_INFO : pk_encoder
        {

            /// <summary>
            /// Nested block that reads and writes itself at the start of this packet's payload.
            /// </summary>
            public _s_tour_and_table_no data;

            public System.Boolean is_baro_enter;

            /// <summary>
            /// The packet kind is info rather than request or response, and the nested block is
            /// created so ReadContent can call into it.
            /// </summary>
            public P_MTT_Registration_INFO()
            {

                this._pk_type = _e_packet_type.info;
                this.set(MTT_Registration_INFO);

                this.data = new _s_tour_and_table_no();
            }

            /// <summary>
            /// The nested block is decoded first and advances idx_ before the flag is read; if it
            /// fails, the flag keeps its previous value.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!this.data.ReadContent(buf_, ref idx_)) { return false; }

                if (!read_bool(ref this.is_baro_enter, buf_, ref idx_)) { return false; }

                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Writes the nested block and then the flag, matching the read order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!this.data.WriteContent(buffer)) { return false; }

                if (!write_bool(buffer, this.is_baro_enter)) { return false; }
                return true;
            }

            /// <summary>
            /// Equality requires both the nested block, compared with eable_list_ passed through,
            /// and the flag to match.
            /// </summary>
            public bool is_same(ref P_MTT_Registration_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (!this.data.is_same(ref rh_.data, eable_list_)) { return false; }

                if (this.is_baro_enter != rh_.is_baro_enter) { return false; }

                return true;
            }
        }

        /// <summary>
        /// 대회 상세 정보 입장
        /// </summary>
        public class P_MTT_Detail_Info_Start_REQ : pk_encoder
        {
            /// <summary>
            /// Request to open a tournament detail view; it mixes widths: two Int32 ids, a byte
            /// entry number, two bools, an Int64 key and an Int32 viewer id.
            /// </summary>
            public System.Int32 tour_no;
            public System.Byte entry_no;
            public System.Int32 club_no;
            public bool manager_yn;
            /// <summary>
            /// This detail packet family carries a 64-bit relay_gc_key, whereas the registration
            /// packets above carry a 32-bit relay_gc_index; the two are separate fields with
            /// different wire widths.
            /// </summary>
            public System.Int64 relay_gc_key;
            public System.Boolean ended_tour_view;
            public System.Int32 view_uid;
            public P_MTT_Detail_Info_Start_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_mtt.MTT_Detail_Info_Start_REQ);
            }

            /// <summary>
            /// Reads tour_no, entry_no, club_no, manager_yn, relay_gc_key, ended_tour_view and
            /// view_uid, in the same order WriteContent writes them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_byte(ref this.entry_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_bool(ref this.manager_yn, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }
                if (!read_bool(ref this.ended_tour_view, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.view_uid, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// entry_no goes out as a single byte between the two Int32 ids, so the receiver must
            /// read a byte at exactly that position.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {

                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_byte(buffer, this.entry_no)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_bool(buffer, this.manager_yn)) { return false; }

                if (!write_long(buffer, this.relay_gc_key)) { return false; }
                if (!write_bool(buffer, this.ended_tour_view)) { return false; }
                if (!write_int(buffer, this.view_uid)) { return false; }
                return true;
            }

            /// <summary>
            /// Every request field is compared, including the viewer id and the ended-tour flag.
            /// </summary>
            public bool is_same(ref P_MTT_Detail_Info_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.entry_no != rh_.entry_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.manager_yn != rh_.manager_yn) { return false; }

                if (this.relay_gc_key != rh_.relay_gc_key) { return false; }
                if (this.ended_tour_view != rh_.ended_tour_view) { return false; }
                if (this.view_uid != rh_.view_uid) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Response to opening a detail view; besides the echoed identifiers it carries two nested
        /// blocks, a full detail snapshot and an update block.
        /// </summary>
        public class P_MTT_Detail_Info_Start_RES : pk_encoder
        {
            public _e_err_t err_cd;

            public System.Int32 tour_no;
            public System.Int32 club_no;
            public System.Byte entry_no;
            public System.Boolean manager_yn;
            public System.Boolean autho_list_yn;
            /// <summary>
            /// Full detail data, serialized inline right after the two flags and before updateData.
            /// </summary>
            public P_MTT_Lobby_Detail_Data baseData;

            public P_MTT_Lobby_Detail_Update_Data updateData;

            public System.Int64 relay_gc_key;

            public System.Int32 view_uid;

            /// <summary>
            /// Both nested blocks are allocated here so ReadContent, WriteContent and is_same can
            /// call into them without a null check.
            /// </summary>
            public P_MTT_Detail_Info_Start_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_mtt.MTT_Detail_Info_Start_RES);

                this.baseData = new P_MTT_Lobby_Detail_Data();
                this.updateData = new P_MTT_Lobby_Detail_Update_Data();
            }

            /// <summary>
            /// Reads six header values, then the snapshot, then the update block, then relay_gc_key
            /// and view_uid; each nested read continues from the index left by the previous step.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }
                if (!read_byte(ref this.entry_no, buf_, ref idx_)) { return false; }
                if (!read_bool(ref this.manager_yn, buf_, ref idx_)) { return false; }
                if (!read_bool(ref this.autho_list_yn, buf_, ref idx_)) { return false; }

                // The snapshot must be read before the update block because they are laid out back
                // to back; swapping these two calls would parse each with the other's layout.
                if (!this.baseData.ReadContent(buf_, ref idx_)) { return false; }
                if (!this.updateData.ReadContent(buf_, ref idx_)) { return false; }

                if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.view_uid, buf_, ref idx_)) { return false; }

                if (buf_.Length < idx_) { return false; }
                return true;
            }

            /// <summary>
            /// Writes the header values, both nested blocks and the trailing key and viewer id in
            /// the same sequence ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }
                if (!write_byte(buffer, this.entry_no)) { return false; }
                if (!write_bool(buffer, this.manager_yn)) { return false; }
                if (!write_bool(buffer, this.autho_list_yn)) { return false; }

                if (!this.baseData.WriteContent(buffer)) { return false; }
                if (!this.updateData.WriteContent(buffer)) { return false; }

                if (!write_long(buffer, this.relay_gc_key)) { return false; }
                if (!write_int(buffer, this.view_uid)) { return false; }
                return true;
            }

            /// <summary>
            /// Header fields are compared first, then the two nested blocks with eable_list_ passed
            /// down, then the trailing key and viewer id.
            /// </summary>
            public bool is_same(ref P_MTT_Detail_Info_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }
                if (this.entry_no != rh_.entry_no) { return false; }
                if (this.manager_yn != rh_.manager_yn) { return false; }
                if (this.autho_list_yn != rh_.autho_list_yn) { return false; }

                if (!this.baseData.is_same(ref rh_.baseData, eable_list_)) { return false; }
                if (!this.updateData.is_same(ref rh_.updateData, eable_list_)) { return false; }

                if (this.relay_gc_key != rh_.relay_gc_key) { return false; }
                if (this.view_uid != rh_.view_uid) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Info packet carrying a detail update for a tournament: error code, tour and club
        /// numbers, one update block and the relay key.
        /// </summary>
        public class P_MTT_Detail_Change_INFO : pk_encoder
        {
            public _e_err_t err_cd;
            public System.Int32 tour_no;
            public System.Int32 club_no;
            public P_MTT_Lobby_Detail_Update_Data detailChange;
            public System.Int64 relay_gc_key;

            /// <summary>
            /// Uses the same update-data type as the updateData field of the detail start response,
            /// so an update can be decoded with the same layout.
            /// </summary>
            public P_MTT_Detail_Change_INFO()
            {
                this._pk_type = _e_packet_type.info;
                this.set(lcs_mtt.MTT_Detail_Change_INFO);

                this.detailChange = new P_MTT_Lobby_Detail_Update_Data();
            }

            /// <summary>
            /// Reads err_cd, tour_no, club_no, the nested update block and relay_gc_key, stopping
            /// at the first failed step.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.err_cd, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.club_no, buf_, ref idx_)) { return false; }

                // The update block sits between club_no and relay_gc_key, so the key is read from
                // wherever the nested block leaves idx_.
                if (!this.detailChange.ReadContent(buf_, ref idx_)) { return false; }
                if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }
                if (buf_.Length < idx_) { return false; }
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd)) { return false; }
                if (!write_int(buffer, this.tour_no)) { return false; }
                if (!write_int(buffer, this.club_no)) { return false; }

                if (!this.detailChange.WriteContent(buffer)) { return false; }
                if (!write_long(buffer, this.relay_gc_key)) { return false; }

                return true;
            }

            /// <summary>
            /// The nested update comparison runs before relay_gc_key, so a difference inside the
            /// block returns false without checking the key.
            /// </summary>
            public bool is_same(ref P_MTT_Detail_Change_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (this.err_cd != rh_.err_cd) { return false; }
                if (this.tour_no != rh_.tour_no) { return false; }
                if (this.club_no != rh_.club_no) { return false; }

                if (!this.detailChange.is_same(ref rh_.detailChange, eable_list_)) { return false; }

                if (this.relay_gc_key != rh_.relay_gc_key) { return false; }

                return true;
            }
        }

        /// <summary>
        /// 대회 상세 정보 퇴장
        /// </summary>
        public partial class P_MTT_Detail_Info_End_REQ : pk_encoder
        {
            /// <summary>
            /// Closing the detail view sends only the tournament number, the 64-bit relay key and
            /// the viewer id, the same key and viewer id carried by the start request.
            /// </summary>
            public System.Int32 tour_no;
            public System.Int64 relay_gc_key;
            public System.Int32 view_uid;
            public P_MTT_Detail_Info_End_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_mtt.MTT_Detail_Info_End_REQ);
            }

            /// <summary>
            /// Reads tour_no as Int32, relay_gc_key as Int64 and view_uid as Int32 in that order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.tour_no, buf_, ref idx_)) { return false; }
                if (!read_long(ref this.relay_gc_key, buf_, ref idx_)) { return false; }
                if (!read_int(ref this.view_uid, buf_, ref idx_)) { return false; }

                // As in the other packets, an index past the end of the buffer makes the decode
                // fail even after successful reads.
                if (buf_.Length < idx_) { return false; }
                return true;
            }
        }
    }
}
