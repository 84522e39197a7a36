/*
 * Defines binary packet types for career statistics, career game history paging, ring table entry
 * and chat, plus two locally built packets in a separate local class. Each type derives from
 * hs_network.pk_encoder. Its constructor tags it with a packet kind (P2P, res or cmd), and most
 * also register a packet id through set. ReadContent pulls fields from a byte array while
 * advancing a shared index, and WriteContent appends the same fields in the same order to an
 * ArrayList. So the read order and the write order of each type must stay identical. is_same
 * compares two instances field by field.
 */
namespace RALVEREL {
    using System.Collections;
    using System.Collections.Generic;
    using RALVEREL.tour;

    public partial class lcs_sys {
        #region [path sys]
        public partial class P_Career_Main_RES : hs_network.pk_encoder {
            /// <summary>
            /// Serialises the career summary: err_cd, game_ty and three integers as ints, then
            /// seven ushort percentage fields. The first failed write stops the method and returns
            /// false, and fields appended before it stay in buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, (int)this.err_cd)) {
                    return false;
                }
                if (!write_int(buffer, this.search_club_no)) {
                    return false;
                }
                if (!write_int(buffer, (int)this.game_ty)) {
                    return false;
                }
                if (!write_int(buffer, this.total_game_cnt)) {
                    return false;
                }
                if (!write_int(buffer, this.total_hand_cnt)) {
                    return false;
                }
                // The seven statistic fields are written as ushort, so each must fit 0 to 65535 on
                // the wire.
                if (!write_ushort(buffer, this.win_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.vpip_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.per_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.cbet_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.n3bet_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.wtsd_per)) {
                    return false;
                }
                if (!write_ushort(buffer, this.wssd_per)) {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Returns false for a null argument or at the first field that differs, checked in the
            /// same order as the write sequence. Returns true only when every listed field matches.
            /// </summary>
            public bool is_same(ref P_Career_Main_RES rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (search_club_no != rh_.search_club_no) { return false; }
                if (game_ty != rh_.game_ty) { return false; }
                if (total_game_cnt != rh_.total_game_cnt) { return false; }
                if (total_hand_cnt != rh_.total_hand_cnt) { return false; }
                if (win_per != rh_.win_per) { return false; }
                if (vpip_per != rh_.vpip_per) { return false; }
                if (per_per != rh_.per_per) { return false; }
                if (cbet_per != rh_.cbet_per) { return false; }
                if (n3bet_per != rh_.n3bet_per) { return false; }
                if (wtsd_per != rh_.wtsd_per) { return false; }
                if (wssd_per != rh_.wssd_per) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Request for one page of a club's career game history for one game type. s_idx and
        /// page_size are sent unchanged for the receiver to interpret.
        /// </summary>
        public class P_Career_Game_History_REQ : hs_network.pk_encoder {
            public int search_club_no;
            public _e_gametype game_ty;
            public int s_idx;
            public int page_size;

            public P_Career_Game_History_REQ() {
                // P2P marks this as a peer request, unlike the res and cmd packets below. set
                // registers the packet id used to route it.
                _pk_type = hs_network._e_packet_type.P2P;
                set(Career_Game_History_REQ);
            }
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_int<int>(ref search_club_no, buf_, ref idx_)) { return false; }
                // The enum is read with read_int, matching the (int) cast in WriteContent, so
                // _e_gametype values travel as full ints.
                if (!read_int<_e_gametype>(ref game_ty, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref s_idx, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref page_size, buf_, ref idx_)) { return false; }

                // Succeeds only if the read index has not run past the buffer. For example, a
                // 16-byte buffer with idx_ ending at 16 passes, while an index of 17 would fail.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the same four fields in the same order ReadContent reads them; reordering
            /// either side corrupts every later field.
            /// </summary>
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, search_club_no)) { return false; }
                if (!write_int(buffer, (int)game_ty)) { return false; }
                if (!write_int(buffer, s_idx)) { return false; }
                if (!write_int(buffer, page_size)) { return false; }
                return true;
            }
            public bool is_same(ref P_Career_Game_History_REQ rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (search_club_no != rh_.search_club_no) { return false; }
                if (game_ty != rh_.game_ty) { return false; }
                if (s_idx != rh_.s_idx) { return false; }
                if (page_size != rh_.page_size) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Response to the history request. It echoes the request's club, game type, start index
        /// and page size, and adds the total count, a time-zone offset in minutes and the page's
        /// game records.
        /// </summary>
        public class P_Career_Game_History_RES : hs_network.pk_encoder {
            public ls._e_err_t err_cd;
            public int search_club_no;
            public _e_gametype game_ty;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            public short time_zone_minute;
            /// <summary>
            /// Records in wire order after the scalar header; read_list fills this list in
            /// ReadContent.
            /// </summary>
            public List<lcs.P_Career_Game> datas;
            public P_Career_Game_History_RES() {
                _pk_type = hs_network._e_packet_type.res;
                set(Career_Game_History_RES);
                // The list starts empty so a freshly built response has a list object for
                // write_list and read_list to work with.
                datas = new List<lcs.P_Career_Game>();
            }
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref search_club_no, buf_, ref idx_)) { return false; }
                if (!read_int<_e_gametype>(ref game_ty, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref s_idx, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref page_size, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref total_cnt, buf_, ref idx_)) { return false; }
                // The time-zone offset is a short, so it is read and written with the short
                // helpers rather than the int ones used for the fields around it.
                if (!read_short<short>(ref time_zone_minute, buf_, ref idx_)) { return false; }
                // The list must come last on both sides, because its length is only known once it
                // has been read.
                if (!read_list<lcs.P_Career_Game>(ref datas, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Mirrors ReadContent field for field, with the error code and game type cast to int
            /// and the record list written last.
            /// </summary>
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, (int)err_cd)) { return false; }
                if (!write_int(buffer, search_club_no)) { return false; }
                if (!write_int(buffer, (int)game_ty)) { return false; }
                if (!write_int(buffer, s_idx)) { return false; }
                if (!write_int(buffer, page_size)) { return false; }
                if (!write_int(buffer, total_cnt)) { return false; }
                if (!write_short(buffer, time_zone_minute)) { return false; }
                if (!write_list(buffer, datas)) { return false; }
                return true;
            }
            /// <summary>
            /// Compares err_cd, the echoed request fields, total_cnt and time_zone_minute in write
            /// order, returning false on null or at the first difference.
            /// </summary>
            public bool is_same(ref P_Career_Game_History_RES rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (search_club_no != rh_.search_club_no) { return false; }
                if (game_ty != rh_.game_ty) { return false; }
                if (s_idx != rh_.s_idx) { return false; }
                if (page_size != rh_.page_size) { return false; }
                if (total_cnt != rh_.total_cnt) { return false; }
                if (time_zone_minute != rh_.time_zone_minute) { return false; }

                return true;
            }
        }
        #endregion

        #region [ match enter 2023.12.28 ]
        /// <summary>
        /// Command packet carrying what is needed to seat a player at a ring table: server and site
        /// identifiers, table name and seat count, blinds and ante, table and club numbers and the
        /// seat command type.
        /// </summary>
        public class P_Ring_Enter_CMD : hs_network.pk_encoder {
            public int gs_no;
            /// <summary>
            /// si_no is an enum carried as a ushort on the wire, so its values must fit in 16 bits.
            /// </summary>
            public _e_si_no si_no;
            public string name;
            public byte max_seat;
            public int sb;
            public int bb;
            public int ante;
            public int table_no;
            public int club_no;
            public _e_seat_cmd seat_cmd_ty;
            public P_Ring_Enter_CMD() {
                _pk_type = hs_network._e_packet_type.cmd;
                set(Ring_Enter_CMD);
                // Starts as an empty string so an instance built but not filled in still has a
                // string to write.
                name = "";
            }
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_int<int>(ref gs_no, buf_, ref idx_)) { return false; }
                // The read width must match the (ushort) cast in WriteContent, or every later
                // field would be read from the wrong offset.
                if (!read_ushort<_e_si_no>(ref si_no, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref name, buf_, ref idx_)) { return false; }
                // max_seat is a single byte, so a table can declare at most 255 seats in this
                // packet.
                if (!read_byte<byte>(ref max_seat, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref sb, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref bb, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref ante, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref table_no, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref club_no, buf_, ref idx_)) { return false; }
                // The seat command enum travels as an int, matching the (int) cast when written.
                if (!read_int<_e_seat_cmd>(ref seat_cmd_ty, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, gs_no)) { return false; }
                if (!write_ushort(buffer, (ushort)si_no)) { return false; }
                if (!write_wstring(buffer, name)) { return false; }
                if (!write_byte(buffer, max_seat)) { return false; }
                if (!write_int(buffer, sb)) { return false; }
                if (!write_int(buffer, bb)) { return false; }
                if (!write_int(buffer, ante)) { return false; }
                if (!write_int(buffer, table_no)) { return false; }
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_int(buffer, (int)seat_cmd_ty)) { return false; }
                return true;
            }
            /// <summary>
            /// Compares all ten fields in write order. String fields use C# string equality, so
            /// names with the same characters are equal.
            /// </summary>
            public bool is_same(ref P_Ring_Enter_CMD rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (gs_no != rh_.gs_no) { return false; }
                if (si_no != rh_.si_no) { return false; }
                if (name != rh_.name) { return false; }
                if (max_seat != rh_.max_seat) { return false; }
                if (sb != rh_.sb) { return false; }
                if (bb != rh_.bb) { return false; }
                if (ante != rh_.ante) { return false; }
                if (table_no != rh_.table_no) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (seat_cmd_ty != rh_.seat_cmd_ty) { return false; }
                return true;
            }
        }
        #endregion

        #region [chat 2024.01.08]
        /// <summary>
        /// Chat request holding one wide-string message and no other field.
        /// </summary>
        public class P_Chat_REQ : hs_network.pk_encoder {
            public string msg;
            public P_Chat_REQ() {
                _pk_type = hs_network._e_packet_type.P2P;
                set(Chat_REQ);
                // Starts as an empty string, so an instance sent without setting msg writes an
                // empty message.
                msg = "";
            }
            /// <summary>
            /// After the string is read, the same bounds check as the other packets confirms the
            /// index is still within the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_wstring(ref msg, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer) {
                if (!write_wstring(buffer, msg)) { return false; }
                return true;
            }
            public bool is_same(ref P_Chat_REQ rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (msg != rh_.msg) { return false; }
                return true;
            }
        }

        /// <summary>
        /// Chat response pairing an error code with the message. The error code is read and written
        /// before the text.
        /// </summary>
        public class P_Chat_RES : hs_network.pk_encoder {
            public ls._e_err_t err_cd;
            public string msg;
            public P_Chat_RES() {
                _pk_type = hs_network._e_packet_type.res;
                set(Chat_RES);
                msg = "";
            }
            /// <summary>
            /// Reads the int error code first and then the message, in the order WriteContent
            /// appends them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref msg, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, (int)err_cd)) { return false; }
                if (!write_wstring(buffer, msg)) { return false; }
                return true;
            }
            /// <summary>
            /// Returns true only when both the error code and the message text match.
            /// </summary>
            public bool is_same(ref P_Chat_RES rh_, bool eable_list_ = false) {
                if (rh_ == null) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (msg != rh_.msg) { return false; }
                return true;
            }
        }
        #endregion
    }

    // local pakcet
    public class local {
        /// <summary>
        /// Command-type encoder with no payload and no set call. Both ReadContent and WriteContent
        /// succeed without touching the buffer or the index.
        /// </summary>
        public class P_Encoder : hs_network.pk_encoder {
            public P_Encoder() {
                _pk_type = hs_network._e_packet_type.cmd;
            }

            public override bool ReadContent(byte[] buf_, ref int idx_) {
                return true;
            }
            public override bool WriteContent(ArrayList buffer) {
                return true;
            }
        }

        /// <summary>
        /// Locally used command holding one tournament registration record: club, tournament,
        /// registration state, rank, entry number and an entered flag. No set call registers a
        /// packet id for it.
        /// </summary>
        public class P_Tour_Reg_Info : hs_network.pk_encoder {
            public int club_no;
            public int tour_no;
            public tour._e_reg_state state;
            public int my_rank;
            public byte entry_no;
            public bool enter_yn;
            public P_Tour_Reg_Info() {
                _pk_type = hs_network._e_packet_type.cmd;
            }
            public override bool ReadContent(byte[] buf_, ref int idx_) {
                if (!read_int<int>(ref club_no, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref tour_no, buf_, ref idx_)) { return false; }
                // The registration state is stored as a single byte, matching the (byte) cast when
                // written, so its values must fit 0 to 255.
                if (!read_byte<tour._e_reg_state>(ref state, buf_, ref idx_)) { return false; }
                if (!read_int<int>(ref my_rank, buf_, ref idx_)) { return false; }
                if (!read_byte<byte>(ref entry_no, buf_, ref idx_)) { return false; }
                // The flag is read last, so its position depends on every field before it being
                // read at the right width.
                if (!read_bool(ref enter_yn, buf_, ref idx_)) { return false; }

                // As in the other packets, this succeeds only when the index after the last field
                // is within the buffer length.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the six fields in the order ReadContent reads them, with state cast to byte
            /// and the flag written last.
            /// </summary>
            public override bool WriteContent(ArrayList buffer) {
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_int(buffer, tour_no)) { return false; }
                if (!write_byte(buffer, (byte)state)) { return false; }
                if (!write_int(buffer, my_rank)) { return false; }
                if (!write_byte(buffer, entry_no)) { return false; }
                if (!write_bool(buffer, enter_yn)) { return false; }
                return true;
            }
        }
    }
}
