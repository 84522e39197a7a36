/*
 * Defines the network messages for club tournament lists, multiday first-day lists, start-time
 * changes, pin-to-top edits, MTT stop requests and blind-structure queries. Each class derives
 * from hs_network.pk_encoder, and its constructor tags it as a req, res or info packet with its
 * own lcs_club id. WriteContent appends the fields to an ArrayList, and ReadContent reads them
 * back from a byte array through a shared cursor, idx_. Both walk the fields in the same fixed
 * order, and each stops at the first helper that fails. is_same compares two instances field by
 * field. view_uid is the one field carried by every Start, Update and End message shown.
 */
using System.Collections;
using System.Collections.Generic;

namespace RALVEREL
{
    public partial class lcs_club
    {
        public partial class P_Club_Satellite_Upcoming_Start_RES
        : hs_network.pk_encoder
        {
            /// <summary>
            /// Writes err_cd, cast to int, and then six ints in a fixed order that a reader must
            /// consume in the same order. It returns false at the first failed write, and writes
            /// already made are not undone here.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, view_uid)) return false;
                return true;
            }

            /// <summary>
            /// Compares each scalar field in turn and returns false at the first mismatch. A null
            /// rh_ also gives false, so a comparison against a missing packet never reports a
            /// match.
            /// </summary>
            public bool is_same(ref P_Club_Satellite_Upcoming_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (view_uid != rh_.view_uid) return false;
                return true;
            }
        }

        /// <summary>
        /// Update message carrying one page of club game rows together with the query values it
        /// answers: club, union, tour, start index, page size and view id.
        /// </summary>
        public class P_Club_Satellite_Upcoming_Update_INFO
            : hs_network.pk_encoder
        {
            /// <summary>
            /// An enum on the wire, where it travels as an int through the (int) cast in
            /// WriteContent.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int union_no;
            public int tour_no;
            public int s_idx;
            public int page_size;
            public int view_uid;
            /// <summary>
            /// Sent as its own int next to the list, so nothing in this class ties it to
            /// datas.Count. For example, a page of 20 rows can report 135 in total.
            /// </summary>
            public int total_cnt;
            /// <summary>
            /// Row payload of the page, encoded after every scalar field.
            /// </summary>
            public List<lcs._s_club_game_data> datas;

            /// <summary>
            /// Sets the packet kind to info and registers the update id. datas starts as an empty
            /// list, so WriteContent can hand write_list a list even when the caller adds no rows.
            /// </summary>
            public P_Club_Satellite_Upcoming_Update_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;
                set(lcs_club.Club_Satellite_Upcoming_Update_INFO);

                datas = new List<lcs._s_club_game_data>();
            }
            /// <summary>
            /// Reads the fields in exactly the order WriteContent writes them, each read advancing
            /// idx_. The caller can keep parsing from the returned cursor. On failure it returns
            /// false, and the fields read so far stay set.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref union_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                // The list comes last in the layout, so every fixed field has to be decoded before
                // the rows can be reached.
                if (!read_list(ref datas, buf_, ref idx_)) return false;

                // Final guard that rejects a cursor left past the end of the buffer. With
                // buf_.Length 40, a cursor ending at 40 passes and one ending at 44 fails. Because
                // the test is >= and not ==, trailing bytes after the message are still accepted.
                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Mirrors ReadContent: err_cd as int, seven ints, and then the datas list. Reordering
            /// either method alone would shift every later field on the reading side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_list(buffer, datas)) return false;
                return true;
            }

            /// <summary>
            /// Compares err_cd and the seven int fields in declaration order, stopping at the first
            /// difference. A null rh_ yields false.
            /// </summary>
            public bool is_same(ref P_Club_Satellite_Upcoming_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (view_uid != rh_.view_uid) return false;
                if (total_cnt != rh_.total_cnt) return false;
                return true;
            }
        }

        /// <summary>
        /// Closing info message whose only content is view_uid.
        /// </summary>
        public class P_Club_Satellite_Upcoming_End_INFO
            : hs_network.pk_encoder
        {
            public int view_uid;

            /// <summary>
            /// Tags the packet as info with the upcoming-end id, and no other state is set up.
            /// </summary>
            public P_Club_Satellite_Upcoming_End_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;
                set(lcs_club.Club_Satellite_Upcoming_End_INFO);
            }
            /// <summary>
            /// Reads the single view_uid and then applies the same cursor-bound check as the other
            /// readers.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid)) return false;
                return true;
            }

            public bool is_same(ref P_Club_Satellite_Upcoming_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (view_uid != rh_.view_uid) return false;
                return true;
            }
        }

        /// <summary>
        /// Request with six ints and no error code. The matching RES below carries the same six
        /// values behind an err_cd.
        /// </summary>
        public class P_Club_Multiday_Day1_Start_REQ
        : hs_network.pk_encoder
        {
            public int club_no;
            public int union_no;
            public int tour_no;
            public int s_idx;
            public int page_size;
            public int view_uid;

            /// <summary>
            /// Marks this as a req packet and registers the day-one start id.
            /// </summary>
            public P_Club_Multiday_Day1_Start_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Multiday_Day1_Start_REQ);
            }
            /// <summary>
            /// Reads club, union and tour numbers, then start index, page size and view id, in that
            /// order, moving idx_ past each.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref union_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;

                // Fails if the reads left idx_ beyond buf_.Length, while leftover bytes pass.
                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Write order matches ReadContent one for one, and a failed write_int ends the method
            /// with false.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, view_uid)) return false;
                return true;
            }

            /// <summary>
            /// Field-wise equality over the six ints, where a null argument is never equal.
            /// </summary>
            public bool is_same(ref P_Club_Multiday_Day1_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (view_uid != rh_.view_uid) return false;
                return true;
            }
        }

        /// <summary>
        /// Response layout: err_cd first, then the six request fields in request order.
        /// </summary>
        public class P_Club_Multiday_Day1_Start_RES
        : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int union_no;
            public int tour_no;
            public int s_idx;
            public int page_size;
            public int view_uid;

            /// <summary>
            /// Sets kind res and the day-one start response id.
            /// </summary>
            public P_Club_Multiday_Day1_Start_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Multiday_Day1_Start_RES);
            }
            /// <summary>
            /// err_cd is read first, through the enum overload of read_int, so the six ints that
            /// follow sit one slot later than in the request.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref union_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes err_cd through an int cast ahead of the six ints, keeping the layout
            /// ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, view_uid)) return false;
                return true;
            }

            /// <summary>
            /// Compares err_cd and then the six ints, returning false on null or at the first
            /// difference.
            /// </summary>
            public bool is_same(ref P_Club_Multiday_Day1_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (view_uid != rh_.view_uid) return false;
                return true;
            }
        }

        /// <summary>
        /// Same field layout as the upcoming update info. Only the id registered in the constructor
        /// tells the two messages apart on the wire.
        /// </summary>
        public class P_Club_Multiday_Day1_Update_INFO
            : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int union_no;
            public int tour_no;
            public int s_idx;
            public int page_size;
            public int view_uid;
            public int total_cnt;
            public List<lcs._s_club_game_data> datas;

            /// <summary>
            /// Tags the packet as info with the day-one update id, and starts datas empty so a
            /// write with no rows still has a list to encode.
            /// </summary>
            public P_Club_Multiday_Day1_Update_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;
                set(lcs_club.Club_Multiday_Day1_Update_INFO);

                datas = new List<lcs._s_club_game_data>();
            }
            /// <summary>
            /// Decodes err_cd, seven ints and then the list, in write order, each step moving idx_
            /// on for the next.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref union_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                if (!read_list(ref datas, buf_, ref idx_)) return false;

                // Rejects a parse whose cursor has run past the buffer, while a cursor that stops
                // exactly at the end passes.
                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Layout: err_cd as int, club, union, tour, s_idx, page_size, view_uid, total_cnt,
            /// then datas through write_list.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, union_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_list(buffer, datas)) return false;
                return true;
            }

            /// <summary>
            /// Checks err_cd and the seven ints one by one, and a null rh_ gives false.
            /// </summary>
            public bool is_same(ref P_Club_Multiday_Day1_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (view_uid != rh_.view_uid) return false;
                if (total_cnt != rh_.total_cnt) return false;
                return true;
            }
        }

        /// <summary>
        /// End marker for the day-one stream, carrying only view_uid.
        /// </summary>
        public class P_Club_Multiday_Day1_End_INFO
            : hs_network.pk_encoder
        {
            public int view_uid;

            /// <summary>
            /// Registers the info kind and the day-one end id.
            /// </summary>
            public P_Club_Multiday_Day1_End_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;
                set(lcs_club.Club_Multiday_Day1_End_INFO);
            }
            /// <summary>
            /// Single-field read followed by the usual bound check on idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes only view_uid, so a reader consumes exactly one int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid)) return false;
                return true;
            }

            /// <summary>
            /// Equal only when rh_ is non-null and has the same view_uid.
            /// </summary>
            public bool is_same(ref P_Club_Multiday_Day1_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (view_uid != rh_.view_uid) return false;
                return true;
            }
        }

        /// <summary>
        /// Request that carries two long time values between the tour and club numbers and
        /// relay_gc_index.
        /// </summary>
        public class P_Club_Set_StartTime_REQ
        : hs_network.pk_encoder
        {
            public int tour_no;
            public int club_no;
            /// <summary>
            /// Both longs are encoded by read_time and write_time, not by read_int, so their wire
            /// form differs from the int fields around them.
            /// </summary>
            public long time;
            public long reg_start_time;
            public int relay_gc_index;

            /// <summary>
            /// Marks a req packet and registers the start-time request id.
            /// </summary>
            public P_Club_Set_StartTime_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Set_StartTime_REQ);
            }
            /// <summary>
            /// Order is tour_no, club_no, time, reg_start_time, relay_gc_index. Unlike the list
            /// requests, tour_no comes before club_no here.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_time(ref time, buf_, ref idx_)) return false;
                if (!read_time(ref reg_start_time, buf_, ref idx_)) return false;
                if (!read_int(ref relay_gc_index, buf_, ref idx_)) return false;

                // Same end-of-buffer guard as elsewhere: idx_ may equal buf_.Length but not exceed
                // it.
                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes the five fields in the order ReadContent reads them, with the two times going
            /// through write_time.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_time(buffer, time)) return false;
                if (!write_time(buffer, reg_start_time)) return false;
                if (!write_int(buffer, relay_gc_index)) return false;
                return true;
            }

            /// <summary>
            /// Compares all five fields, including both long times, and returns false on null or on
            /// any mismatch.
            /// </summary>
            public bool is_same(ref P_Club_Set_StartTime_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (time != rh_.time) return false;
                if (reg_start_time != rh_.reg_start_time) return false;
                if (relay_gc_index != rh_.relay_gc_index) return false;
                return true;
            }
        }
        /// <summary>
        /// Response that echoes every request field after a leading err_cd.
        /// </summary>
        public class P_Club_Set_StartTime_RES
        : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int tour_no;
            public int club_no;
            public long time;
            public long reg_start_time;
            public int relay_gc_index;

            /// <summary>
            /// Tags the packet as res with the start-time response id.
            /// </summary>
            public P_Club_Set_StartTime_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Set_StartTime_RES);
            }
            /// <summary>
            /// Reads err_cd before the echoed fields, so all request values sit one slot later than
            /// in the request.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_time(ref time, buf_, ref idx_)) return false;
                if (!read_time(ref reg_start_time, buf_, ref idx_)) return false;
                if (!read_int(ref relay_gc_index, buf_, ref idx_)) return false;

                // Fails only when idx_ has passed the buffer end.
                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes err_cd, then the same sequence the request uses.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_time(buffer, time)) return false;
                if (!write_time(buffer, reg_start_time)) return false;
                if (!write_int(buffer, relay_gc_index)) return false;
                return true;
            }

            /// <summary>
            /// Six-field comparison, error code first, stopping at the first difference.
            /// </summary>
            public bool is_same(ref P_Club_Set_StartTime_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (time != rh_.time) return false;
                if (reg_start_time != rh_.reg_start_time) return false;
                if (relay_gc_index != rh_.relay_gc_index) return false;
                return true;
            }
        }

        /// <summary>
        /// Request that carries a club, a tour and one flag, with the flag encoded through
        /// read_bool and write_bool.
        /// </summary>
        public class P_Club_PinOfTop_Edit_REQ
        : hs_network.pk_encoder
        {
            public int club_no;
            public int tour_no;
            public bool pin_of_top;

            /// <summary>
            /// Registers the req kind and the pin-to-top edit request id.
            /// </summary>
            public P_Club_PinOfTop_Edit_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_PinOfTop_Edit_REQ);
            }
            /// <summary>
            /// Reads club_no before tour_no here, which is the reverse of the start-time and stop
            /// messages.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_bool(ref pin_of_top, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Write order club_no, tour_no, pin_of_top matches ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_bool(buffer, pin_of_top)) return false;
                return true;
            }

            /// <summary>
            /// Equal when both ints and the flag match, and a null rh_ gives false.
            /// </summary>
            public bool is_same(ref P_Club_PinOfTop_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (pin_of_top != rh_.pin_of_top) return false;
                return true;
            }
        }
        /// <summary>
        /// Response that repeats the request's three fields behind err_cd.
        /// </summary>
        public class P_Club_PinOfTop_Edit_RES
        : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int tour_no;
            public bool pin_of_top;

            /// <summary>
            /// Sets the res kind and the pin-to-top edit response id.
            /// </summary>
            public P_Club_PinOfTop_Edit_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_PinOfTop_Edit_RES);
            }
            /// <summary>
            /// err_cd first, then club_no, tour_no and pin_of_top, each read moving idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_bool(ref pin_of_top, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes the four fields in the order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_bool(buffer, pin_of_top)) return false;
                return true;
            }
            /// <summary>
            /// Four-field comparison, returning false on null or at the first mismatch.
            /// </summary>
            public bool is_same(ref P_Club_PinOfTop_Edit_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (pin_of_top != rh_.pin_of_top) return false;
                return true;
            }
        }

        /// <summary>
        /// Request with tour_no before club_no and a trailing is_cancel flag.
        /// </summary>
        public class P_Club_Stop_MTT_REQ
        : hs_network.pk_encoder
        {
            public int tour_no;
            public int club_no;
            public bool is_cancel;

            /// <summary>
            /// Registers the req kind and the stop-MTT request id.
            /// </summary>
            public P_Club_Stop_MTT_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Stop_MTT_REQ);
            }
            /// <summary>
            /// Reads tour_no, club_no and is_cancel in that order and then checks the cursor bound.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_cancel, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Mirrors the read order, encoding the flag through write_bool.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_cancel)) return false;
                return true;
            }

            /// <summary>
            /// Compares the two ints and the flag, and a null rh_ is never equal.
            /// </summary>
            public bool is_same(ref P_Club_Stop_MTT_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (is_cancel != rh_.is_cancel) return false;
                return true;
            }
        }

        /// <summary>
        /// Response: err_cd followed by the request's tour_no, club_no and is_cancel.
        /// </summary>
        public class P_Club_Stop_MTT_RES
        : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int tour_no;
            public int club_no;
            public bool is_cancel;

            /// <summary>
            /// Tags the packet as res with the stop-MTT response id.
            /// </summary>
            public P_Club_Stop_MTT_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Stop_MTT_RES);
            }
            /// <summary>
            /// Decodes err_cd and then the echoed request fields, each read advancing idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref tour_no, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_cancel, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// err_cd goes out as an int ahead of the three echoed fields.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, tour_no)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_cancel)) return false;
                return true;
            }
            /// <summary>
            /// Field-by-field equality over the four values.
            /// </summary>
            public bool is_same(ref P_Club_Stop_MTT_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (is_cancel != rh_.is_cancel) return false;
                return true;
            }
        }

        /// <summary>
        /// Paged request for blind structures keyed by game type, with a start index and a page
        /// size.
        /// </summary>
        public class P_Club_Blind_Struct_REQ
        : hs_network.pk_encoder
        {
            /// <summary>
            /// An enum sent as a ushort, not as an int, so its value has to fit 0 to 65535 to
            /// survive the (ushort) cast in WriteContent.
            /// </summary>
            public _e_si_no game_type;
            public int s_idx;
            public int page_size;

            /// <summary>
            /// Marks a req packet and registers the blind-structure request id.
            /// </summary>
            public P_Club_Blind_Struct_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Blind_Struct_REQ);
            }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // game_type is read through read_ushort, so it takes a different wire slot from
                // the int fields after it.
                if (!read_ushort(ref game_type, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
            /// <summary>
            /// Writes game_type, cast to ushort, and then the two paging ints in the order
            /// ReadContent reads them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushort(buffer, (ushort)game_type)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                return true;
            }

            /// <summary>
            /// Compares game_type and both paging values, returning false on null or at any
            /// difference.
            /// </summary>
            public bool is_same(ref P_Club_Blind_Struct_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (game_type != rh_.game_type) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                return true;
            }
        }

        public partial class P_Club_Blind_Struct_RES
        : hs_network.pk_encoder
        {
            /// <summary>
            /// Response header: error code, the echoed paging values and the total count, followed
            /// by the page of blind rows in list.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            public List<lcs._s_club_blind> list;

            /// <summary>
            /// Sets the res kind and the blind-structure response id, and starts list empty so an
            /// encoder always has a list to hand to write_list.
            /// </summary>
            public P_Club_Blind_Struct_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Blind_Struct_RES);

                list = new List<lcs._s_club_blind>();
            }
            /// <summary>
            /// Reads err_cd, s_idx, page_size and total_cnt, then the row list, and finally applies
            /// the bound check that lets idx_ equal buf_.Length but not exceed it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                // The rows come after all four scalar fields, so a failure in any scalar read
                // stops parsing before the list is touched.
                if (!read_list(ref list, buf_, ref idx_)) return false;

                if (!(buf_.Length >= idx_)) return false;

                return true;
            }
        }
    }
}
