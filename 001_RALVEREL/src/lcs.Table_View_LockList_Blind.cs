/*
 * Packet payload classes for table, blind, club, prize and tournament data, each built on
 * pk_encoder. ReadContent pulls fields from a byte buffer in a fixed order, moving a shared index
 * forward, and returns false at the first failed read. WriteContent appends the same fields in the
 * same order to an ArrayList, so a field added, removed or reordered on one side must change on
 * the other too. is_same returns false for null and otherwise compares fields one by one, stopping
 * at the first difference. Except for P_Ring_Game_Option, whose is_same appears alone, and
 * _s_open_tour_info, whose fields and constructor defaults appear alone, every class carries all
 * three methods.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using static RALVEREL.lcs_base;
using RALVEREL.tour;

namespace RALVEREL
{
    public partial class lcs
    {
        public partial class P_Ring_Game_Option : pk_encoder
        {
            /// <summary>
            /// Only these eleven fields count toward equality, so a field that should affect the
            /// result has to be added to this chain. The checks run in order, and the first
            /// mismatch returns false without looking at the rest.
            /// </summary>
            public bool is_same(ref P_Ring_Game_Option rh_, bool eable_list_ = false)
            {
                // A null rh_ gives false here instead of throwing on the field reads below. rh_ is
                // passed by ref but is only read, never reassigned.
                if (rh_ == null) return false;
                if (gameOptionNo != rh_.gameOptionNo) return false;
                if (si_no != rh_.si_no) return false;
                if (gameLimitTy != rh_.gameLimitTy) return false;
                if (gameOptionTy != rh_.gameOptionTy) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (ante != rh_.ante) return false;
                if (minBuyinChip != rh_.minBuyinChip) return false;
                if (maxBuyinChip != rh_.maxBuyinChip) return false;
                if (minPlayerCnt != rh_.minPlayerCnt) return false;
                if (maxPlayerCnt != rh_.maxPlayerCnt) return false;
                return true;
            }
        }

        /// <summary>
        /// One user's row in a ring event history: a numeric user id, two display strings, and long
        /// or int totals. On the wire the order is user_no, nick, avata, total_buyin, hands, score.
        /// </summary>
        public class P_Ring_Event_History_User : pk_encoder
        {
            public long user_no;
            public string nick;
            public string avata;
            public long total_buyin;
            public int hands;
            public long score;

            /// <summary>
            /// Both strings start empty rather than null, so a fresh instance can be written or
            /// compared before any read fills it.
            /// </summary>
            public P_Ring_Event_History_User ()
            {
                _pk_type = _e_packet_type.none;
                nick = "";
                avata = "";
            }

            /// <summary>
            /// Fields are read in the same order WriteContent writes them. nick uses the
            /// wide-string reader and avata the narrow one, matching the writer's choice for each.
            /// Each helper moves idx_ forward. On a failed read, the fields before it already hold
            /// their new values.
            /// </summary>
            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                if (false == read_long (ref user_no, buf_, ref idx_)) return false;
                if (false == read_wstring(ref nick, buf_, ref idx_)) return false;
                if (false == read_string (ref avata, buf_, ref idx_)) return false;
                if (false == read_long(ref total_buyin, buf_, ref idx_)) return false;
                if (false == read_int(ref hands, buf_, ref idx_)) return false;
                if (false == read_long(ref score, buf_, ref idx_)) return false;
                // The final bounds check passes only if idx_ has not run past the buffer. With a
                // 30-byte buffer, ending at 30 passes and ending at 31 fails. Ending at 20 also
                // passes, so trailing bytes are left for whatever the caller reads next.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// On the first failed write this returns false, but earlier fields have already been
            /// appended, so the ArrayList may hold part of a record.
            /// </summary>
            public override bool WriteContent (ArrayList buffer)
            {
                if (false == write_long(buffer, user_no)) return false;
                if (false == write_wstring (buffer, nick)) return false;
                if (false == write_string (buffer, avata)) return false;
                if (false == write_long(buffer, total_buyin)) return false;
                if (false == write_int(buffer, hands)) return false;
                if (false == write_long(buffer, score)) return false;
                return true;
            }
            /// <summary>
            /// The string fields use C#'s == and != on strings, which compare contents, so two
            /// separately read equal names match.
            /// </summary>
            public bool is_same(ref P_Ring_Event_History_User rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (user_no != rh_.user_no) return false;
                if (nick != rh_.nick) return false;
                if (avata != rh_.avata) return false;
                if (total_buyin != rh_.total_buyin) return false;
                if (hands != rh_.hands) return false;
                if (score != rh_.score) return false;
                return true;
            }
        }

    
        /// <summary>
        /// A table entry in the lock list. It combines server, tournament, table and club numbers,
        /// club and table display strings, seat and player counts, blind settings and tournament
        /// flags. It is serialized as eighteen fields in the order they are declared.
        /// </summary>
        public class P_CONN_LockList : pk_encoder
        {
            public int gs_no;
            public int tour_no;
            public int table_no;
            public int club_no;
            public string club_id;
            public string club_name;
            public string club_img;
            public string club_image_prve;
            /// <summary>
            /// A single byte on the wire, so values range from 0 to 255.
            /// </summary>
            public byte entry_no;
            /// <summary>
            /// Sent as a ushort, so the enum's values must fit in 16 bits to survive a round trip.
            /// </summary>
            public _e_si_no si_no;
            public string table_name;
            /// <summary>
            /// A signed byte on the wire, range -128 to 127.
            /// </summary>
            public sbyte max_seat;
            /// <summary>
            /// A full int here, unlike _s_table_view_data, which sends its current user count as
            /// one byte.
            /// </summary>
            public int cur_user_cnt;
            /// <summary>
            /// sb and bb are longs in this class but ints in P_Blind and _s_table_view_data, so
            /// values moved between these types may need a range check.
            /// </summary>
            public long sb;
            public long bb;
            public int ante;
            public bool is_final_table;
            public _e_bounty bounty_ty;    // 토너먼트 바운티 타입

            public P_CONN_LockList()
            {
                // Every string field starts as an empty string, so WriteContent and is_same see a
                // non-null value on an unread instance.
                _pk_type = _e_packet_type.none;
                club_id = "";
                club_name = "";
                club_img = "";
                club_image_prve = "";
                table_name = "";
            }

            /// <summary>
            /// Reads the eighteen fields in declaration order. club_name and table_name use the
            /// wide-string reader. club_id and both image strings use the narrow reader. The writer
            /// below makes the same choices, field for field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref gs_no, buf_, ref idx_)) return false;
                if (false == read_int(ref tour_no, buf_, ref idx_)) return false;
                if (false == read_int(ref table_no, buf_, ref idx_)) return false;
                if (false == read_int(ref club_no, buf_, ref idx_)) return false;
                if (false == read_string(ref club_id, buf_, ref idx_)) return false;
                if (false == read_wstring(ref club_name, buf_, ref idx_)) return false;
                if (false == read_string(ref club_img, buf_, ref idx_)) return false;
                if (false == read_string(ref club_image_prve, buf_, ref idx_)) return false;
                if (false == read_byte(ref entry_no, buf_, ref idx_)) return false;
                // The ushort reader fills the enum field directly. WriteContent casts it back to
                // ushort, so both ends agree on a 2-value-width encoding of si_no.
                if (false == read_ushort(ref si_no, buf_, ref idx_)) return false;
                if (false == read_wstring(ref table_name, buf_, ref idx_)) return false;
                if (false == read_sbyte(ref max_seat, buf_, ref idx_)) return false;
                if (false == read_int(ref cur_user_cnt, buf_, ref idx_)) return false;
                if (false == read_long (ref sb, buf_, ref idx_)) return false;
                if (false == read_long (ref bb, buf_, ref idx_)) return false;
                if (false == read_int (ref ante, buf_, ref idx_)) return false;
                if (false == read_bool(ref is_final_table, buf_, ref idx_)) return false;
                // bounty_ty travels as one byte, read straight into the enum and written back with
                // a byte cast.
                if (false == read_byte(ref bounty_ty, buf_, ref idx_)) return false;
                // Same end-of-buffer rule as the other readers: idx_ equal to or below buf_.Length
                // passes.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes mirror ReadContent exactly, including which strings are wide or narrow and
            /// the ushort and byte widths chosen for the enums.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, gs_no)) return false;
                if (false == write_int(buffer, tour_no)) return false;
                if (false == write_int(buffer, table_no)) return false;
                if (false == write_int(buffer, club_no)) return false;
                if (false == write_string(buffer, club_id)) return false;
                if (false == write_wstring(buffer, club_name)) return false;
                if (false == write_string(buffer, club_img)) return false;
                if (false == write_string(buffer, club_image_prve)) return false;
                if (false == write_byte(buffer, entry_no)) return false;
                // In C#'s default unchecked context the cast keeps only the low 16 bits. An enum
                // value above 65535 would therefore come back on the reading side as a different
                // value.
                if (false == write_ushort(buffer, (ushort)si_no)) return false;
                if (false == write_wstring(buffer, table_name)) return false;
                if (false == write_sbyte(buffer, max_seat)) return false;
                if (false == write_int(buffer, cur_user_cnt)) return false;
                if (false == write_long(buffer, sb)) return false;
                if (false == write_long(buffer, bb)) return false;
                if (false == write_int(buffer, ante)) return false;
                if (false == write_bool(buffer, is_final_table)) return false;
                if (false == write_byte(buffer, (byte)bounty_ty)) return false;
                return true;
            }

            /// <summary>
            /// All eighteen serialized fields are compared, so two entries are the same only if
            /// every value that would be sent is equal.
            /// </summary>
            public bool is_same(ref P_CONN_LockList rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (gs_no != rh_.gs_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (table_no != rh_.table_no) return false;
                if (club_no != rh_.club_no) return false;
                if (club_id != rh_.club_id) return false;
                if (club_name != rh_.club_name) return false;
                if (club_img != rh_.club_img) return false;
                if (club_image_prve != rh_.club_image_prve) return false;
                if (entry_no != rh_.entry_no) return false;
                if (si_no != rh_.si_no) return false;
                if (table_name != rh_.table_name) return false;
                if (max_seat != rh_.max_seat) return false;
                if (cur_user_cnt != rh_.cur_user_cnt) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (ante != rh_.ante) return false;
                if (is_final_table != rh_.is_final_table) return false;
                if (bounty_ty != rh_.bounty_ty) return false;
                return true;
            }
        }
        /// <summary>
        /// One blind level: small blind, big blind, ante and an interval. All four are ints, sent
        /// in that order.
        /// </summary>
        public class P_Blind : pk_encoder
        {
            public int		sb;
            public int		bb;
            public int		ante;
            public int		interval;

            public P_Blind ()
            {
                // No other field is initialized, so all four ints start at 0 until ReadContent
                // fills them.
                _pk_type = _e_packet_type.none;
            }

            /// <summary>
            /// Four int reads in a row. A failure at any step returns false, and fields read before
            /// it keep their new values.
            /// </summary>
            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                if (false == read_int (ref sb, buf_, ref idx_)) return false;
                if (false == read_int (ref bb, buf_, ref idx_)) return false;
                if (false == read_int (ref ante, buf_, ref idx_)) return false;
                if (false == read_int (ref interval, buf_, ref idx_)) return false;
                // Passes when the four reads finished at or before the end of buf_.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// The write order sb, bb, ante, interval must stay in step with ReadContent.
            /// </summary>
            public override bool WriteContent (ArrayList buffer)
            {
                if (false == write_int (buffer, sb)) return false;
                if (false == write_int (buffer, bb)) return false;
                if (false == write_int (buffer, ante)) return false;
                if (false == write_int (buffer, interval)) return false;
                return true;
            }


            /// <summary>
            /// Compares the four ints in declaration order and stops at the first difference.
            /// </summary>
            public bool is_same(ref P_Blind rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (ante != rh_.ante) return false;
                if (interval != rh_.interval) return false;
                return true;
            }
        }

        /// <summary>
        /// A blind schedule setting: a speed enum sent as one byte, followed by a set number, an
        /// interval and the last level, all ints.
        /// </summary>
        public class P_Blind_Pair : pk_encoder
        {
            public _e_bliend_up_speed	speed;  
            public int					blind_set_no;
            public int					blind_interval;
            public int					last_blind_level;

            public P_Blind_Pair ()
            {
                _pk_type = _e_packet_type.none;
            }

            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                // The byte reader fills the speed enum directly. WriteContent casts it back to
                // byte, so only values 0 to 255 round-trip.
                if (false == read_byte (ref speed, buf_, ref idx_)) return false;
                if (false == read_int (ref blind_set_no, buf_, ref idx_)) return false;
                if (false == read_int (ref blind_interval, buf_, ref idx_)) return false;
                if (false == read_int (ref last_blind_level, buf_, ref idx_)) return false;
                // Same end check as the other readers.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent (ArrayList buffer)
            {
                // speed goes first as one byte, then the three ints, which matches the read order
                // above.
                if (false == write_byte (buffer, (byte)speed)) return false;
                if (false == write_int (buffer, blind_set_no)) return false;
                if (false == write_int (buffer, blind_interval)) return false;
                if (false == write_int (buffer, last_blind_level)) return false;
                return true;
            }

            /// <summary>
            /// The enum is compared by value, then the three ints.
            /// </summary>
            public bool is_same(ref P_Blind_Pair rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (speed != rh_.speed) return false;
                if (blind_set_no != rh_.blind_set_no) return false;
                if (blind_interval != rh_.blind_interval) return false;
                if (last_blind_level != rh_.last_blind_level) return false;
                return true;
            }
        }

        /// <summary>
        /// One seated user in a table view: seat, display name, membership, two image strings,
        /// country code, chip count and a label number.
        /// </summary>
        public class _s_table_view_user_data : pk_encoder
        {
            /// <summary>
            /// A signed byte, so seat values from -128 to 127 can be carried.
            /// </summary>
            public sbyte seat;
            public string name;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            public string country_code;
            public long chip;
            /// <summary>
            /// An unsigned byte, range 0 to 255.
            /// </summary>
            public byte label_num;

            /// <summary>
            /// Only the four string fields are initialized. Numeric fields and the membership enum
            /// keep their defaults, 0 and the enum's zero value.
            /// </summary>
            public _s_table_view_user_data()
            {
                _pk_type = _e_packet_type.none;
                name = "";
                user_img = "";
                user_img_prev = "";
                country_code = "";
            }

            /// <summary>
            /// name uses the wide-string reader. user_img, user_img_prev and country_code use the
            /// narrow one. user_membership is read as one byte into the enum.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_sbyte(ref seat, buf_, ref idx_)) return false;
                if (false == read_wstring(ref name, buf_, ref idx_)) return false;
                if (false == read_byte(ref user_membership, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img, buf_, ref idx_)) return false;
                if (false == read_string(ref user_img_prev, buf_, ref idx_)) return false;
                if (false == read_string(ref country_code, buf_, ref idx_)) return false;
                // chip is a long and is read after the three narrow strings. Changing this order
                // breaks every field read after it.
                if (false == read_long(ref chip, buf_, ref idx_)) return false;
                if (false == read_byte(ref label_num, buf_, ref idx_)) return false;
                // Passes when idx_ has not gone past the buffer end.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// The membership enum is cast to byte to match its one-byte read.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == write_sbyte(buffer, seat)) return false;
                if (false == write_wstring(buffer, name)) return false;
                if (false == write_byte(buffer, (byte)user_membership)) return false;
                if (false == write_string(buffer, user_img)) return false;
                if (false == write_string(buffer, user_img_prev)) return false;
                if (false == write_string(buffer, country_code)) return false;
                if (false == write_long(buffer, chip)) return false;
                if (false == write_byte(buffer, label_num)) return false;
                return true;
            }

            /// <summary>
            /// Compares all eight serialized fields, strings by content.
            /// </summary>
            public bool is_same(ref _s_table_view_user_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seat != rh_.seat) return false;
                if (name != rh_.name) return false;
                if (user_membership != rh_.user_membership) return false;
                if (user_img != rh_.user_img) return false;
                if (user_img_prev != rh_.user_img_prev) return false;
                if (country_code != rh_.country_code) return false;
                if (chip != rh_.chip) return false;
                if (label_num != rh_.label_num) return false;
                return true;
            }
        }

        /// <summary>
        /// A summary of one table for list views: numbers, game option and si_no enums, name, user
        /// counts, minimum buy-in and the blind amounts.
        /// </summary>
        public class _s_table_view_data : pk_encoder
        {
            public int		table_no;		
            public int		gs_no;			
            public _e_game_option game_option;	
            public _e_si_no si_no;		
            public string	table_name;		
            /// <summary>
            /// cur_user_cnt and max_user_cnt are single bytes here, so each is limited to 0 to 255.
            /// </summary>
            public byte		cur_user_cnt;	
            public byte		max_user_cnt;	
            /// <summary>
            /// A long, while the blind fields below are ints.
            /// </summary>
            public long		min_buyin;		
            public int		sb;				
            public int		bb;				
            public int		ante;

            public _s_table_view_data()
            {
                _pk_type = _e_packet_type.none;
                table_name = "";
            }

            /// <summary>
            /// Reads eleven fields in order, with the game option enum as one byte and si_no as a
            /// ushort.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(ref table_no, buf_, ref idx_)) return false;
                if (false == read_int(ref gs_no, buf_, ref idx_)) return false;
                if (false == read_byte(ref game_option, buf_, ref idx_)) return false;
                if (false == read_ushort(ref si_no, buf_, ref idx_)) return false;
                // table_name uses the narrow-string reader here, while P_CONN_LockList reads its
                // table_name as a wide string. The writer below matches this class's choice, so
                // both sides must keep the same helper.
                if (false == read_string(ref table_name, buf_, ref idx_)) return false;
                if (false == read_byte(ref cur_user_cnt, buf_, ref idx_)) return false;
                if (false == read_byte(ref max_user_cnt, buf_, ref idx_)) return false;
                if (false == read_long(ref min_buyin, buf_, ref idx_)) return false;
                if (false == read_int(ref sb, buf_, ref idx_)) return false;
                if (false == read_int(ref bb, buf_, ref idx_)) return false;
                if (false == read_int(ref ante, buf_, ref idx_)) return false;
                // Same end-of-buffer rule as the other readers.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// The write order and widths mirror ReadContent: enums as byte and ushort, the counts
            /// as bytes.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (false == write_int(buffer, table_no)) return false;
                if (false == write_int(buffer, gs_no)) return false;
                if (false == write_byte(buffer, (byte)game_option)) return false;
                if (false == write_ushort(buffer, (ushort)si_no)) return false;
                if (false == write_string(buffer, table_name)) return false;
                if (false == write_byte(buffer, cur_user_cnt)) return false;
                if (false == write_byte(buffer, max_user_cnt)) return false;
                if (false == write_long(buffer, min_buyin)) return false;
                if (false == write_int(buffer, sb)) return false;
                if (false == write_int(buffer, bb)) return false;
                if (false == write_int(buffer, ante)) return false;
                return true;
            }

            /// <summary>
            /// Checks every serialized field and returns false at the first one that differs.
            /// </summary>
            public bool is_same(ref _s_table_view_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (table_no != rh_.table_no) return false;
                if (gs_no != rh_.gs_no) return false;
                if (game_option != rh_.game_option) return false;
                if (si_no != rh_.si_no) return false;
                if (table_name != rh_.table_name) return false;
                if (cur_user_cnt != rh_.cur_user_cnt) return false;
                if (max_user_cnt != rh_.max_user_cnt) return false;
                if (min_buyin != rh_.min_buyin) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (ante != rh_.ante) return false;
                return true;
            }

        }

        /// <summary>
        /// Pairs a table number with an address string and a port number.
        /// </summary>
        public class _s_group_view_table_ip_port : pk_encoder
        {
            public int table_no;
            public string ip;
            public int port;

            /// <summary>
            /// ip starts as an empty string, and table_no and port start at 0.
            /// </summary>
            public _s_group_view_table_ip_port ()
            {
                _pk_type = _e_packet_type.none;
                ip = "";
            }

            /// <summary>
            /// The order is table_no, ip, port, and ip uses the narrow-string reader.
            /// </summary>
            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                if (false == read_int (ref table_no, buf_, ref idx_)) return false;
                if (false == read_string (ref ip, buf_, ref idx_)) return false;
                if (false == read_int (ref port, buf_, ref idx_)) return false;
                // Passes when idx_ is at or before the buffer end.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the three fields in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent (ArrayList buffer)
            {
                if (false == write_int (buffer, table_no)) return false;
                if (false == write_string (buffer, ip)) return false;
                if (false == write_int (buffer, port)) return false;
                return true;
            }

            /// <summary>
            /// The ip strings are compared by content, then the ints.
            /// </summary>
            public bool is_same(ref _s_group_view_table_ip_port rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (table_no != rh_.table_no) return false;
                if (ip != rh_.ip) return false;
                if (port != rh_.port) return false;
                return true;
            }
        }

        /// <summary>
        /// A summary of one game-option group: option number, si_no and game option enums, unsigned
        /// buy-in and blind amounts, an icon number, user and table counts and the seat maximum.
        /// </summary>
        public class _s_p_group_view_data : pk_encoder
        {
            public int game_option_No;
            public _e_si_no si_no;
            public _e_game_option game_option;
            /// <summary>
            /// min_buyin, sb and bb are ulongs here, unlike the signed long or int used for the
            /// same names in the classes above. Converting between them needs care with sign and
            /// range.
            /// </summary>
            public ulong min_buyin;
            public ulong sb;
            public ulong bb;
            public int icon;
            public int group_user_cnt;
            public int group_table_cnt;
            public int max_seat;

            public _s_p_group_view_data ()
            {
                _pk_type = _e_packet_type.none;
            }

            /// <summary>
            /// Ten fields are read in declaration order, with si_no as a ushort and game_option as
            /// one byte.
            /// </summary>
            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                if (false == read_int (ref game_option_No, buf_, ref idx_)) return false;
                if (false == read_ushort (ref si_no, buf_, ref idx_)) return false;
                if (false == read_byte (ref game_option, buf_, ref idx_)) return false;
                // The unsigned readers fill the three ulong fields, and the writer uses the
                // matching unsigned writers.
                if (false == read_ulong (ref min_buyin, buf_, ref idx_)) return false;
                if (false == read_ulong (ref sb, buf_, ref idx_)) return false;
                if (false == read_ulong (ref bb, buf_, ref idx_)) return false;
                if (false == read_int (ref icon, buf_, ref idx_)) return false;
                if (false == read_int (ref group_user_cnt, buf_, ref idx_)) return false;
                if (false == read_int (ref group_table_cnt, buf_, ref idx_)) return false;
                if (false == read_int (ref max_seat, buf_, ref idx_)) return false;
                // Same end check as the other readers.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Mirrors ReadContent, including the ushort and byte casts for the two enums.
            /// </summary>
            public override bool WriteContent (ArrayList buffer)
            {
                if (false == write_int (buffer, game_option_No)) return false;
                if (false == write_ushort (buffer, (ushort)si_no)) return false;
                if (false == write_byte (buffer, (byte)game_option)) return false;
                if (false == write_ulong (buffer, min_buyin)) return false;
                if (false == write_ulong (buffer, sb)) return false;
                if (false == write_ulong (buffer, bb)) return false;
                if (false == write_int (buffer, icon)) return false;
                if (false == write_int (buffer, group_user_cnt)) return false;
                if (false == write_int (buffer, group_table_cnt)) return false;
                if (false == write_int (buffer, max_seat)) return false;
                return true;
            }

            /// <summary>
            /// Compares all ten serialized fields in order.
            /// </summary>
            public bool is_same(ref _s_p_group_view_data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (game_option_No != rh_.game_option_No) return false;
                if (si_no != rh_.si_no) return false;
                if (game_option != rh_.game_option) return false;
                if (min_buyin != rh_.min_buyin) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (icon != rh_.icon) return false;
                if (group_user_cnt != rh_.group_user_cnt) return false;
                if (group_table_cnt != rh_.group_table_cnt) return false;
                if (max_seat != rh_.max_seat) return false;
                return true;
            }
        }

        /// <summary>
        /// One prize row covering places ranking through ranking_end. It gives a currency type, an
        /// amount, a display name and a currency symbol.
        /// </summary>
        public class _s_prize_info : pk_encoder
        {
            public int ranking;						// 시작 순위
            public int ranking_end;					// 끝 순위
            public _e_currency prize_ty;			// 상금 타입
            public long prize_amount;								// 상금액
            public string prize_name;
            public _e_currency_symbol prize_curr_symbol;

            /// <summary>
            /// prize_name starts empty. The rest keep their numeric or enum defaults until read.
            /// </summary>
            public _s_prize_info ()
            {
                _pk_type = _e_packet_type.none;
                prize_name = "";
            }

            /// <summary>
            /// The two rankings come first as ints, then the prize type as a byte, the amount as a
            /// long, the name as a wide string and the symbol as a byte.
            /// </summary>
            public override bool ReadContent (byte [] buf_, ref int idx_)
            {
                if (false == read_int (ref ranking, buf_, ref idx_)) return false;
                if (false == read_int (ref ranking_end, buf_, ref idx_)) return false;
                if (false == read_byte (ref prize_ty, buf_, ref idx_)) return false;
                if (false == read_long (ref prize_amount, buf_, ref idx_)) return false;
                if (false == read_wstring (ref prize_name, buf_, ref idx_)) return false;
                if (false == read_byte (ref prize_curr_symbol, buf_, ref idx_)) return false;
                // Passes when the reads ended at or before the end of buf_.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            /// <summary>
            /// Writes the same six fields in the same order, casting both enums to byte.
            /// </summary>
            public override bool WriteContent (ArrayList buffer)
            {
                if (false == write_int (buffer, ranking)) return false;
                if (false == write_int (buffer, ranking_end)) return false;
                if (false == write_byte (buffer, (byte)prize_ty)) return false;
                if (false == write_long (buffer, prize_amount)) return false;
                if (false == write_wstring (buffer, prize_name)) return false;
                if (false == write_byte (buffer, (byte)prize_curr_symbol)) return false;
                return true;
            }

            /// <summary>
            /// Compares all six serialized fields by value, the name by string content.
            /// </summary>
            public bool is_same(ref _s_prize_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (ranking != rh_.ranking) return false;
                if (ranking_end != rh_.ranking_end) return false;
                if (prize_ty != rh_.prize_ty) return false;
                if (prize_amount != rh_.prize_amount) return false;
                if (prize_name != rh_.prize_name) return false;
                if (prize_curr_symbol != rh_.prize_curr_symbol) return false;
                return true;
            }
        }

        public partial class _s_open_tour_info : pk_encoder
        {
            /// <summary>
            /// Only fields and constructor defaults appear for this class. Wire order is not shown,
            /// so these fields carry no ordering rule here.
            /// </summary>
            public _e_si_no si_no;
            public int gs_no;
            public int tour_no;
            public string name;
            public string name_color;	// 이름 색상
            public int reg_players;
            public int remain_players;
            public long time_start;
            public long time_start_reg;
            public long time_end;
            public tour._e_state state;
            public int lr_minute;
            public _e_lr_state lr_state;
            public long lr_end_time;
            public long standby_end_time;
            public int max_players;
            public _e_award_type award_ty;
            public long total_prize_amount;
            public string total_prize_name;
            public _e_currency_symbol total_prize_curr_symbol;
            public bool total_prize_is_same_all;
            /// <summary>
            /// Created empty in the constructor, so callers can add prizes without first checking
            /// for null.
            /// </summary>
            public List<P_MTT_Multi_Pirze> multi_prize_list;
            public _e_currency first_prize_ty;
            public string brand;           // 우승 결과 표시명 (타입 소문자)
            public string buyin_txt;       // 우승 결과 포멧 금액
            public int satellite_no;                // 위성  번호
            public _e_satellite_group satellite_group;        // 위성 그룹 
            public _e_satellite_stage satellite_stage;            // 위성 스테이지
            public bool venue_event_yn; // 비치이벤트
            public bool is_pin_top;	   // 고정표시유무
            public bool invitation_yn; // 인비테이션 유무

            /// <summary>
            /// Every string field declared here starts as an empty string, and multi_prize_list
            /// starts as a new empty list. Numeric, bool and enum fields keep their defaults.
            /// </summary>
            public _s_open_tour_info()
            {
                _pk_type = _e_packet_type.none;
                name = "";
                name_color = "";
                total_prize_name = "";
                multi_prize_list = new List<P_MTT_Multi_Pirze>();
                brand = "";
                buyin_txt = "";
            }
        }
    }
}
