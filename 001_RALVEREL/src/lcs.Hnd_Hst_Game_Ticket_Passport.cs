/*
 * Defines the network packet records for hand history, game logs, clubs, maintenance windows, club
 * balances, blinds, banners, tickets and passports, all nested in lcs and derived from pk_encoder.
 * Each constructor tags the packet as _e_packet_type.GAME and sets its string fields to "".
 * ReadContent decodes fields from a byte array through an index passed by ref, which serves as a
 * shared cursor, and returns false as soon as any helper fails. WriteContent appends the same
 * fields to an ArrayList in the same order, and is_same compares field by field. For each type,
 * the field order and the helper used for each field (int, long, time, byte, string or wstring)
 * define the wire layout, so both sides must change together.
 */
using hs_network;
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
    public partial class lcs
    {
        /// <summary>
        /// Hand-history summary for one game. The fields are laid out on the wire exactly in the
        /// order ReadContent and WriteContent use, which is also the order is_same checks them in.
        /// </summary>
        public class P_Hnd_Hst_Game : pk_encoder
        {
            /// <summary>
            /// Goes over the wire as an unsigned 16-bit value: read_ushort fills the enum directly,
            /// and WriteContent casts it to ushort.
            /// </summary>
            public _e_si_no si_no;
            public int game_option_no; // 게임그룹번호
            public string game_name;   // 실게임방이름
            public int sb;
            public int bb;
            public int ante;
            public int hand_cnt;
            /// <summary>
            /// A 64-bit signed total, so a negative amount can still round-trip through read_long
            /// and write_long.
            /// </summary>
            public long winnings;
            /// <summary>
            /// Goes through read_time and write_time rather than read_long and write_long, so its
            /// encoding follows the time helpers and not the plain long helpers.
            /// </summary>
            public long end_time;

            /// <summary>
            /// A single byte on the wire, so it holds values 0 to 255.
            /// </summary>
            public byte max_seat;
            public byte state;
            /// <summary>
            /// This and the next three enum fields are each carried as one byte. On the write side
            /// the (byte) cast keeps only the low 8 bits in an unchecked context, so their values
            /// must fit in 0 to 255 to read back unchanged.
            /// </summary>
            public RALVEREL.tour._e_bounty bounty_ty;
            public RALVEREL.tour._e_multiday_step multiday_step;
            public RALVEREL.tour._e_multiday_step multiday_next_step;
            public RALVEREL.tour._e_satellite_stage satellite_stage;
            /// <summary>
            /// Starting game_name at "" means a fresh instance holds an empty string rather than
            /// null when it is written or compared.
            /// </summary>
            public P_Hnd_Hst_Game() { _pk_type = _e_packet_type.GAME; game_name = ""; }

            /// <summary>
            /// Reads the fields in declaration order, each helper advancing idx_. If any helper
            /// returns false, the method returns false at once: fields read so far keep their new
            /// values and the rest keep their old ones.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_ushort(ref si_no, buf_, ref idx_)) { return false; }
                if (false == read_int(ref game_option_no, buf_, ref idx_)) { return false; }
                // game_name uses the wstring helper. P_Union_Data uses plain string for ids and
                // image names, so each field's reader must match its writer.
                if (false == read_wstring(ref game_name, buf_, ref idx_)) { return false; }
                if (false == read_int(ref sb, buf_, ref idx_)) { return false; }
                if (false == read_int(ref bb, buf_, ref idx_)) { return false; }
                if (false == read_int(ref ante, buf_, ref idx_)) { return false; }
                if (false == read_int(ref hand_cnt, buf_, ref idx_)) { return false; }
                if (false == read_long(ref winnings, buf_, ref idx_)) { return false; }
                if (false == read_time(ref end_time, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref max_seat, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref state, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref bounty_ty, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref multiday_step, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref multiday_next_step, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref satellite_stage, buf_, ref idx_)) { return false; }

                // A last bound check: with a 20-byte buffer, ending at idx_ 20 passes, while
                // ending at 21 returns false.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Appends the fields in exactly the order ReadContent reads them. Reordering, adding
            /// or removing a line here without the same change in ReadContent shifts every later
            /// field for the reader.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                // Casts the enum back to ushort to mirror the read_ushort in ReadContent.
                if (false == write_ushort(buffer, (ushort)si_no)) { return false; }
                if (false == write_int(buffer, game_option_no)) { return false; }
                if (false == write_wstring(buffer, game_name)) { return false; }
                if (false == write_int(buffer, sb)) { return false; }
                if (false == write_int(buffer, bb)) { return false; }
                if (false == write_int(buffer, ante)) { return false; }
                if (false == write_int(buffer, hand_cnt)) { return false; }
                if (false == write_long(buffer, winnings)) { return false; }
                if (false == write_time(buffer, end_time)) { return false; }
                if (false == write_byte(buffer, max_seat)) { return false; }
                if (false == write_byte(buffer, state)) { return false; }
                // These enum casts mirror the single-byte reads in ReadContent.
                if (false == write_byte(buffer, (byte)bounty_ty)) { return false; }
                if (false == write_byte(buffer, (byte)multiday_step)) { return false; }
                if (false == write_byte(buffer, (byte)multiday_next_step)) { return false; }
                if (false == write_byte(buffer, (byte)satellite_stage)) { return false; }
                // Returns true only after every write succeeds. Any earlier failure returns false
                // and may leave a partly filled buffer behind.
                return true;
            }

            /// <summary>
            /// Value equality over every serialized field. It returns false on the first mismatch,
            /// and also when rh_ is null.
            /// </summary>
            public bool is_same(ref P_Hnd_Hst_Game rh_, bool eable_list_ = false)
            {
                // The null check must come first, because every later line reads a field of rh_.
                if (null == rh_) { return false; }
                if (si_no != rh_.si_no) { return false; }
                if (game_option_no != rh_.game_option_no) { return false; }
                // C# string != compares contents, not references, so two separately decoded but
                // equal names count as the same.
                if (game_name != rh_.game_name) { return false; }
                if (sb != rh_.sb) { return false; }
                if (bb != rh_.bb) { return false; }
                if (ante != rh_.ante) { return false; }
                if (hand_cnt != rh_.hand_cnt) { return false; }
                if (winnings != rh_.winnings) { return false; }
                if (end_time != rh_.end_time) { return false; }
                if (max_seat != rh_.max_seat) { return false; }
                if (state != rh_.state) { return false; }
                if (bounty_ty != rh_.bounty_ty) { return false; }
                if (multiday_step != rh_.multiday_step) { return false; }
                if (multiday_next_step != rh_.multiday_next_step) { return false; }
                if (satellite_stage != rh_.satellite_stage) { return false; }


                return true;
            }
        }

        /// <summary>
        /// Generic game-log record with one log code, two subcodes and five free-form wide strings.
        /// What each string holds depends on the codes.
        /// </summary>
        public class P_Hnd_Hst_Game_Data : pk_encoder
        {
            /// <summary>
            /// The log code and both subcodes travel as ints: read_int fills the enums directly,
            /// and WriteContent casts them to int.
            /// </summary>
            public _e_game_log_code logCode;
            public _e_game_log_subcode subCode_1;
            public _e_game_log_subcode subCode_2;

            public string str_1;
            public string str_2;
            public string str_3;
            public string str_4;
            public string str_5;

            /// <summary>
            /// All five strings start as "", so an instance whose strings were never set writes and
            /// compares as empty text rather than null.
            /// </summary>
            public P_Hnd_Hst_Game_Data() { _pk_type = _e_packet_type.GAME; str_1 = ""; str_2 = ""; str_3 = ""; str_4 = ""; str_5 = ""; }

            /// <summary>
            /// Reads the three codes, then str_1 to str_5 in order. A failed helper stops the read
            /// and returns false, leaving the remaining fields at their previous values.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref logCode, buf_, ref idx_)) { return false; }
                if (false == read_int(ref subCode_1, buf_, ref idx_)) { return false; }
                if (false == read_int(ref subCode_2, buf_, ref idx_)) { return false; }
                // All five strings use the wstring helper, which WriteContent mirrors with
                // write_wstring.
                if (false == read_wstring(ref str_1, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref str_2, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref str_3, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref str_4, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref str_5, buf_, ref idx_)) { return false; }

                // Succeeds only when the cursor has not passed the end of buf_.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// The (int) casts mirror the read_int calls, and the strings follow in the same str_1
            /// to str_5 order the reader expects.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, (int)logCode)) { return false; }
                if (false == write_int(buffer, (int)subCode_1)) { return false; }
                if (false == write_int(buffer, (int)subCode_2)) { return false; }
                if (false == write_wstring(buffer, str_1)) { return false; }
                if (false == write_wstring(buffer, str_2)) { return false; }
                if (false == write_wstring(buffer, str_3)) { return false; }
                if (false == write_wstring(buffer, str_4)) { return false; }
                if (false == write_wstring(buffer, str_5)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares the codes, then each string by content, and returns false on a null rh_ or
            /// on the first difference.
            /// </summary>
            public bool is_same(ref P_Hnd_Hst_Game_Data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (logCode != rh_.logCode) { return false; }
                if (subCode_1 != rh_.subCode_1) { return false; }
                if (subCode_2 != rh_.subCode_2) { return false; }
                if (str_1 != rh_.str_1) { return false; }
                if (str_2 != rh_.str_2) { return false; }
                if (str_3 != rh_.str_3) { return false; }
                if (str_4 != rh_.str_4) { return false; }
                if (str_5 != rh_.str_5) { return false; }

                return true;
            }

        }

        /// <summary>
        /// Club summary with identity, image names, master account and activity totals. It mixes
        /// plain strings for ids and image names with wide strings for display names.
        /// </summary>
        public class P_Union_Data : pk_encoder
        {
            /// <summary>
            /// club_id, both image fields and master_user_id use the plain string helpers, while
            /// club_name and master_nickname use the wstring helpers. Swapping one helper on a
            /// single side would misalign every later field.
            /// </summary>
            public string club_id;
            public string club_name;
            public string club_img;
            public string club_img_prev;
            /// <summary>
            /// A 32-bit count. Its sign is not checked on read or write.
            /// </summary>
            public int member_cnt;

            public string master_user_id;
            public string master_nickname;

            public int active_player_cnt;
            public int play_hand_cnt;
            /// <summary>
            /// fee, insurance and winnings are 64-bit longs read with read_long, not read_time.
            /// </summary>
            public long fee;
            public long insurance;
            public long winnings;
            /// <summary>
            /// Carried as one byte, so levels range from 0 to 255.
            /// </summary>
            public byte membership_level;

            /// <summary>
            /// Sets all six string fields to "", so none of them is null before the first read.
            /// </summary>
            public P_Union_Data() { _pk_type = _e_packet_type.GAME; club_id = ""; club_name = ""; club_img = ""; club_img_prev =""; master_user_id = ""; master_nickname = ""; }

            /// <summary>
            /// Decodes the thirteen fields in declaration order and returns false on the first
            /// failed helper.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_string(ref club_id, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref club_name, buf_, ref idx_)) { return false; }
                if (false == read_string(ref club_img, buf_, ref idx_)) { return false; }
                if (false == read_string(ref club_img_prev, buf_, ref idx_)) { return false; }
                if (false == read_int(ref member_cnt, buf_, ref idx_)) { return false; }
                if (false == read_string(ref master_user_id, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref master_nickname, buf_, ref idx_)) { return false; }
                if (false == read_int(ref active_player_cnt, buf_, ref idx_)) { return false; }
                if (false == read_int(ref play_hand_cnt, buf_, ref idx_)) { return false; }
                if (false == read_long(ref fee, buf_, ref idx_)) { return false; }
                if (false == read_long(ref insurance, buf_, ref idx_)) { return false; }
                if (false == read_long(ref winnings, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref membership_level, buf_, ref idx_)) { return false; }

                // Same bound check as the other packets: idx_ must not exceed buf_.Length after
                // the last read.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Writes the fields in the same sequence, with the same plain-versus-wide string
            /// helper per field, as ReadContent.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_string(buffer, club_id)) { return false; }
                if (false == write_wstring(buffer, club_name)) { return false; }
                if (false == write_string(buffer, club_img)) { return false; }
                if (false == write_string(buffer, club_img_prev)) { return false; }
                if (false == write_int(buffer, member_cnt)) { return false; }
                if (false == write_string(buffer, master_user_id)) { return false; }
                if (false == write_wstring(buffer, master_nickname)) { return false; }
                if (false == write_int(buffer, active_player_cnt)) { return false; }
                if (false == write_int(buffer, play_hand_cnt)) { return false; }
                if (false == write_long(buffer, fee)) { return false; }
                if (false == write_long(buffer, insurance)) { return false; }
                if (false == write_long(buffer, winnings)) { return false; }
                if (false == write_byte(buffer, membership_level)) { return false; }

                return true;
            }

            /// <summary>
            /// Field-by-field equality across all thirteen serialized fields, in wire order.
            /// </summary>
            public bool is_same(ref P_Union_Data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_id != rh_.club_id) { return false; }
                if (club_name != rh_.club_name) { return false; }
                if (club_img != rh_.club_img) { return false; }
                if (club_img_prev != rh_.club_img_prev) { return false; }
                if (member_cnt != rh_.member_cnt) { return false; }
                if (master_user_id != rh_.master_user_id) { return false; }
                if (master_nickname != rh_.master_nickname) { return false; }
                if (active_player_cnt != rh_.active_player_cnt) { return false; }
                if (play_hand_cnt != rh_.play_hand_cnt) { return false; }
                if (fee != rh_.fee) { return false; }
                if (insurance != rh_.insurance) { return false; }
                if (winnings != rh_.winnings) { return false; }
                if (membership_level != rh_.membership_level) { return false; }

                return true;
            }

        }

        /// <summary>
        /// Maintenance window sent as two time values and nothing else.
        /// </summary>
        public class P_Maintenance_Data : pk_encoder
        {
            public long start_time; //시작시간
            public long end_time; //종료시간

            /// <summary>
            /// Sets only the packet type, since there are no string fields to initialise. Both
            /// times start at 0 until a read fills them.
            /// </summary>
            public P_Maintenance_Data() { _pk_type = _e_packet_type.GAME; }

            /// <summary>
            /// Reads start_time, then end_time, both through read_time. A failure on start_time
            /// leaves end_time untouched.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_time(ref start_time, buf_, ref idx_)) { return false; }
                if (false == read_time(ref end_time, buf_, ref idx_)) { return false; }

                // Returns true only if the cursor ended within the buffer.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Mirrors the read order: start first, then end. Swapping these lines would make the
            /// reader take each value for the other.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_time(buffer, start_time)) { return false; }
                if (false == write_time(buffer, end_time)) { return false; }

                return true;
            }

            /// <summary>
            /// Two instances count as the same only when both the start and the end match. There is
            /// no check that start_time comes before end_time.
            /// </summary>
            public bool is_same(ref P_Maintenance_Data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (start_time != rh_.start_time) { return false; }
                if (end_time != rh_.end_time) { return false; }

                return true;
            }

        }

        /// <summary>
        /// Balance snapshot for one club: an int id followed by two 64-bit amounts.
        /// </summary>
        public class P_Club_Balance : pk_encoder
        {
            public int club_no;
            /// <summary>
            /// Both amounts are signed longs, so a negative balance round-trips unchanged.
            /// </summary>
            public long club_chip; //클럽칩
            public long club_balance; // 레이티드칩

            public P_Club_Balance() { _pk_type = _e_packet_type.GAME; }

            /// <summary>
            /// Reads club_no, club_chip and club_balance in that order. Since the two longs are
            /// adjacent, swapping them on only one side would pass every check but exchange their
            /// values.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref club_no, buf_, ref idx_)) { return false; }
                if (false == read_long(ref club_chip, buf_, ref idx_)) { return false; }
                if (false == read_long(ref club_balance, buf_, ref idx_)) { return false; }
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Writes the same three fields in the same order as ReadContent.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, club_no)) { return false; }
                if (false == write_long(buffer, club_chip)) { return false; }
                if (false == write_long(buffer, club_balance)) { return false; }

                return true;
            }

            /// <summary>
            /// Returns false on a null rh_, otherwise compares the id and both amounts.
            /// </summary>
            public bool is_same(ref P_Club_Balance rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (club_chip != rh_.club_chip) { return false; }
                if (club_balance != rh_.club_balance) { return false; }

                return true;
            }

        }

        /// <summary>
        /// Ring-game blind pair of two ints. Neither side checks that bb is at least sb.
        /// </summary>
        public class P_Ring_Blind : pk_encoder
        {
            public int sb;
            public int bb;

            public P_Ring_Blind() { _pk_type = _e_packet_type.GAME; }

            /// <summary>
            /// Reads sb, then bb. A failure on sb returns false before bb is touched.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref sb, buf_, ref idx_)) { return false; }
                if (false == read_int(ref bb, buf_, ref idx_)) { return false; }

                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Writes sb before bb to match ReadContent.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, sb)) { return false; }
                if (false == write_int(buffer, bb)) { return false; }

                return true;
            }

            /// <summary>
            /// True only when both blinds match exactly.
            /// </summary>
            public bool is_same(ref P_Ring_Blind rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (sb != rh_.sb) { return false; }
                if (bb != rh_.bb) { return false; }

                return true;
            }

        }
        /// <summary>
        /// Banner entry: a type byte, a link text, a link number, a satellite stage byte and an
        /// image name.
        /// </summary>
        public class P_Banner : pk_encoder
        {
            public _e_banner banner_ty;
            /// <summary>
            /// Plain-string field, read and written with read_string and write_string, unlike the
            /// wstring fields in other packets.
            /// </summary>
            public string link_txt; //로결 링크 데이터
            public int link_no;
            public RALVEREL.tour._e_satellite_stage link_stage;
            public string img;

            /// <summary>
            /// link_txt and img start as "", so unset banners compare and write as empty strings.
            /// </summary>
            public P_Banner() { _pk_type = _e_packet_type.GAME; link_txt = ""; img = ""; }

            /// <summary>
            /// Reads the banner type and link stage as single bytes into their enums, with the
            /// strings and link_no in between. The order is what defines the layout.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_byte(ref banner_ty, buf_, ref idx_)) { return false; }
                if (false == read_string(ref link_txt, buf_, ref idx_)) { return false; }
                if (false == read_int(ref link_no, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref link_stage, buf_, ref idx_)) { return false; }
                if (false == read_string(ref img, buf_, ref idx_)) { return false; }

                // Fails when the cursor has moved past the end of buf_.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// The (byte) casts mirror the single-byte enum reads, so both enums must hold values
            /// in 0 to 255 to survive a round trip.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_byte(buffer, (byte)banner_ty)) { return false; }
                if (false == write_string(buffer, link_txt)) { return false; }
                if (false == write_int(buffer, link_no)) { return false; }
                if (false == write_byte(buffer, (byte)link_stage)) { return false; }
                if (false == write_string(buffer, img)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all five fields, returning false on the first mismatch or when rh_ is null.
            /// </summary>
            public bool is_same(ref P_Banner rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (banner_ty != rh_.banner_ty) { return false; }
                if (link_txt != rh_.link_txt) { return false; }
                if (link_no != rh_.link_no) { return false; }
                if (link_stage != rh_.link_stage) { return false; }
                if (img != rh_.img) { return false; }

                return true;
            }

        }

        /// <summary>
        /// One ticket entry held by the user. The bool comes first on the wire, followed by the
        /// name, membership, count, expiry, image and stage.
        /// </summary>
        public class P_My_Ticket : pk_encoder
        {
            /// <summary>
            /// Carried with read_bool and write_bool, and must stay first because every later
            /// offset depends on it.
            /// </summary>
            public bool is_generic_ticket;
            public string name;
            public _e_user_membership ticket_membership;
            /// <summary>
            /// A 32-bit count. Zero and negative values pass through unchanged.
            /// </summary>
            public int ticket_cnt;
            /// <summary>
            /// Encoded with the time helpers, not the long helpers.
            /// </summary>
            public long expire;
            public string ticket_img;
            public RALVEREL.tour._e_satellite_stage satl_stage;

            /// <summary>
            /// name and ticket_img start as "". The enums and numbers start at their defaults.
            /// </summary>
            public P_My_Ticket() { _pk_type = _e_packet_type.GAME; name = ""; ticket_img = ""; }

            /// <summary>
            /// Reads the seven fields in order. ticket_membership and satl_stage each use the
            /// single-byte enum overload.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_bool(ref is_generic_ticket, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref name, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref ticket_membership, buf_, ref idx_)) { return false; }
                if (false == read_int(ref ticket_cnt, buf_, ref idx_)) { return false; }
                if (false == read_time(ref expire, buf_, ref idx_)) { return false; }
                if (false == read_string(ref ticket_img, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref satl_stage, buf_, ref idx_)) { return false; }

                // Returns true only when idx_ stays within buf_.Length.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Mirrors ReadContent field for field. The byte casts on ticket_membership and
            /// satl_stage must match the single-byte reads.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_bool(buffer, is_generic_ticket)) { return false; }
                if (false == write_wstring(buffer, name)) { return false; }
                if (false == write_byte(buffer, (byte)ticket_membership)) { return false; }
                if (false == write_int(buffer, ticket_cnt)) { return false; }
                if (false == write_time(buffer, expire)) { return false; }
                if (false == write_string(buffer, ticket_img)) { return false; }
                if (false == write_byte(buffer, (byte)satl_stage)) { return false; }

                return true;
            }

            /// <summary>
            /// Field-by-field equality, including the generic flag and the expiry time.
            /// </summary>
            public bool is_same(ref P_My_Ticket rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (is_generic_ticket != rh_.is_generic_ticket) { return false; }
                if (name != rh_.name) { return false; }
                if (ticket_membership != rh_.ticket_membership) { return false; }
                if (ticket_cnt != rh_.ticket_cnt) { return false; }
                if (expire != rh_.expire) { return false; }
                if (ticket_img != rh_.ticket_img) { return false; }
                if (satl_stage != rh_.satl_stage) { return false; }


                return true;
            }
        }

        /// <summary>
        /// Passport balance for one brand: a brand number, a wide-string name, a plain-string
        /// image, a currency byte and a 64-bit amount.
        /// </summary>
        public class P_My_Passport : pk_encoder
        {
            public int brand_no;
            public string passport_name;
            public string img;
            /// <summary>
            /// The currency symbol enum is one byte on the wire.
            /// </summary>
            public _e_currency_symbol curr_symbol;
            public long passport_amount;

            /// <summary>
            /// Sets both strings to "", so a passport that was never read still compares cleanly
            /// against one decoded with empty strings.
            /// </summary>
            public P_My_Passport() { _pk_type = _e_packet_type.GAME; passport_name = ""; img = ""; }

            /// <summary>
            /// The name uses the wstring helper and the image the plain string helper. This split
            /// must match WriteContent.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref brand_no, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref passport_name, buf_, ref idx_)) { return false; }
                if (false == read_string(ref img, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref curr_symbol, buf_, ref idx_)) { return false; }
                if (false == read_long(ref passport_amount, buf_, ref idx_)) { return false; }

                // A final cursor check after the amount is read.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Writes brand_no, name, image, currency and amount in the order ReadContent expects.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, brand_no)) { return false; }
                if (false == write_wstring(buffer, passport_name)) { return false; }
                if (false == write_string(buffer, img)) { return false; }
                if (false == write_byte(buffer, (byte)curr_symbol)) { return false; }
                if (false == write_long(buffer, passport_amount)) { return false; }

                return true;
            }

            /// <summary>
            /// True only when all five fields match. A null rh_ gives false.
            /// </summary>
            public bool is_same(ref P_My_Passport rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (brand_no != rh_.brand_no) { return false; }
                if (passport_name != rh_.passport_name) { return false; }
                if (img != rh_.img) { return false; }
                if (curr_symbol != rh_.curr_symbol) { return false; }
                if (passport_amount != rh_.passport_amount) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Live tour listing. start_time travels as a plain string, while reg_dt uses the time
        /// helpers, so the two dates are encoded differently.
        /// </summary>
        public class P_Passport_Tour : pk_encoder
        {
            public int live_tour_no;
            public string live_tour_name;
            /// <summary>
            /// A plain int read before start_time. Nothing here converts between the two.
            /// </summary>
            public int time_zone;
            public string start_time;
            public long buy_in;
            public long prize;
            public _e_currency_symbol curr_symbol;
            public string venue;
            /// <summary>
            /// reg_yn and reg_dt are read together: the bool first, then the time value.
            /// </summary>
            public bool reg_yn;
            public long reg_dt;
            public string link;

            /// <summary>
            /// Sets all four string fields to "" so none of them is null before a read.
            /// </summary>
            public P_Passport_Tour() { _pk_type = _e_packet_type.GAME; live_tour_name = ""; start_time = ""; venue = ""; link = ""; }

            /// <summary>
            /// Reads the eleven fields in declaration order, mixing wide strings (name, venue) with
            /// plain strings (start_time, link). A failure stops at that field.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref live_tour_no, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref live_tour_name, buf_, ref idx_)) { return false; }
                if (false == read_int(ref time_zone, buf_, ref idx_)) { return false; }
                if (false == read_string(ref start_time, buf_, ref idx_)) { return false; }
                if (false == read_long(ref buy_in, buf_, ref idx_)) { return false; }
                if (false == read_long(ref prize, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref curr_symbol, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref venue, buf_, ref idx_)) { return false; }
                if (false == read_bool(ref reg_yn, buf_, ref idx_)) { return false; }
                if (false == read_time(ref reg_dt, buf_, ref idx_)) { return false; }
                if (false == read_string(ref link, buf_, ref idx_)) { return false; }

                // Returns true only when the cursor ends within buf_.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
            /// <summary>
            /// Same order and the same helper choice per field as ReadContent. Changing either on
            /// one side misaligns every field after it.
            /// </summary>
            override public bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, live_tour_no)) { return false; }
                if (false == write_wstring(buffer, live_tour_name)) { return false; }
                if (false == write_int(buffer, time_zone)) { return false; }
                if (false == write_string(buffer, start_time)) { return false; }
                if (false == write_long(buffer, buy_in)) { return false; }
                if (false == write_long(buffer, prize)) { return false; }
                if (false == write_byte(buffer, (byte)curr_symbol)) { return false; }
                if (false == write_wstring(buffer, venue)) { return false; }
                if (false == write_bool(buffer, reg_yn)) { return false; }
                if (false == write_time(buffer, reg_dt)) { return false; }
                if (false == write_string(buffer, link)) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all eleven fields. start_time is compared as text, so two equal moments
            /// written in different string forms count as different.
            /// </summary>
            public bool is_same(ref P_Passport_Tour rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (live_tour_no != rh_.live_tour_no) { return false; }
                if (live_tour_name != rh_.live_tour_name) { return false; }
                if (time_zone != rh_.time_zone) { return false; }
                if (start_time != rh_.start_time) { return false; }
                if (buy_in != rh_.buy_in) { return false; }
                if (prize != rh_.prize) { return false; }
                if (curr_symbol != rh_.curr_symbol) { return false; }
                if (venue != rh_.venue) { return false; }
                if (reg_yn != rh_.reg_yn) { return false; }
                if (reg_dt != rh_.reg_dt) { return false; }
                if (link != rh_.link) { return false; }

                return true;
            }
        }

        public partial class P_Passport_History : pk_encoder
        {
            /// <summary>
            /// History entry for one passport event. Only the decoding side is defined here, so the
            /// field order below is the layout the reader expects.
            /// </summary>
            public int tour_no;
            public string name;
            /// <summary>
            /// Read through read_time, like the other time fields in these packets.
            /// </summary>
            public long date;
            public long passport_value;
            public int hands;
            public int rank;
            public string venue;
            /// <summary>
            /// An int, while passport_value is a long.
            /// </summary>
            public int buyin_passport;
            public _e_currency_symbol curr_symbol;
            public _e_passport_log log_ty;

            /// <summary>
            /// name and venue start as "". A failed read leaves the unread fields at these
            /// defaults.
            /// </summary>
            public P_Passport_History() { _pk_type = _e_packet_type.GAME; name = ""; venue = ""; }

            /// <summary>
            /// Reads the ten fields in declaration order. The currency and log-type enums are
            /// single bytes at the end of the layout.
            /// </summary>
            override public bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref tour_no, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref name, buf_, ref idx_)) { return false; }
                if (false == read_time(ref date, buf_, ref idx_)) { return false; }
                if (false == read_long(ref passport_value, buf_, ref idx_)) { return false; }
                if (false == read_int(ref hands, buf_, ref idx_)) { return false; }
                if (false == read_int(ref rank, buf_, ref idx_)) { return false; }
                if (false == read_wstring(ref venue, buf_, ref idx_)) { return false; }
                if (false == read_int(ref buyin_passport, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref curr_symbol, buf_, ref idx_)) { return false; }
                if (false == read_byte(ref log_ty, buf_, ref idx_)) { return false; }

                // Succeeds only if idx_ has not passed the end of buf_ after log_ty.
                return (buf_.Length >= idx_) ? (true) : (false);
            }
        }
    }
}
