/*
 * Defines club packet bodies built on pk_encoder: a user info block, a settings edit request, club
 * counters, three kinds of member rows, three lobby records and a ring game option set. Each class
 * with serialization methods follows one pattern. WriteContent appends the fields in a fixed order
 * to an ArrayList. ReadContent reads the same fields in the same order from a byte array and moves
 * a shared index forward by ref. is_same compares field by field. The three member row types hold
 * a nested lcs_base.P_CLUB_USER_DATA and hand their first part of each read, write and comparison
 * to it, so nested and outer fields share one cursor.
 */
using hs_network;
using System.Collections;
using UnityEngine;

namespace RALVEREL
{
    public partial class lcs
    {
        public partial class _s_club_user_info : pk_encoder
        {
            /// <summary>
            /// Appends the fields in a fixed order: role, the two long amounts, four notification
            /// flags, the currency symbol as one byte, then the create-game flag. A reader of this
            /// block must take them in exactly this order. On a failed write the method returns
            /// false at once, and nothing here removes what earlier calls already added to the
            /// buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, role)) { return false; }
                if (!write_long(buffer, club_balance)) { return false; }
                if (!write_long(buffer, club_chip)) { return false; }

                if (!write_bool(buffer, is_inbox_noti)) { return false; }
                if (!write_bool(buffer, is_applicant_noti)) { return false; }
                if (!write_bool(buffer, is_chip_request_noti)) { return false; }
                if (!write_bool(buffer, is_union_applicant_noti)) { return false; }
                // The enum is cast to byte, so the symbol takes a single byte on the wire.
                if (!write_byte(buffer, (byte)curr_symbol)) { return false; }
                if (!write_bool(buffer, is_can_create_game)) { return false; }

                return true;
            }

            /// <summary>
            /// Checks each field that WriteContent sends, in the same order, and returns false at
            /// the first difference. A null rh_ gives false instead of throwing. Strings use C#
            /// value equality. Example: two instances that differ only in club_chip pass the role
            /// and club_balance checks and fail at club_chip, and the later flags are never
            /// examined.
            /// </summary>
            public bool is_same(ref _s_club_user_info rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (role != rh_.role) { return false; }
                if (club_balance != rh_.club_balance) { return false; }
                if (club_chip != rh_.club_chip) { return false; }

                if (is_inbox_noti != rh_.is_inbox_noti) { return false; }
                if (is_applicant_noti != rh_.is_applicant_noti) { return false; }
                if (is_chip_request_noti != rh_.is_chip_request_noti) { return false; }
                if (is_union_applicant_noti != rh_.is_union_applicant_noti) { return false; }
                if (curr_symbol != rh_.curr_symbol) { return false; }
                if (is_can_create_game != rh_.is_can_create_game) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Request to edit a club's settings: the club number, the editable texts, a join toggle,
        /// image fields and a save flag, read and written in one shared order.
        /// </summary>
        public class _s_club_edit : pk_encoder
        {
            public int club_no;
            public string club_name;
            public string club_location;
            public string club_notice;
            public byte applyjoinOnOff;
            public sbyte auto_image;
            public int ver_image;
            public string change_img_name;
            public bool saveButton;

            /// <summary>
            /// Marks the packet as info and sets all four strings to empty, so none is null before
            /// a read fills it or a write sends it.
            /// </summary>
            public _s_club_edit()
            {
                _pk_type = _e_packet_type.info;
                club_name = "";
                club_location = "";
                club_notice = "";
                change_img_name = "";
            }
            /// <summary>
            /// Reads from buf_ starting at idx_, and each call moves idx_ past what it consumed.
            /// The order must match WriteContent exactly, including which strings use the wstring
            /// form (name and notice) and which use the plain form (location and image name). If a
            /// read fails the method returns false, idx_ is not restored, and fields read before it
            /// are already overwritten.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int(out club_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out club_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_location, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out club_notice, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_byte(out applyjoinOnOff, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_sbyte(out auto_image, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out ver_image, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out change_img_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_bool(out saveButton, buf_, ref idx_)) { return false; }

                // Accepts the packet only if the cursor has not gone past the end of the buffer.
                // Example: with a 30-byte buffer, finishing at idx_ 30 gives 30 >= 30 and returns
                // true, while finishing at 31 returns false. Bytes left after idx_ do not cause a
                // failure, so a longer buffer also passes.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Writes the nine fields in the order ReadContent reads them. Changing one order
            /// without the other makes every later field decode from the wrong position.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_wstring(buffer, club_name)) { return false; }
                if (!write_string(buffer, club_location)) { return false; }
                if (!write_wstring(buffer, club_notice)) { return false; }
                if (!write_byte(buffer, applyjoinOnOff)) { return false; }
                if (!write_sbyte(buffer, auto_image)) { return false; }
                if (!write_int(buffer, ver_image)) { return false; }
                if (!write_string(buffer, change_img_name)) { return false; }
                if (!write_bool(buffer, saveButton)) { return false; }

                return true;
            }

            /// <summary>
            /// Compares all nine serialized fields in wire order and stops at the first mismatch; a
            /// null rh_ yields false.
            /// </summary>
            public bool is_same(ref _s_club_edit rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (club_name != rh_.club_name) { return false; }
                if (club_location != rh_.club_location) { return false; }
                if (club_notice != rh_.club_notice) { return false; }
                if (applyjoinOnOff != rh_.applyjoinOnOff) { return false; }
                if (auto_image != rh_.auto_image) { return false; }
                if (ver_image != rh_.ver_image) { return false; }
                if (change_img_name != rh_.change_img_name) { return false; }
                if (saveButton != rh_.saveButton) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Club counters for the current user: role, two balances, a total of member chips, a
        /// member count and two notification flags. The layout starts like _s_club_user_info (role,
        /// then two longs) and then diverges, so the two cannot be read as each other.
        /// </summary>
        public class _s_club_counter : pk_encoder
        {
            public string role;
            public long club_balance;
            public long club_chip;
            public long member_total_chip;
            public int member_cnt;
            public bool is_applicant_noti;                  // 가입 신청 알림
            public bool is_chip_request_noti;               // 칩 요청 알림

            /// <summary>
            /// Only role needs an empty preset; the numbers and flags start at their defaults.
            /// </summary>
            public _s_club_counter()
            {
                _pk_type = _e_packet_type.info;
                role = "";
            }

            /// <summary>
            /// Reads seven fields in the order WriteContent writes them, moving idx_ after each.
            /// member_cnt is read as an int, while the three amounts are longs.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_string(out role, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_balance, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_chip, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out member_total_chip, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out member_cnt, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_bool(out is_applicant_noti, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_bool(out is_chip_request_noti, buf_, ref idx_)) { return false; }

                // Same end-of-buffer rule as the edit packet: finishing at idx_ 12 in a 12-byte
                // buffer passes, and finishing at 13 fails.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Mirrors ReadContent field for field, so the seven values come back in the same
            /// positions.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_string(buffer, role)) { return false; }
                if (!write_long(buffer, club_balance)) { return false; }
                if (!write_long(buffer, club_chip)) { return false; }
                if (!write_long(buffer, member_total_chip)) { return false; }
                if (!write_int(buffer, member_cnt)) { return false; }
                if (!write_bool(buffer, is_applicant_noti)) { return false; }
                if (!write_bool(buffer, is_chip_request_noti)) { return false; }

                return true;
            }

            /// <summary>
            /// Returns false for a null rh_ or at the first differing field, checked in wire order.
            /// </summary>
            public bool is_same(ref _s_club_counter rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (role != rh_.role) { return false; }
                if (club_balance != rh_.club_balance) { return false; }
                if (club_chip != rh_.club_chip) { return false; }
                if (member_total_chip != rh_.member_total_chip) { return false; }
                if (member_cnt != rh_.member_cnt) { return false; }
                if (is_applicant_noti != rh_.is_applicant_noti) { return false; }
                if (is_chip_request_noti != rh_.is_chip_request_noti) { return false; }

                return true;
            }
        }

        /// <summary>
        /// One member row: a nested P_CLUB_USER_DATA followed by this row's sort value, alias,
        /// upline agent details and two restriction flags.
        /// </summary>
        public class _s_club_member : pk_encoder
        {
            public lcs_base.P_CLUB_USER_DATA ud;
            public long order_field_value;          // 정렬 필드 값
            public string alias;                    // 별칭
            public _e_agent upline_agent_ty;        // 보유 유저 직급
            public string upline_agent_user_name;   // 보유 에이전트

            public bool is_restrict_menu_permission;        // 특정 메뉴 사용 제한
            public bool is_restrict_game;                   // 게임 참여 제한

            /// <summary>
            /// Creates ud here because ReadContent, WriteContent and is_same all call into it with
            /// no null check. If ud were set to null, each of them would throw a
            /// NullReferenceException.
            /// </summary>
            public _s_club_member()
            {
                _pk_type = _e_packet_type.info;
                ud = new lcs_base.P_CLUB_USER_DATA();

                alias = "";
                upline_agent_user_name = "";
            }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The nested data is read first from the same buf_ and idx_. When the call
                // returns, idx_ is already past it, and the outer fields continue from that
                // position.
                if (!ud.ReadContent(buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out order_field_value, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out alias, buf_, ref idx_)) { return false; }
                // The agent type enum is read as one byte, which matches the (byte) cast in
                // WriteContent.
                if (!pk_encoder.read_byte(out upline_agent_ty, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out upline_agent_user_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_bool(out is_restrict_menu_permission, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_bool(out is_restrict_game, buf_, ref idx_)) { return false; }

                // Checked once after all nested and outer reads, so it covers the cursor position
                // reached by both.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // Writes ud's fields first, then this row's fields, matching the read order.
                if (!ud.WriteContent(buffer)) { return false; }
                if (!write_long(buffer, order_field_value)) { return false; }
                if (!write_wstring(buffer, alias)) { return false; }
                if (!write_byte(buffer, (byte)upline_agent_ty)) { return false; }
                if (!write_wstring(buffer, upline_agent_user_name)) { return false; }
                if (!write_bool(buffer, is_restrict_menu_permission)) { return false; }
                if (!write_bool(buffer, is_restrict_game)) { return false; }

                return true;
            }

            /// <summary>
            /// Hands the ud comparison to its own is_same and passes eable_list_ through. Here only
            /// the nested comparison receives that flag. The row's own fields are compared
            /// afterward, in wire order.
            /// </summary>
            public bool is_same(ref _s_club_member rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (!ud.is_same(ref rh_.ud, eable_list_)) { return false; }
                if (order_field_value != rh_.order_field_value) { return false; }
                if (alias != rh_.alias) { return false; }
                if (upline_agent_ty != rh_.upline_agent_ty) { return false; }
                if (upline_agent_user_name != rh_.upline_agent_user_name) { return false; }
                if (is_restrict_menu_permission != rh_.is_restrict_menu_permission) { return false; }
                if (is_restrict_game != rh_.is_restrict_game) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Agent row: nested user data plus a count of downline users, with ud serialized first and
        /// the int after it.
        /// </summary>
        public class _s_club_member_agent : pk_encoder
        {
            public lcs_base.P_CLUB_USER_DATA ud;
            public int downline_user_cnt;               // 하위 유저 인원수

            /// <summary>
            /// Allocates ud so that the read, write and comparison below have an instance to work
            /// on.
            /// </summary>
            public _s_club_member_agent()
            {
                _pk_type = _e_packet_type.info;
                ud = new lcs_base.P_CLUB_USER_DATA();
            }
            /// <summary>
            /// Reads ud and then downline_user_cnt from one cursor, so the int starts exactly where
            /// the nested data ends.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!ud.ReadContent(buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out downline_user_cnt, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Same two-part order as ReadContent: the nested block, then the int.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!ud.WriteContent(buffer)) { return false; }
                if (!write_int(buffer, downline_user_cnt)) { return false; }

                return true;
            }

            /// <summary>
            /// True only when rh_ is non-null, ud.is_same (with eable_list_ forwarded) agrees, and
            /// the downline counts match.
            /// </summary>
            public bool is_same(ref _s_club_member_agent rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (!ud.is_same(ref rh_.ud, eable_list_)) { return false; }
                if (downline_user_cnt != rh_.downline_user_cnt) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Member selection row: nested user data followed by the member's chip amount as a long.
        /// </summary>
        public class _s_club_member_sel : pk_encoder
        {
            public lcs_base.P_CLUB_USER_DATA ud;
            public long club_chip;

            /// <summary>
            /// Allocates ud so the delegated calls below never see null.
            /// </summary>
            public _s_club_member_sel()
            {
                _pk_type = _e_packet_type.info;
                ud = new lcs_base.P_CLUB_USER_DATA();
            }

            /// <summary>
            /// Reads the nested block and then the long, sharing idx_, so the long begins right
            /// after the nested data.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!ud.ReadContent(buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_chip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Writes in the same two-step order that ReadContent reads.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!ud.WriteContent(buffer)) { return false; }
                if (!write_long(buffer, club_chip)) { return false; }

                return true;
            }

            /// <summary>
            /// Fails for a null rh_, a nested mismatch (eable_list_ forwarded) or a different
            /// club_chip.
            /// </summary>
            public bool is_same(ref _s_club_member_sel rh_, bool eable_list_ = false)
            {
                if(null == rh_) { return false; }
                if (!ud.is_same(ref rh_.ud, eable_list_)) { return false; }
                if (club_chip != rh_.club_chip) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Full lobby entry for one club: identity, role and chips, game count, four image strings,
        /// union fields, player count, currency symbol, and membership level with its expiry. All
        /// three methods walk these seventeen fields in one order.
        /// </summary>
        public class _s_club_lobby_data : pk_encoder
        {
            public int club_no;
            public string club_id;
            public string club_name;
            public string role;
            public long club_chip;

            public int club_game_cnt;

            public string club_img;
            public string club_img_prev;
            public string club_cover_img;
            public string club_cover_img_prev;

            public bool is_union_master;
            public int union_no;
            public string union_name;
            public int players;

            public _e_currency_symbol curr_symbol;

            public byte membership_level;
            public long membership_expire_time;

            /// <summary>
            /// Sets all eight strings to empty; the numeric, bool and enum fields keep their
            /// defaults until a read fills them.
            /// </summary>
            public _s_club_lobby_data()
            {
                _pk_type = _e_packet_type.info;

                club_id = "";
                club_name = "";
                role = "";
                club_img = "";
                club_img_prev = "";
                club_cover_img = "";
                club_cover_img_prev = "";
                union_name = "";
            }
            /// <summary>
            /// Reads seventeen fields in the order WriteContent writes them. club_name and
            /// union_name use the wstring form, while the id, role and image strings use the plain
            /// form.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int(out club_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_id, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out club_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out role, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_chip, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_int(out club_game_cnt, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_string(out club_img, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_img_prev, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_cover_img, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_cover_img_prev, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_bool(out is_union_master, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out union_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out union_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out players, buf_, ref idx_)) { return false; }

                // Currency symbol and membership level each take one byte.
                if (!pk_encoder.read_byte(out curr_symbol, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_byte(out membership_level, buf_, ref idx_)) { return false; }
                // The expiry goes through read_time, not read_long, so the writing side must use
                // write_time to match.
                if (!pk_encoder.read_time(out membership_expire_time, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Writes the same seventeen fields in the same order, with write_time for the expiry
            /// to pair with read_time.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_string(buffer, club_id)) { return false; }
                if (!write_wstring(buffer, club_name)) { return false; }
                if (!write_string(buffer, role)) { return false; }
                if (!write_long(buffer, club_chip)) { return false; }

                if (!write_int(buffer, club_game_cnt)) { return false; }

                if (!write_string(buffer, club_img)) { return false; }
                if (!write_string(buffer, club_img_prev)) { return false; }
                if (!write_string(buffer, club_cover_img)) { return false; }
                if (!write_string(buffer, club_cover_img_prev)) { return false; }

                if (!write_bool(buffer, is_union_master)) { return false; }
                if (!write_int(buffer, union_no)) { return false; }
                if (!write_wstring(buffer, union_name)) { return false; }
                if (!write_int(buffer, players)) { return false; }

                if (!write_byte(buffer, (byte)curr_symbol)) { return false; }
                if (!write_byte(buffer, membership_level)) { return false; }
                if (!write_time(buffer, membership_expire_time)) { return false; }

                return true;
            }

            /// <summary>
            /// Compares all seventeen fields in wire order and returns false at the first
            /// difference or for a null rh_.
            /// </summary>
            public bool is_same(ref _s_club_lobby_data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (club_id != rh_.club_id) { return false; }
                if (club_name != rh_.club_name) { return false; }
                if (role != rh_.role) { return false; }
                if (club_chip != rh_.club_chip) { return false; }

                if (club_game_cnt != rh_.club_game_cnt) { return false; }

                if (club_img != rh_.club_img) { return false; }
                if (club_img_prev != rh_.club_img_prev) { return false; }
                if (club_cover_img != rh_.club_cover_img) { return false; }
                if (club_cover_img_prev != rh_.club_cover_img_prev) { return false; }

                if (is_union_master != rh_.is_union_master) { return false; }
                if (union_no != rh_.union_no) { return false; }
                if (union_name != rh_.union_name) { return false; }
                if (players != rh_.players) { return false; }

                if (curr_symbol != rh_.curr_symbol) { return false; }

                if (membership_level != rh_.membership_level) { return false; }
                if (membership_expire_time != rh_.membership_expire_time) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Partial lobby refresh with four ints: the club and union numbers, the game count and the
        /// player count. It holds the same names as _s_club_lobby_data in a much shorter layout, so
        /// each class must be decoded with its own reader.
        /// </summary>
        public class _s_club_lobby_update_data : pk_encoder
        {
            public int club_no;
            public int union_no;
            public int club_game_cnt;
            public int players;

            /// <summary>
            /// No strings here, so the constructor only sets the packet type.
            /// </summary>
            public _s_club_lobby_update_data()
            {
                _pk_type = _e_packet_type.info;
            }
            /// <summary>
            /// Reads the four ints in the order club_no, union_no, club_game_cnt, players, matching
            /// WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int(out club_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out union_no, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_int(out club_game_cnt, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_int(out players, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Mirrors the read order; swapping union_no and club_game_cnt, for example, would give
            /// a reader each other's values.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_int(buffer, union_no)) { return false; }

                if (!write_int(buffer, club_game_cnt)) { return false; }
                if (!write_int(buffer, players)) { return false; }

                return true;
            }

            /// <summary>
            /// Compares the four ints in wire order; a null rh_ gives false.
            /// </summary>
            public bool is_same(ref _s_club_lobby_update_data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (union_no != rh_.union_no) { return false; }
                if (club_game_cnt != rh_.club_game_cnt) { return false; }
                if (players != rh_.players) { return false; }

                return true;
            }
        }

        /// <summary>
        /// Lobby record with balance. It drops the game count, union-master flag and player count
        /// of _s_club_lobby_data and adds club_balance, then club_chip, after the membership
        /// expiry. Its byte layout therefore differs from that class even where field names match.
        /// </summary>
        public class _s_club_lobby_ingame_data : pk_encoder
        {
            public int club_no;
            public string club_id;
            public string club_name;
            public string role;

            public string club_img;
            public string club_img_prev;
            public string club_cover_img;
            public string club_cover_img_prev;

            public int union_no;
            public string union_name;

            public _e_currency_symbol curr_symbol;
            public byte membership_level;
            public long membership_expire_time;

            public long club_balance;               // 클럽 잔고
            public long club_chip;

            /// <summary>
            /// Sets all eight strings to empty; the balances and the expiry start at zero.
            /// </summary>
            public _s_club_lobby_ingame_data()
            {
                _pk_type = _e_packet_type.info;

                club_id = "";
                club_name = "";
                role = "";
                club_img = "";
                club_img_prev = "";
                club_cover_img = "";
                club_cover_img_prev = "";
                union_name = "";
            }
            /// <summary>
            /// Reads fifteen fields. Here club_chip comes last, after club_balance, whereas in
            /// _s_club_lobby_data it follows role.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!pk_encoder.read_int(out club_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_id, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out club_name, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out role, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_string(out club_img, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_img_prev, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_cover_img, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_string(out club_cover_img_prev, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_int(out union_no, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_wstring(out union_name, buf_, ref idx_)) { return false; }

                if (!pk_encoder.read_byte(out curr_symbol, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_byte(out membership_level, buf_, ref idx_)) { return false; }
                // Expiry uses read_time, and the two longs that follow are read with read_long.
                if (!pk_encoder.read_time(out membership_expire_time, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_balance, buf_, ref idx_)) { return false; }
                if (!pk_encoder.read_long(out club_chip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }

            /// <summary>
            /// Same fifteen-field order as ReadContent, ending with the balance and then the chip
            /// amount.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) { return false; }
                if (!write_string(buffer, club_id)) { return false; }
                if (!write_wstring(buffer, club_name)) { return false; }
                if (!write_string(buffer, role)) { return false; }

                if (!write_string(buffer, club_img)) { return false; }
                if (!write_string(buffer, club_img_prev)) { return false; }
                if (!write_string(buffer, club_cover_img)) { return false; }
                if (!write_string(buffer, club_cover_img_prev)) { return false; }

                if (!write_int(buffer, union_no)) { return false; }
                if (!write_wstring(buffer, union_name)) { return false; }

                if (!write_byte(buffer, (byte)curr_symbol)) { return false; }
                if (!write_byte(buffer, membership_level)) { return false; }
                if (!write_time(buffer, membership_expire_time)) { return false; }
                if (!write_long(buffer, club_balance)) { return false; }
                if (!write_long(buffer, club_chip)) { return false; }

                return true;
            }

            /// <summary>
            /// Checks all fifteen fields in wire order and stops at the first mismatch or a null
            /// rh_.
            /// </summary>
            public bool is_same(ref _s_club_lobby_ingame_data rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (club_id != rh_.club_id) { return false; }
                if (club_name != rh_.club_name) { return false; }
                if (role != rh_.role) { return false; }

                if (club_img != rh_.club_img) { return false; }
                if (club_img_prev != rh_.club_img_prev) { return false; }
                if (club_cover_img != rh_.club_cover_img) { return false; }
                if (club_cover_img_prev != rh_.club_cover_img_prev) { return false; }

                if (union_no != rh_.union_no) { return false; }
                if (union_name != rh_.union_name) { return false; }

                if (curr_symbol != rh_.curr_symbol) { return false; }
                if (membership_level != rh_.membership_level) { return false; }
                if (membership_expire_time != rh_.membership_expire_time) { return false; }
                if (club_balance != rh_.club_balance) { return false; }
                if (club_chip != rh_.club_chip) { return false; }

                return true;
            }
        }

        public partial class _s_club_ringgame_option : pk_encoder
        {
            /// <summary>
            /// Ring game settings: club number, union flag, stakes and ante, buy-in multiples, seat
            /// and rake settings, many yes/no toggles, timing values, a password and bomb pot
            /// settings.
            /// </summary>
            public int club_no;

            public bool is_union_game;

            public _e_si_no si_no;
            public string name;

            public int sb;
            public int bb;
            public int ante;

            public int min_buyin_multiply;
            public int max_buyin_multiply;

            public int max_players;

            public int rake_bps;
            public int rake_cap;

            /// <summary>
            /// Stored as a byte, so it ranges from 0 to 255.
            /// </summary>
            public byte auto_start_player_cnt;

            public bool autho_buyin_yn;
            public bool rit_yn;
            public bool insurance_yn;
            public bool restrict_gps_yn;
            public bool restrict_ip_yn;

            public int action_time;
            public int game_length_minute;
            public bool restrict_device_yn;

            public bool restrict_chat_yn;
            public bool anonymous_yn;
            /// <summary>
            /// Stored as a ushort (0 to 65535), while the hand count that follows is a byte (0 to
            /// 255).
            /// </summary>
            public ushort restrict_vpip_bps;
            public byte restrict_vpip_hand;
            public byte auto_extention_cnt;

            /// <summary>
            /// These three time bank values are bytes, each limited to 0 to 255.
            /// </summary>
            public byte time_bank_time;
            public byte time_bank_add_hand;
            public byte time_bank_add_time;

            public string private_pwd;

            public int ratholing_time;

            public bool straddle_yn;
            public bool double_board_yn;

            public _e_bomb_pot bomb_pot_ty;
            public byte bomb_pot_ante_multiple_of_bb;
            public bool bomb_pot_invoke_ty_hand;
            public byte bomb_pot_invoke_value;

            /// <summary>
            /// Marks the packet as info and sets the two string fields to empty. Every other field
            /// starts at its default: zero, false or the enum's zero value.
            /// </summary>
            public _s_club_ringgame_option()
            {
                _pk_type = _e_packet_type.info;

                name = "";
                private_pwd = "";
            }
        }
    }
}
